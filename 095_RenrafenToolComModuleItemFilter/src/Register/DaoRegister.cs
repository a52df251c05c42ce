/*
 * Maps the concrete SetKeyWordFilterItemDao to ISetKeyWordFilterItemDao on an Autofac container
 * builder, so that code resolving that interface receives this DAO.
 */
using Autofac.Builder;
namespace Renrafen.Tool.ComModule.ItemFilter.Register
{
    public class DaoRegister:Renrafen.ToolBox.Common.IRegisterBase
    {

        #region IRegisterBase 成员

        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<Dao.SetKeyWordFilterItemDao>().As<Renrafen.Tool.ComModule.ItemFilter.IDao.ISetKeyWordFilterItemDao>();
        }

        #endregion
    }
}
