/*
 * Declares the service for the source shop item list: read and save Sp_itemList rows, save waiting
 * download items as that list, turn the list back into waiting download items, and delete the
 * items whose ids are given.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ShopCopy.DbEntity;

namespace Renrafen.Tool.ShopCopy.IService
{
    /// <summary>
    /// 来源店铺商品列表的服务接口
    /// </summary>
    public interface ISpItemListService
    {
        IList<Sp_itemList> GetList();

        IList<Sp_itemList> SaveList(IList<Sp_itemList> list);

        /// <summary>
        /// 把待下载商品保存为商品列表
        /// </summary>
        IList<Sp_itemList> SaveList(IList<Sp_waitDownloadItem> waitDownLoadList);

        /// <summary>
        /// 商品列表转为待下载商品（列表为空时返回 null）
        /// </summary>
        IList<Sp_waitDownloadItem> GetWaitDownLoadList();

        void DeleteNeedFilterItem(IList<int> itemIds);
    }
}
