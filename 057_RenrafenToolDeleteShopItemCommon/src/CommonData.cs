/*
 * Keeps one tool code for the whole process: Initial overwrites it, ToolCode reads it, and it
 * stays an empty string until Initial runs.
 */
namespace Renrafen.Tool.DeleteShopItem.Common
{
    public static class CommonData
    {
        public static void Initial(string toolCode)
        {
            _toolCode = toolCode;
        }

        public static string ToolCode
        {
            get { return _toolCode; }
        }

        private static string _toolCode = string.Empty;
    }
}
