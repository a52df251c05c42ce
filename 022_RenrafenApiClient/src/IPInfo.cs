namespace Renrafen.ApiClient
{
    /// <summary>
    /// 本机网络信息
    /// </summary>
    public static class IPInfo
    {
        /// <summary>
        /// 获取本机MAC地址(取不到时为空)
        /// </summary>
        /// <returns></returns>
        public static string GetLocalMac()
        {
            return MacGetter.GetMacAddress();
        }
    }
}
