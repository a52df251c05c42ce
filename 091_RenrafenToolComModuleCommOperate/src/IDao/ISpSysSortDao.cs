/*
 * A data access contract whose only own member is ClearAll, parameterless and void.
 */
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.CommOperate.IDao
{
    /// <summary>
    /// 清除sp_sysSort表 Dao接口
    /// </summary>
    public interface ISpSysSortDao : ICommonDaoBase
    {
        void ClearAll();
    }
}
