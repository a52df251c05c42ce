using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.SupplyOfGoods.DbEntity
{
    /// <summary>
    /// 下载的一个淘宝宝贝的全部信息
    /// </summary>
    public class ItemDetailTaobaoViewEntity
    {
        /// <summary>
        /// 宝贝
        /// </summary>
        public Sp_item SpItem { get; set; }

        /// <summary>
        /// 食品安全
        /// </summary>
        public Sp_foodSecurity SpFodSecurity { get; set; }

        /// <summary>
        /// 图片
        /// </summary>
        public IList<Sp_pictures> SpPicturesList { get; set; }

        /// <summary>
        /// 宝贝描述
        /// </summary>
        public Sp_itemContent SpItemContent { get; set; }

        /// <summary>
        /// 品牌
        /// </summary>
        public IList<Sp_shopSort> SpShopSortList { get; set; }

        /// <summary>
        /// 系统类目
        /// </summary>
        public Sp_sysSort SpSysSort { get; set; }

        /// <summary>
        /// 属性
        /// </summary>
        public IList<Sp_property> SpPropertyList { get; set; }

        /// <summary>
        /// 销售属性
        /// </summary>
        public IList<Sp_sellProperty> SpSellPropertyList { get; set; }
    }
}
