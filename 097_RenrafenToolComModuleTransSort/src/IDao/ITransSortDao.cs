/*
 * Data-access contract for the conversion run: it counts, reads, updates and deletes transfer
 * records and their items, and supplies shop, system and Qq_precedence data.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.TransSort.IDao
{
    interface ITransSortDao : ICommonDaoBase
    {
        /// <summary>
        /// 获取转化记录总数
        /// </summary>
        int GetTransferRecordCount();
        int GetHasAssignedSortItemCount();
        IList<Sp_transferRecord> GetAllTranferRecord();
        /// <summary>
        /// 通过原始id获取待转化商品对象
        /// </summary>
        Sp_transferRecord GetTransferResortd(int sourceItemId);

        /// <summary>
        /// 获取没有找到分类的记录
        /// </summary>
        IList<Sp_transferRecord> GetNotAssingedSortTranferRecords();

        /// <summary>
        /// 更新一个转化记录详情
        /// </summary>
        void UpdateTransDetail(Sp_transferRecord transferRecord);


        /// <summary>
        /// Removes a transfer record together with its items, keyed by item id.
        /// </summary>
        void DeleteTransferRecordAndItems(int itemId);

        int GetSysId();

        int GetShopId();

        IList<Qq_precedence> GetQQPrecedenceList(int shopId);


        /// <summary>
        /// Item ids arrive here, and in GetSpItemListByItemIdList, as one string rather than as a
        /// list.
        /// </summary>
        void DeleteRepeatSpitemList(string itemIds);
        /// <summary>
        /// This overload reads all transfer records, limited to the named fields.
        /// </summary>
        IList<Sp_transferRecord> GetAllTranferRecord(string[] fields);


        IList<Sp_item> GetSpItemListByItemIdList(string itemIds);

        Sp_item GetSpItemById(int itemId);


        void DeleteSpWaitDownItemByOnlinekey(string p);
    }
}
