// Stand-in for the FCC (汉神) open-platform SDK (FCCSDK): requests that send themselves, answered by the local store folder.
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using StandIn;

namespace FCCSDK
{
    /// <summary>
    /// A category of the member's shop or of the platform.
    /// </summary>
    public class FccCate
    {
        public long ID { get; set; }

        /// <summary>
        /// 0 for a top-level category.
        /// </summary>
        public int? ParentID { get; set; }

        public string Name { get; set; }
    }

    /// <summary>
    /// The base of every answer: Msg ("成功" or the error) and the answer's JSON text.
    /// </summary>
    public abstract class FccResponse
    {
        public string Msg { get; set; }

        public string Body { get; set; }
    }

    public class ItemCateGetResponse : FccResponse
    {
        public List<FccCate> Data { get; set; }
    }

    public class ShopCateGetResponse : FccResponse
    {
        public List<FccCate> Data { get; set; }
    }

    public class ImageAddResponse : FccResponse
    {
    }

    public class GoodAddResponse : FccResponse
    {
    }

    /// <summary>
    /// The member's credentials every request carries (TimeStamp: seconds since 1970 UTC).
    /// </summary>
    public abstract class FccRequest
    {
        public string Username { get; set; }

        public string Password { get; set; }

        public string TimeStamp { get; set; }

        /// <summary>
        /// The member whose user name and password the request carries, or null.
        /// </summary>
        internal FccStore.MemberRecord FindMember()
        {
            FccStore.MemberRecord member = StoreFiles.IsSafeName(this.Username) ? StoreFiles.Read<FccStore.MemberRecord>(Path.Combine(FccStore.Folder, "members", this.Username + ".json")) : null;
            return member != null && member.Password == this.Password ? member : null;
        }
    }

    /// <summary>
    /// 商品类目 of the platform.
    /// </summary>
    public class ItemCateGetRequest : FccRequest
    {
        public ItemCateGetResponse GetItemCate()
        {
            lock (StoreFiles.SyncRoot)
            {
                FccStore.MemberRecord member = this.FindMember();
                if (member == null)
                {
                    return FccStore.Fail(new ItemCateGetResponse(), "用户名或密码错误");
                }
                ItemCateGetResponse response = new ItemCateGetResponse { Data = member.ItemCates ?? new List<FccCate>() };
                return FccStore.Done(response, response.Data);
            }
        }
    }

    /// <summary>
    /// 店铺分类 of the member's shop.
    /// </summary>
    public class ShopCateGetRequest : FccRequest
    {
        public ShopCateGetResponse GetShopCate()
        {
            lock (StoreFiles.SyncRoot)
            {
                FccStore.MemberRecord member = this.FindMember();
                if (member == null)
                {
                    return FccStore.Fail(new ShopCateGetResponse(), "用户名或密码错误");
                }
                ShopCateGetResponse response = new ShopCateGetResponse { Data = member.ShopCates ?? new List<FccCate>() };
                return FccStore.Done(response, response.Data);
            }
        }
    }

    /// <summary>
    /// 上传商品图片 (the code sets no picture on it).
    /// </summary>
    public class ImageAddRequest : FccRequest
    {
        public ImageAddResponse GoodAddFile()
        {
            lock (StoreFiles.SyncRoot)
            {
                return FccStore.Fail(new ImageAddResponse(), this.FindMember() == null ? "用户名或密码错误" : "缺少图片");
            }
        }
    }

    /// <summary>
    /// 发布商品 (the code sets no item on it).
    /// </summary>
    public class GoodAddRequest : FccRequest
    {
        public GoodAddResponse UploadGood()
        {
            lock (StoreFiles.SyncRoot)
            {
                return FccStore.Fail(new GoodAddResponse(), this.FindMember() == null ? "用户名或密码错误" : "缺少商品信息");
            }
        }
    }

    /// <summary>
    /// The folder that stands in for the FCC platform (appSettings key "FccStore", default
    /// "FccStore" beside the program): members/&lt;Username&gt;.json, put there by hand,
    /// {"Username","Password","ItemCates":[{ID,ParentID,Name}],"ShopCates":[...]}.
    /// </summary>
    public static class FccStore
    {
        public const string SettingKey = "FccStore";

        private static string folder;

        public static string Folder
        {
            get { return string.IsNullOrEmpty(folder) ? (folder = StoreFiles.DefaultFolder(SettingKey)) : folder; }
            set { folder = value; }
        }

        internal class MemberRecord
        {
            public string Username { get; set; }

            public string Password { get; set; }

            public List<FccCate> ItemCates { get; set; }

            public List<FccCate> ShopCates { get; set; }
        }

        internal static T Done<T>(T response, object data) where T : FccResponse
        {
            response.Msg = "成功";
            response.Body = JsonConvert.SerializeObject(new { Code = 0, Msg = response.Msg, Data = data });
            return response;
        }

        internal static T Fail<T>(T response, string message) where T : FccResponse
        {
            response.Msg = message;
            response.Body = JsonConvert.SerializeObject(new { Code = 1, Msg = message });
            return response;
        }
    }
}
