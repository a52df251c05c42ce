using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.SnatchPicture.IPresenter
{
    /// <summary>
    /// 图片尺寸过滤设置
    /// </summary>
    public interface ISizeFilterPresenter : IPresenterBase
    {
        /// <summary>
        /// 打开尺寸过滤设置
        /// </summary>
        void start();
    }
}
