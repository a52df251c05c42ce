/*
 * Binds the tool's view classes to their IView interfaces on an Autofac ContainerBuilder, so
 * resolving a view interface yields the matching view class. The bindings are only recorded here
 * and take effect when the builder is built after AddRegister runs.
 */
using Autofac.Builder;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.QuaveZa.Register
{
  public class ViewRegister:IRegisterBase
  {
    #region Implementation of IRegisterBase
    /// <summary>
    /// 注册所有视图
    /// </summary>
    /// <param name="builder"></param>
    public void AddRegister(ContainerBuilder builder)
    {
      // A view interface with no line here cannot be resolved from the container, and asking for
      // it makes Autofac throw a ComponentNotRegisteredException.
      builder.Register<View.ChooseItemView>().As<IView.IChooseItemView>();
      builder.Register<View.DownloadItemsView>().As<IView.IDownloadItemsView>();
      builder.Register<View.LastOpeView>().As<IView.ILastOpeView>();
      builder.Register<View.ShowDownloadItemsView>().As<IView.IShowDownloadItemsView>();
      builder.Register<View.WarningInfoView>().As<IView.IWarningInfoView>();
      builder.Register<View.DataSetView>().As<IView.IDataSetView>();
      builder.Register<View.QuaveZaProgressBarView>().As<IView.IQuaveZaProgressBarView>();
      builder.Register<View.QuaveZaTransDetailResultView>().As<IView.IQuaveZaTransDetailResultView>();
      builder.Register<View.QuaveZaPicMoveView>().As<IView.IQuaveZaPicMoveView>();
      builder.Register<View.QuaveZaUploadResultView>().As<IView.IQuaveZaUploadResultView>();
      builder.Register<View.ItemQuaveZaView>().As<IView.IItemQuaveZaView>();
      builder.Register<View.DescView>().As<IView.IDescView>();
      builder.Register<View.EditDescView>().As<IView.IEditDescView>();
      builder.Register<View.SetTransSortView>().As<IView.ISetTransSortView>();
      builder.Register<View.NameQuaveZaView>().As<IView.INameQuaveZaView>();
      builder.Register<View.NumsQuaveZaView>().As<IView.INumsQuaveZaView>();
      builder.Register<View.PriceQuaveZaView>().As<IView.IPriceQuaveZaView>();
      builder.Register<View.ShipQuaveZaView>().As<IView.IShipQuaveZaView>();
      builder.Register<View.LimitQuaveZaView>().As<IView.ILimitQuaveZaView>();
      // There is one interface per line, and a second registration of any of these interfaces
      // elsewhere would become the default answer because Autofac uses the last one.
      builder.Register<View.QuaveZaCheckItemResultView>().As<IView.IQuaveZaCheckItemResultView>();
    }
    #endregion
  }
}
