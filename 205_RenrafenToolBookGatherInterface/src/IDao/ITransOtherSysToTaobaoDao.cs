/*
 * Supplies export defaults and operation data for a sysId and saves converted
 * TransDetailItemEntity bundles. Unlike ITransOtherSysToPaipaiDao it also exposes
 * GetSpPropertyList, which takes no item or sysId argument.
 */
using System.Collections.Generic;
using Renrafen.Tool.BookGather.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.Tool.BookGather.IDao
{
    /// <summary>
    /// 数据访问：TransOtherSysToTaobaoDao
    /// </summary>
    public interface ITransOtherSysToTaobaoDao : IDaoBase
    {
        Sp_exportDefaultValueItem GetSpexportDefaultValueItem(int sysId);

        OperationData GetOperationData(int sysId);

        IList<Sp_property> GetSpPropertyList();

        void SaveDetailItem(TransDetailItemEntity transViewEntity);
    }
}
