namespace Renrafen.ToolBox.DbEntity
{
    /// <summary>
    /// 下载任务的内容类型（contenttype列）
    /// </summary>
    public enum EnumContentType
    {
        /// <summary>
        /// 店铺分类
        /// </summary>
        SHOPSORT = 1,

        /// <summary>
        /// 运费模板
        /// </summary>
        SHIPTEMPLET = 2,
    }
}
