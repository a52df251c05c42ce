/*
 * Converts between tool codes, SysToolEnum members and display names. Both methods are static,
 * keep no state, and fall back to a fixed result (None or an empty string) instead of throwing.
 */
using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.ViewEntity
{
    /// <summary>
    /// 系统级工具获取器
    /// </summary>
    class SysToolEnumGetter
    {
        /// <summary>
        /// 根据工具编码获取该工具的枚举值
        /// </summary>
        /// <param name="toolCode"></param>
        /// <returns></returns>
        public static SysToolEnum GetSysTool(string toolCode)
        {
            if (string.IsNullOrEmpty(toolCode))
            {
                return SysToolEnum.None;
            }
            // Trimming and upper-casing make the match ignore case and padding, e.g. "
            // tool_findtool " becomes "TOOL_FINDTOOL", which equals the upper-cased name of
            // Tool_FindTool.
            toolCode = toolCode.Trim().ToUpper();
            var enumValues = System.Enum.GetValues(typeof(SysToolEnum));
            foreach (SysToolEnum item in enumValues)
            {
                if (toolCode == item.ToString().ToUpper())
                    return item;
            }
            // Reached when no member's name matches, so an unknown code gives the same None as a
            // blank one.
            return SysToolEnum.None;
        }
        /// <summary>
        /// 根据枚举 获取 工具中文名称
        /// </summary>
        /// <param name="sysToolEnum"></param>
        /// <returns></returns>
        public static string GetSysToolNameByEnum(SysToolEnum sysToolEnum)
        {
            switch (sysToolEnum)
            {
                case SysToolEnum.None:
                    return "无效工具类型";
                case SysToolEnum.Tool_FindTool:
                    return "查找工具";
                case SysToolEnum.Tool_ShopSet:
                    return "配置网店";
                case SysToolEnum.Tool_StartPage:
                    return "起始页";
                case SysToolEnum.Tool_ViewTool:
                    return "查看工具详情";
                case SysToolEnum.Tool_DownOrUpgrade:
                    return "下载/升级工具";
                // Members not listed above get an empty string, while None gets an explicit
                // invalid-tool label.
                default: return "";
            }
        }
    }
}
