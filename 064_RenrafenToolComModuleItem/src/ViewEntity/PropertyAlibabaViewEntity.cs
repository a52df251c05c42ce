/*
 * Holds what the Alibaba property view works with: properties as PropertyItem entries, the item
 * and Alibaba item records, pictures and the system category id.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.Item.ViewEntity
{
    public class PropertyAlibabaViewEntity : ViewEntityBase
    {
        public List<PropertyItem> PropertyList { get; set; }
        public Sp_item Sp_item { get; set; }
        public Sp_alibabaItem sp_AlibabaItem { get; set; }
        public List<PictureInfo> PictureInfoList { get; set; }
        /// <summary>
        /// 系统分类Id
        /// </summary>
        public int SysSortId { get; set; }
    }
}
