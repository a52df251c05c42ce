/*
 * Adds to ICommonDaoBase a single ClearAll member that has no arguments and no result.
 */
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.CommOperate.IDao
{
	/// <summary>
	/// 清除sp_customPropertyValue表 Dao接口
	/// </summary>
	public interface ISpCustomPropertyValueDao : ICommonDaoBase
    {
        void ClearAll();
	}
}
