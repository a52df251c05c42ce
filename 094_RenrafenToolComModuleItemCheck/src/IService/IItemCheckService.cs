using Autofac;

using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.Commom;

namespace Renrafen.Tool.ComModule.ItemCheck.IService
{
    /// <summary>
    /// 商品验证Service
    /// </summary>
	public interface IItemCheckService : ICommonServiceBase
	{
        /// <summary>
        /// 商品验证 (修改数据时调用)
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns>为空则没错误，非空由商品属性json</returns>
        string CheckItem(int itemId);

	}
}
