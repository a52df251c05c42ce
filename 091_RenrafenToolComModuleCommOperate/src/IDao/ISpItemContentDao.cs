/*
 * Extends ICommonDaoBase with just one member, a parameterless void ClearAll.
 */
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.CommOperate.IDao
{
	/// <summary>
	/// 清除sp_itemContent表 Dao接口
	/// </summary>
	public interface ISpItemContentDao : ICommonDaoBase
    {
        void ClearAll();
	}
}
