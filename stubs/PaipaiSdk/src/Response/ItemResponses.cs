// Stand-in for the Paipai open-platform SDK (Open.Paipai.Response): the item calls' replies.
using System.Collections.Generic;

namespace Open.Paipai.Response
{
    /// <summary>
    /// An item in a list.
    /// </summary>
    public class Item
    {
        public string ItemCode { get; set; }

        public string ItemName { get; set; }

        public string ItemLocalCode { get; set; }
    }

    /// <summary>
    /// An extend entry of an item; code 3005 lists the sale-option pictures as
    /// "name:value|file;" entries, the files lying beside the main pictures.
    /// </summary>
    public class Extend
    {
        public int ExtendCode { get; set; }

        public string ExtendValue { get; set; }
    }

    public class UploadAddItemResponse : PaiPaiResponse
    {
        /// <summary>
        /// The new item's code.
        /// </summary>
        public string itemCode { get; set; }
    }

    public class UploadEditItemResponse : PaiPaiResponse
    {
    }

    public class UploadEditItemContentResponse : PaiPaiResponse
    {
    }

    public class UploadEditItemStateResponse : PaiPaiResponse
    {
    }

    public class UploadEditItemStockResponse : PaiPaiResponse
    {
    }

    public class UploadEditItemPicResponse : PaiPaiResponse
    {
    }

    public class UploadItemStockImageResponse : PaiPaiResponse
    {
    }

    public class SellerSearchItemListResponse : PaiPaiResponse
    {
        /// <summary>
        /// How many items match, over all pages.
        /// </summary>
        public long CountTotal { get; set; }

        public List<Item> ItemList { get; set; }
    }

    public class BuyerSearchItemListResponse : PaiPaiResponse
    {
        public long CountTotal { get; set; }

        public List<Item> ItemList { get; set; }
    }

    /// <summary>
    /// One item: PicLink to PicLink4 are main pictures 0 to 4; DetailInfo is the description
    /// HTML-escaped.
    /// </summary>
    public class GetItemResponse : PaiPaiResponse
    {
        public string ItemCode { get; set; }

        public string ItemName { get; set; }

        public string PicLink { get; set; }

        public string PicLink1 { get; set; }

        public string PicLink2 { get; set; }

        public string PicLink3 { get; set; }

        public string PicLink4 { get; set; }

        public string DetailInfo { get; set; }

        /// <summary>
        /// The item's price in cents: the lowest of its stock.
        /// </summary>
        public long ItemPrice { get; set; }

        public List<Extend> ExtendInfoList { get; set; }
    }
}
