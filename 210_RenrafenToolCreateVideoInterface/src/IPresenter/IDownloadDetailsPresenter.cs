using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.CreateVideo.IPresenter
{
    /// <summary>
    /// 下载商品详情表现层接口
    /// </summary>
    public interface IDownloadDetailsPresenter : IPresenterBase
    {
        /// <summary>
        /// 下载待下载列表中的商品详情
        /// </summary>
        void Start();

        /// <summary>
        /// 下载完成后进入编辑图片和音频
        /// </summary>
        void OnNextStep();

        void OnRestart();
    }
}
