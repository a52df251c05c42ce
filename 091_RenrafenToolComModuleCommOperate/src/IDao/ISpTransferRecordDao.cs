/*
 * Declares transfer-record data access: a list query returning Sp_transferRecord rows, an int
 * count, and three parameterless void members including ClearAll.
 */
using System.Collections.Generic;

using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.CommOperate.IDao
{
    /// <summary>
    /// 清除sp_transferRecord表 Dao接口
    /// </summary>
    public interface ISpTransferRecordDao : ICommonDaoBase
    {
        IList<Sp_transferRecord> GettransferedList();

        void ClearAll();

        void DeleteItemByTargetItemId();

        void UpdateTargetItemId();

        int GetAllTransItemsCount();
    }
}
