/*
 * Loads Paipai Sp_item rows by id, then saves a dictionary that keys each item to its own
 * Sp_shopSort list.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.Batch.IDao
{
    interface IShopSortPaipaiDao : ICommonDaoBase
    {
        // 获取Sp_item
        IList<Sp_item> GetSpItemList(IList<int> itemIdList);

        // 保存
        void SaveChange(Dictionary<Sp_item, IList<Sp_shopSort>> spItemAndSpShopSortListDic);
    }
}
