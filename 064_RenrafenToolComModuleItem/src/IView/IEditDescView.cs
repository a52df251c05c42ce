using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;
using System.Windows.Forms;

namespace Renrafen.Tool.ComModule.Item.IView
{
    /// <summary>
    /// Host form that embeds the description control and shows it.
    /// </summary>
    interface IEditDescView : IViewBase
    {
        /// <summary>
        /// 子页面Presenter属性
        /// </summary>
        IPresenter.IEditDescPresenter EditDescPresenter { get; set; }

        /// <summary>
        /// 加载控件
        /// </summary>
        /// <param name="descView"></param>
        void LoadView(UserControl descView);

        /// <summary>
        /// 显示视图
        /// </summary>
        void ShowView();
    }
}
