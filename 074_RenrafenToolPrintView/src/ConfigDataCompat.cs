// Bridge: ImportProgressView reads its column-header settings with the three-argument
// GetSysConfig of the old IConfigData; 145's IConfigData has only the four-argument form (with a
// default value). An empty default keeps the callers' Split(',') working for a missing setting.
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.Print.View
{
    internal static class ConfigDataCompat
    {
        /// <summary>
        /// 读取系统配置，没有时为空字符串
        /// </summary>
        public static string GetSysConfig(this IConfigData configData, string sectionGroup, string section, string configKey)
        {
            return configData.GetSysConfig(sectionGroup, section, configKey, string.Empty);
        }
    }
}
