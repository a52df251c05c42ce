/*
 * Registers TransLorraroDataDao with Autofac as ITransLorraroDataDao, so other code gets this
 * internal class through the interface.
 */
using Renrafen.ToolBox.Common;
using Autofac.Builder;
using Renrafen.Tool.ComModule.TransLorraroData.Dao;
using Renrafen.Tool.ComModule.TransLorraroData.IDao;

namespace Renrafen.Tool.ComModule.TransLorraroData.Register
{
    public class DaoRegister : IRegisterBase
    {
        #region IRegisterBase 成员

        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<TransLorraroDataDao>().As<ITransLorraroDataDao>();
        }

        #endregion
    }
}
