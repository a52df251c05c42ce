using Renrafen.Tool.ComModule.DbEntity;
using System.Collections.Generic;

namespace Renrafen.Tool.ComModule.TransDetail.ViewEntity
{
    /// <summary>
    /// 功能描述：【图片压缩和上传 - 进行压缩/上传 - 点击解析】实体类
    /// </summary>
    public class ItemPicViewEntity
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
        public List<Sp_pictures> spPictureList
        {
            // Holds picture records, while spContentPicList below holds plain strings taken from
            // the description, so the two lists can differ in length.
            get;
            set;
        }
        /// <summary>
        /// 淘宝图片集合
        /// </summary>
        public List<string> spContentPicList
        {
            // Null until assigned; an empty list and a null list are different states for callers
            // that test it.
            get;
            set;
        }
        #region 是否修改主图顺序及续创建文件名
        /// <summary>
        /// 是否修改主图顺序
        /// </summary>
        public bool IsModify
        {
            // Only when this is true does NewFirstPic carry meaning; a false value leaves the main
            // picture order as it was.
            get;
            set;
        }

        /// <summary>
        /// 续创建文件名
        /// </summary>
        public string NewFirstPic
        {
            // Name of the file created to go first; read it only together with IsModify.
            get;
            set;
        }
        #endregion
    }

}
