namespace Renrafen.Tool.GatherSortBrand.ViewEntity
{
    /// <summary>
    /// 平台（系统）编号，即基础数据中的 Sysid
    /// </summary>
    public enum EnSys
    {
        /// <summary>
        /// 淘宝
        /// </summary>
        淘宝 = 1
    }
}
