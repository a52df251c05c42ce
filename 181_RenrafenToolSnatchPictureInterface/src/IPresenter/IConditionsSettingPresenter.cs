using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.SnatchPicture.IPresenter
{
    /// <summary>
    /// 抓取条件设置：选择要抓的图片类型和格式，然后按网站下载商品详情
    /// </summary>
    public interface IConditionsSettingPresenter : IPresenterBase
    {
        /// <summary>
        /// 记下步骤并显示页面
        /// </summary>
        void Start();

        /// <summary>
        /// 返回选择商品
        /// </summary>
        void LastStep();

        /// <summary>
        /// 下载待抓取商品的详情
        /// </summary>
        void NextStep();

        /// <summary>
        /// 从图片处理返回：重新显示页面
        /// </summary>
        void ReStart();

        /// <summary>
        /// 清空抓到的商品和图片（保留待抓取商品）
        /// </summary>
        void ClearAll();

        /// <summary>
        /// 待抓取商品重新设为未下载
        /// </summary>
        void UpdateWaitDownloadItem();
    }
}
