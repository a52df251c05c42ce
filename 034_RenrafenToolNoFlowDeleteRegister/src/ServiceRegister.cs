/*
 * Registers four service classes with the container builder, each under the same-named interface
 * from the IService namespace, following the same IRegisterBase pattern as the Dao, Presenter and
 * View registrations.
 */
using Autofac.Builder;
using Renrafen.Tool.NoFlowDelete.IService;
using Renrafen.Tool.NoFlowDelete.Service;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.NoFlowDelete.Register
{
    public class ServiceRegister : IRegisterBase
    {
        /// <summary>
        /// 注册Service层
        /// </summary>
        public void AddRegister(ContainerBuilder builder)
        {
            // The type argument of As is the key a caller uses.
            builder.Register<NoFlowDeleteService>().As<INoFlowDeleteService>();
            builder.Register<DeletePictureSpaceService>().As<IDeletePictureSpaceService>();
            builder.Register<GetProductPicInfoService>().As<IGetProductPicInfoService>();
            builder.Register<NoFlowResultService>().As<INoFlowResultService>();
        }
    }
}
