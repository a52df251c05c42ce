using System.Runtime.InteropServices;

namespace Renrafen.ApiClient
{
    /// <summary>
    /// 系统API(NetBios)
    /// </summary>
    public class Win32API
    {
        /// <summary>
        /// 执行一个NetBios命令，返回NRC_*返回码
        /// </summary>
        [DllImport("netapi32.dll")]
        public static extern char Netbios(ref NCB ncb);
    }
}
