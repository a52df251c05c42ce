namespace Renrafen.ToolBox.Business.Service
{
    /// <summary>
    /// 服务器下发的更新数据里的转义记号：记录之间用“;”、字段之间用“|”分隔，值里的这两个字符写成
    /// 下面的转义串；字节数组的值以 BytePreFix 开头，后接 Base64 文本。
    /// </summary>
    /// <remarks>
    /// The texts themselves are not in the code; these are the HTML character references of the two
    /// separators and a "base64:" mark.
    /// </remarks>
    public static class DataConstant
    {
        /// <summary>
        /// 字节数组值的前缀
        /// </summary>
        public const string BytePreFix = "base64:";

        /// <summary>
        /// 值中的“;”
        /// </summary>
        public const string DivisionSignStr = "&#59;";

        /// <summary>
        /// 值中的“|”
        /// </summary>
        public const string DivisionSignStr2 = "&#124;";
    }
}
