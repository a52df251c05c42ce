using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Item.IService
{
    /// <summary>
    /// 宝贝编辑主界面Service接口
    /// </summary>
    interface IItemFormService : ICommonServiceBase, IServiceBase
    {
        /// <summary>
        /// 获取宝贝
        /// </summary>
        /// <param name="itemId">宝贝ID</param>
        /// <returns>宝贝信息</returns>
        Sp_item GetSpItem(int itemId);

        /// <summary>
        /// 获取系统分类
        /// </summary>
        /// <param name="sortId">系统分类ID</param>
        /// <returns>系统分类</returns>
        Sp_sysSort GetSysSrotId(int sortId);
    }
}
