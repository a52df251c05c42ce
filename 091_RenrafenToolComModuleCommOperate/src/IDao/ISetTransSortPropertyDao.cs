using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.CommOperate.IDao
{
    /// <summary>
    /// 设置宝贝自定义属性 Dao接口
    /// </summary>
    public interface ISetTransSortPropertyDao : ICommonDaoBase
    {
        /// <summary>
        /// 获取已转数据
        /// </summary>
        /// <returns></returns>
        IList<Sp_transferRecord> GetSpTransferRecordList();
    }
}
