using Renrafen.Tool.SpacePictureClear.IPresenter;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.SpacePictureClear.IView
{
    /// <summary>
    /// 图片空间清理页面接口
    /// </summary>
    public interface ISpacePictureClearView : IViewBase
    {
        /// <summary>
        /// 页面的Presenter
        /// </summary>
        IMainSpacePictureClearPresenter Presenter { get; set; }

        /// <summary>
        /// 显示页面
        /// </summary>
        void ShowView();
    }
}
