/*
 * Describes one photo space for display: its type, its categories, a short description and its
 * usage text.
 */
using Renrafen.CommonUtil;
using System.Collections.Generic;

namespace Renrafen.Tool.ComModule.Upload.ViewEntity
{
    public class PicSpaceInfoViewEntity
    {
        
        /// <summary>
        /// 图片空间的类型
        /// </summary>
        public PicMoveViewEntity.PicSpaceTypeEnum PicSpaceType
        {
            set;
            get;
        }

        /// <summary>
        /// 图片分类
        /// </summary>
        public IList<Bean> PicCategories
        {
            get;
            set;
        }

        /// <summary>
        /// (用于提示的)图片空间简述
        /// </summary>
        public string IntroduceInfo
        {
            get;
            set;
        }

        /// <summary>
        /// 已使用的空间介绍情况
        /// </summary>
        public string SpaceUsedInfo
        {
            get;
            set;
        }

        /// <summary>
        /// Declared as a string rather than a bool, so callers read and set it as text.
        /// </summary>
        public string CanBuyNewSpace
        {
            set;
            get;
        }
    }
}
