using System.Collections.Generic;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.ViewEntity;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ToAlibaba.IPresenter
{
    /// <summary>
    /// 在浏览器中选择要抓取的淘宝、天猫、拍拍、1688商品
    /// </summary>
    public interface IChooseItemPresenter : IPresenterBase
    {
        /// <summary>
        /// 进入选择商品页面
        /// </summary>
        void Start();

        /// <summary>
        /// 清空数据后重新开始
        /// </summary>
        void ReStart();

        /// <summary>
        /// 从下一步返回，带回待下载的商品
        /// </summary>
        void OnReturn(IList<Sp_waitDownloadItem> waitDownLoadItemList);

        /// <summary>
        /// 重新显示地址栏的历史地址
        /// </summary>
        void ShowUrls();

        /// <summary>
        /// 记下浏览过的地址
        /// </summary>
        void OnNavigateNewUrl(string url);

        /// <summary>
        /// 抓取当前页面的商品
        /// </summary>
        void OnDownloadCurrentItem(LinkInfo linkInfo);

        /// <summary>
        /// 抓取一件商品
        /// </summary>
        void OnDownloadCurrentItem(ProductInfo productInfo);

        /// <summary>
        /// 抓取整页商品（地址-商品）
        /// </summary>
        void OnDownLoadPageItems(Dictionary<string, ProductInfo> dic);

        /// <summary>
        /// 抓取整店商品
        /// </summary>
        void OnDownLoadShopItems(string nick, int sysId, bool isTmall, string homePageUr);

        /// <summary>
        /// 按店铺分类抓取商品
        /// </summary>
        void OnDownLoadShopItems(string nick, int sysId, bool isTmall, List<long> categoryIdList, string homePageUr);

        /// <summary>
        /// 按店铺地址抓取整店商品
        /// </summary>
        void DownloadWholeShop(string url);

        /// <summary>
        /// 从待下载列表中删除
        /// </summary>
        void DeleteWaitDownLoad(string keys);

        /// <summary>
        /// 下一步：保存待下载商品并开始下载
        /// </summary>
        void OnNextStep(IList<Sp_waitDownloadItem> itemList);

        /// <summary>
        /// 商品地址对应的商品（不是商品地址时为null）
        /// </summary>
        ProductInfo GetPrdInfo(string url, bool needCheckSpecificSuffix);

        /// <summary>
        /// 商品地址对应的商品；sysId为0时依次试各平台，并带回识别出的平台
        /// </summary>
        ProductInfo GetPrdInfo(string url, ref int sysId, bool needCheckSpecificSuffix);

        /// <summary>
        /// 导出商品链接
        /// </summary>
        void Export(string filePathAndName, List<LinkInfo> listLinkInfo);

        /// <summary>
        /// 导入商品链接
        /// </summary>
        List<LinkInfo> Import(string filePathAndName, out string errorMsg);

        /// <summary>
        /// 由店铺账号或网址取店铺账号
        /// </summary>
        string GetShopName(int SysID, string shopNameOrUrl, out bool isNick, out bool isTmall, out string homePageUr);
    }
}
