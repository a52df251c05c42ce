using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ShopCopy.IPresenter
{
    /// <summary>
    /// 第三步：下载所选商品的详情到商品表
    /// </summary>
    public interface IDownloadDetailsPresenter : IPresenterBase
    {
        /// <summary>
        /// 开始下载未下载的商品
        /// </summary>
        void Start();

        /// <summary>
        /// 停止下载
        /// </summary>
        void OnStop();

        /// <summary>
        /// 下一步：选择要复制到的店铺
        /// </summary>
        void OnNextStep();

        /// <summary>
        /// 上一步：重新选择商品
        /// </summary>
        void OnBeforeStep();
    }
}
