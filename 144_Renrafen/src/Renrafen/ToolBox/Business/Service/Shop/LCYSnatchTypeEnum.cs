namespace Renrafen.ToolBox.Business.Service.Shop
{
    /// <summary>
    /// 采集类型（sys_dataOpeType.value，内容类型阿里巴巴、操作类型采集）
    /// </summary>
    /// <remarks>
    /// The code names no number for it; 1 is the first value of the engine's tables.
    /// </remarks>
    internal enum LCYSnatchTypeEnum
    {
        /// <summary>
        /// 采集商品
        /// </summary>
        SnatchProduct = 1,
    }
}
