// Stand-in for the Paipai open-platform SDK (Open.Paipai.Business): the item calls, answered from the local store.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using Open.Paipai.Enums;
using Open.Paipai.Request;
using Open.Paipai.Request.DTO;
using Open.Paipai.Response;
using Open.Paipai.Tool;
using Open.Paipai.Util;

namespace Open.Paipai.Business
{
    /// <summary>
    /// Items: a seller adds, changes and lists its own items (with its token); anyone reads an
    /// item or searches the items for sale. An item is kept in items/&lt;itemCode&gt;.json, its
    /// pictures in items/&lt;itemCode&gt;/.
    /// </summary>
    public class Item
    {
        /// <summary>
        /// Items are JSON records holding a random upper-case code, the seller, the added DTO, five
        /// main picture slots and a list of sale option pictures. Seller calls check the token and
        /// ownership under the store lock before changing and saving a record, while item reads and
        /// buyer search skip the ownership check. Listings sort by creation time, then by code, and
        /// page with an index from 1 and a default size of 20. The reported price is the lowest of
        /// the plain stock price and the sale option prices.
        /// </summary>
        private const int ExtendCodeStockPictures = 3005;

        /// <summary>
        /// 发布商品: adds the item and answers its new code.
        /// </summary>
        public UploadAddItemResponse UploadAddItem(UploadAddItemRequest request, PaiPaiToken token)
        {
            UploadAddItemResponse response = new UploadAddItemResponse();
            AddItemInfoDTO dto = request == null ? null : request.DTO;
            lock (PaipaiStore.SyncRoot)
            {
                if (dto == null)
                {
                    return ResponseTool.Fail(response, ResponseTool.ParamError, "DTO不能为空");
                }
                if (!ResponseTool.CheckSeller(response, token, dto.SellerUin))
                {
                    return response;
                }
                if (string.IsNullOrEmpty(dto.ItemName))
                {
                    return ResponseTool.Fail(response, ResponseTool.ParamError, "ItemName不能为空");
                }
                if (string.IsNullOrEmpty(dto.ItemState))
                {
                    dto.ItemState = "IS_IN_STORE";
                }
                else if (StateCodeOf(dto.ItemState) == null)
                {
                    return ResponseTool.Fail(response, ResponseTool.ParamError, "ItemState无效：" + dto.ItemState);
                }

                ItemRecord record = new ItemRecord();
                record.ItemCode = Guid.NewGuid().ToString("N").ToUpperInvariant();
                record.SellerUin = token.Uin;
                record.Info = dto;
                record.PicFiles = new string[5];
                record.StockImages = new List<StockImageRecord>();
                record.CreateTime = DateTime.Now;
                Save(record);

                response.itemCode = record.ItemCode;
                return ResponseTool.Done(response);
            }
        }

        /// <summary>
        /// 编辑商品: changes the name and the shop categories that are given.
        /// </summary>
        public UploadEditItemResponse UploadEditItem(UploadEditItemRequest request, PaiPaiToken token)
        {
            UploadEditItemResponse response = new UploadEditItemResponse();
            EditItemInfoDTO dto = request == null ? null : request.DTO;
            lock (PaipaiStore.SyncRoot)
            {
                if (dto == null)
                {
                    return ResponseTool.Fail(response, ResponseTool.ParamError, "DTO不能为空");
                }
                ItemRecord record = LoadOwn(response, token, dto.SellerUin, dto.ItemCode);
                if (record == null)
                {
                    return response;
                }
                if (dto.ItemName != null)
                {
                    if (dto.ItemName.Trim().Length == 0)
                    {
                        return ResponseTool.Fail(response, ResponseTool.ParamError, "ItemName不能为空");
                    }
                    record.Info.ItemName = dto.ItemName;
                }
                if (dto.CategoryId != null)
                {
                    record.Info.CategoryId = dto.CategoryId;
                }
                Save(record);
                return ResponseTool.Done(response);
            }
        }

        /// <summary>
        /// 编辑商品内容: replaces the description.
        /// </summary>
        public UploadEditItemContentResponse UploadEditItemContent(UploadEditItemContentRequest request, PaiPaiToken token)
        {
            UploadEditItemContentResponse response = new UploadEditItemContentResponse();
            EditItemContentDTO dto = request == null ? null : request.DTO;
            lock (PaipaiStore.SyncRoot)
            {
                if (dto == null)
                {
                    return ResponseTool.Fail(response, ResponseTool.ParamError, "DTO不能为空");
                }
                ItemRecord record = LoadOwn(response, token, dto.SellerUin, dto.ItemCode);
                if (record == null)
                {
                    return response;
                }
                if (dto.DetailInfo == null)
                {
                    return ResponseTool.Fail(response, ResponseTool.ParamError, "DetailInfo不能为空");
                }
                record.Info.DetailInfo = dto.DetailInfo;
                Save(record);
                return ResponseTool.Done(response);
            }
        }

        /// <summary>
        /// 上架/下架/定时上架: sets the item's state.
        /// </summary>
        public UploadEditItemStateResponse UploadEditItemState(UploadEditItemStateRequest request, PaiPaiToken token)
        {
            UploadEditItemStateResponse response = new UploadEditItemStateResponse();
            EditItemStateDTO dto = request == null ? null : request.DTO;
            lock (PaipaiStore.SyncRoot)
            {
                if (dto == null)
                {
                    return ResponseTool.Fail(response, ResponseTool.ParamError, "DTO不能为空");
                }
                ItemRecord record = LoadOwn(response, token, dto.SellerUin, dto.ItemCode);
                if (record == null)
                {
                    return response;
                }
                if (StateCodeOf(dto.ItemState) == null)
                {
                    return ResponseTool.Fail(response, ResponseTool.ParamError, "ItemState无效：" + dto.ItemState);
                }
                record.Info.ItemState = dto.ItemState;
                Save(record);
                return ResponseTool.Done(response);
            }
        }

        /// <summary>
        /// 编辑库存: sets price and count of one sale option, or of the item when it has none.
        /// </summary>
        public UploadEditItemStockResponse UploadEditItemStock(UploadEditItemStockRequest request, PaiPaiToken token)
        {
            UploadEditItemStockResponse response = new UploadEditItemStockResponse();
            EditItemStockDTO dto = request == null ? null : request.DTO;
            lock (PaipaiStore.SyncRoot)
            {
                if (dto == null)
                {
                    return ResponseTool.Fail(response, ResponseTool.ParamError, "DTO不能为空");
                }
                ItemRecord record = LoadOwn(response, token, dto.SellerUin, dto.ItemCode);
                if (record == null)
                {
                    return response;
                }
                if (dto.StockPrice < 0 || dto.StockCount < 0)
                {
                    return ResponseTool.Fail(response, ResponseTool.ParamError, "价格和库存不能小于0");
                }
                IList<StockInfoDTO> stocks = record.Info.StockJsonList;
                if (string.IsNullOrEmpty(dto.StockAttr))
                {
                    if (stocks != null && stocks.Count > 0)
                    {
                        return ResponseTool.Fail(response, ResponseTool.ParamError, "该商品有销售属性，StockAttr不能为空");
                    }
                    record.Info.StockInfo = new List<string>();
                    record.Info.StockInfo.Add(dto.StockPrice + "," + dto.StockCount);
                }
                else
                {
                    StockInfoDTO stock = stocks == null ? null : stocks.FirstOrDefault(s => s.Attr == dto.StockAttr);
                    if (stock == null)
                    {
                        return ResponseTool.Fail(response, ResponseTool.NotFound, "库存不存在：" + dto.StockAttr);
                    }
                    stock.Price = dto.StockPrice;
                    stock.Num = dto.StockCount;
                    if (dto.StockRemark != null)
                    {
                        stock.Desc = dto.StockRemark;
                    }
                }
                Save(record);
                return ResponseTool.Done(response);
            }
        }

        /// <summary>
        /// 上传商品图片: sets main picture 0 to 4.
        /// </summary>
        public UploadEditItemPicResponse UploadEditItemPic(UploadEditItemPicRequest request, PaiPaiToken token)
        {
            UploadEditItemPicResponse response = new UploadEditItemPicResponse();
            EditItemPicDTO dto = request == null ? null : request.DTO;
            lock (PaipaiStore.SyncRoot)
            {
                if (dto == null)
                {
                    return ResponseTool.Fail(response, ResponseTool.ParamError, "DTO不能为空");
                }
                ItemRecord record = LoadOwn(response, token, dto.SellerUin, dto.ItemCode);
                if (record == null)
                {
                    return response;
                }
                if (dto.Index < 0 || dto.Index > 4)
                {
                    return ResponseTool.Fail(response, ResponseTool.ParamError, "Index必须在0到4之间");
                }
                if (dto.Pic == null || dto.Pic.Length == 0)
                {
                    return ResponseTool.Fail(response, ResponseTool.ParamError, "Pic不能为空");
                }
                int index = (int)dto.Index;
                string file = "pic" + index + ExtensionOf(dto.PicName);
                string old = record.PicFiles[index];
                if (!string.IsNullOrEmpty(old) && old != file)
                {
                    System.IO.File.Delete(PaipaiStore.PathOf("items", record.ItemCode, old));
                }
                JsonFile.WriteBytes(PaipaiStore.PathOf("items", record.ItemCode, file), dto.Pic);
                record.PicFiles[index] = file;
                Save(record);
                return ResponseTool.Done(response);
            }
        }

        /// <summary>
        /// 上传库存图片: sets the picture of one sale option of the token's seller's item.
        /// </summary>
        public UploadItemStockImageResponse UploadItemStockImage(UploadItemStockImageRequest request, PaiPaiToken token)
        {
            UploadItemStockImageResponse response = new UploadItemStockImageResponse();
            UploadItemStockImageDTO dto = request == null ? null : request.DTO;
            lock (PaipaiStore.SyncRoot)
            {
                if (dto == null)
                {
                    return ResponseTool.Fail(response, ResponseTool.ParamError, "DTO不能为空");
                }
                ItemRecord record = LoadOwn(response, token, null, dto.ItemCode);
                if (record == null)
                {
                    return response;
                }
                if (string.IsNullOrEmpty(dto.StockStr))
                {
                    return ResponseTool.Fail(response, ResponseTool.ParamError, "StockStr不能为空");
                }
                if (dto.Pic == null || dto.Pic.Length == 0)
                {
                    return ResponseTool.Fail(response, ResponseTool.ParamError, "Pic不能为空");
                }
                StockImageRecord image = record.StockImages.FirstOrDefault(s => s.StockStr == dto.StockStr);
                if (image == null)
                {
                    image = new StockImageRecord();
                    image.StockStr = dto.StockStr;
                    image.File = "stock" + (record.StockImages.Count + 1) + ".jpg";
                    record.StockImages.Add(image);
                }
                JsonFile.WriteBytes(PaipaiStore.PathOf("items", record.ItemCode, image.File), dto.Pic);
                Save(record);
                return ResponseTool.Done(response);
            }
        }

        /// <summary>
        /// 卖家商品列表: one page of the token's seller's items in the asked state.
        /// </summary>
        public SellerSearchItemListResponse GetSellerSearchItemList(SellerSearchItemListRequest request, PaiPaiToken token)
        {
            SellerSearchItemListResponse response = new SellerSearchItemListResponse();
            SellerSearchItemListDTO dto = request == null ? null : request.DTO;
            lock (PaipaiStore.SyncRoot)
            {
                if (dto == null)
                {
                    return ResponseTool.Fail(response, ResponseTool.ParamError, "DTO不能为空");
                }
                if (!ResponseTool.CheckSeller(response, token, dto.SellerUin))
                {
                    return response;
                }
                List<ItemRecord> items = LoadAll().Where(r => r.SellerUin == token.Uin
                    && (!dto.ItemState.HasValue || dto.ItemState.Value == 0 || StateCodeOf(r.Info.ItemState) == dto.ItemState.Value)).ToList();
                response.CountTotal = items.Count;
                response.ItemList = Page(items, dto.PageIndex, dto.PageSize);
                return ResponseTool.Done(response);
            }
        }

        /// <summary>
        /// 买家搜索商品: one page of every seller's items for sale whose names hold the keyword.
        /// </summary>
        public BuyerSearchItemListResponse GetBuyerSearchItemListResponse(BuyerSearchItemListRequest request, PaiPaiToken token)
        {
            BuyerSearchItemListResponse response = new BuyerSearchItemListResponse();
            lock (PaipaiStore.SyncRoot)
            {
                if (request == null)
                {
                    return ResponseTool.Fail(response, ResponseTool.ParamError, "request不能为空");
                }
                List<ItemRecord> items = LoadAll().Where(r => StateCodeOf(r.Info.ItemState) == (int)ItemStateCode.ForSale
                    && (string.IsNullOrEmpty(request.Keyword) || (r.Info.ItemName ?? string.Empty).IndexOf(request.Keyword, StringComparison.OrdinalIgnoreCase) >= 0)).ToList();
                response.CountTotal = items.Count;
                response.ItemList = Page(items, request.PageIndex, request.PageSize);
                return ResponseTool.Done(response);
            }
        }

        /// <summary>
        /// 商品详情: one item by its code, with its picture links and, when asked, its
        /// description and extend entries.
        /// </summary>
        public GetItemResponse GetItem(GetItemRequest request, PaiPaiToken token)
        {
            GetItemResponse response = new GetItemResponse();
            GetItemDTO dto = request == null ? null : request.DTO;
            lock (PaipaiStore.SyncRoot)
            {
                if (dto == null || string.IsNullOrEmpty(dto.ItemCode))
                {
                    return ResponseTool.Fail(response, ResponseTool.ParamError, "ItemCode不能为空");
                }
                ItemRecord record = Load(dto.ItemCode);
                if (record == null)
                {
                    return ResponseTool.Fail(response, ResponseTool.NotFound, "商品不存在：" + dto.ItemCode);
                }
                response.ItemCode = record.ItemCode;
                response.ItemName = record.Info.ItemName;
                response.PicLink = PicUrl(record, 0);
                response.PicLink1 = PicUrl(record, 1);
                response.PicLink2 = PicUrl(record, 2);
                response.PicLink3 = PicUrl(record, 3);
                response.PicLink4 = PicUrl(record, 4);
                // the stock without sale options is "price,count"; each sale option has its own price
                List<long> prices = new List<long>();
                foreach (string stock in record.Info.StockInfo ?? new List<string>())
                {
                    long price;
                    if (long.TryParse(stock.Split(',')[0], out price))
                    {
                        prices.Add(price);
                    }
                }
                prices.AddRange((record.Info.StockJsonList ?? new List<StockInfoDTO>()).Select(s => s.Price));
                response.ItemPrice = prices.Count == 0 ? 0 : prices.Min();
                if (dto.NeedDetailInfo == 1)
                {
                    response.DetailInfo = HttpUtility.HtmlEncode(record.Info.DetailInfo ?? string.Empty);
                }
                if (dto.NeedExtendInfo == 1)
                {
                    response.ExtendInfoList = new List<Extend>();
                    if (record.StockImages.Count > 0)
                    {
                        Extend extend = new Extend();
                        extend.ExtendCode = ExtendCodeStockPictures;
                        extend.ExtendValue = string.Concat(record.StockImages.Select(s => s.StockStr + "|" + s.File + ";"));
                        response.ExtendInfoList.Add(extend);
                    }
                }
                return ResponseTool.Done(response);
            }
        }

        /// <summary>
        /// The number a state is searched by; null for a state the store does not know.
        /// </summary>
        private static int? StateCodeOf(string itemState)
        {
            switch (itemState)
            {
                case "IS_FOR_SALE":
                    return (int)ItemStateCode.ForSale;
                case "IS_IN_STORE":
                    return (int)ItemStateCode.InStore;
                case "IS_SALE_ON_TIME":
                    return (int)ItemStateCode.SaleOnTime;
                default:
                    return null;
            }
        }

        /// <summary>
        /// The seller's own item, or null with the reply marked failed.
        /// </summary>
        private static ItemRecord LoadOwn(PaiPaiResponse response, PaiPaiToken token, long? sellerUin, string itemCode)
        {
            if (!ResponseTool.CheckSeller(response, token, sellerUin))
            {
                return null;
            }
            if (string.IsNullOrEmpty(itemCode))
            {
                ResponseTool.Fail(response, ResponseTool.ParamError, "ItemCode不能为空");
                return null;
            }
            ItemRecord record = Load(itemCode);
            if (record == null || record.SellerUin != token.Uin)
            {
                ResponseTool.Fail(response, ResponseTool.NotFound, "商品不存在：" + itemCode);
                return null;
            }
            return record;
        }

        private static ItemRecord Load(string itemCode)
        {
            if (!JsonFile.IsSafeName(itemCode))
            {
                return null;
            }
            return JsonFile.Read<ItemRecord>(PaipaiStore.PathOf("items", itemCode + ".json"));
        }

        private static List<ItemRecord> LoadAll()
        {
            return JsonFile.ReadAll<ItemRecord>(PaipaiStore.PathOf("items"))
                .OrderBy(r => r.CreateTime).ThenBy(r => r.ItemCode, StringComparer.Ordinal).ToList();
        }

        private static void Save(ItemRecord record)
        {
            JsonFile.Write(PaipaiStore.PathOf("items", record.ItemCode + ".json"), record);
        }

        private static string PicUrl(ItemRecord record, int index)
        {
            string file = record.PicFiles[index];
            if (string.IsNullOrEmpty(file))
            {
                return string.Empty;
            }
            return JsonFile.UrlOf(PaipaiStore.PathOf("items", record.ItemCode, file));
        }

        /// <summary>
        /// The picture name's extension when it is a plain one (".jpg", ".png", …), else ".jpg".
        /// </summary>
        private static string ExtensionOf(string picName)
        {
            if (!string.IsNullOrEmpty(picName))
            {
                int dot = picName.LastIndexOf('.');
                string ext = dot >= 0 ? picName.Substring(dot + 1) : string.Empty;
                if (ext.Length > 0 && ext.Length <= 4 && ext.All(char.IsLetterOrDigit))
                {
                    return "." + ext.ToLowerInvariant();
                }
            }
            return ".jpg";
        }

        private static List<Open.Paipai.Response.Item> Page(List<ItemRecord> items, int pageIndex, int pageSize)
        {
            if (pageIndex < 1)
            {
                pageIndex = 1;
            }
            if (pageSize < 1)
            {
                pageSize = 20;
            }
            return items.Skip((pageIndex - 1) * pageSize).Take(pageSize).Select(r => new Open.Paipai.Response.Item
            {
                ItemCode = r.ItemCode,
                ItemName = r.Info.ItemName,
                ItemLocalCode = r.Info.ItemLocalCode
            }).ToList();
        }
    }
}
