using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.PicMove.Dao;
using Renrafen.Tool.ComModule.PicMove.IDao;

namespace Renrafen.Tool.ComModule.PicMove.Register
{
    /// <summary>
    /// Registers the picture-move DAO, which the move services take in their constructors.
    /// </summary>
    public class DaoRegister : IRegisterBase
    {
        public void AddRegister(Autofac.Builder.ContainerBuilder builder)
        {
            builder.Register<PicMoveDao>().As<IPicMoveDao>();
        }
    }
}
