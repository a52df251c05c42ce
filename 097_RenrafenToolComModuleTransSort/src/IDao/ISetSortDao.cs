/*
 * Data-access contract for the sort-mapping screen: it lists source sort ids, reads the two system
 * ids and saves chosen source-to-target sort pairs.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.TransSort.IDao
{
    interface ISetSortDao : ICommonDaoBase
    {
        IList<int> GetSortIdList();

        /// <summary>
        /// The first out value is the source system id and the second is the target system id.
        /// </summary>
        void GetSysId(out int sysId1, out int sysId2);

        void UpdateTransferRecord(Dictionary<int, int> dicSortId1AndSortId2);

        IList<Sp_transferRecord> GetAllTranferRecord();

        int GetSysId();

    }
}
