using Renrafen.ToolBox.Common;
using Autofac.Builder;
using Autofac;
using Renrafen.Tool.ComModule.TransRenrafenData.Dao;
using Renrafen.Tool.ComModule.TransRenrafenData.IDao;

//*******************************************
// 文 件 名：DaoRegister.cs
// 创建时间：2012/08/24 周五 10:15:03
//*******************************************
namespace Renrafen.Tool.ComModule.TransRenrafenData.Register
{
    /// <summary>
    /// Consumers resolve ITransRenrafenDataDao from the container, and the concrete
    /// TransRenrafenDataDao is reachable only through that interface.
    /// </summary>
    public class DaoRegister : IRegisterBase
    {
        #region IRegisterBase 成员

        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<TransRenrafenDataDao>().As<ITransRenrafenDataDao>();
        }

        #endregion
    }
}
