/*
 * Holds one static session string shared by the whole process; CanMovePhoto uses it as the Taobao
 * user id when it is non-empty.
 */
namespace Renrafen.Tool.ComModule.Upload.Common
{
    public class SessionManger
    {
        private static string session = string.Empty;
        public static string SessionStr
        {
            get
            {
                return session;
            }
            set
            {
                session = value;
            }
        }
    }
}
