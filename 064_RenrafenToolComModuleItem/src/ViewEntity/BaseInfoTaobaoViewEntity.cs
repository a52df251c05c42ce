/*
 * Carries a Taobao item's base data for its view: the item record, its picture list and the shop
 * category list, with no logic of its own.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.Tool.ComModule.Item.ViewEntity
{
    internal class BaseInfoTaobaoViewEntity : ViewEntityBase
    {
        /// <summary>
        /// 宝贝实体
        /// </summary>
        public Sp_item Sp_item { get; set; }

        /// <summary>
        /// 宝贝图片信息
        /// </summary>
        public List<PictureInfo> PictureInfoList { get; set; }

        /// <summary>
        /// 店铺分类信息
        /// </summary>
        public IList<Sys_shopSort> NewShopSortList { get; set; }
	}
}
