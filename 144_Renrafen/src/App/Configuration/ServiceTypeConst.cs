namespace App.Configuration
{
    /// <summary>
    /// 付费服务编码（GetUserService 的 serviceCode）。
    /// </summary>
    internal static class ServiceTypeConst
    {
        /// <summary>
        /// 黄金酷租租
        /// </summary>
        internal const string HJKZZ = "HJKZZ";

        /// <summary>
        /// 蘑菇街精选
        /// </summary>
        internal const string MGJX = "MGJX";

        /// <summary>
        /// 拼多多批发
        /// </summary>
        internal const string PDDPF = "PDDPF";
    }
}
