/*
 * Loads Taobao Sp_item rows for a list of item ids and saves the edited list back through
 * SaveChange.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Batch.IDao
{
    interface ISellPointTaobaoDao : ICommonDaoBase
    {
        IList<Renrafen.Tool.ComModule.DbEntity.Sp_item> GetSpItemList(IList<int> itemIdList);
        void SaveChange(IList<Renrafen.Tool.ComModule.DbEntity.Sp_item> sp_itemList);
    }
}
