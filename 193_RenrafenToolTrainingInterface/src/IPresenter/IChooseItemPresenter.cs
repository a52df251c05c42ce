using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.Training.IPresenter
{
    /// <summary>
    /// 视频教程页面控制层接口
    /// </summary>
    public interface IChooseItemPresenter : IPresenterBase
    {
        /// <summary>
        /// 开始执行：显示教程页面
        /// </summary>
        void Start();

        /// <summary>
        /// 用默认浏览器打开教程网址（带上当前用户的secId）
        /// </summary>
        /// <param name="url">网址，为空时打开默认的教程网址</param>
        void OnOpenWebUrl(string url);
    }
}
