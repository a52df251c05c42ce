using System.Collections.Generic;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.ViewEntity;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.SnatchPDD.IPresenter
{
    /// <summary>
    /// 选择抓取项呈现器接口
    /// </summary>
    public interface IChooseItemPresenter : IPresenterBase
    {
        /// <summary>
        /// 开始进入抓取页面
        /// </summary>
        void Start();

        /// <summary>
        /// 重新开始（清除已抓取的商品）
        /// </summary>
        void ReStart();

        /// <summary>
        /// 只显示Url
        /// </summary>
        void ShowUrls();

        /// <summary>
        /// 拉卡拉卡付款
        /// </summary>
        void OnPayByLklb();

        /// <summary>
        /// 当前抓取
        /// </summary>
        void OnDownloadCurrentItem(LinkInfo linkInfo);

        /// <summary>
        /// 当前抓取
        /// </summary>
        void OnDownloadCurrentItem(ProductInfo productInfo);

        /// <summary>
        /// 本页批量抓取
        /// </summary>
        void OnDownLoadPageItems(Dictionary<string, ProductInfo> dic);

        /// <summary>
        /// 整店抓取（当前页面所在的店铺）
        /// </summary>
        void DownloadWholeShop(string url);

        /// <summary>
        /// 本店抓取
        /// </summary>
        void OnDownLoadShopItems(string nick, int sysId);

        /// <summary>
        /// 本店按分类抓取
        /// </summary>
        void OnDownLoadShopItems(string nick, int sysId, List<long> categoryIdList);

        /// <summary>
        /// 删除待下载商品
        /// </summary>
        void DeleteWaitDownLoad(string keys);

        /// <summary>
        /// 下一步
        /// </summary>
        bool OnNextStep(IList<Sp_waitDownloadItem> itemList);

        /// <summary>
        /// 记录访问过的地址
        /// </summary>
        void OnNavigateNewUrl(string url);

        /// <summary>
        /// 获取商品基本数据
        /// </summary>
        ProductInfo GetPrdInfo(string url, bool needCheckSpecificSuffix);

        /// <summary>
        /// 获取商品基本数据
        /// </summary>
        ProductInfo GetPrdInfo(string url, ref int sysId, bool needCheckSpecificSuffix);

        /// <summary>
        /// 导出商品链接
        /// </summary>
        void Export(string filePathAndName, List<LinkInfo> listLinkInfo);

        /// <summary>
        /// 从导入数据中获取商品链接信息
        /// </summary>
        List<LinkInfo> Import(string filePathAndName, ref string errorMsg);
    }
}
