// Stand-in for the maker's own server: the sellers' shops kept by its UserService
// (api/UserShop/*), and the operation and QQ-buy upload records sent with them.
using System;
using System.Collections.Generic;
using System.Text;
using Newtonsoft.Json.Linq;

namespace VendorServer
{
    /// <summary>
    /// shops.json: one row per shop of a user ({"id", "UserName", "sysId", "shopCode", "shopName",
    /// "appKey", "appSecret", "awsSecret", "authCode", "refreshKey", "reExpiresIn", "credit",
    /// "goodEval", "totalEval", "totalItem", "modifyTime"}; shop code and keys as sent, Base64).
    /// InsertUserShop adds or changes the shop of (sysId, shopCode) and answers its shopId;
    /// GetUserShopByUserId lists the caller's shops; DeleteUserShop removes one;
    /// UpdateShopCreditInfo keeps the credit figures. UploadOperateRecord keeps its record in
    /// operations.json; UploadQQbuyItemRecord/UploadQQbuySkuRecord in qqbuy.json, and
    /// GetUploadQQbuySkuCount answers the sum of the sku counts of a QQ-buy account.
    /// </summary>
    public class UserShopHandler : PostHandler
    {
        private readonly string _folder;

        public UserShopHandler(string folder, Accounts accounts)
            : base("userservice", "api/UserShop/", accounts)
        {
            this._folder = folder;
        }

        protected override JObject Answer(string name, Dictionary<string, string> fields)
        {
            string userName = this._accounts.UserOf(Field(fields, "sequence"));
            if (userName == null)
            {
                return NotLoggedIn();
            }
            lock (DataFile.Lock)
            {
                switch (name)
                {
                    case "InsertUserShop.ashx":
                        return this.InsertUserShop(userName, fields);
                    case "GetUserShopByUserId.ashx":
                        JArray list = new JArray();
                        foreach (JObject shop in DataFile.LoadArray(this._folder, "shops.json"))
                        {
                            if ((string)shop["UserName"] == userName)
                            {
                                JObject one = new JObject();
                                foreach (string key in new string[] { "id", "shopCode", "shopName", "sysId", "appKey", "appSecret", "awsSecret", "authCode" })
                                {
                                    one[key] = shop[key];
                                }
                                list.Add(one);
                            }
                        }
                        JObject reply = PostOk();
                        reply["UserShopList"] = list;
                        return reply;
                    case "DeleteUserShop.ashx":
                        JArray shops = DataFile.LoadArray(this._folder, "shops.json");
                        JObject found = Find(shops, userName, IntField(fields, "shopType"), Field(fields, "account"));
                        if (found == null)
                        {
                            return PostError("1", "店铺不存在");
                        }
                        shops.Remove(found);
                        DataFile.Save(this._folder, "shops.json", shops);
                        return PostOk();
                    case "UpdateShopCreditInfo.ashx":
                        return this.UpdateShopCreditInfo(userName, fields);
                    case "UploadOperateRecord.ashx":
                        this.Keep("operations.json", userName, name, fields);
                        return PostOk();
                    case "UploadQQbuyItemRecord.ashx":
                    case "UploadQQbuySkuRecord.ashx":
                        this.Keep("qqbuy.json", userName, name, fields);
                        return PostOk();
                    case "GetUploadQQbuySkuCount.ashx":
                        int count = 0;
                        foreach (JObject record in DataFile.LoadArray(this._folder, "qqbuy.json"))
                        {
                            if ((string)record["UserName"] == userName && (string)record["Request"] == "UploadQQbuySkuRecord.ashx"
                                && (string)record["qqbuyAccount"] == Field(fields, "qqbuyAccount"))
                            {
                                int skuCount;
                                int.TryParse((string)record["skuCount"], out skuCount);
                                count += skuCount;
                            }
                        }
                        JObject counted = PostOk();
                        counted["uploadSkuCount"] = count;
                        return counted;
                    default:
                        return null;
                }
            }
        }

        private JObject InsertUserShop(string userName, Dictionary<string, string> fields)
        {
            if (Field(fields, "account").Length == 0)
            {
                return PostError("40", "店铺账号不能为空");
            }
            JArray shops = DataFile.LoadArray(this._folder, "shops.json");
            JObject shop = Find(shops, userName, IntField(fields, "shopType"), Field(fields, "account"));
            if (shop == null)
            {
                shop = new JObject();
                shop["id"] = DataFile.NextId(shops, "id");
                shop["UserName"] = userName;
                shop["sysId"] = IntField(fields, "shopType");
                shop["shopCode"] = Field(fields, "account");
                shops.Add(shop);
            }
            shop["shopName"] = Field(fields, "shopName");
            shop["appKey"] = Field(fields, "appKey");
            shop["appSecret"] = Field(fields, "appSecret");
            shop["awsSecret"] = Field(fields, "awsSecret");
            shop["authCode"] = Field(fields, "authCode");
            shop["refreshKey"] = Field(fields, "refreshKey");
            shop["reExpiresIn"] = IntField(fields, "re_expires_in");
            shop["modifyTime"] = Now();
            DataFile.Save(this._folder, "shops.json", shops);
            JObject reply = PostOk();
            reply["shopId"] = ((int)shop["id"]).ToString();
            return reply;
        }

        /// <summary>
        /// This request names the shop by its plain account, the others by its Base64.
        /// </summary>
        private JObject UpdateShopCreditInfo(string userName, Dictionary<string, string> fields)
        {
            JArray shops = DataFile.LoadArray(this._folder, "shops.json");
            string account = Convert.ToBase64String(Encoding.UTF8.GetBytes(Field(fields, "account")));
            JObject shop = Find(shops, userName, IntField(fields, "shopType"), account);
            if (shop == null)
            {
                return PostError("1", "店铺不存在");
            }
            foreach (string key in new string[] { "credit", "goodEval", "totalEval", "totalItem" })
            {
                shop[key] = IntField(fields, key);
            }
            shop["modifyTime"] = Now();
            DataFile.Save(this._folder, "shops.json", shops);
            return PostOk();
        }

        private static JObject Find(JArray shops, string userName, int sysId, string shopCode)
        {
            foreach (JObject shop in shops)
            {
                if ((string)shop["UserName"] == userName && (int)shop["sysId"] == sysId && (string)shop["shopCode"] == shopCode)
                {
                    return shop;
                }
            }
            return null;
        }

        /// <summary>
        /// Keeps a record as it was posted, with the request's name, the user and the time.
        /// </summary>
        private void Keep(string fileName, string userName, string request, Dictionary<string, string> fields)
        {
            JArray records = DataFile.LoadArray(this._folder, fileName);
            JObject record = new JObject();
            record["Request"] = request;
            record["UserName"] = userName;
            foreach (KeyValuePair<string, string> field in fields)
            {
                if (!string.Equals(field.Key, "sequence", StringComparison.OrdinalIgnoreCase))
                {
                    record[field.Key] = field.Value;
                }
            }
            record["Time"] = Now();
            records.Add(record);
            DataFile.Save(this._folder, fileName, records);
        }
    }
}
