// Stand-in for the Mogujie open-platform SDK (MGJSDK.Domain.Item): the item a seller adds or updates.
using System.Collections.Generic;

namespace MGJSDK.Domain.Item
{
    /// <summary>
    /// An item as sent to xiaodian.item.add / update; the store keeps it as sent.
    /// </summary>
    public class MogujieAddItem
    {
        /// <summary>
        /// The item's id (update only).
        /// </summary>
        public string Itemid { get; set; }

        public string Title { get; set; }

        public string Description { get; set; }

        public string Code { get; set; }

        /// <summary>
        /// 1 on the shelf, 0 not.
        /// </summary>
        public int IsShelf { get; set; }

        public string BrandId { get; set; }

        public string Cid { get; set; }

        public int DecStockType { get; set; }

        public List<string> ClassIds { get; set; }

        public List<string> CoverImages { get; set; }

        /// <summary>
        /// Property name to its values.
        /// </summary>
        public Dictionary<string, List<string>> Properties { get; set; }

        public List<OpenSku> Skus { get; set; }

        public List<OpenDetailModule> Details { get; set; }
    }

    /// <summary>
    /// One SKU of an item: its style (colour) and size, price, stock and picture.
    /// </summary>
    public class OpenSku
    {
        public string Code { get; set; }

        public string Style { get; set; }

        public string Size { get; set; }

        public decimal Price { get; set; }

        public int Stock { get; set; }

        public string Image { get; set; }
    }

    /// <summary>
    /// One module of the item description: its kind (slug) and pictures.
    /// </summary>
    public class OpenDetailModule
    {
        public string Slug { get; set; }

        public List<ImageDesc> ImageDescs { get; set; }
    }

    public class ImageDesc
    {
        public string Path { get; set; }

        public string Desc { get; set; }
    }
}
