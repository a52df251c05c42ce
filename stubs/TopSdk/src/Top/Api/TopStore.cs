// Stand-in for the Taobao TOP SDK: the local store that answers the client's requests in place of
// the TOP server.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Top.Api.Util;

namespace Top.Api
{
    /// <summary>
    /// A folder that plays the TOP server. Which folder: the client's server URL when it is a
    /// file:// URL; else <see cref="Folder"/> when set; else the appSettings key "TopStore"
    /// (relative to the program folder); else "TopStore" in the program folder.
    /// Layout (all JSON, UTF-8, names in the API's snake case):
    ///   sellers.json       [{ "nick", "user_id", "type", "seller_credit": {"level","score"},
    ///                         "sessions": ["session key", …], "shop": {"sid","cid","title","desc",
    ///                         "bulletin","pic_path","created","modified"}, "seller_cats": [{"cid",
    ///                         "parent_cid","name"}], "picture_categories": [{"picture_category_id",
    ///                         "picture_category_name","parent_id"}], "delivery_templates":
    ///                         [{"template_id","name","supports"}] }] — filled by hand or by a test
    ///   items/&lt;num_iid&gt;.json   one item per file, written by item.add/update/listing/delisting,
    ///                         removed by item.delete; item_imgs/ holds the item's uploaded pictures
    ///   pictures/&lt;picture_id&gt;.json and pictures/&lt;picture_id&gt;.&lt;ext&gt;   the picture space
    ///                         ({"picture_id","picture_category_id","picture_path","title","sizes",
    ///                         "created","modified","nick"}), written by picture.upload, removed
    ///                         by picture.delete
    /// A request that needs a seller finds it by its session key in "sessions".
    /// </summary>
    public class TopStore
    {
        private const string TimeFormat = "yyyy-MM-dd HH:mm:ss";
        private static readonly object SyncRoot = new object();
        private static readonly string[] LongFields = { "num_iid", "num", "cid", "valid_thru", "postage_id" };
        private static readonly string[] BoolFields = { "has_discount", "has_invoice", "has_showcase", "has_warranty", "sell_promise", "is_timing", "violation" };

        private readonly string folder;

        /// <summary>
        /// The store folder for clients whose server URL is not a file:// URL; null means the
        /// "TopStore" appSetting or the program folder's "TopStore".
        /// </summary>
        public static string Folder { get; set; }

        internal TopStore(string folder)
        {
            this.folder = folder;
        }

        internal static string ResolveFolder(string serverUrl)
        {
            if (!string.IsNullOrEmpty(serverUrl) && serverUrl.StartsWith("file:", StringComparison.OrdinalIgnoreCase))
            {
                return new Uri(serverUrl).LocalPath;
            }
            if (!string.IsNullOrEmpty(Folder))
            {
                return Folder;
            }
            string setting = null;
            try
            {
                setting = ConfigurationManager.AppSettings == null ? null : ConfigurationManager.AppSettings["TopStore"];
            }
            catch (ConfigurationErrorsException)
            {
            }
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, string.IsNullOrEmpty(setting) ? "TopStore" : setting);
        }

        /// <summary>
        /// Runs one API call and returns the answer's JSON text.
        /// </summary>
        internal string Invoke(string apiName, IDictionary<string, string> parameters, IDictionary<string, FileItem> files, string session)
        {
            lock (SyncRoot)
            {
                switch (apiName)
                {
                    case "taobao.time.get":
                        // Uses this machine's local clock. The TOP server answers with its own
                        // time instead.
                        return Answer(apiName, new JObject { ["time"] = Now() });
                    case "taobao.shop.get":
                        return ShopGet(apiName, parameters);
                    case "taobao.sellercats.list.get":
                        return SellercatsListGet(apiName, parameters);
                    case "taobao.vas.subscribe.get":
                        return VasSubscribeGet(apiName, parameters);
                    case "taobao.item.get":
                        return ItemGet(apiName, parameters);
                    case "taobao.items.list.get":
                        return ItemsListGet(apiName, parameters);
                    case "taobao.items.get":
                        return ItemsGet(apiName, parameters);
                }
                JObject seller;
                string error = FindSeller(session, out seller);
                if (error != null)
                {
                    return error;
                }
                switch (apiName)
                {
                    case "taobao.user.seller.get":
                        return UserSellerGet(apiName, parameters, seller);
                    case "taobao.delivery.templates.get":
                        return DeliveryTemplatesGet(apiName, parameters, seller);
                    case "taobao.picture.category.get":
                        return Answer(apiName, new JObject { ["picture_categories"] = SellerList(seller, "picture_categories") });
                    case "taobao.picture.upload":
                        return PictureUpload(apiName, parameters, files, seller);
                    case "taobao.picture.get":
                        return PictureGet(apiName, parameters, seller);
                    case "taobao.picture.delete":
                        return PictureDelete(apiName, parameters, seller);
                    case "taobao.item.add":
                        return ItemAdd(apiName, parameters, seller);
                    case "taobao.items.onsale.get":
                        return ItemsBySeller(apiName, parameters, seller, "onsale");
                    case "taobao.items.inventory.get":
                        return ItemsBySeller(apiName, parameters, seller, "instock");
                    case "taobao.item.update":
                    case "taobao.item.update.listing":
                    case "taobao.item.update.delisting":
                    case "taobao.item.delete":
                    case "taobao.item.img.upload":
                    case "taobao.item.propimg.upload":
                        return ChangeItem(apiName, parameters, files, seller);
                }
                // The TOP server answers more methods than this store does. Every other name gets
                // error 22 here. That includes taobao.item.seller.get, taobao.item.joint.img,
                // taobao.delivery.template.get, taobao.delivery.template.add and
                // taobao.ump.promotion.get.
                return Error("22", "Invalid method", "isv.invalid-method", "本地TOP存储不提供此接口：" + apiName);
            }
        }

        #region 店铺、卖家

        private string ShopGet(string apiName, IDictionary<string, string> parameters)
        {
            string missing = Missing(parameters, "fields", "nick");
            if (missing != null)
            {
                return missing;
            }
            JObject seller = SellerByNick(parameters["nick"]);
            if (seller == null || !(seller["shop"] is JObject))
            {
                return Error("15", "Remote service error", "isv.shop-not-exist", "卖家“" + parameters["nick"] + "”没有店铺");
            }
            JObject shop = (JObject)seller["shop"].DeepClone();
            shop["nick"] = seller["nick"];
            return Answer(apiName, new JObject { ["shop"] = Pick(shop, parameters["fields"]) });
        }

        private string SellercatsListGet(string apiName, IDictionary<string, string> parameters)
        {
            string missing = Missing(parameters, "nick");
            if (missing != null)
            {
                return missing;
            }
            JObject seller = SellerByNick(parameters["nick"]);
            if (seller == null)
            {
                return Error("15", "Remote service error", "isv.user-not-exist", "卖家“" + parameters["nick"] + "”不存在");
            }
            return Answer(apiName, new JObject { ["seller_cats"] = SellerList(seller, "seller_cats") });
        }

        /// <summary>
        /// Service subscriptions are billing: the stand-in answers that the seller has none.
        /// </summary>
        private string VasSubscribeGet(string apiName, IDictionary<string, string> parameters)
        {
            string missing = Missing(parameters, "article_code", "nick");
            if (missing != null)
            {
                return missing;
            }
            return Answer(apiName, new JObject { ["article_user_subscribes"] = new JArray() });
        }

        private string UserSellerGet(string apiName, IDictionary<string, string> parameters, JObject seller)
        {
            string missing = Missing(parameters, "fields");
            if (missing != null)
            {
                return missing;
            }
            JObject user = new JObject
            {
                ["user_id"] = seller["user_id"],
                ["nick"] = seller["nick"],
                ["type"] = seller["type"],
                ["seller_credit"] = seller["seller_credit"],
            };
            return Answer(apiName, new JObject { ["user"] = Pick(user, parameters["fields"]) });
        }

        private string DeliveryTemplatesGet(string apiName, IDictionary<string, string> parameters, JObject seller)
        {
            string missing = Missing(parameters, "fields");
            if (missing != null)
            {
                return missing;
            }
            JArray templates = SellerList(seller, "delivery_templates");
            return Answer(apiName, new JObject { ["delivery_templates"] = templates, ["total_number"] = templates.Count });
        }

        /// <summary>
        /// Null when the session belongs to a seller in sellers.json; otherwise the error answer.
        /// </summary>
        private string FindSeller(string session, out JObject seller)
        {
            seller = null;
            if (string.IsNullOrEmpty(session))
            {
                return Error("26", "Missing session", null, null);
            }
            // A session is accepted as long as it is listed in a seller's "sessions" in
            // sellers.json, so it never expires here. A TOP session key expires and needs the
            // seller to authorize again.
            foreach (JObject candidate in ReadSellers())
            {
                JArray sessions = candidate["sessions"] as JArray;
                if (sessions != null && sessions.Any(s => (string)s == session))
                {
                    seller = candidate;
                    return null;
                }
            }
            return Error("27", "Invalid session", "invalid-sessionkey", "会话已失效或不存在，请重新授权");
        }

        private JObject SellerByNick(string nick)
        {
            return ReadSellers().FirstOrDefault(s => string.Equals((string)s["nick"], nick, StringComparison.OrdinalIgnoreCase));
        }

        private List<JObject> ReadSellers()
        {
            string path = Path.Combine(this.folder, "sellers.json");
            if (!File.Exists(path))
            {
                return new List<JObject>();
            }
            return JArray.Parse(File.ReadAllText(path, Encoding.UTF8)).OfType<JObject>().ToList();
        }

        private static JArray SellerList(JObject seller, string name)
        {
            JArray list = seller[name] as JArray;
            return list == null ? new JArray() : (JArray)list.DeepClone();
        }

        #endregion

        #region 图片空间

        private string PictureUpload(string apiName, IDictionary<string, string> parameters, IDictionary<string, FileItem> files, JObject seller)
        {
            string missing = Missing(parameters, "picture_category_id", "image_input_title");
            if (missing != null)
            {
                return missing;
            }
            FileItem img;
            if (!files.TryGetValue("img", out img) || !img.IsValid())
            {
                return Error("40", "Missing required arguments:img", null, null);
            }
            long categoryId = ToLong(parameters["picture_category_id"]);
            if (categoryId != 0 && !SellerList(seller, "picture_categories").Any(c => (long?)c["picture_category_id"] == categoryId))
            {
                return Error("15", "Remote service error", "isv.picture-category-not-exist", "图片空间中没有这个分类：" + categoryId);
            }
            string pictureFolder = Path.Combine(this.folder, "pictures");
            Directory.CreateDirectory(pictureFolder);
            long pictureId = NextId(pictureFolder, "*.json", 1000001);
            byte[] content = img.GetContent();
            string picturePath = Path.Combine(pictureFolder, pictureId + Extension(img.GetFileName()));
            File.WriteAllBytes(picturePath, content);
            string title;
            if (!parameters.TryGetValue("title", out title))
            {
                title = parameters["image_input_title"];
            }
            JObject picture = new JObject
            {
                ["picture_id"] = pictureId,
                ["picture_category_id"] = categoryId,
                ["picture_path"] = new Uri(picturePath).AbsoluteUri,
                ["title"] = title,
                ["sizes"] = content.LongLength,
                ["created"] = Now(),
                ["modified"] = Now(),
            };
            JObject saved = (JObject)picture.DeepClone();
            saved["nick"] = seller["nick"];
            WriteJson(Path.Combine(pictureFolder, pictureId + ".json"), saved);
            return Answer(apiName, new JObject { ["picture"] = picture });
        }

        /// <summary>
        /// The seller's pictures (of one category when picture_category_id is given), oldest
        /// first, one page (page_no from 1, page_size 40 unless given). A picture is referenced
        /// when one of the seller's items names its picture_path (main picture, item pictures or
        /// description).
        /// </summary>
        private string PictureGet(string apiName, IDictionary<string, string> parameters, JObject seller)
        {
            long pageNo = parameters.ContainsKey("page_no") ? ToLong(parameters["page_no"]) : 1;
            long pageSize = parameters.ContainsKey("page_size") ? ToLong(parameters["page_size"]) : 40;
            if (pageNo < 1 || pageSize < 1)
            {
                return Error("41", "Invalid arguments:page_no,page_size", null, null);
            }
            List<JObject> pictures = ReadPictures(seller)
                .Where(p => !parameters.ContainsKey("picture_category_id") || (long)p["picture_category_id"] == ToLong(parameters["picture_category_id"]))
                .OrderBy(p => (long)p["picture_id"])
                .ToList();
            List<string> items = ReadItems().Where(i => IsSellers(i, seller)).Select(i => i.ToString(Formatting.None)).ToList();
            JArray page = new JArray();
            foreach (JObject picture in pictures.Skip((int)((pageNo - 1) * pageSize)).Take((int)pageSize))
            {
                picture.Remove("nick");
                picture["referenced"] = items.Any(i => i.Contains((string)picture["picture_path"]));
                page.Add(picture);
            }
            return Answer(apiName, new JObject { ["pictures"] = page, ["total_results"] = pictures.Count });
        }

        /// <summary>
        /// Removes the seller's pictures named in picture_ids (comma separated) with their files;
        /// an id that is not the seller's picture fails the whole call and nothing is removed.
        /// </summary>
        private string PictureDelete(string apiName, IDictionary<string, string> parameters, JObject seller)
        {
            string missing = Missing(parameters, "picture_ids");
            if (missing != null)
            {
                return missing;
            }
            Dictionary<long, JObject> pictures = ReadPictures(seller).ToDictionary(p => (long)p["picture_id"]);
            List<long> ids = parameters["picture_ids"].Split(',').Select(ToLong).ToList();
            if (ids.Any(id => !pictures.ContainsKey(id)))
            {
                return Error("15", "Remote service error", "isv.picture-not-exist", "图片空间中没有这些图片：" + parameters["picture_ids"]);
            }
            foreach (long id in ids)
            {
                File.Delete(new Uri((string)pictures[id]["picture_path"]).LocalPath);
                File.Delete(Path.Combine(this.folder, "pictures", id + ".json"));
            }
            return Answer(apiName, new JObject { ["success"] = true });
        }

        private IEnumerable<JObject> ReadPictures(JObject seller)
        {
            string pictureFolder = Path.Combine(this.folder, "pictures");
            if (!Directory.Exists(pictureFolder))
            {
                return new JObject[0];
            }
            return Directory.GetFiles(pictureFolder, "*.json").Select(f => JObject.Parse(File.ReadAllText(f, Encoding.UTF8)))
                .Where(p => string.Equals((string)p["nick"], (string)seller["nick"], StringComparison.OrdinalIgnoreCase)).ToList();
        }

        #endregion

        #region 宝贝

        private string ItemGet(string apiName, IDictionary<string, string> parameters)
        {
            string missing = Missing(parameters, "fields", "num_iid");
            if (missing != null)
            {
                return missing;
            }
            JObject item = ReadItem(ToLong(parameters["num_iid"]));
            if (item == null)
            {
                return ItemNotFound(parameters["num_iid"]);
            }
            return Answer(apiName, new JObject { ["item"] = Pick(item, parameters["fields"]) });
        }

        private string ItemsListGet(string apiName, IDictionary<string, string> parameters)
        {
            string missing = Missing(parameters, "fields", "num_iids");
            if (missing != null)
            {
                return missing;
            }
            JArray items = new JArray();
            foreach (string id in parameters["num_iids"].Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                JObject item = ReadItem(ToLong(id.Trim()));
                if (item != null)
                {
                    items.Add(Pick(item, parameters["fields"]));
                }
            }
            return Answer(apiName, new JObject { ["items"] = items });
        }

        /// <summary>
        /// The public search: the items for sale of the seller named in nicks, one page as
        /// items.onsale.get gives it.
        /// </summary>
        private string ItemsGet(string apiName, IDictionary<string, string> parameters)
        {
            string missing = Missing(parameters, "fields", "nicks");
            if (missing != null)
            {
                return missing;
            }
            // nicks is matched as one whole nick. The TOP search accepts several nicks, comma
            // separated, but such a list finds no seller here and the call fails.
            JObject seller = SellerByNick(parameters["nicks"]);
            if (seller == null)
            {
                return Error("15", "Remote service error", "isv.user-not-exist", "卖家“" + parameters["nicks"] + "”不存在");
            }
            return ItemsBySeller(apiName, parameters, seller, "onsale");
        }

        /// <summary>
        /// The seller's items with the given approve_status, newest first, one page
        /// (page_no from 1, page_size 40 unless given).
        /// </summary>
        private string ItemsBySeller(string apiName, IDictionary<string, string> parameters, JObject seller, string approveStatus)
        {
            string missing = Missing(parameters, "fields");
            if (missing != null)
            {
                return missing;
            }
            long pageNo = parameters.ContainsKey("page_no") ? ToLong(parameters["page_no"]) : 1;
            long pageSize = parameters.ContainsKey("page_size") ? ToLong(parameters["page_size"]) : 40;
            if (pageNo < 1 || pageSize < 1)
            {
                return Error("41", "Invalid arguments:page_no,page_size", null, null);
            }
            List<JObject> items = ReadItems()
                .Where(i => IsSellers(i, seller) && (string)i["approve_status"] == approveStatus)
                .OrderByDescending(i => (long)i["num_iid"])
                .ToList();
            JArray page = new JArray(items.Skip((int)((pageNo - 1) * pageSize)).Take((int)pageSize).Select(i => Pick(i, parameters["fields"])));
            return Answer(apiName, new JObject { ["items"] = page, ["total_results"] = items.Count });
        }

        /// <summary>
        /// A new item of the session's seller. It is on sale from now unless approve_status is
        /// "instock" or list_time lies ahead (then it waits in stock, is_timing true).
        /// </summary>
        private string ItemAdd(string apiName, IDictionary<string, string> parameters, JObject seller)
        {
            // The TOP server also requires type, stuff_status, desc and the location for item.add.
            // This store checks only these four.
            string missing = Missing(parameters, "title", "price", "num", "cid");
            if (missing != null)
            {
                return missing;
            }
            string invalid = CheckNumbers(parameters);
            if (invalid != null)
            {
                return invalid;
            }
            string itemFolder = Path.Combine(this.folder, "items");
            Directory.CreateDirectory(itemFolder);
            JObject item = new JObject
            {
                ["num_iid"] = NextId(itemFolder, "*.json", 10000001),
                ["nick"] = seller["nick"],
                ["approve_status"] = "onsale",
                ["valid_thru"] = 7L,
                ["has_showcase"] = false,
                ["has_discount"] = false,
                ["is_timing"] = false,
                ["violation"] = false,
                ["sold_quantity"] = 0L,
                ["created"] = Now(),
            };
            Apply(item, parameters);
            DateTime listTime;
            if (parameters.ContainsKey("list_time") && DateTime.TryParse(parameters["list_time"], out listTime) && listTime > DateTime.Now)
            {
                item["approve_status"] = "instock";
                item["is_timing"] = true;
            }
            else if ((string)item["approve_status"] == "onsale")
            {
                List(item);
            }
            item["modified"] = Now();
            WriteItem(item);
            return Answer(apiName, new JObject { ["item"] = new JObject { ["num_iid"] = item["num_iid"], ["created"] = item["created"] } });
        }

        /// <summary>
        /// The calls that change one item of the session's seller.
        /// </summary>
        private string ChangeItem(string apiName, IDictionary<string, string> parameters, IDictionary<string, FileItem> files, JObject seller)
        {
            string missing = Missing(parameters, apiName == "taobao.item.update.listing" ? new[] { "num_iid", "num" } : new[] { "num_iid" });
            if (missing != null)
            {
                return missing;
            }
            string invalid = CheckNumbers(parameters);
            if (invalid != null)
            {
                return invalid;
            }
            JObject item = ReadItem(ToLong(parameters["num_iid"]));
            if (item == null || !IsSellers(item, seller))
            {
                return ItemNotFound(parameters["num_iid"]);
            }
            JObject answer;
            switch (apiName)
            {
                case "taobao.item.update":
                    Apply(item, parameters);
                    break;
                case "taobao.item.update.listing":
                    item["num"] = ToLong(parameters["num"]);
                    item["is_timing"] = false;
                    List(item);
                    break;
                case "taobao.item.update.delisting":
                    item["approve_status"] = "instock";
                    item["delist_time"] = Now();
                    break;
                case "taobao.item.delete":
                    File.Delete(ItemPath((long)item["num_iid"]));
                    answer = new JObject { ["num_iid"] = item["num_iid"], ["created"] = item["created"] };
                    return Answer(apiName, new JObject { ["item"] = answer });
                default:
                    FileItem image;
                    if (!files.TryGetValue("image", out image) || !image.IsValid())
                    {
                        return Error("40", "Missing required arguments:image", null, null);
                    }
                    bool isProp = apiName == "taobao.item.propimg.upload";
                    if (isProp && !parameters.ContainsKey("properties"))
                    {
                        return Error("40", "Missing required arguments:properties", null, null);
                    }
                    answer = SaveItemImage(item, image, isProp ? "prop_imgs" : "item_imgs", parameters);
                    item["modified"] = Now();
                    WriteItem(item);
                    return Answer(apiName, new JObject { [isProp ? "prop_img" : "item_img"] = answer });
            }
            item["modified"] = Now();
            WriteItem(item);
            return Answer(apiName, new JObject { ["item"] = new JObject { ["num_iid"] = item["num_iid"], ["modified"] = item["modified"] } });
        }

        /// <summary>
        /// Stores the picture under item_imgs/ and adds it to the item's list; a main picture
        /// (is_major) or the item's first picture becomes its pic_url.
        /// </summary>
        private JObject SaveItemImage(JObject item, FileItem image, string listName, IDictionary<string, string> parameters)
        {
            string imageFolder = Path.Combine(this.folder, "item_imgs");
            Directory.CreateDirectory(imageFolder);
            long id = NextId(imageFolder, "*.*", 1);
            string path = Path.Combine(imageFolder, id + Extension(image.GetFileName()));
            File.WriteAllBytes(path, image.GetContent());
            JObject entry = new JObject
            {
                ["id"] = id,
                ["url"] = new Uri(path).AbsoluteUri,
                ["position"] = parameters.ContainsKey("position") ? ToLong(parameters["position"]) : 0,
                ["created"] = Now(),
            };
            if (parameters.ContainsKey("properties"))
            {
                entry["properties"] = parameters["properties"];
            }
            JArray list = item[listName] as JArray;
            if (list == null)
            {
                list = new JArray();
                item[listName] = list;
            }
            list.Add(entry);
            string isMajor;
            if (listName == "item_imgs" && ((parameters.TryGetValue("is_major", out isMajor) && isMajor == "true") || item["pic_url"] == null))
            {
                item["pic_url"] = entry["url"];
            }
            return entry;
        }

        /// <summary>
        /// Puts the item on sale from now until now + valid_thru days.
        /// </summary>
        private static void List(JObject item)
        {
            DateTime now = DateTime.Now;
            long validThru = item["valid_thru"] == null ? 7 : (long)item["valid_thru"];
            item["approve_status"] = "onsale";
            item["list_time"] = now.ToString(TimeFormat, CultureInfo.InvariantCulture);
            item["delist_time"] = now.AddDays(validThru).ToString(TimeFormat, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Copies the parameters onto the item (numbers and flags as JSON numbers and booleans).
        /// </summary>
        private static void Apply(JObject item, IDictionary<string, string> parameters)
        {
            foreach (KeyValuePair<string, string> parameter in parameters)
            {
                if (parameter.Key == "num_iid")
                {
                    continue;
                }
                if (LongFields.Contains(parameter.Key))
                {
                    item[parameter.Key] = ToLong(parameter.Value);
                }
                else if (BoolFields.Contains(parameter.Key))
                {
                    item[parameter.Key] = parameter.Value == "true";
                }
                else if (parameter.Key.StartsWith("sku_"))
                {
                    // The SKUs are kept as skus [{sku_id, properties, quantity, price, outer_id}],
                    // the shape item.get answers for the field "sku"; see Skus.
                    continue;
                }
                else if (parameter.Key == "location_state" || parameter.Key == "location_city")
                {
                    // The item keeps them as location {state, city}, the shape item.get answers.
                    if (!(item["location"] is JObject))
                    {
                        item["location"] = new JObject();
                    }
                    item["location"][parameter.Key.Substring("location_".Length)] = parameter.Value;
                }
                else
                {
                    item[parameter.Key] = parameter.Value;
                }
            }
            if (parameters.ContainsKey("sku_properties"))
            {
                item["skus"] = Skus(parameters);
            }
        }

        /// <summary>
        /// The SKUs of sku_properties ("pid:vid;pid:vid" each, comma-separated), with the same
        /// place in sku_quantities, sku_prices and sku_outer_ids.
        /// </summary>
        private static JArray Skus(IDictionary<string, string> parameters)
        {
            string[] properties = parameters["sku_properties"].Split(',');
            Func<string, int, string> part = (name, i) =>
            {
                string[] values = parameters.ContainsKey(name) ? parameters[name].Split(',') : new string[0];
                return i < values.Length ? values[i] : string.Empty;
            };
            JArray skus = new JArray();
            for (int i = 0; i < properties.Length; i++)
            {
                skus.Add(new JObject { ["sku_id"] = i + 1, ["properties"] = properties[i], ["quantity"] = ToLong(part("sku_quantities", i)), ["price"] = part("sku_prices", i), ["outer_id"] = part("sku_outer_ids", i) });
            }
            return skus;
        }

        private static string CheckNumbers(IDictionary<string, string> parameters)
        {
            decimal price;
            if (parameters.ContainsKey("price") && (!decimal.TryParse(parameters["price"], NumberStyles.Number, CultureInfo.InvariantCulture, out price) || price <= 0))
            {
                return Error("41", "Invalid arguments:price", "isv.invalid-parameter:price", "价格必须是大于0的数字：" + parameters["price"]);
            }
            foreach (string name in LongFields)
            {
                long value;
                if (parameters.ContainsKey(name) && (!long.TryParse(parameters[name], out value) || value < 0))
                {
                    return Error("41", "Invalid arguments:" + name, "isv.invalid-parameter:" + name, name + "必须是不小于0的整数：" + parameters[name]);
                }
            }
            return null;
        }

        private static bool IsSellers(JObject item, JObject seller)
        {
            return string.Equals((string)item["nick"], (string)seller["nick"], StringComparison.OrdinalIgnoreCase);
        }

        private static string ItemNotFound(string numIid)
        {
            return Error("15", "Remote service error", "isv.item-not-exist", "宝贝不存在或不属于当前卖家：" + numIid);
        }

        private string ItemPath(long numIid)
        {
            return Path.Combine(this.folder, "items", numIid + ".json");
        }

        private JObject ReadItem(long numIid)
        {
            string path = ItemPath(numIid);
            return File.Exists(path) ? JObject.Parse(File.ReadAllText(path, Encoding.UTF8)) : null;
        }

        private IEnumerable<JObject> ReadItems()
        {
            string itemFolder = Path.Combine(this.folder, "items");
            if (!Directory.Exists(itemFolder))
            {
                return new JObject[0];
            }
            return Directory.GetFiles(itemFolder, "*.json").Select(f => JObject.Parse(File.ReadAllText(f, Encoding.UTF8))).ToList();
        }

        private void WriteItem(JObject item)
        {
            WriteJson(ItemPath((long)item["num_iid"]), item);
        }

        #endregion

        #region 应答与文件

        /// <summary>
        /// {"&lt;method without taobao. and dots as _&gt;_response": payload}.
        /// </summary>
        private static string Answer(string apiName, JObject payload)
        {
            string name = apiName.Substring(apiName.IndexOf('.') + 1).Replace('.', '_') + "_response";
            return new JObject { [name] = payload }.ToString(Formatting.None);
        }

        private static string Error(string code, string msg, string subCode, string subMsg)
        {
            JObject error = new JObject { ["code"] = code, ["msg"] = msg };
            if (subCode != null)
            {
                error["sub_code"] = subCode;
                error["sub_msg"] = subMsg;
            }
            return new JObject { ["error_response"] = error }.ToString(Formatting.None);
        }

        private static string Missing(IDictionary<string, string> parameters, params string[] names)
        {
            string[] missing = names.Where(n => !parameters.ContainsKey(n)).ToArray();
            return missing.Length == 0 ? null : Error("40", "Missing required arguments:" + string.Join(",", missing), null, null);
        }

        /// <summary>
        /// Only the fields asked for ("num_iid,title"; for "seller_credit.level" the whole
        /// seller_credit).
        /// </summary>
        private static JObject Pick(JObject source, string fields)
        {
            JObject picked = new JObject();
            foreach (string field in fields.Split(','))
            {
                string name = field.Trim();
                if (name.IndexOf('.') > 0)
                {
                    name = name.Substring(0, name.IndexOf('.'));
                }
                if (name == "sku")
                {
                    name = "skus";
                }
                if (source[name] != null && picked[name] == null)
                {
                    picked[name] = source[name].DeepClone();
                }
            }
            return picked;
        }

        /// <summary>
        /// One more than the largest number that starts a file name in the folder.
        /// </summary>
        private static long NextId(string folder, string pattern, long first)
        {
            long max = first - 1;
            foreach (string file in Directory.GetFiles(folder, pattern))
            {
                long id;
                string name = Path.GetFileName(file);
                int dot = name.IndexOf('.');
                if (long.TryParse(dot > 0 ? name.Substring(0, dot) : name, out id) && id > max)
                {
                    max = id;
                }
            }
            return max + 1;
        }

        private static string Extension(string fileName)
        {
            string extension = string.IsNullOrEmpty(fileName) ? null : Path.GetExtension(fileName);
            return string.IsNullOrEmpty(extension) ? ".jpg" : extension;
        }

        private static void WriteJson(string path, JObject value)
        {
            File.WriteAllText(path, value.ToString(Formatting.Indented), new UTF8Encoding(false));
        }

        private static long ToLong(string text)
        {
            long value;
            return long.TryParse(text, out value) ? value : 0;
        }

        private static string Now()
        {
            return DateTime.Now.ToString(TimeFormat, CultureInfo.InvariantCulture);
        }

        #endregion
    }
}
