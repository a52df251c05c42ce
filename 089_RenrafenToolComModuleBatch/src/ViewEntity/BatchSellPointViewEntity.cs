using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Batch.ViewEntity
{
    /// <summary>
    /// One row in the sell point batch grid, holding the item's original sell point and the value
    /// the edit would produce.
    /// </summary>
    public class BatchSellPointViewEntity : ViewEntityBase
    {

        /// <summary>
        /// The key used to build the matching Sp_item when the edit is saved.
        /// </summary>
        public int ItemId { get; set; }

        /// <summary>
        /// 商品名称
        /// </summary>
        public string ItemName { get; set; }

        /// <summary>
        /// 商品卖点
        /// </summary>
        public string ItemSellPoint { get; set; }

        /// <summary>
        /// 当前值
        /// </summary>
        public string CurrentValue { get; set; }

        /// <summary>
        /// 编辑值
        /// </summary>
        public string EditedValue { get; set; }

        /// <summary>
        /// 编辑状态
        /// </summary>
        public EditStateEnum EditState { get; set; }

        public int ShopId { get; set; }
    }
}
