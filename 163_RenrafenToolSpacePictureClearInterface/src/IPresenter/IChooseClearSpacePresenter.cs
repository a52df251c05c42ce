using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.SpacePictureClear.IPresenter
{
    /// <summary>
    /// 选择清理的图片空间 Presenter接口
    /// </summary>
    public interface IChooseClearSpacePresenter : IPresenterBase
    {
        /// <summary>
        /// 显示选择页面
        /// </summary>
        void ShowMainView();

        /// <summary>
        /// 开始清理：转到清理页面
        /// </summary>
        void StartClear();
    }
}
