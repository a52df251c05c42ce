using Renrafen.Tool.Weidian.IPresenter;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.Weidian.IView
{
    /// <summary>
    /// 宝贝描述页面接口
    /// </summary>
    public interface IDescView : IViewBase
    {
        /// <summary>
        /// 页面的Presenter
        /// </summary>
        IDescPresenter DescPresenter { get; set; }

        /// <summary>
        /// 描述HTML（body部分）
        /// </summary>
        string BodyHtml { get; set; }

        /// <summary>
        /// 提示消息
        /// </summary>
        void ShowMessage(string message);
    }
}
