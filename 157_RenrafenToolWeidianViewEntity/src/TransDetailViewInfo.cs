using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.Weidian.ViewEntity
{
    /// <summary>
    /// 微店转换详细信息实体视图类
    /// </summary>
    public class TransDetailViewInfo
    {
        /// <summary>
        /// 商品基本信息实体对象
        /// </summary>
        public Sp_item SpItem { get; set; }

        /// <summary>
        /// 属性 商品图片的实体对象集合
        /// </summary>
        public IList<VDSp_pictures> SpPicList { get; set; }

        /// <summary>
        /// 商品具体说明信息
        /// </summary>
        public Sp_itemContent SpItemContent { get; set; }

        /// <summary>
        /// 属性 Sp_property实体对外的属性
        /// </summary>
        public IList<Sp_property> SpPropertyList { get; set; }

        /// <summary>
        /// 属性 Sp_sellProperty实体对外的属性
        /// </summary>
        public IList<Sp_sellProperty> SpSellProList { get; set; }
    }
}
