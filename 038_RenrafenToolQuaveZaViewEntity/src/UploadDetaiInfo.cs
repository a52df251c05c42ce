using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.QuaveZa.ViewEntity
{
    /// <summary>
    /// 上传信息模型
    /// </summary>
    public class UploadDetaiInfo
    {
        /// <summary>
        /// 产品表
        /// </summary>
        public Sp_item SpItem { get; set; }
        /// <summary>
        /// 产品主题表
        /// </summary>
        public Sp_itemContent ItemContent { get; set; }
        /// <summary>
        /// 分类表
        /// </summary>
        public Sp_sysSort SysSort { get; set; }
        /// <summary>
        /// 图片列表
        /// </summary>
        public IList<Sp_pictures> SpPicturesList { get; set; }
        /// <summary>
        /// 产品SKU规格
        /// </summary>
        public IList<Sp_sellProperty> SpSellProList { get; set; }
    }
}
