namespace Renrafen.Tool.ComModule.TransDetail.ViewEntity
{
    /// <summary>
    /// One grid row per item; Price and Num are strings for display, so parse them before any
    /// arithmetic.
    /// </summary>
    public class TransDetailItemViewEntity
    {
        /// <summary>
        /// ITEM_ID
        /// </summary>
        public int ItemId { get; set; }

        /// <summary>
        /// 图片
        /// </summary>
        public string Photo { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        public string ItemName { get; set; }

        /// <summary>
        /// 价格
        /// </summary>
        public string Price { get; set; }

        /// <summary>
        /// 数量
        /// </summary>
        public string Num { get; set; }

        /// <summary>
        /// 商家编码
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// 淘宝分类
        /// </summary>
        public string ShopSortNames { get; set; }

        /// <summary>
        /// 完整性
        /// </summary>
        public bool Integrity { get; set; }

        /// <summary>
        /// 修改人
        /// </summary>
        public string ModifyName { get; set; }

        /// <summary>
        /// Name of whoever deleted the item, shown next to ModifyName.
        /// </summary>
        public string DeleteName { get; set; }

        /// <summary>
        /// 系统ID
        /// </summary>
        public int SysId { get; set; }

        /// <summary>
        /// 门店ID
        /// </summary>
        public int ShopId { get; set; }

        /// <summary>
        /// 修改信息
        /// </summary>
        public string Modifyinfo { get; set; }

        /// <summary>
        /// web跳转连接
        /// </summary>
        public string ShowUrl { get; set; }

        /// <summary>
        /// 目标系统分类名
        /// </summary>
        public string SortName { get; set; }
    }
}
