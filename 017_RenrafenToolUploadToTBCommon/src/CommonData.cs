/*
 * Holds one tool code for the whole process: Initial overwrites it on each call, and ToolCode
 * returns an empty string until Initial runs.
 */
namespace Renrafen.Tool.UploadToTB.Common
{
    public static class CommonData
    {
        private static string _toolCode = string.Empty;
        public static string ToolCode
        {
            get
            {
                return _toolCode;
            }
        }
        public static void Initial(string toolCode)
        {
            _toolCode = toolCode;
        }
    }
}
