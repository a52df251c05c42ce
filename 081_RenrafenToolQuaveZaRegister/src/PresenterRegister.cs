/*
 * Binds the tool's presenter classes to their IPresenter interfaces on an Autofac
 * ContainerBuilder, so a caller that asks the container for a presenter interface receives the
 * matching presenter. AddRegister only records these bindings; they take effect once the builder
 * is built, so it has to be called before that.
 */
using Autofac.Builder;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.QuaveZa.Register
{
  public class PresenterRegister:IRegisterBase
  {
    #region Implementation of IRegisterBase
    /// <summary>
    /// 批量加载Presenter
    /// </summary>
    /// <param name="builder"></param>
    public void AddRegister(ContainerBuilder builder)
    {
      builder.Register<Presenter.ChooseItemPresenter>().As<IPresenter.IChooseItemPresenter>();
      builder.Register<Presenter.DownloadItemsPresrnter>().As<IPresenter.IDownloadItemsPresrnter>();
      // Class and interface names differ here: requests for ILastOpePresenter are answered by
      // OperatePresenter, so searching by the interface name alone will not find this class.
      builder.Register<Presenter.OperatePresenter>().As<IPresenter.ILastOpePresenter>();
      builder.Register<Presenter.ShowDownloadItemsPresenter>().As<IPresenter.IShowDownloadItemsPresenter>();
      builder.Register<Presenter.ToolPresenter>().As<IPresenter.IToolPresenter>();
      builder.Register<Presenter.WarningInfoPresenter>().As<IPresenter.IWarningInfoPresenter>();
      builder.Register<Presenter.DataSetPresenter>().As<IPresenter.IDataSetPresenter>();
      builder.Register<Presenter.TransOtherToQuaveZaPresenter>().As<IPresenter.ITransOtherToQuaveZaPresenter>();
      builder.Register<Presenter.QuaveZaProgressBarPresenter>().As<IPresenter.IQuaveZaProgressBarPresenter>();
      builder.Register<Presenter.QuaveZaTransDetailResultPresenter>().As<IPresenter.IQuaveZaTransDetailResultPresenter>();
      builder.Register<Presenter.QuaveZaPicMovePresenter>().As<IPresenter.IQuaveZaPicMovePresenter>();
      builder.Register<Presenter.QuaveZaUploadResultPresenter>().As<IPresenter.IQuaveZaUploadResultPresenter>();
      builder.Register<Presenter.ItemQuaveZaPresenter>().As<IPresenter.IItemQuaveZaPresenter>();
      builder.Register<Presenter.DescPresenter>().As<IPresenter.IDescPresenter>();
      builder.Register<Presenter.EditDescPresenter>().As<IPresenter.IEditDescPresenter>();
      builder.Register<Presenter.SetTransSortPresenter>().As<IPresenter.ISetTransSortPresenter>();
      builder.Register<Presenter.BatchEditPresenter>().As<IPresenter.IBatchEditPresenter>();
      // If another registrar also binds one of these interfaces, Autofac returns whichever
      // registration came last, so the order of the AddRegister calls matters.
      builder.Register<Presenter.QuaveZaCheckItemResultPresenter>().As<IPresenter.IQuaveZaCheckItemResultPresenter>();
    }
    #endregion
  }
}
