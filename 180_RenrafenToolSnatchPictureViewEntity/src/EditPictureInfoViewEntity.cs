using System.Collections.Generic;
using Renrafen.Tool.SnatchPicture.DbEntity;

namespace Renrafen.Tool.SnatchPicture.ViewEntity
{
    /// <summary>
    /// 修改图片界面中一个商品和它的图片
    /// </summary>
    public class EditPictureInfoViewEntity
    {
        /// <summary>
        /// 商品编号（sp_item.id）
        /// </summary>
        public int ItemId { get; set; }

        /// <summary>
        /// 商品名称
        /// </summary>
        public string ItemName { get; set; }

        /// <summary>
        /// 商品的图片：键为图片类型（1主图，2描述图，3手机描述图，4颜色图，5角标图），值为该类型的图片
        /// </summary>
        public Dictionary<int, List<Sp_newpictures>> ASingleItemPicInfo { get; set; }
    }
}
