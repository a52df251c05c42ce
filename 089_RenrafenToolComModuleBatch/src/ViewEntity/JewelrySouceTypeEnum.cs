namespace Renrafen.Tool.ComModule.Batch.ViewEntity
{
    /// <summary>
    /// 基础数据（枚举项）所属的系统
    /// </summary>
    public static class JewelrySouceTypeEnum
    {
        /// <summary>
        /// 拍拍的枚举项：与 SysEnum.Batch_Paipai 相同
        /// </summary>
        public const int JewelSys = (int)SysEnum.Batch_Paipai;
    }
}
