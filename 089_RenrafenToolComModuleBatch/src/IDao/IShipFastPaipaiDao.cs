/*
 * Contract for reading Sp_item rows by a list of Paipai item ids and writing the updated list back
 * afterwards.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Batch.ViewEntity;

namespace Renrafen.Tool.ComModule.Batch.IDao
{
    interface IShipFastPaipaiDao : ICommonDaoBase
    {
        IList<Sp_item> GetItemList(IList<int> itemIds);
        void UpdateItemList(IList<Sp_item> list);
    }
}
