/*
 * Stores a static tool code set by Initial and read through ToolCode, which stays empty until
 * Initial is called.
 */
namespace Renrafen.Tool.TransPackage.Common
{
    public static class CommonData
    {
        public static void Initial(string toolCode)
        {
            _toolCode = toolCode;
        }
        private static string _toolCode = string.Empty;
        public static string ToolCode
        {
            get { return _toolCode; }
        }
    }
}
