using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.Tool.ComModule.Item.ViewEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.Tool.ComModule.Item.ViewEntity
{
    /// <summary>
    /// 拍拍宝贝初始化数据
    /// </summary>
    internal class ItemPaipaiInitializeInfo : ViewEntityBase
    {
        #region 属性

        /// <summary>
        /// 店铺运费模板
        /// </summary>
        public IList<Sys_shopShip> SysShopShipList { get; set; }

        /// <summary>
        /// 新旧程度
        /// </summary>
        public IList<Sys_sysEnumItem> NewOrOldList { get; set; }

        /// <summary>
        /// 宝贝类型
        /// </summary>
        public IList<Sys_sysEnumItem> SellTypeList { get; set; }

        /// <summary>
        /// 小时
        /// </summary>
        public IList<Sys_sysEnumItem> HourList { get; set; }

        /// <summary>
        /// 分钟
        /// </summary>
        public IList<Sys_sysEnumItem> MinuteList { get; set; }

        /// <summary>
        /// 宝贝有效期
        /// </summary>
        public IList<Sys_sysEnumItem> ValidDateList { get; set; }

        /// <summary>
        /// 宝贝上下架时间
        /// </summary>
        public IList<Sys_sysEnumItem> OnSellList { get; set; }

        /// <summary>
        /// 物流方式
        /// </summary>
        public IList<Sys_sysEnumItem> ShipWayList { get; set; }

        /// <summary>
        /// 宝贝产地
        /// </summary>
        public IList<Sys_sysAddress> ProvinceList { get; set; }

        /// <summary>
        /// 类目属性视图
        /// </summary>
        public UserControl PropertyPaipaiView { get; set; }

        /// <summary>
        /// 销售属性视图
        /// </summary>
        public UserControl SellPropertyPaipaiView { get; set; }

        #endregion 属性
    }
}
