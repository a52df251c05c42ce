/*
 * Service contract that answers, for one system sort id, whether editing an item needs food-safety
 * information.
 */
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Item.IService
{
    interface IEditFoodSecurityService : ICommonServiceBase,IServiceBase
    {
        /// <summary>
        /// 根据宝贝的sortId判断该宝贝是否需要填写食品安全
        /// </summary>
        /// <param name="sortId">宝贝的系统分类ID</param>
        /// <returns>是否需要编辑食品安全</returns>
        bool GetIsSHoeFoodSecurityBySortId(int sortId);
    }
}
