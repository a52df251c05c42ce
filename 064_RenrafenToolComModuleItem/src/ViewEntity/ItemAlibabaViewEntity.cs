/*
 * Aggregates the whole Alibaba item editor state: the base-info, property and sell-property view
 * entities, the description content, the shop, the system category id and the property and
 * sell-property records.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using System.Windows.Forms;
using Renrafen.Tool.ComModule.Item.ViewEntity;
using Renrafen.ToolBox.DbEntity;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.Item.ViewEntity
{
    /// <summary>
    /// 阿里巴巴商品编辑信息
    /// </summary>
    public class ItemAlibabaViewEntity : ViewEntityBase
    {
        public BaseInfoAlibabaViewEntity BaseInfoAlibabaViewEntity { get; set; }
        public PropertyAlibabaViewEntity PropertyAlibabaViewEntity { get; set; }
        public SellPropertyAlibabaViewEntity SellPropertyAlibabaViewEntity { get; set; }
        public string Content { get; set; }
        public Sys_shop SysShop { get; set; }
        /// <summary>
        /// Item-level category id; the base-info, property and sell-property entities each carry
        /// their own SysSortId too.
        /// </summary>
        public int SysSortId { get; set; }
        public IList<Sp_property> SpPropertyList { get; set; }
        public IList<Sp_sellProperty> SpSellPropertyList { get; set; }
    }
}
