namespace Renrafen.ToolBox.Business.Enum
{
    /// <summary>
    /// 格式（数据来源）的枚举
    /// </summary>
    public static class FormatEnum
    {
        /// <summary>
        /// 平台（店铺的 Sysid）
        /// </summary>
        public enum SysEnum
        {
            淘宝 = 1,
        }
    }
}
