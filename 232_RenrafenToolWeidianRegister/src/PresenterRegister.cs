/*
 * Maps each presenter interface of this tool to the class that implements it, so code asking the
 * container for the interface receives that class. Class and interface are named relative to the
 * Renrafen.Tool.Weidian namespace.
 */
using Autofac.Builder;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.Weidian.Register
{
    /// <summary>
    /// 微店工具的Presenter
    /// </summary>
    public class PresenterRegister : IRegisterBase
    {
        /// <summary>
        /// 批量加载Presenter
        /// </summary>
        public void AddRegister(ContainerBuilder builder)
        {
            // The Presenter and IPresenter prefixes resolve against the enclosing namespace, which
            // is why no using directives for them appear.
            builder.Register<Presenter.ToolPresenter>().As<IPresenter.IToolPresenter>();
            builder.Register<Presenter.WarningInfoPresenter>().As<IPresenter.IWarningInfoPresenter>();
            builder.Register<Presenter.ChooseItemPresenter>().As<IPresenter.IChooseItemPresenter>();
            // DownloadItemsPresrnter is spelled this way in both its class and its interface, and
            // these references must keep that spelling.
            builder.Register<Presenter.DownloadItemsPresrnter>().As<IPresenter.IDownloadItemsPresrnter>();
            builder.Register<Presenter.ShowDownloadItemsPresenter>().As<IPresenter.IShowDownloadItemsPresenter>();
            builder.Register<Presenter.DataSetPresenter>().As<IPresenter.IDataSetPresenter>();
            builder.Register<Presenter.TransOtherToWeidianPresenter>().As<IPresenter.ITransOtherToWeidianPresenter>();
            builder.Register<Presenter.VDProgressBarPresenter>().As<IPresenter.IVDProgressBarPresenter>();
            builder.Register<Presenter.VDTransDetailResultPresenter>().As<IPresenter.IVDTransDetailResultPresenter>();
            builder.Register<Presenter.VDCheckItemResultPresenter>().As<IPresenter.IVDCheckItemResultPresenter>();
            builder.Register<Presenter.ItemVDPresenter>().As<IPresenter.IItemVDPresenter>();
            builder.Register<Presenter.DescPresenter>().As<IPresenter.IDescPresenter>();
            builder.Register<Presenter.VDUploadResultPresenter>().As<IPresenter.IVDUploadResultPresenter>();
            builder.Register<Presenter.VDPicMovePresenter>().As<IPresenter.IVDPicMovePresenter>();
        }
    }
}
