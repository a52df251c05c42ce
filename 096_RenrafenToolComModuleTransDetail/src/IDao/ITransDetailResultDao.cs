/*
 * Declares the internal data-access contract behind the transfer result list. It searches transfer
 * records, deletes records together with their items, reads item names, sorts, properties and
 * pictures, and writes back names, check results, pictures and properties.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.TransDetail.ViewEntity;

namespace Renrafen.Tool.ComModule.TransDetail.IDao
{
    internal interface ITransDetailResultDao : ICommonDaoBase, IDaoBase
    {
        /// <summary>
        /// Same search as the one-argument overload, with an extra int integrity filter.
        /// </summary>
        IList<Sp_transferRecord> GetTransferRecords(string searchName, int integrity);

        IList<Sp_transferRecord> GetTransferRecords(string searchName);
        /// <summary>
        /// Single-id form; DeleteFilterTransferRecordAndItems removes the same for a list of target
        /// ids.
        /// </summary>
        void DeleteTransferRecordAndItems(int targetItemId);

        void DeleteFilterTransferRecordAndItems(IList<int> targetItemIds);

        string GetItemAllPropertyName(int itemId);
        Sp_transferRecord GetTransferResortd(int targetItemId);
        /// <summary>
        /// Batch form of GetTransferResortd, returning one record per int key.
        /// </summary>
        Dictionary<int, Sp_transferRecord> GetTransferResortdDic(IList<int> targetItemIdList);
        void UpdateCheckResult(int itemId, string checkMsg);
        void UpdateItemName(int itemId, string itemName);
        IList<Sp_sysSort> GetSpsysSortListBySpItemList(IList<int> itemIds);
        Sp_item GetSpitemById(int itemId);
        /// <summary>
        /// These two reads take List&lt;int&gt; and return view entities rather than database
        /// entities.
        /// </summary>
        List<Sp_itemContentDescViewEntity> GetSp_itemContentWithNameByIds(List<int> itemIdList);
        List<ItemPicViewEntity> GetItemContentWithPicsByIds(List<int> itemIdList);
        void InsertSp_property(IList<Sp_property> list);
        void UpdateSppictures(Sp_pictures spPic);
        Sp_sysSort GetItemSysSort(int itemId);
        IList<Sp_property> GetItemProperties(int itemId);
        /// <summary>
        /// Overload narrowing the properties to one property id.
        /// </summary>
        IList<Sp_property> GetItemProperties(int itemId, int propertyId);
        Sp_pictures GetSpPicturesByItemId(int itemId);
        Sp_sysSort GetSpSortByItemId(int itemId);

        void ModifySpItemBySpItemName(Sp_item spItem);

        IList<Sp_pictures> GetSpPictures(int itemId);

        void ModifyTransferRecordByTargetId(int targetId, string modifyInfo);
    }
}
