using Renrafen.ToolBox.Common;
using Autofac.Builder;

namespace Renrafen.Tool.ComModule.TransSort.Register
{
    /// <summary>
    /// Maps each data-access interface of this module to its class, so that the services that
    /// ServiceRegister maps can be built by the container (each service takes its DAOs in its
    /// constructor).
    /// </summary>
    public class DaoRegister : IRegisterBase
    {
        #region IRegisterBase 成员

        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<Dao.TransSortDao>().As<IDao.ITransSortDao>();
            builder.Register<Dao.SetSortDao>().As<IDao.ISetSortDao>();
            builder.Register<Dao.SetQQSortDao>().As<IDao.ISetQQSortDao>();
        }

        #endregion
    }
}
