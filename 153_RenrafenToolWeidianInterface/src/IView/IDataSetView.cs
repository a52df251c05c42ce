using Renrafen.Tool.Weidian.IPresenter;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.Weidian.IView
{
    /// <summary>
    /// 数据设置（店铺、分类）页面接口
    /// </summary>
    public interface IDataSetView : IViewBase
    {
        /// <summary>
        /// 页面的Presenter
        /// </summary>
        IDataSetPresenter DataSetPresenter { get; set; }

        /// <summary>
        /// 显示页面
        /// </summary>
        void ShowView();
    }
}
