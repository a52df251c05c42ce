using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.Item.ViewEntity
{
    /// <summary>
    /// 淘宝发布宝贝所需的表的信息
    /// </summary>
    internal class ItemTaobaoTablesInfo
    {
        /// <summary>
        /// 淘宝宝贝数据
        /// </summary>
        public Sp_item SpItem { get; set; }

        /// <summary>
        /// 淘宝宝贝详情数据
        /// </summary>
        public Sp_itemContent SpItemContent { get; set; }

        /// <summary>
        /// 淘宝图片数据
        /// </summary>
        public IList<Sp_pictures> SpPicturesList { get; set; }

        /// <summary>
        /// 淘宝店铺分类数据
        /// </summary>
        public IList<Sp_shopSort> SpShopSortList { get; set; }

        /// <summary>
        /// 淘宝系统分类数据
        /// </summary>
        public Sp_sysSort SpSysSort { get; set; }

        /// <summary>
        /// 淘宝宝贝属性数据
        /// </summary>
        public IList<Sp_property> SpPropertyList { get; set; }

        /// <summary>
        /// 淘宝宝贝销售属性数据
        /// </summary>
        public IList<Sp_sellProperty> SpSellPropertyList { get; set; }

        /// <summary>
        /// 食品安全个性化属性
        /// </summary>
        public Sp_foodSecurity SpFoodSecurity { get; set; }
    }
}
