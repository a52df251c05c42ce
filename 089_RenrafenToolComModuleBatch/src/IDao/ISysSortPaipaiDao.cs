/*
 * Loads Paipai Sp_item and Sp_sysSort rows for an id list; SaveChange takes back only the
 * Sp_sysSort list, not the items.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.Batch.IDao
{
    interface ISysSortPaipaiDao : ICommonDaoBase
    {
        IList<Sp_item> GetSpItemList(IList<int> itemIdList);
        IList<Sp_sysSort> GetSpSysSortList(IList<int> itemIdList);
        void SaveChange(IList<Sp_sysSort> spSysSortList);
    }
}
