/*
 * Holds process-wide static state: a tool code stored through Initial, plus per-source export and
 * transfer success flags that start as true and are folded into two aggregate results.
 */
namespace Renrafen.Tool.BookGather.Common
{
    public static class CommonData
    {
        static string _toolCode = string.Empty;
        public static string ToolCode
        {
            get
            {
                return _toolCode;
            }
        }

        /// <summary>
        /// Overwrites the stored code on each call; until it is first called, ToolCode returns an
        /// empty string.
        /// </summary>
        public static void Initial(string toolCode)
        {
            _toolCode = toolCode;
        }

        public static bool isExprotTaobaoSuccess = true;
        public static bool isExprotPaipaiSuccess = true;
        public static bool isExprotAmazonSuccess = true;
        /// <summary>
        /// True only while all three export flags are true; any single flag set to false makes it
        /// false.
        /// </summary>
        public static bool IsExprotSuccess
        {
            get { return isExprotPaipaiSuccess && isExprotTaobaoSuccess && isExprotAmazonSuccess; }
        }

        public static bool isTransTaobaoSuccess = true;

        public static bool isTransPaipaiSuccess = true;

        public static bool isTransJingdongSuccess = true;

        public static bool isTransAmazonSuccess = true;

        /// <summary>
        /// Same rule over the four transfer flags, which include one source absent from the export
        /// set.
        /// </summary>
        public static bool isTransSuccess
        {
            get { return isTransTaobaoSuccess && isTransPaipaiSuccess && isTransJingdongSuccess && isTransAmazonSuccess; }
        }
    }
}
