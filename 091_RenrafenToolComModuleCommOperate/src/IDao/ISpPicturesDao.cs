/*
 * Declares a data access contract that adds only a parameterless, void ClearAll member.
 */
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.CommOperate.IDao
{
    /// <summary>
    /// 清除sp_pictures表 Dao接口
    /// </summary>
    public interface ISpPicturesDao : ICommonDaoBase
    {
        void ClearAll();
    }
}
