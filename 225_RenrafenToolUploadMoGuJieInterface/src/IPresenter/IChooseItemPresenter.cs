using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.UploadMoGuJie.IPresenter
{
    /// <summary>
    /// 选择要搬到蘑菇街的商品（整店或商品地址）
    /// </summary>
    public interface IChooseItemPresenter : IPresenterBase
    {
        /// <summary>
        /// 进入选择商品页面
        /// </summary>
        void Start();

        /// <summary>
        /// 重新开始：清空数据后回到选择商品
        /// </summary>
        void ReStart();

        /// <summary>
        /// 从下一步返回，带回待下载的商品
        /// </summary>
        void OnReturn(IList<Sp_waitDownloadItem> waitDownLoadItemList);

        /// <summary>
        /// 根据旺旺名或店铺地址取淘宝店铺的掌柜名
        /// </summary>
        string GetTaobaoShopName(string shopNameOrUrl);

        /// <summary>
        /// 根据会员名或店铺地址取阿里巴巴店铺的会员名及店铺首页
        /// </summary>
        string GetAlibabaShopName(string shopNameOrUrl, out string homePageUrl);

        /// <summary>
        /// 把店铺中的商品加入待下载列表
        /// </summary>
        void OnDownLoadShopItems(string nick, int sysId, bool isTmall);

        /// <summary>
        /// 把商品地址（每行一个）加入待下载列表，返回不能识别的地址
        /// </summary>
        IList<string> OnAddItemUrls(IList<string> urls);

        /// <summary>
        /// 从待下载列表中删除
        /// </summary>
        void DeleteWaitDownLoad(string onlineKey);

        /// <summary>
        /// 下一步：保存待下载商品并开始下载
        /// </summary>
        bool OnNextStep(IList<Sp_waitDownloadItem> itemList);
    }
}
