using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.CreateVideo.IView
{
    /// <summary>
    /// 替换一张视频图片的对话框接口
    /// </summary>
    public interface ISetSingleVideoPicView : IViewBase
    {
        /// <summary>
        /// 显示图片并可换成一张本地图片
        /// </summary>
        /// <returns>替换后的图片；未替换时为原图片</returns>
        string ShowView(string picPath);
    }
}
