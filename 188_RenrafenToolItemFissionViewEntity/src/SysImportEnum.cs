namespace Renrafen.Tool.ItemFission.ViewEntity
{
    /// <summary>
    /// 导入的目标平台：数值即平台编号（sysId）
    /// </summary>
    public enum SysImportEnum
    {
        /// <summary>
        /// 极速上传（淘宝）
        /// </summary>
        speed = 1
    }
}
