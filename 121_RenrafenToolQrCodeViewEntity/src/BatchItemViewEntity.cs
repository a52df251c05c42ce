using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.QrCode.ViewEntity
{
    /// <summary>
    /// 目标批量处理实体
    /// </summary>
    public class BatchItemViewEntity : ViewEntityBase
    {
        /// <summary>
        /// 目标Id
        /// </summary>
        public int ItemId { get; set; }

        /// <summary>
        /// 宝贝标题
        /// </summary>
        public string ItemName { get; set; }
        
        /// <summary>
        /// 当前数据
        /// </summary>
        public string CurrentValue { get; set; }

        /// <summary>
        /// 修改的数据
        /// </summary>
        public string EditedValue { get; set; }

        /// <summary>
        /// 当前状态
        /// </summary>
        public EditStateEnum EditState { get; set; }

        /// <summary>
        /// 店铺ID
        /// </summary>
        public int ShopId { get; set; }
    }
}
