/*
 * Keeps static registries of tool views and their ToolOperate objects, keyed by the view's Code.
 * Intial fills both registries and hands the database connection string to ToolServer under the
 * same code. The Get methods later look entries up by that code. Use-limit settings live here too
 * as plain static properties.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.Weidian.Common
{
    /// <summary>
    /// 微店相关公用信息
    /// </summary>
    public static class ToolInfo
    {
        /// <summary>
        /// Both dictionaries share the same keys, because Intial writes them together.
        /// </summary>
        private static Dictionary<string, ToolViewBase> _dicToolView = new Dictionary<string, ToolViewBase>();
        private static Dictionary<string, ToolOperate> _dicToolOperate = new Dictionary<string, ToolOperate>();
        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="dbConnString">数据库连接字符串</param>
        public static void Intial(ToolViewBase toolView, string dbConnString, ToolOperate toolOperate)
        {
            // If either argument is null, nothing is registered and the connection string is not
            // passed on.
            if (toolView != null && toolOperate != null)
            {
                // Assigning through the indexer means a repeated code replaces the earlier view
                // and operate object instead of throwing.
                _dicToolView[toolView.Code] = toolView;
                _dicToolOperate[toolView.Code] = toolOperate;
                ToolServer.SetDdConnString(toolView.Code, dbConnString);
            }
        }

        /// <summary>
        /// 工具操作实例
        /// </summary>
        /// <param name="toolCode"></param>
        /// <returns></returns>
        public static ToolOperate GetToolOperate(string toolCode)
        {
            // An unknown code returns null. A null code makes ContainsKey throw
            // ArgumentNullException.
            if (_dicToolOperate != null && _dicToolOperate.ContainsKey(toolCode))
            {
                return _dicToolOperate[toolCode];
            }
            return null;
        }

        /// <summary>
        /// 获取工具实例
        /// </summary>
        /// <param name="toolCode"></param>
        /// <returns></returns>
        public static ToolViewBase GetToolView(string toolCode)
        {
            if (_dicToolView != null && _dicToolView.ContainsKey(toolCode))
            {
                return _dicToolView[toolCode];
            }
            return null;
        }

        /// <summary>
        /// 获取工具名称
        /// </summary>
        /// <param name="toolCode"></param>
        /// <returns></returns>
        public static string GetToolName(string toolCode)
        {
            // Returns an empty string, not null, for an unknown code or a null entry.
            if (_dicToolView != null && _dicToolView.ContainsKey(toolCode)
                && _dicToolView[toolCode]!=null)
            {
                return _dicToolView[toolCode].Caption;                
            }
            return string.Empty;
        }
       
        /// <summary>
        /// 是否无限次使用(true无限制;false有限制)
        /// </summary>
        public static bool IsNoLimit { set; get; }

        /// <summary>
        /// 今天已经操作的次数
        /// </summary>
        public static int TodayUseCount { set; get; }

        /// <summary>
        /// 工具允许最大使用次数
        /// </summary>
        public static int MaxCount
        {
            get
            {
                // Fixed at 50. TodayUseCount and IsNoLimit are only stored here and are never
                // compared with it in this class.
                return 50;
            }
        }        
    } 
}
