/*
 * Supplies what conversion for one sysId needs, the operation data and export defaults, and saves
 * each converted TransDetailItemEntity.
 */
using System.Collections.Generic;
using Renrafen.Tool.BookGather.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.Tool.BookGather.IDao
{
    /// <summary>
    /// 数据访问：TransOtherSysToPaipaiDao
    /// </summary>
    public interface ITransOtherSysToPaipaiDao : IDaoBase
    {
        OperationData GetOperationData(int sysId);

        Sp_exportDefaultValueItem GetSpexportDefaultValueItem(int sysId);

        void SaveDetailItem(TransDetailItemEntity transViewEntity);
    }
}
