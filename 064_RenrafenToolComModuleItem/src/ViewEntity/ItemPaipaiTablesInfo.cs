using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.Tool.ComModule.Item.ViewEntity
{
    /// <summary>
    /// 拍拍发布宝贝所需的表的信息
    /// </summary>
    internal class ItemPaipaiTablesInfo
    {
        /// <summary>
        /// 拍拍宝贝数据
        /// </summary>
        public Sp_item SpItem { get; set; }

        /// <summary>
        /// 拍拍宝贝详情数据
        /// </summary>
        public Sp_itemContent SpItemContent { get; set; }

        /// <summary>
        /// 拍拍图片数据
        /// </summary>
        public IList<Sp_pictures> SpPicturesList { get; set; }

        /// <summary>
        /// 拍拍店铺分类数据
        /// </summary>
        public IList<Sp_shopSort> SpShopSortList { get; set; }

        /// <summary>
        /// 拍拍系统分类数据
        /// </summary>
        public Sp_sysSort SpSysSort { get; set; }

        /// <summary>
        /// 拍拍宝贝属性数据
        /// </summary>
        public IList<Sp_property> SpPropertyList { get; set; }

        /// <summary>
        /// 店铺
        /// </summary>
        public Sys_shop SysShop { get; set; }

        /// <summary>
        /// 拍拍自定义属性
        /// </summary>
        public string[] CustomPropertyArray { get; set; }

        /// <summary>
        /// 拍拍类目属性
        /// </summary>
        public List<PropertyItem> CustomPropertyValueList { get; set; }

        /// <summary>
        /// 拍拍自定义销售属性
        /// </summary>
        public List<SellPropertyItem> SellPropertyValueList { get; set; }

        /// <summary>
        /// 允许传送的图片属性值
        /// </summary>
        public string AllowPicProName { get; set; }
    }
}
