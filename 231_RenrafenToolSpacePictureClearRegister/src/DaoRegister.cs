/*
 * Called with the shared ContainerBuilder while the container is assembled; its single
 * registration must run before anything resolves the dao interface.
 */
using Autofac;
using Autofac.Builder;
using Renrafen.Tool.SpacePictureClear.IDao;
using Renrafen.Tool.SpacePictureClear.Dao;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.SpacePictureClear.Register
{
    /// <summary>
    /// Registers data-access types; resolving IMainSpacePictureClearDao yields GSBDao.
    /// </summary>
    public class DaoRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<GSBDao>().As<IMainSpacePictureClearDao>();
        }
    }
}
