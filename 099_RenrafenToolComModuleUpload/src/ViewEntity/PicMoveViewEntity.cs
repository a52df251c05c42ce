/*
 * Holds the settings chosen for a photo move: the target photo space, the category list and the
 * selected category id, whether to go on automatically, whether to clear failed photos, and the
 * name for an automatically created category.
 */
using Renrafen.CommonUtil;
using System.Collections.Generic;

namespace Renrafen.Tool.ComModule.Upload.ViewEntity
{
    public class PicMoveViewEntity
    {
        /// <summary>
        /// Backing field of AutoNext. The property only reads and writes it, so it behaves like an
        /// auto-property.
        /// </summary>
        private bool autoNext;

        /// <summary>
        /// The values are set explicitly from 0 to 7, so they stay stable if members are reordered.
        /// None is 0 and is therefore what a new instance holds until PhotoSpaceType is set.
        /// </summary>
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
            /// 折宝猫图片空间
            /// </summary>
            PicMove_ZcmSpace = 5, 

            /// <summary>
            /// 京东图片空间
            /// </summary>
            PicMove_JingDongSpace = 6, 

            /// <summary>
            /// 阿里巴巴图片空间
            /// </summary>
            PicMove_AlibbSpace = 7 
        }

        /// <summary>
        /// 图片空间的类型
        /// </summary>
        public PicSpaceTypeEnum PhotoSpaceType
        {
            set;
            get;
        }

        public bool AutoNext
        {
            set
            {
                this.autoNext = value;
            }
            get
            {
                return this.autoNext;
            }
        }

        public IList<Bean> PicCategories
        {
            get;
            set;
        }

        /// <summary>
        /// Held as a string, apart from the PicCategories list. Nothing here checks that the id
        /// appears in that list.
        /// </summary>
        public string PicCategoryId
        {
            set;
            get;
        }

        /// <summary>
        /// 自动删除已经移图失败的图片
        /// </summary>
        public bool AutoClearFailPic
        {
            set;
            get;
        }

        /// <summary>
        /// 由系统自动创建分类时候的名称
        /// </summary>
        public string AutoCategoryName
        {
            set;
            get;
        }
    }
}
