/*
 * View for the description editor control; BodyHtml holds the edited HTML, and ShowMessage shows a
 * message to the user.
 */
using Renrafen.Tool.UploadMoGuJie.IPresenter;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.UploadMoGuJie.IView
{
    /// <summary>
    /// 商品描述编辑控件
    /// </summary>
    public interface IDescView : IViewBase
    {
        IDescPresenter DescPresenter { get; set; }

        string BodyHtml { get; set; }

        void ShowMessage(string message);
    }
}
