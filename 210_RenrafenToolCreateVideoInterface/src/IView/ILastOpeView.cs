/*
 * Declares the interrupted last operation view; the presenter is assigned through the property and
 * ShowView displays the view.
 */
using Renrafen.Tool.CreateVideo.IPresenter;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.CreateVideo.IView
{
    /// <summary>
    /// 上次操作中断界面接口
    /// </summary>
    public interface ILastOpeView : IViewBase
    {
        ILastOpePresenter LastOpePresenter { get; set; }

        void ShowView();
    }
}
