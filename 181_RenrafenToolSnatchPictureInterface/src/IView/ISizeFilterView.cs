using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.SnatchPicture.IView
{
    /// <summary>
    /// 图片尺寸过滤设置
    /// </summary>
    public interface ISizeFilterView : IViewBase
    {
        /// <summary>
        /// 显示设置
        /// </summary>
        void ShowView();
    }
}
