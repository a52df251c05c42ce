/*
 * Plain data holder that pairs an item's ID and name with its text description; it has no
 * behaviour, and both strings stay null until assigned.
 */
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.TransDetail.ViewEntity
{
    public class MobileDescViewEntity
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
        /// 文字描述
        /// </summary>
        public string MobileDesc { get; set; }
    }
}
