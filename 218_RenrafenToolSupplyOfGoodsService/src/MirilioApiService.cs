/*
 * Fetches goods from the supply platform through HTTP form posts and turns one good's JSON detail
 * into an item entity that is ready to save. RequestData builds the address and posts the
 * parameters, and it turns every failure into an empty string. GetTaobaoDetails checks for that
 * empty string before it parses anything. It then fills the item, its description and its picture
 * list from the reply's "good" object. SaveItemDetail and ClearAll pass storage work to the
 * injected DAO.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Net;
using System.Text;
using Newtonsoft.Json.Linq;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.SupplyOfGoods.Common;
using Renrafen.Tool.SupplyOfGoods.DbEntity;
using Renrafen.Tool.SupplyOfGoods.IDao;
using Renrafen.Tool.SupplyOfGoods.IService;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.SupplyOfGoods.Service
{
    /// <summary>
    /// 货源平台（Mirilio）接口：表单提交，应答为JSON；商品详情转为淘宝商品保存
    /// </summary>
    public class MirilioApiService : IMirilioApiService, IServiceBase
    {
        /// <summary>
        /// Injected storage, used only by SaveItemDetail and ClearAll; the HTTP methods never touch
        /// it.
        /// </summary>
        private IMirilioApiDao _mirilioApiDao;

        public MirilioApiService(IMirilioApiDao mirilioApiDao)
        {
            _mirilioApiDao = mirilioApiDao;
        }

        /// <summary>
        /// 请求 url + controller + "/" + action，参数以表单（UTF-8）提交，返回应答文本（出错时为空）
        /// </summary>
        public string RequestData(string url, string controller, string action, Dictionary<string, string> param)
        {
            // Trailing slashes are trimmed from the base so there is exactly one slash between
            // parts, e.g. base "api/" with controller "good" and action "list" gives
            // "api/good/list".
            string requestUrl = url.TrimEnd('/') + "/" + controller + "/" + action;
            try
            {
                using (WebClient client = new WebClient())
                {
                    client.Encoding = Encoding.UTF8;
                    NameValueCollection values = new NameValueCollection();
                    // A null parameter set posts an empty form instead of failing.
                    if (param != null)
                    {
                        foreach (KeyValuePair<string, string> pair in param)
                        {
                            values.Add(pair.Key, pair.Value);
                        }
                    }
                    // UploadValues sends the form URL-encoded and returns the raw reply bytes,
                    // which are decoded as UTF-8 here.
                    return Encoding.UTF8.GetString(client.UploadValues(requestUrl, "POST", values));
                }
            }
            catch (Exception ex)
            {
                // Any failure, whether network or HTTP status, is logged with the address and
                // becomes an empty string, so callers must treat empty as "no reply".
                Log.WriteLog("请求货源接口" + requestUrl + "出错", ex);
                return string.Empty;
            }
        }

        /// <summary>
        /// 用 searchById 取得货源商品的详情（名称、价格、数量、描述、图片），转为淘宝商品
        /// </summary>
        public ItemDetailTaobaoViewEntity GetTaobaoDetails(GoodView goodView)
        {
            Dictionary<string, string> param = new Dictionary<string, string>();
            // Only the good's id is sent; the detail is read from the "good" object of the reply.
            param.Add("id", goodView.Goods.Id);
            string jsonStr = RequestData(ApiRequestUrl.RequestUrl, "good", ApiRequestUrl.SearchGood, param);
            // An empty string means RequestData caught an error.
            if (string.IsNullOrEmpty(jsonStr))
            {
                return null;
            }
            // A reply that has no "good" key, or whose "good" value is not an object, yields null
            // rather than a half-filled item.
            JObject good = JObject.Parse(jsonStr)["good"] as JObject;
            if (good == null)
            {
                return null;
            }

            ItemDetailTaobaoViewEntity viewEntity = new ItemDetailTaobaoViewEntity();
            Sp_item spItem = new Sp_item();
            spItem.Name = (string)good["name"];
            // Fixed listing defaults are written for every collected good; only the name, key,
            // price, count, description and pictures come from the reply.
            spItem.Sysid = 1;
            spItem.Onlinekey = (string)good["id"];
            // Price and count are read as strings and converted with DataConvert, e.g. "12.50"
            // becomes 12.50.
            spItem.Price = DataConvert.ToDecimal((string)good["price"]);
            spItem.Nums = DataConvert.ToInt((string)good["num"]);
            spItem.Selltype = "b";
            spItem.Selltypename = "一口价";
            spItem.Validdate = "7";
            spItem.Onsell = "0";
            spItem.Neworold = "5";
            // The detail and show addresses are both the platform's detail base with the online
            // key appended.
            spItem.Detailurl = ApiRequestUrl.GoodDetilsUrl + spItem.Onlinekey;
            spItem.Showurl = spItem.Detailurl;
            // Items are stamped with the current login's user name and with the same creation and
            // modification time source.
            spItem.Sszgusername = CurrentLoginUser.UserName;
            spItem.Crtdate = DateTime.Now;
            spItem.Modifydate = DateTime.Now;
            spItem.Del = 0;
            viewEntity.SpItem = spItem;

            Sp_itemContent content = new Sp_itemContent();
            // A missing description becomes an empty string, so the content text is never null.
            content.Content = (string)good["desc"] ?? string.Empty;
            content.Modifydate = DateTime.Now;
            viewEntity.SpItemContent = content;

            viewEntity.SpPicturesList = new List<Sp_pictures>();
            JArray pics = good["pics"] as JArray;
            if (pics != null)
            {
                foreach (JToken pic in pics)
                {
                    Sp_pictures picture = new Sp_pictures();
                    // The index is taken before the add, so pictures are numbered 0, 1, 2 in reply
                    // order.
                    picture.Picindex = viewEntity.SpPicturesList.Count;
                    picture.Url = (string)pic;
                    viewEntity.SpPicturesList.Add(picture);
                }
            }
            // The picture at index 0 also becomes the item's main photo; with no pictures, Photo
            // is left unset.
            if (viewEntity.SpPicturesList.Count > 0)
            {
                spItem.Photo = viewEntity.SpPicturesList[0].Url;
            }
            return viewEntity;
        }

        /// <summary>
        /// Persists an item built by GetTaobaoDetails; the returned number comes straight from the
        /// DAO.
        /// </summary>
        public int SaveItemDetail(ItemDetailTaobaoViewEntity viewEntity)
        {
            return _mirilioApiDao.SaveItemDetail(viewEntity);
        }

        public void ClearAll()
        {
            _mirilioApiDao.ClearAll();
        }
    }
}
