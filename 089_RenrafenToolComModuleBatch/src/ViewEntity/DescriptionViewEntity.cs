using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Batch.ViewEntity
{
    /// <summary>
    /// 功能描述：商品描述ViewEntity
    /// 创建日期：2013年3月9日
    /// </summary>
    public class DescriptionViewEntity : ViewEntityBase
    {
        /// <summary>
        /// 功能描述： 内容编号 属性
        /// </summary>
        public int ContentId { get; set; }

        /// <summary>
        /// 功能描述： 商品编号 属性
        /// </summary>
        public int ItemId { get; set; }

        /// <summary>
        /// 功能描述： 商品名 属性
        /// </summary>
        public string ItemName { get; set; }

        /// <summary>
        /// 功能描述： 当前内容 属性
        /// </summary>
        public string CurrentContent { get; set; }

        /// <summary>
        /// 功能描述： 当时内容，格式化 属性
        /// </summary>
        public string CurrentContentFormat { get; set; }

        /// <summary>
        /// 功能描述： 编辑内容 属性
        /// </summary>
        public string EditedContent { get; set; }

        /// <summary>
        /// 功能描述： 匹配信息 属性
        /// </summary>
        public string MatchInfo { get; set; }

        /// <summary>
        /// 功能描述： 编辑状态 属性
        /// </summary>
        public EditStateEnum EditState { get; set; }
    }
}
