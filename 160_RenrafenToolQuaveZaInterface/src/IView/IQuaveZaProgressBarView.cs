/*
 * Generic progress page contract: InitialProgressBar sets the maximum and the caption, and
 * ShowCurrentProgress reports one step. Unlike the other views here, it holds no presenter.
 */
using Renrafen.Tool.QuaveZa.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.QuaveZa.IView
{
    /// <summary>
    /// 进度条页面
    /// </summary>
    public interface IQuaveZaProgressBarView : IViewBase
    {
        void ShowView();

        void InitialProgressBar(int maxCount, string progressInfo);

        void ShowCurrentProgress(QuaveZaProgressBarViewEntity viewEntity);
    }
}
