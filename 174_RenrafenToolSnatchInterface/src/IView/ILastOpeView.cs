using Renrafen.Tool.Snatch.IPresenter;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.Snatch.IView
{
    /// <summary>
    /// 上次操作视图接口
    /// </summary>
    public interface ILastOpeView : IViewBase
    {
        /// <summary>
        /// 呈现器
        /// </summary>
        ILastOpePresenter Presenter { get; set; }

        /// <summary>
        /// 显示视图（上次停在的步骤）
        /// </summary>
        void ShowView(StepEnum stepEnum);
    }
}
