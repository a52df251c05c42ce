using System.Collections.Generic;

namespace Renrafen.Tool.SnatchPicture.ViewEntity
{
    /// <summary>
    /// 一个商品抓到的各类图片地址
    /// </summary>
    public class ItemTaobaoPicEntity
    {
        /// <summary>
        /// 主图
        /// </summary>
        public IList<string> MianPicList { get; set; }

        /// <summary>
        /// 销售属性（颜色）图
        /// </summary>
        public IList<string> SellPicList { get; set; }

        /// <summary>
        /// PC端描述图
        /// </summary>
        public IList<string> PcDescPicList { get; set; }

        /// <summary>
        /// 手机端描述图
        /// </summary>
        public IList<string> MobileDescPicList { get; set; }
    }
}
