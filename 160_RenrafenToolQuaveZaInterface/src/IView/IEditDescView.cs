/*
 * Window contract for editing a description on its own: it loads a description control given as a
 * UserControl and shows it.
 */
using System.Windows.Forms;
using Renrafen.Tool.QuaveZa.IPresenter;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.QuaveZa.IView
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
