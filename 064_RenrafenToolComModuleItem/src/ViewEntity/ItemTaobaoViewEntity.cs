using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.Tool.ComModule.Item.ViewEntity
{
    /// <summary>
    /// 淘宝宝贝数据
    /// </summary>
    internal class ItemTaobaoViewEntity : ViewEntityBase
    {
        /// <summary>
        /// 店铺
        /// </summary>
        public Sys_shop SysShop { get; set; }

        /// <summary>
        /// 基本信息数据
        /// </summary>
        public BaseInfoTaobaoViewEntity BaseInfoTaobaoViewEntity { get; set; }

        /// <summary>
        /// 类目属性数据
        /// </summary>
        public PropertyTaobaoViewEntity PropertyTaobaoViewEntity { get; set; }

        /// <summary>
        /// 销售属性数据
        /// </summary>
        public SellPropertyTaobaoViewEntity SellPropertyTaobaoViewEntity { get; set; }

        /// <summary>
        /// 宝贝详情内容
        /// </summary>
        public string Content { get; set; }

        /// <summary>
        /// 食品安全信息
        /// </summary>
        public Sp_foodSecurity FoodSecurity { get; set; }
	}
}
