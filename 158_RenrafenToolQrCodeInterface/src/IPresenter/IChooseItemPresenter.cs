using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.ViewEntity;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.QrCode.IPresenter
{
    /// <summary>
    /// 选择商品（第一步）
    /// </summary>
    public interface IChooseItemPresenter : IPresenterBase
    {
        /// <summary>
        /// 进入界面初始化
        /// </summary>
        void Start();

        /// <summary>
        /// 清除已下载的商品，重新开始
        /// </summary>
        void ReStart();

        /// <summary>
        /// 从后面的步骤返回：显示原来的待抓取商品
        /// </summary>
        void OnReturn(IList<Sp_waitDownloadItem> waitDownLoadItemList);

        /// <summary>
        /// 添加当前页面的商品
        /// </summary>
        void OnDownloadCurrentItem(LinkInfo linkInfo);

        /// <summary>
        /// 添加当前页面上的所有商品
        /// </summary>
        void OnDownLoadPageItems(Dictionary<string, ProductInfo> dic);

        /// <summary>
        /// 批量抓取店铺商品
        /// </summary>
        void OnDownLoadShopItems(string nick, int sysId, bool isTmall, List<string> categoryIdList, string _homePageUrl);

        /// <summary>
        /// 根据地址识别商品（不是商品地址时为null）
        /// </summary>
        ProductInfo GetPrdInfo(string url, bool needCheckSpecificSuffix);

        /// <summary>
        /// 删除待抓取商品
        /// </summary>
        void DeleteWaitDownLoad(string keys);

        /// <summary>
        /// 下一步：保存待抓取商品，开始下载
        /// </summary>
        bool OnNextStep(IList<Sp_waitDownloadItem> itemList);

        /// <summary>
        /// 记录访问过的地址
        /// </summary>
        void OnNavigateNewUrl(string url);

        /// <summary>
        /// 导出商品链接
        /// </summary>
        void Export(string filePathAndName, List<LinkInfo> listLinkInfo);

        /// <summary>
        /// 导入商品链接
        /// </summary>
        List<LinkInfo> Import(string filePathAndName, out string errorMsg);

        /// <summary>
        /// 页面
        /// </summary>
        UserControl ChooseItemView { get; }
    }
}
