using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.Batch.ViewEntity;

namespace Renrafen.Tool.ComModule.Batch.ViewEntity
{
    /// <summary>
    /// 批量修改商品
    /// </summary>
    public class BatchItemViewEntity : ViewEntityBase
    {
        /// <summary>
        /// 商品编号
        /// </summary>
        public int ItemId { get; set; }

        /// <summary>
        /// 商品名称
        /// </summary>
        public string ItemName { get; set; }

        /// <summary>
        /// 当前值
        /// </summary>
        public string CurrentValue { get; set; }

        /// <summary>
        /// 修改后值
        /// </summary>
        public string EditedValue { get; set; }

        /// <summary>
        /// 修改状态
        /// </summary>
        public EditStateEnum EditState { get; set; }

        /// <summary>
        /// 店铺Id
        /// </summary>
        public int ShopId { get; set; }
    }
}
