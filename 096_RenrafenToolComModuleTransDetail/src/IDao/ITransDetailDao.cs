/*
 * Declares an internal data-access contract for transfer checking. It covers transfer records and
 * their counts, check-result saving, and the photos, content, properties and sort of an item.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.Tool.ComModule.TransDetail.IDao
{
    internal interface ITransDetailDao : ICommonDaoBase, IDaoBase
    {
        IList<Sp_transferRecord> GetSpTransferRecordList();
        void SaveCheckResult(int targetItemId, string checkMsg);
        int GetTransferRecordCount();
        int GetValidItemsCount();
        int GetShopIdByItemId(int itemId);
        IList<Sp_pictures> GetPhotos(int itemId);
        /// <summary>
        /// Unlike every other lookup here, this one takes the item id as a string.
        /// </summary>
        Sp_alibabaItem GetSpAlibabaItemByItemId(string itemId);
        Sp_itemContent GetItemContent(int itemId);
        Dictionary<string, Sys_sysProperty> GetDicProKeyAndSysSysProperty(int sortId);
        IList<Sp_property> GetProductProperty(int itemId);
        Sp_sysSort GetSourceProductSort(int itemId);
    }
}
