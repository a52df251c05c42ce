/*
 * Registers three data-access classes with the container builder passed to AddRegister, each under
 * the same-named interface from the IDao namespace.
 */
using Autofac.Builder;
using Renrafen.Tool.NoFlowDelete.IDao;
using Renrafen.Tool.NoFlowDelete.Dao;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.NoFlowDelete.Register
{
    public class DaoRegister : IRegisterBase 
    {
        /// <summary>
        /// 注册Dao层
        /// </summary>
        public void AddRegister(ContainerBuilder builder)
        {
            // Code that asks for the interface receives this concrete class.
            builder.Register<NoFlowDeleteDao>().As<INoFlowDeleteDao>();
            builder.Register<DeletePictureSpaceDao>().As<IDeletePictureSpaceDao>();
            builder.Register<NoFlowResultDao>().As<INoFlowResultDao>();
        }
    }
}
