/*
 * Keeps static, process-wide registries that map a tool's Code to its view and to an operate
 * object. Intial fills them, and the three lookup methods read them. Intial also hands the
 * connection string to ToolServer under the same code. Lookups return null, or an empty name, for
 * codes that were never registered. Separately, the file holds the daily generation counters and,
 * in CommonData, a single current tool code set by Initial.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.QrCode.Common
{
    public abstract class ToolOperate
    {
        public abstract void LastStep();

        public abstract void ReStart();
    }

    public static class ToolInfo
    {
        private static Dictionary<string, ToolViewBase> _dicToolView = new Dictionary<string, ToolViewBase>();
        private static Dictionary<string, ToolOperate> _dicToolOperate = new Dictionary<string, ToolOperate>();

        /// <summary>
        /// 初始化工具信息
        /// </summary>
        /// <param name="toolView"></param>
        public static void Intial(ToolViewBase toolView, string dbConnString, ToolOperate toolOperate)
        {
            // If either argument is null the whole call is skipped, so no entry and no connection
            // string are stored.
            if (toolView != null && toolOperate != null)
            {
                // Indexer assignment rather than Add, so registering the same Code again replaces
                // both earlier entries instead of throwing.
                _dicToolView[toolView.Code] = toolView;
                _dicToolOperate[toolView.Code] = toolOperate;

                ToolServer.SetDdConnString(toolView.Code, dbConnString);
            }
        }


        /// <summary>
        /// 获取工具的ToolOperate对象
        /// </summary>
        /// <param name="toolCode"></param>
        /// <returns></returns>
        public static ToolOperate GetToolOperate(string toolCode)
        {
            if (_dicToolOperate != null && _dicToolOperate.ContainsKey(toolCode))
            {
                return _dicToolOperate[toolCode];
            }

            return null;
        }


        /// <summary>
        /// 获得toolview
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
        /// 获得工具名称
        /// </summary>
        /// <param name="toolCode"></param>
        /// <returns></returns>
        public static string GetToolName(string toolCode)
        {
            // Also returns an empty string when the stored view is null, not only when the code is
            // unknown.
            if (_dicToolView != null && _dicToolView.ContainsKey(toolCode) && _dicToolView[toolCode] != null)
            {
                return _dicToolView[toolCode].Caption;
            }

            return string.Empty;
        }

        /// <summary>
        /// 是否可以无限次生成二维码
        /// </summary>
        public static bool IsNoLimit {get;set;}


        /// <summary>
        /// 今天已生成二维码的数量
        /// </summary>
        public static int TodayUseCount { get; set; }

        /// <summary>
        /// 最大次数
        /// </summary>
        public static int MaxCount { get { return 50; } }
    }


    public static class CommonData
    {
        /// <summary>
        /// Stays empty until Initial is called, and each later call overwrites it.
        /// </summary>
        private static string _toolCode = string.Empty;

        public static void Initial(string toolCode)
        {
            _toolCode = toolCode;
        }

        public static string ToolCode { 
            get
            {
                return _toolCode;
            }
        }

    }

   

    
}
