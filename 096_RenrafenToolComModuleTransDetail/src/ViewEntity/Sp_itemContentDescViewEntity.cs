/*
 * Holds an item's ID and name with two versions of its description, the old and the new. Nothing
 * here builds NewItemDesc from OldItemDesc, and both stay null until set.
 */
using Renrafen.Tool.ComModule.DbEntity;
using System.Drawing.Imaging;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.TransDetail.ViewEntity
{
    public class Sp_itemContentDescViewEntity
    {
        /// <summary>
        /// ITEM_ID
        /// </summary>
        public int ItemId { get; set; }

        /// <summary>
        /// ITEM_NAME
        /// </summary>
        public string ItemName { get; set; }

        /// <summary>
        /// ITEM_DESCRIPTION(原图文描述)
        /// </summary>
        public string OldItemDesc { get; set; }

        /// <summary>
        /// ItemDesc(原图文描述+内容图片+联系电话)
        /// </summary>
        public string NewItemDesc { get; set; }
    }
}
