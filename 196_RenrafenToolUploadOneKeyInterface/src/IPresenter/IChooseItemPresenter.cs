using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.UploadOneKey.IPresenter
{
    /// <summary>
    /// 选择要一键抓取上传的商品（商品地址）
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
