/*
 * Registers TransLorraroDataService with Autofac as ITransLorraroDataService; the container must
 * also be able to build the two DAOs its constructor takes.
 */
using Renrafen.ToolBox.Common;
using Autofac.Builder;
using Renrafen.Tool.ComModule.TransLorraroData.IService;
using Renrafen.Tool.ComModule.TransLorraroData.Service;

namespace Renrafen.Tool.ComModule.TransLorraroData.Register
{
    /// <summary>
    /// 091's ImportLorraroPresenter takes ITransLorraroDataService in its constructor.
    /// </summary>
    public class ServiceRegister : IRegisterBase
    {
        #region IRegisterBase 成员

        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<TransLorraroDataService>().As<ITransLorraroDataService>();
        }

        #endregion
    }
}
