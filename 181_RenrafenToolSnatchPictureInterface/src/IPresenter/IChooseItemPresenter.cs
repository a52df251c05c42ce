using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.SnatchPicture.IPresenter
{
    /// <summary>
    /// 选择商品：把商品地址加入待抓取列表
    /// </summary>
    public interface IChooseItemPresenter : IPresenterBase
    {
        /// <summary>
        /// 进入选择商品页面（显示已加入的待抓取商品）
        /// </summary>
        void Start();

        /// <summary>
        /// 清空所有数据和步骤，重新开始
        /// </summary>
        void ReStart();

        /// <summary>
        /// 从抓取条件设置返回：显示这些待抓取商品
        /// </summary>
        void OnReturn(IList<Sp_waitDownloadItem> waitDownloadItemList);

        /// <summary>
        /// 把文本中的商品地址（每行一个）加入待抓取列表
        /// </summary>
        /// <param name="urlText">商品地址</param>
        /// <param name="failUrlList">无法识别的地址</param>
        /// <returns>新加入的商品</returns>
        IList<Sp_waitDownloadItem> OnAddItemUrls(string urlText, out IList<string> failUrlList);

        /// <summary>
        /// 从待抓取列表删除商品
        /// </summary>
        void OnDeleteItems(IList<string> onlineKeyList);

        /// <summary>
        /// 清空待抓取列表
        /// </summary>
        void OnClearItems();

        /// <summary>
        /// 下一步：抓取条件设置
        /// </summary>
        void OnNext();
    }
}
