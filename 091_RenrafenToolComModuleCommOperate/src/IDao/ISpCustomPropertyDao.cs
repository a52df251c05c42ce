/*
 * Declares a data access contract adding one parameterless, void ClearAll member to
 * ICommonDaoBase.
 */
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.CommOperate.IDao
{
	/// <summary>
	/// 清除sp_customProperty表 Dao接口
	/// </summary>
	public interface ISpCustomPropertyDao : ICommonDaoBase
    {
        void ClearAll();
	}
}
