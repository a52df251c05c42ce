// Stand-in for the Mogujie open-platform SDK (MGJSDK): the local store folder that answers every call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using MGJSDK.Domain.Item;
using MGJSDK.Request.Image;
using MGJSDK.Request.Item;
using MGJSDK.Request.Order;
using MGJSDK.Request.Shop;
using MGJSDK.Response.Image;
using MGJSDK.Response.Item;
using MGJSDK.Response.Order;
using MGJSDK.Response.Shop;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using StandIn;

namespace MGJSDK
{
    /// <summary>
    /// The folder that stands in for the Mogujie platform (appSettings key "MogujieStore", default
    /// "MogujieStore" beside the program):
    /// shops/&lt;access token&gt;.json — the shop a token opens: {"ShopId","ShopName","Classify":[{Id,Name,SubList}],"Brands":[...]}, put there by hand;
    /// items/&lt;ShopId&gt;/&lt;itemId&gt;.json — the items added (and changed) through the API;
    /// images/&lt;ShopId&gt;/ — the pictures uploaded, answered as PictureHost + ShopId/file name.
    /// </summary>
    public static class MogujieStore
    {
        public const string SettingKey = "MogujieStore";

        /// <summary>
        /// The success code; the message is "OK", or "正常" for the item list.
        /// </summary>
        public const string CodeOk = "10000";

        public const string CodeInvalidToken = "20003";

        public const string CodeParamError = "20001";

        public const string CodeNotFound = "20004";

        /// <summary>
        /// The address an uploaded picture is answered under (followed by ShopId/file name).
        /// </summary>
        public const string PictureHost = "https://s11.mogucdn.com/p1/";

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

            public List<Classify> Classify { get; set; }

            public JArray Brands { get; set; }
        }

        private class ItemRecord
        {
            public string ItemId { get; set; }

            public List<string> SkuIds { get; set; }

            public MogujieAddItem Item { get; set; }

            public DateTime Modified { get; set; }
        }

        /// <summary>
        /// Unlike the SDK, which calls the platform over the network, every request is answered
        /// here from the store folder, and a session is valid only if shops/&lt;session&gt;.json
        /// exists and holds a shop.
        /// </summary>
        internal static T Handle<T>(IRequest<T> request, string session) where T : MResponse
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

                if (request is ShopGetRequest)
                {
                    (response as ShopGetResponse).ShopGetResult = new ShopGetResult { ShopGetData = new ShopGetData { ShopId = shop.ShopId } };
                    return Done(response, "OK", new { shopId = shop.ShopId, shopName = shop.ShopName });
                }
                if (request is GetItemClassifyListRequest)
                {
                    long shopId = (request as GetItemClassifyListRequest).ShopId;
                    if (shopId != 0 && shopId.ToString() != shop.ShopId)
                    {
                        return Fail(response, CodeNotFound, "店铺不存在");
                    }
                    (response as GetItemClassifyListResponse).GetItemClassifyListResult = new GetItemClassifyListResult { ClassifyData = new ClassifyData { Classify = shop.Classify ?? new List<Classify>() } };
                    return Done(response, "OK", shop.Classify);
                }
                if (request is GetXDShopSellerBrandRequest)
                {
                    return Done(response, "OK", shop.Brands ?? new JArray());
                }
                if (request is ItemOnsaleGetRequest)
                {
                    ItemOnsaleGetRequest list = request as ItemOnsaleGetRequest;
                    List<ItemRecord> items = StoreFiles.ReadAll<ItemRecord>(itemFolder).Where(i => i.Item.IsShelf == list.IsShelf).OrderBy(i => long.Parse(i.ItemId)).ToList();
                    int pageSize = list.PageSize > 0 ? list.PageSize : 20;
                    int page = list.Page > 0 ? list.Page : 1;
                    ItemOnsaleGetData data = new ItemOnsaleGetData();
                    data.Total = items.Count.ToString();
                    data.ItemsList = items.Skip((page - 1) * pageSize).Take(pageSize)
                        .Select(i => new ItemsListItem { ItemId = i.ItemId, Code = i.Item.Code, Title = i.Item.Title }).ToList();
                    (response as ItemOnsaleGetResponse).ItemOnsaleGetResult = new ItemOnsaleGetResult { data = data };
                    return Done(response, "正常", data);
                }
                if (request is AddItemRequest || request is UpdateItemRequest)
                {
                    MogujieAddItem item = request is AddItemRequest ? (request as AddItemRequest).Item : (request as UpdateItemRequest).Item;
                    if (item == null || string.IsNullOrEmpty(item.Title))
                    {
                        return Fail(response, CodeParamError, "商品标题不能为空");
                    }
                    ItemRecord record;
                    if (request is AddItemRequest)
                    {
                        record = new ItemRecord { ItemId = StoreFiles.NextId(itemFolder).ToString() };
                    }
                    else
                    {
                        record = StoreFiles.IsSafeName(item.Itemid) ? StoreFiles.Read<ItemRecord>(Path.Combine(itemFolder, item.Itemid + ".json")) : null;
                        if (record == null)
                        {
                            return Fail(response, CodeNotFound, "商品不存在：" + item.Itemid);
                        }
                    }
                    item.Itemid = record.ItemId;
                    record.Item = item;
                    // Sku ids are made here, not by the platform: the item id followed by a
                    // three-digit position, so the second sku of item 5 gets 5002, and they are
                    // rebuilt on each update.
                    record.SkuIds = (item.Skus ?? new List<OpenSku>()).Select((s, n) => record.ItemId + (n + 1).ToString("000")).ToList();
                    record.Modified = DateTime.Now;
                    StoreFiles.Write(Path.Combine(itemFolder, record.ItemId + ".json"), record);
                    if (request is AddItemRequest)
                    {
                        (response as AddItemResponse).AddItemResult = new AddItemResult { ItemId = record.ItemId };
                    }
                    else
                    {
                        (response as UpdateItemResponse).UpdateItemResult = new UpdateItemResult { ItemId = record.ItemId };
                    }
                    return Done(response, "OK", new { itemId = record.ItemId });
                }
                if (request is ItemGetRequest)
                {
                    string itemId = (request as ItemGetRequest).ItemId;
                    ItemRecord record = StoreFiles.IsSafeName(itemId) ? StoreFiles.Read<ItemRecord>(Path.Combine(itemFolder, itemId + ".json")) : null;
                    if (record == null)
                    {
                        return Fail(response, CodeNotFound, "商品不存在：" + itemId);
                    }
                    List<Sku> skus = new List<Sku>();
                    List<OpenSku> openSkus = record.Item.Skus ?? new List<OpenSku>();
                    for (int n = 0; n < openSkus.Count; n++)
                    {
                        List<SkuAttribution> attrs = new List<SkuAttribution>();
                        if (!string.IsNullOrEmpty(openSkus[n].Style) && openSkus[n].Style != ".")
                        {
                            attrs.Add(new SkuAttribution { Name = "颜色", Value = openSkus[n].Style });
                        }
                        if (!string.IsNullOrEmpty(openSkus[n].Size))
                        {
                            attrs.Add(new SkuAttribution { Name = "尺码", Value = openSkus[n].Size });
                        }
                        skus.Add(new Sku { SkuId = record.SkuIds[n], Stock = openSkus[n].Stock, attrs = attrs });
                    }
                    (response as ItemGetResponse).ItemGetResult = new ItemGetResult { ItemGetData = new ItemGetData { Skus = skus } };
                    return Done(response, "OK", new { itemId = record.ItemId, title = record.Item.Title, skus = skus });
                }
                if (request is ImageUploadRequest)
                {
                    FileItem file = (request as ImageUploadRequest).FileItem;
                    if (file == null)
                    {
                        return Fail(response, CodeParamError, "图片不能为空");
                    }
                    // The picture is saved only in the local images folder; the address returned
                    // joins PictureHost, ShopId and the saved file name, and nothing is put on
                    // that host.
                    string url = PictureHost + shop.ShopId + "/" + Path.GetFileName(new Uri(StoreFiles.SavePicture(Path.Combine(Folder, "images", shop.ShopId), file.GetFileName(), file.GetContent())).LocalPath);
                    (response as ImageUploadResponse).ImageUploadResult = new ImageUploadResult { url = url };
                    return Done(response, "OK", new { url = url });
                }
                return Fail(response, CodeParamError, "不支持的接口：" + request.GetApiName());
            }
        }

        private static T Done<T>(T response, string message, object data) where T : MResponse
        {
            response.status = new MStatus { ErrCode = CodeOk, ErrMsg = message };
            response.Body = JsonConvert.SerializeObject(new { status = response.status, result = new { success = true, data = data } });
            return response;
        }

        private static T Fail<T>(T response, string code, string message) where T : MResponse
        {
            response.status = new MStatus { ErrCode = code, ErrMsg = message };
            response.Body = JsonConvert.SerializeObject(new { status = response.status, result = new { success = false, message = message } });
            return response;
        }
    }
}
