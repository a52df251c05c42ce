// Stand-in for the Weidian open-platform SDK (VdianSdk): the local store folder that answers every call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using StandIn;
using VdianSdk.Domain.Category;
using VdianSdk.Request.Category;
using VdianSdk.Request.Image;
using VdianSdk.Request.Product;
using VdianSdk.Response.Category;
using VdianSdk.Response.Image;
using VdianSdk.Response.Product;

namespace VdianSdk
{
    /// <summary>
    /// The folder that stands in for the Weidian platform (appSettings key "WeidianStore", default
    /// "WeidianStore" beside the program):
    /// shops/&lt;access token&gt;.json — the shop a token opens: {"ShopId","ShopName","Cates":[{CateId,CateName}]};
    /// items/&lt;ShopId&gt;/&lt;ItemId&gt;.json — the shop's items: {"ItemId","ItemName","MerchantCode","Status"} (1 出售中),
    /// and for an item published here its "Price","Stock","Imgs","CateIds";
    /// images/&lt;ShopId&gt;/ — the pictures uploaded (vdian.media.upload answers the file's address).
    /// Shops are put there by hand. The update and SKU requests carry nothing the code sets, so the
    /// store answers them with a parameter error.
    /// </summary>
    public static class WeidianStore
    {
        public const string SettingKey = "WeidianStore";

        public const string CodeOk = "0";

        public const string CodeParamError = "10002";

        public const string CodeInvalidToken = "10013";

        public const string CodeNotFound = "10004";

        private static string folder;

        public static string Folder
        {
            get { return string.IsNullOrEmpty(folder) ? (folder = StoreFiles.DefaultFolder(SettingKey)) : folder; }
            set { folder = value; }
        }

        private class ShopRecord
        {
            public string ShopId { get; set; }

            public string ShopName { get; set; }

            public List<VCate> Cates { get; set; }
        }

        private class ItemRecord
        {
            public string ItemId { get; set; }

            public string ItemName { get; set; }

            public string MerchantCode { get; set; }

            public int Status { get; set; }

            public decimal Price { get; set; }

            public int Stock { get; set; }

            public List<string> Imgs { get; set; }

            public List<string> CateIds { get; set; }
        }

        internal static T Handle<T>(IRequest<T> request, string session) where T : VResponse
        {
            T response = Activator.CreateInstance<T>();
            lock (StoreFiles.SyncRoot)
            {
                ShopRecord shop = StoreFiles.IsSafeName(session) ? StoreFiles.Read<ShopRecord>(Path.Combine(Folder, "shops", session + ".json")) : null;
                if (shop == null)
                {
                    return Fail(response, CodeInvalidToken, "access_token无效");
                }
                string itemFolder = Path.Combine(Folder, "items", shop.ShopId);

                if (request is VGetCategorysRequest)
                {
                    List<VCate> cates = shop.Cates ?? new List<VCate>();
                    (response as VGetCategorysResponse).Cates = cates;
                    return Done(response, JArray.FromObject(cates));
                }
                if (request is VGetProductItemListRequest)
                {
                    VGetProductItemListRequest list = request as VGetProductItemListRequest;
                    List<ItemRecord> items = StoreFiles.ReadAll<ItemRecord>(itemFolder).Where(i => i.Status == list.Status).ToList();
                    int pageNum;
                    if (!int.TryParse(list.PageNum, out pageNum) || pageNum < 1)
                    {
                        pageNum = 1;
                    }
                    int pageSize = list.PageSize > 0 ? list.PageSize : 30;
                    List<ItemRecord> page = items.Skip((pageNum - 1) * pageSize).Take(pageSize).ToList();
                    (response as VGetProductItemListResponse).ShopProductItem = new ShopProductItem { Items = page.Select(i => new VItem { ItemId = i.ItemId, ItemName = i.ItemName, MerchantCode = i.MerchantCode }).ToList() };
                    JObject result = new JObject();
                    result["total_num"] = items.Count;
                    result["items"] = JArray.FromObject(page);
                    return Done(response, result);
                }
                if (request is VGetProductItemRequest)
                {
                    string itemId = (request as VGetProductItemRequest).ItemId;
                    ItemRecord item = StoreFiles.IsSafeName(itemId) ? StoreFiles.Read<ItemRecord>(Path.Combine(itemFolder, itemId + ".json")) : null;
                    if (item == null)
                    {
                        return Fail(response, CodeNotFound, "商品不存在：" + itemId);
                    }
                    return Done(response, JObject.FromObject(item));
                }
                if (request is VWareAddRequest)
                {
                    VWareAddRequest add = request as VWareAddRequest;
                    if (string.IsNullOrEmpty(add.ItemName) || add.Imgs == null || add.Imgs.Count == 0)
                    {
                        return Fail(response, CodeParamError, "商品名称和图片不能为空");
                    }
                    ItemRecord item = new ItemRecord { ItemId = StoreFiles.NextId(itemFolder).ToString(), ItemName = add.ItemName, MerchantCode = add.MerchantCode, Status = 1, Price = add.Price, Stock = add.Stock, Imgs = add.Imgs, CateIds = add.CateIds ?? new List<string>() };
                    StoreFiles.Write(Path.Combine(itemFolder, item.ItemId + ".json"), item);
                    (response as VWareAddResponse).ItemId = item.ItemId;
                    return Done(response, new JObject { { "item_id", item.ItemId } });
                }
                if (request is VImageUploadRequest)
                {
                    VImageUploadRequest image = request as VImageUploadRequest;
                    if (image.Content == null || image.Content.Length == 0)
                    {
                        return Fail(response, CodeParamError, "图片不能为空");
                    }
                    string url = StoreFiles.SavePicture(Path.Combine(Folder, "images", shop.ShopId), image.FileName, image.Content);
                    (response as VImageUploadResponse).Url = url;
                    return Done(response, url);
                }
                return Fail(response, CodeParamError, "缺少参数：" + request.GetApiName());
            }
        }

        private static T Done<T>(T response, JToken result) where T : VResponse
        {
            response.status = new VStatus { ErrCode = CodeOk, ErrMsg = "success" };
            response.Body = JsonConvert.SerializeObject(new { status = response.status, result = result });
            return response;
        }

        private static T Fail<T>(T response, string code, string message) where T : VResponse
        {
            response.status = new VStatus { ErrCode = code, ErrMsg = message };
            response.Body = JsonConvert.SerializeObject(new { status = response.status, result = (object)null });
            return response;
        }
    }
}
