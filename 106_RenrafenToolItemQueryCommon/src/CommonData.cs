using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.ItemQuery.Common
{
    /// <summary>
    /// 公用信息：当前打开的工具编码和承载页面的工具主窗体
    /// </summary>
    public static class CommonData
    {
        private static string _toolCode = string.Empty;
        private static ToolViewBase _viewBase;

        /// <summary>
        /// 初始化公共信息
        /// </summary>
        /// <param name="toolCode">工具编码</param>
        /// <param name="viewBase">工具主窗体，页面显示在其中</param>
        public static void Initial(string toolCode, ToolViewBase viewBase)
        {
            _toolCode = toolCode;
            _viewBase = viewBase;
        }

        /// <summary>
        /// 当前打开的工具编码，图标目录 Tool\[ToolCode]\Icon 由它组成；Initial 之前为空串
        /// </summary>
        public static string ToolCode
        {
            get { return _toolCode; }
        }

        /// <summary>
        /// 工具主窗体；Initial 之前为null，页面此时不显示到主窗体中
        /// </summary>
        public static ToolViewBase ViewBase
        {
            get { return _viewBase; }
        }
    }
}
