/*
 * Static holder for three process-wide credential strings, read and written through plain
 * properties with no defaults or locking.
 */
namespace Renrafen.ToolBox.Service.Cache
{
    internal static class PaipaiAppInfo
    {
        /// <summary>
        /// Each field is null until its setter is called.
        /// </summary>
        private static string _ppAppId;
        private static string _appOAuthID;
        private static string _appOAuthkey;

        /// <summary>
        /// 拍拍应用ID
        /// </summary>
        internal static string PpAppId
        {
            get { return _ppAppId; }
            set { _ppAppId = value; }
        }
        /// <summary>
        /// 授权ID
        /// </summary>
        internal static string AppOAuthID
        {
            get { return _appOAuthID; }
            set { _appOAuthID = value; }
        }
        /// <summary>
        /// 授权密匙
        /// </summary>
        internal static string AppOAuthkey
        {
            get { return _appOAuthkey; }
            set { _appOAuthkey = value; }
        }
    }
}
