/*
 * Declares the data access calls for item-level transfer records: clear them, list them, and
 * delete or update by target item id.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.TransPackage.IDao
{
    /// <summary>
    /// 宝贝级对拷记录数据访问接口
    /// </summary>
    public interface ISpTransferRecordDao : IDaoBase
    {
        void ClearAll();

        IList<Sp_transferRecord> GettransferedList();

        void DeleteItemByTargetItemId();

        void UpdateTargetItemId();
    }
}
