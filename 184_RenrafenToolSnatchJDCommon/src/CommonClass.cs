namespace Renrafen.Tool.SnatchJD.Common
{
    /// <summary>
    /// 公共操作类
    /// </summary>
    public static class CommonClass
    {
        /// <summary>
        /// 只显示京东入口（隐藏淘宝、拍拍、阿里巴巴的入口和促销价选项）
        /// </summary>
        public static bool isOnlyShowJingdong = true;

        /// <summary>
        /// 是否可以从该地址抓取：京东（jd.com）的页面
        /// </summary>
        /// <param name="url">页面地址</param>
        public static bool CheckUrl(string url)
        {
            return !string.IsNullOrEmpty(url) && url.Contains("jd.com");
        }
    }
}
