// Stand-in for the Paipai open-platform SDK (Open.Paipai.Request): what the item calls carry.
namespace Open.Paipai.Request
{
    /// <summary>
    /// A seller's item list: one page of the items in one state (ItemState 1 for sale, 2 in
    /// store, 5 timed; 0 or null all).
    /// </summary>
    public class SellerSearchItemListDTO
    {
        public long? SellerUin { get; set; }

        public int PageIndex { get; set; }

        public int PageSize { get; set; }

        public int? ItemState { get; set; }
    }

    /// <summary>
    /// Changes an item's name and shop categories (comma-separated); a value left null stays.
    /// </summary>
    public class EditItemInfoDTO
    {
        public long? SellerUin { get; set; }

        public string ItemCode { get; set; }

        public string ItemName { get; set; }

        public string CategoryId { get; set; }
    }

    /// <summary>
    /// Changes an item's description.
    /// </summary>
    public class EditItemContentDTO
    {
        public long? SellerUin { get; set; }

        public string ItemCode { get; set; }

        public string DetailInfo { get; set; }
    }

    /// <summary>
    /// Puts an item on sale ("IS_FOR_SALE"), into store ("IS_IN_STORE") or on timed sale
    /// ("IS_SALE_ON_TIME").
    /// </summary>
    public class EditItemStateDTO
    {
        public long? SellerUin { get; set; }

        public string ItemCode { get; set; }

        public string ItemState { get; set; }
    }

    /// <summary>
    /// Sets price (cents) and count of the sale option with StockAttr, or of the item itself
    /// when StockAttr is empty; StockRemark becomes the option's description.
    /// </summary>
    public class EditItemStockDTO
    {
        public long? SellerUin { get; set; }

        public string ItemCode { get; set; }

        public string StockAttr { get; set; }

        public string StockRemark { get; set; }

        public int StockPrice { get; set; }

        public int StockCount { get; set; }
    }

    /// <summary>
    /// Sets main picture Index (0 to 4) of an item.
    /// </summary>
    public class EditItemPicDTO
    {
        public long? SellerUin { get; set; }

        public string ItemCode { get; set; }

        public long Index { get; set; }

        public byte[] Pic { get; set; }

        public string PicName { get; set; }
    }

    /// <summary>
    /// Sets the picture of one sale option ("name:value") of an item.
    /// </summary>
    public class UploadItemStockImageDTO
    {
        public string ItemCode { get; set; }

        public byte[] Pic { get; set; }

        public string StockStr { get; set; }
    }

    /// <summary>
    /// Reads one item; the flags (1 = yes) ask for its description, its extend entries and its
    /// attribute list.
    /// </summary>
    public class GetItemDTO
    {
        public string ItemCode { get; set; }

        public int NeedDetailInfo { get; set; }

        public int NeedExtendInfo { get; set; }

        public int NeedParseAttr { get; set; }
    }
}
