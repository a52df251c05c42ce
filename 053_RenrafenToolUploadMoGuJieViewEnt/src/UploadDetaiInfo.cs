using System.Collections.Generic;

using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.UploadMoGuJie.ViewEntity
{
    /// <summary>
    /// 上传蘑菇街详细信息 实体类
    /// </summary>
    public class UploadDetaiInfo
    {
        /// <summary>
        ///  Sp基础信息表 实体对象
        /// </summary>
        public Sp_item SpItem { get; set; }

        /// <summary>
        /// 分类级别表 实体对象
        /// </summary>
        public Sp_sysSort spSysSort { get; set; }

        /// <summary>
        /// Sp商品属性表 实体列表
        /// </summary>
        public IList<Sp_property> SpPropertyList { get; set; }

        /// <summary>
        /// Sp商品图片表 实体列表
        /// </summary>
        public IList<Sp_pictures> SpPicturesList { get; set; }

        /// <summary>
        /// Sp商品销售属性表 实体列表
        /// </summary>
        public IList<Sp_sellProperty> SpSellProList { get; set; }
    }
}
