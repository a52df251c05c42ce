namespace Renrafen.CommonUtil
{
    /// <summary>
    /// 操作系统
    /// </summary>
    public enum OperateSystemInfoEnum
    {
        /// <summary>
        /// 未知（包括非Windows系统）
        /// </summary>
        Unknown,
        Windows98,
        Windows2000,
        WindowsXP,
        Windows2003,
        Windows2003R2,
        WindowsVista,
        Windows2008,
        Windows2008R2,
        /// <summary>
        /// Windows 7（64位）
        /// </summary>
        Windows7,
        /// <summary>
        /// Windows 7（32位）
        /// </summary>
        Windows7_x86,
        /// <summary>
        /// Windows 8及以后
        /// </summary>
        Windows8
    }
}
