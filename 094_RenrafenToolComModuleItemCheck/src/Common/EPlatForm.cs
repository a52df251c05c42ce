namespace Renrafen.Tool.ComModule.ItemCheck
{
    /// <summary>
    /// 商品验证器的平台。验证服务以平台的SysId文本命名注册(EPlatForm.Taobao.ToString()为"1")，
    /// 调用方按名称取：ObjectGetter.GetServiceByName&lt;IItemCheckService&gt;("1")
    /// </summary>
    public static class EPlatForm
    {
        /// <summary>
        /// 淘宝
        /// </summary>
        public const int Taobao = 1;

        /// <summary>
        /// 拍拍
        /// </summary>
        public const int Paipai = 2;

        /// <summary>
        /// 阿里巴巴(一起发)
        /// </summary>
        public const int Alibaba = 7;
    }
}
