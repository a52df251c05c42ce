/*
 * Declares one extra member over ICommonDaoBase, ClearAll, with no parameters or result.
 */
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.CommOperate.IDao
{
	/// <summary>
	/// 清除sp_sellProperty表 Dao接口
	/// </summary>
	public interface ISpSellPropertyDao : ICommonDaoBase
    {
        void ClearAll();
	}
}
