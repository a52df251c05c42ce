using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.UploadMoGuJie.ViewEntity
{
    /// <summary>
    /// 商品销售属性项目实体类
    /// </summary>
    public class SellProItem
    {
        /// <summary>
        /// 属性 Sp_property实体类集合
        /// </summary>
        public IList<Sp_property> SpPropertyList { get; set; }

        //属性 Sp_sellProperty实体类集合
        public IList<Sp_sellProperty> SpSellProList { get; set; }
    }
}
