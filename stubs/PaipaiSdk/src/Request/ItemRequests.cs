// Stand-in for the Paipai open-platform SDK (Open.Paipai.Request): the item calls' requests.
using Open.Paipai.Request.DTO;

namespace Open.Paipai.Request
{
    public class UploadAddItemRequest
    {
        public UploadAddItemRequest(AddItemInfoDTO dto)
        {
            this.DTO = dto;
        }

        public AddItemInfoDTO DTO { get; set; }
    }

    public class UploadEditItemRequest
    {
        public UploadEditItemRequest(EditItemInfoDTO dto)
        {
            this.DTO = dto;
        }

        public EditItemInfoDTO DTO { get; set; }
    }

    public class UploadEditItemContentRequest
    {
        public UploadEditItemContentRequest(EditItemContentDTO dto)
        {
            this.DTO = dto;
        }

        public EditItemContentDTO DTO { get; set; }
    }

    public class UploadEditItemStateRequest
    {
        public UploadEditItemStateRequest(EditItemStateDTO dto)
        {
            this.DTO = dto;
        }

        public EditItemStateDTO DTO { get; set; }
    }

    public class UploadEditItemStockRequest
    {
        public UploadEditItemStockRequest(EditItemStockDTO dto)
        {
            this.DTO = dto;
        }

        public EditItemStockDTO DTO { get; set; }
    }

    public class UploadEditItemPicRequest
    {
        public UploadEditItemPicRequest(EditItemPicDTO dto)
        {
            this.DTO = dto;
        }

        public EditItemPicDTO DTO { get; set; }
    }

    public class UploadItemStockImageRequest
    {
        public UploadItemStockImageRequest(UploadItemStockImageDTO dto)
        {
            this.DTO = dto;
        }

        public UploadItemStockImageDTO DTO { get; set; }
    }

    public class SellerSearchItemListRequest
    {
        public SellerSearchItemListRequest(SellerSearchItemListDTO dto)
        {
            this.DTO = dto;
        }

        public SellerSearchItemListDTO DTO { get; set; }
    }

    public class GetItemRequest
    {
        public GetItemRequest(GetItemDTO dto)
        {
            this.DTO = dto;
        }

        public GetItemDTO DTO { get; set; }
    }

    /// <summary>
    /// A buyer's search over the items for sale of every seller, by a word of their names.
    /// </summary>
    public class BuyerSearchItemListRequest
    {
        public string Keyword { get; set; }

        public int PageIndex { get; set; }

        public int PageSize { get; set; }
    }
}
