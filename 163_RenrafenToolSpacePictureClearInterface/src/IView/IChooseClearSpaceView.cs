using Renrafen.Tool.SpacePictureClear.IPresenter;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.SpacePictureClear.IView
{
    /// <summary>
    /// 选择清理的图片空间页面接口
    /// </summary>
    public interface IChooseClearSpaceView : IViewBase
    {
        /// <summary>
        /// 页面的Presenter
        /// </summary>
        IChooseClearSpacePresenter Presenter { get; set; }

        /// <summary>
        /// 显示页面
        /// </summary>
        void ShowView();
    }
}
