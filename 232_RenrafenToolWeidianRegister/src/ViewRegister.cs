/*
 * Maps this tool's view interfaces to their view classes, so resolving a view interface from the
 * container yields the matching class.
 */
using Autofac.Builder;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.Weidian.Register
{
    /// <summary>
    /// 微店工具的页面
    /// </summary>
    public class ViewRegister : IRegisterBase
    {
        /// <summary>
        /// 注册所有视图
        /// </summary>
        public void AddRegister(ContainerBuilder builder)
        {
            // Nine views are mapped here, one class per interface; a view interface not listed
            // gets no mapping from this class.
            builder.Register<View.WarningInfoView>().As<IView.IWarningInfoView>();
            builder.Register<View.ChooseItemView>().As<IView.IChooseItemView>();
            builder.Register<View.DownloadItemsView>().As<IView.IDownloadItemsView>();
            builder.Register<View.ShowDownloadItemsView>().As<IView.IShowDownloadItemsView>();
            builder.Register<View.DataSetView>().As<IView.IDataSetView>();
            builder.Register<View.VDProgressBarView>().As<IView.IVDProgressBarView>();
            builder.Register<View.VDCheckItemResultView>().As<IView.IVDCheckItemResultView>();
            builder.Register<View.DescView>().As<IView.IDescView>();
            builder.Register<View.VDPicMoveView>().As<IView.IVDPicMoveView>();
        }
    }
}
