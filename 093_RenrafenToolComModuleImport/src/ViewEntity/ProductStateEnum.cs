namespace Renrafen.Tool.ComModule.Import.ViewEntity
{
    /// <summary>
    /// The values are not contiguous and include negatives, so they cannot be iterated as a range.
    /// All (-9) stands for every state.
    /// </summary>
    public enum ProductStateEnum
    {
        /// <summary>
        /// 全部的
        /// </summary>
        All = -9,
        /// <summary>
        /// 上架
        /// </summary>
        OnSell = 1,
        /// <summary>
        /// 下架
        /// </summary>
        InStore = 0,
        /// <summary>
        /// 卖出
        /// </summary>
        HasSell = 9,
        /// <summary>
        /// 删除
        /// </summary>
        HasQuestion = -1,
        /// <summary>
        /// 历史宝贝
        /// </summary>
        History = -2,
        /// <summary>
        /// 发布中
        /// </summary>
        NewPub = 2
       
    }
}
