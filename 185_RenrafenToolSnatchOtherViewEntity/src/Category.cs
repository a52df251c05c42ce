namespace Renrafen.Tool.SnatchOther.ViewEntity
{
    /// <summary>
    /// 店铺分类（京东店铺页上的分类链接）：子分类带上级分类的编号和名称，没有子分类的上级分类单独一项
    /// </summary>
    public class Category
    {
        /// <summary>
        /// 分类编号
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        /// 分类名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 上级分类编号（没有上级时为0）
        /// </summary>
        public long ParentId { get; set; }

        /// <summary>
        /// 上级分类名称
        /// </summary>
        public string ParentName { get; set; }
    }
}
