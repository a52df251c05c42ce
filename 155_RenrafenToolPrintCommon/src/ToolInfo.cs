/*
 * Keeps a per-process registry of tool views and tool operation objects, both keyed by the view's
 * Code. Intial registers both and hands the connection string to ToolServer under the same code.
 * The getters look entries up and return null for codes never registered.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.Print.Common
{
    /// <summary>
    /// 当前工具信息：工具视图、工具操作对象和工具数据库
    /// </summary>
    public static class ToolInfo
    {
        private static Dictionary<string, ToolViewBase> _dicToolView = new Dictionary<string, ToolViewBase>();

        private static Dictionary<string, ToolOperate> _dicToolOperate = new Dictionary<string, ToolOperate>();

        /// <summary>
        /// 登记工具视图、工具数据库连接字符串和工具操作对象
        /// </summary>
        public static void Intial(ToolViewBase toolView, string dbConnString, ToolOperate toolOperate)
        {
            // If either object is null nothing is registered, not even the connection string.
            // Registering the same code again overwrites the earlier entries.
            if (toolView != null && toolOperate != null)
            {
                _dicToolView[toolView.Code] = toolView;
                _dicToolOperate[toolView.Code] = toolOperate;
                ToolServer.SetDdConnString(toolView.Code, dbConnString);
            }
        }

        /// <summary>
        /// 获取工具操作对象，未登记时返回null
        /// </summary>
        public static ToolOperate GetToolOperate(string toolCode)
        {
            // ContainsKey guards the indexer, which would otherwise throw for an unknown code.
            if (_dicToolOperate.ContainsKey(toolCode))
            {
                return _dicToolOperate[toolCode];
            }
            return null;
        }

        /// <summary>
        /// 获取工具视图，未登记时返回null
        /// </summary>
        public static ToolViewBase GetToolView(string toolCode)
        {
            if (_dicToolView.ContainsKey(toolCode))
            {
                return _dicToolView[toolCode];
            }
            return null;
        }
    }
}
