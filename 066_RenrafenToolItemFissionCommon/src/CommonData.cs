/*
 * Stores a tool code set once through Initial and read through ToolCode; until Initial runs,
 * ToolCode is empty.
 */
namespace Renrafen.Tool.ItemFission.Common
{
    public static class CommonData
    {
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

        static string _toolCode = string.Empty;
    }
}
