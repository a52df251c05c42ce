/*
 * Page for an earlier run that was left unfinished. ShowView receives the SnatchPicStepEnum value
 * of that step.
 */
using Renrafen.Tool.SnatchPicture.DbEntity;
using Renrafen.Tool.SnatchPicture.IPresenter;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.SnatchPicture.IView
{
    /// <summary>
    /// 上次操作页面
    /// </summary>
    public interface ILastOpeView : IViewBase
    {
        ILastOpePresenter Presenter { get; set; }

        /// <summary>
        /// 显示上次未完成的步骤
        /// </summary>
        void ShowView(SnatchPicStepEnum stepEnum);
    }
}
