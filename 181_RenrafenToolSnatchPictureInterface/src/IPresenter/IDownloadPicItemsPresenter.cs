using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.SnatchPicture.IPresenter
{
    /// <summary>
    /// 下载商品图片：逐个商品下载它的图片
    /// </summary>
    public interface IDownloadPicItemsPresenter : IPresenterBase
    {
        /// <summary>
        /// 初始化商品进度
        /// </summary>
        void InitialView(string taskInfo, int maxValue, int minValue);

        /// <summary>
        /// 设置当前商品进度
        /// </summary>
        void SetCurrentItemsProgress(int currentValue, string currentProgressInfo);

        /// <summary>
        /// 设置当前图片进度
        /// </summary>
        void SetCurrentPicsProgress(int currentValue, string currentProgressInfo);

        /// <summary>
        /// 开始下载所有商品的图片
        /// </summary>
        void Start();
    }
}
