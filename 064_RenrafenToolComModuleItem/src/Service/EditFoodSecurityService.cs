/*
 * Decides whether an item's system category needs food-safety information by looking up the
 * category's path and testing it against a comma-separated list of path fragments read from system
 * configuration. Any missing piece gives false: a non-positive id, an unknown category, a null
 * path or an empty setting.
 */
using System;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Renrafen.Tool.ComModule.Item.IService;

namespace Renrafen.Tool.ComModule.Item.Service
{
    /// <summary>
    /// 食品安全Service：按宝贝的系统类目判断是否要填写食品安全信息
    /// </summary>
    class EditFoodSecurityService : CommonBaseService, IEditFoodSecurityService
    {
        /// <summary>
        /// 根据宝贝的sortId判断该宝贝是否需要填写食品安全
        /// </summary>
        /// <param name="sortId">宝贝的系统分类ID</param>
        /// <returns>是否需要编辑食品安全</returns>
        /// <remarks>
        /// 与数据检测（ItemCheck CheckTaobaoService.ValidatorFoodSecurity）同一规则：系统配置
        /// AppConfig/Taobao/FoodSecuritySort 以逗号分隔的类目路径片段，类目路径包含其中一项即需要填写。
        /// </remarks>
        public bool GetIsSHoeFoodSecurityBySortId(int sortId)
        {
            // Non-positive ids skip both the category lookup and the configuration read.
            if (sortId <= 0)
            {
                return false;
            }
            Sys_sysSort sort = ToolServer.ProductData.GetSortById(sortId);
            if (sort == null || sort.Path == null)
            {
                return false;
            }
            string foodSecuritySort = ToolServer.ConfigData.GetSysConfig("AppConfig", "Taobao", "FoodSecuritySort", string.Empty);
            if (string.IsNullOrEmpty(foodSecuritySort))
            {
                return false;
            }
            // RemoveEmptyEntries drops blank pieces, so a setting of "x,,y" tests only "x" and
            // "y". Each test is a plain substring match on the path, and the first hit returns
            // true.
            foreach (string sortPath in foodSecuritySort.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (sort.Path.Contains(sortPath))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
