/*
 * Holds one process-wide tool code, which stays empty until Initial stores it; each later call
 * overwrites it.
 */
namespace Renrafen.Tool.QuaveZa.Common
{
    public static class CommonData
    {
        private static string _toolCode = string.Empty;
        public static void Initial(string toolCode)
        {
            _toolCode = toolCode;
        }

        public static string ToolCode
        {
            get { return _toolCode; }
        }
    }
}
