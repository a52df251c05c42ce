/*
 * Reads Sp_item rows for a list of Paipai item ids and writes the updated list back.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.Batch.IDao
{
    interface ISellTypePaipaiDao : ICommonDaoBase
    {
        IList<Sp_item> GetItemList(IList<int> itemIds);
        void UpdateItemList(IList<Sp_item> list);
    }
}
