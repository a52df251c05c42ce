using System.Collections.Generic;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.ComModule.PicMove.ViewEntity
{
    /// <summary>
    /// 图片搬家设置: the target picture space and folder, and how failures and large pictures are
    /// handled (the same entity as Renrafen.Tool.ComModule.Upload.ViewEntity.PicMoveViewEntity,
    /// with the picture-size settings of the move dialog).
    /// </summary>
    public class PicMoveViewEntity
    {
        public enum PicSpaceTypeEnum
        {
            /// <summary>
            /// 无选择
            /// </summary>
            None = 0,

            /// <summary>
            /// 官网图片空间
            /// </summary>
            PicMove_RenrafenSpace = 1,

            /// <summary>
            /// 淘宝图片空间
            /// </summary>
            PicMove_TaobaoSpace = 2,

            /// <summary>
            /// 拍拍图片空间
            /// </summary>
            PicMove_PaipaiSpace = 3,

            /// <summary>
            /// 又拍图片空间
            /// </summary>
            PicMove_YupooSpace = 4,

            /// <summary>
            /// 招财猫图片空间
            /// </summary>
            PicMove_ZcmSpace = 5,

            /// <summary>
            /// 京东图片空间
            /// </summary>
            PicMove_JingDongSpace = 6,

            /// <summary>
            /// 阿里巴巴图片空间
            /// </summary>
            PicMove_AlibbSpace = 7,

            /// <summary>
            /// 手机详情图片转为主图
            /// </summary>
            MobileDescToMainPic = 8,

            /// <summary>
            /// 主图转为手机详情图片
            /// </summary>
            MainPicToMobileDesc = 9
        }

        /// <summary>
        /// 图片空间的类型
        /// </summary>
        public PicSpaceTypeEnum PhotoSpaceType { get; set; }

        /// <summary>
        /// 文件夹满时自动换到下一个文件夹（拍拍相册）
        /// </summary>
        public bool AutoNext { get; set; }

        /// <summary>
        /// 可选的相册分类（拍拍相册）
        /// </summary>
        public IList<Bean> PicCategories { get; set; }

        /// <summary>
        /// Kept as text to match Bean.Value in PicCategories.
        /// </summary>
        public string PicCategoryId { get; set; }

        /// <summary>
        /// 自动删除已经移图失败的图片
        /// </summary>
        public bool AutoClearFailPic { get; set; }

        /// <summary>
        /// 由系统自动创建分类时候的名称
        /// </summary>
        public string AutoCategoryName { get; set; }

        /// <summary>
        /// 控制图片大小（宽度超过SetPicSize的图片先缩小）
        /// </summary>
        public bool AutoConfinePicSize { get; set; }

        /// <summary>
        /// 图片最大宽度（像素）
        /// </summary>
        public int SetPicSize { get; set; }
    }
}
