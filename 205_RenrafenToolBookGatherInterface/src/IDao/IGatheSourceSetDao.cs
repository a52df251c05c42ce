/*
 * Data-access contract for source-site settings (Sp_gatherSourceSet): a count, a batch insert, the
 * full list, and a batch update of the user's settings.
 */
using System.Collections.Generic;
using Renrafen.Tool.BookGather.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.Tool.BookGather.IDao
{
    /// <summary>
    /// 数据访问：GatheSourceSetDao
    /// </summary>
    public interface IGatheSourceSetDao : IDaoBase
    {
        int GetGatherSourceCount();

        void InsertGatherSourceSet(IList<Sp_gatherSourceSet> spGatherSourceSetList);

        IList<Sp_gatherSourceSet> GetSpGatherSourceSet();

        void UpdateUserSpGatherSourceSet(IList<Sp_gatherSourceSet> spGatherSourceSetList);
    }
}
