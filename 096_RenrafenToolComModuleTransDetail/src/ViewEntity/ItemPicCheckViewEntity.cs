using Renrafen.Tool.ComModule.DbEntity;
using System.Collections.Generic;

namespace Renrafen.Tool.ComModule.TransDetail.ViewEntity
{
    /// <summary>
    /// 功能描述：【图片多余检测】实体类
    /// </summary>
    public class ItemPicCheckViewEntity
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
        /// 图文描述记录
        /// </summary>
        public string ItemContent { get; set; }

        /// <summary>
        /// 淘宝图片集合
        /// </summary>
        public List<Sp_pictures> PicturesList
        {
            // Auto-property with no initializer, so the list is null until a caller assigns it;
            // check before iterating.
            get;
            set;
        }
    }

}
