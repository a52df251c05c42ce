using System.Collections.Generic;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.ComModule.PicMove.ViewEntity
{
    /// <summary>
    /// What the form shows for a chosen space: its folders as name and id pairs, an intro text, and
    /// usage and purchase texts, which may be empty.
    /// </summary>
    public class PicSpaceInfoViewEntity
    {
        /// <summary>
        /// 图片空间类型
        /// </summary>
        public PicMoveViewEntity.PicSpaceTypeEnum PicSpaceType { get; set; }
        /// <summary>
        /// 图片空间分类
        /// </summary>
        public IList<Bean> PicCategories { get; set; }
        /// <summary>
        /// 介绍信息
        /// </summary>
        public string IntroduceInfo { get; set; }
        /// <summary>
        /// 已用空间信息
        /// </summary>
        public string SpaceUsedInfo { get; set; }
        /// <summary>
        /// 空间购买地址
        /// </summary>
        public string CanBuyNewSpace { get; set; }
    }
}
