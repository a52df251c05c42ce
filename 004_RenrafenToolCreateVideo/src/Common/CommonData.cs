/*
 * Keeps one tool code in static state shared by the whole process. Initial stores it and ToolCode
 * reads it back, so readers get an empty string until Initial has run.
 */
namespace Renrafen.Tool.CreateVideo.Common
{
    public static class CommonData
    {
        #region 变量

        private static string _toolCode = string.Empty;

        #endregion

        #region 方法

        /// <summary>
        /// 初始化
        /// </summary>
        public static void Initial(string toolCode)
        {
            // Each call replaces the stored code, and the argument is kept as given with no check.
            _toolCode = toolCode;
        }

        #endregion

        #region 属性

        /// <summary>
        /// 工具编号
        /// </summary>
        public static string ToolCode
        {
            get
            {
                return _toolCode;
            }
        }

        #endregion

    }
}
