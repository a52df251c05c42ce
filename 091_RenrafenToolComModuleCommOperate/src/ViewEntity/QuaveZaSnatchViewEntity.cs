/*
 * Plain data holders: QuaveZaSnatchViewEntity carries a goods list, and each ItemProduct holds
 * alias, title, image_url and url strings.
 */
using System.Collections.Generic;

namespace Renrafen.Tool.ComModule.CommOperate.ViewEntity
{
    public class QuaveZaSnatchViewEntity
    {
        public List<ItemProduct> goods { get; set; }
    }
    public class ItemProduct
    {
      public string alias { get; set; }
      public string title { get; set; }
      public string image_url { get; set; }
      public string url { get; set; }
    }
}
