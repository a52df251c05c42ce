/*
 * Holds one process-wide tool code, set by Initial and read through ToolCode; it stays empty until
 * Initial is called.
 */
namespace Renrafen.Tool.ComModule.Upload.Common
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

        private static string _toolCode = string.Empty;
    }
}
