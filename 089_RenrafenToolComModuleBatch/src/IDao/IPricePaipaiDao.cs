/*
 * Loads Paipai Sp_item rows and their Sp_sellProperty rows for a list of item ids, and saves
 * edited items and properties together in one SaveChange call.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Batch.IDao
{
    interface IPricePaipaiDao : ICommonDaoBase
    {
        IList<Renrafen.Tool.ComModule.DbEntity.Sp_item> GetSpItemList(IList<int> itemIdList);
        void SaveChange(IList<Renrafen.Tool.ComModule.DbEntity.Sp_item> sp_itemList, IList<Renrafen.Tool.ComModule.DbEntity.Sp_sellProperty> spSellPropertyList);
        IList<Renrafen.Tool.ComModule.DbEntity.Sp_sellProperty> GetSellPropertyList(IList<int> itemIdList);
    }
}
