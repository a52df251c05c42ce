/*
 * Taobao contract that loads Sp_item rows for an id list, counts or lists one item's
 * Sp_sellProperty rows, and saves items and properties together.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.Batch.IDao
{
    interface INumsTaobaoDao : ICommonDaoBase
    {
        IList<Sp_item> GetSpItemList(IList<int> itemIdList);
        void SaveChange(IList<Sp_item> spItemList, IList<Sp_sellProperty> totalSellProList);
        int GetSellProCount(int itemId);
        IList<Sp_sellProperty> GetSellProList(int itemId);
    }
}
