/*
 * Adds one member to ICommonDaoBase: ClearAll, taking no arguments, returning nothing.
 */
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.CommOperate.IDao
{
	/// <summary>
	/// 清除sp_property表 Dao接口
	/// </summary>
	public interface ISpPropertyDao : ICommonDaoBase
    {
        void ClearAll();
	}
}
