/*
 * Registers TransRenrafenDataService with Autofac as the implementation of
 * ITransRenrafenDataService. The container builds it through its constructor, so an
 * ITransRenrafenDataDao must be resolvable.
 */
using Renrafen.ToolBox.Common;
using Autofac.Builder;
using Renrafen.Tool.ComModule.TransRenrafenData.IService;
using Renrafen.Tool.ComModule.TransRenrafenData.Service;

namespace Renrafen.Tool.ComModule.TransRenrafenData.Register
{
    /// <summary>
    /// 091's ImportRenrafenPresenter takes ITransRenrafenDataService in its constructor.
    /// </summary>
    public class ServiceRegister : IRegisterBase
    {
        #region IRegisterBase 成员

        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<TransRenrafenDataService>().As<ITransRenrafenDataService>();
        }

        #endregion
    }
}
