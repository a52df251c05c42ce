/*
 * Keeps one tool code for the whole process: Initial writes it and ToolCode reads it.
 */
namespace Renrafen.Tool.ShopCopy.Common
{
    public static class CommonData
    {
        /// <summary>
        /// Empty until Initial runs; each later call overwrites it.
        /// </summary>
        private static string _toolCode = string.Empty;

        public static void Initial(string toolCode)
        {
            _toolCode = toolCode;
        }

        public static string ToolCode
        {
            get
            {
                return _toolCode;
            }
        }
    }
}
