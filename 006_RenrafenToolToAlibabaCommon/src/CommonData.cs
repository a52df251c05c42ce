/*
 * Stores one shared tool code, set by Initial and read via ToolCode, empty until set.
 */
namespace Renrafen.Tool.ToAlibaba.Common
{
    public static class CommonData
    {
        /// <summary>
        /// Each call overwrites the previous code, and null is stored as given.
        /// </summary>
        public static void Initial(string toolCode)
        {
            _toolCode = toolCode;
        }

        public static string ToolCode
        {
            get { return CommonData._toolCode; }
        }

        private static string _toolCode = "";
    }
}
