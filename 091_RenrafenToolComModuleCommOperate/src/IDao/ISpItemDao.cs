/*
 * Declares item-table data access with these parts: list queries returning Sp_item, Sp_itemContent
 * or Sp_transferRecord rows; a single lookup by id; two int-returning counts; and delete or update
 * members keyed by one id, by id lists, by an online key string or by nothing at all.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.CommOperate.IDao
{
    /// <summary>
    /// 清除sp_item表 Dao接口
    /// </summary>
    public interface ISpItemDao : ICommonDaoBase
    {
        /// <summary>
        /// 获取宝贝列表
        /// </summary>
        /// <returns></returns>
        IList<Sp_item> GetList();
        void ClearAll();
        /// <summary>
        /// 根据系统Id,获取宝贝列表
        /// </summary>
        /// <param name="sysId"></param>
        /// <returns></returns>
        IList<Sp_item> GetListBySysId(int sysId);

        void DeleteItem(int itemId);
        /// <summary>
        /// Batch form of DeleteItem. It uses the same int id type, passed as an IList so a caller
        /// can hand over many ids in one call.
        /// </summary>
        void DeleteItems(IList<int> itemIds);

        void DeleteAliItems(IList<int> itemIds);

        void DeleteElseItems(IList<int> itemIds);

        IList<Sp_transferRecord> GettransferedList();

        void DeleteByOnlineKey(string onlineKey);

        Sp_item GetSpItemById(int sourceItemId);

        void UpdateElseItems(IList<int> itemIds);

        void UpdateAllSpItemDel0();

        IList<Sp_item> GetSpItemListNotDel();

        int GetChengRenItemCount();

        void DeleteSpAlibabaItem();

        int GetSpItemCount();

        void DeleteFilterTransferRecordAndItems(IList<int> targetItemIds);

        IList<Sp_itemContent> GetSpItemConList();
    }
}
