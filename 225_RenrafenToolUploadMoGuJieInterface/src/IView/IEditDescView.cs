/*
 * Contract for a standalone window that embeds a description-editing control and reports back
 * through its presenter.
 */
using System.Windows.Forms;
using Renrafen.Tool.UploadMoGuJie.IPresenter;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.UploadMoGuJie.IView
{
    /// <summary>
    /// 单独的描述编辑窗口
    /// </summary>
    public interface IEditDescView : IViewBase
    {
        IEditDescPresenter EditDescPresenter { get; set; }

        void LoadView(UserControl descView);

        void ShowView();
    }
}
