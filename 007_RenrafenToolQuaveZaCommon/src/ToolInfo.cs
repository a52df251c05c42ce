/*
 * Keeps registries keyed by each tool's Code. Intial stores the view and its operate object and
 * passes the connection string to ToolServer; the getters look them up by code and return null, or
 * an empty name, for unknown codes. Intial registers nothing when either object is null, and a
 * repeated code replaces the earlier entries. The big-image upload values are single static fields
 * shared by all tools.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.QuaveZa.Common
{
    public static class ToolInfo
    {
        private static Dictionary<string, ToolViewBase> _dicToolView = new Dictionary<string, ToolViewBase>();

        private static Dictionary<string, ToolOperate> _dicToolOperate = new Dictionary<string, ToolOperate>();

        public static void Intial(ToolViewBase toolView, string dbConnString, ToolOperate toolOperate)
        {
            if (toolView != null && toolOperate != null)
            {
                _dicToolView[toolView.Code] = toolView;
                _dicToolOperate[toolView.Code] = toolOperate;
                ToolServer.SetDdConnString(toolView.Code, dbConnString);
            }
        }

        public static ToolOperate GetToolOperate(string toolCode)
        {
            if (_dicToolOperate != null && _dicToolOperate.ContainsKey(toolCode))
            {
                return _dicToolOperate[toolCode];
            }

            return null;
        }

        public static ToolViewBase GetToolView(string toolCode)
        {
            if (_dicToolView != null && _dicToolView.ContainsKey(toolCode))
            {
                return _dicToolView[toolCode];
            }

            return null;
        }

        public static string GetToolName(string toolCode)
        {
            // Unlike GetToolView, this also checks for a stored null view, though Intial never
            // stores one.
            if (_dicToolView != null && _dicToolView.ContainsKey(toolCode) && _dicToolView[toolCode] != null)
            {
                return _dicToolView[toolCode].Caption;
            }

            return string.Empty;
        }

        /// <summary>
        /// 判断账号已上传大图使用标准
        /// </summary>
        public static bool IsNoLimit { get; set; }

        /// <summary>
        /// 用户今日上传大图使用次数
        /// </summary>
        public static int TodayUseCount { get; set; }

        /// <summary>
        /// 用户今日上传大图使用最大次数
        /// </summary>
        public static int MaxCount
        {
            get { return 50; }
        }
    }
}
