/*
 * Post-style request that inserts or updates a user's shop; the constructor sets RequestPath to
 * the InsertUserShop handler instead of an Op name. Several keys differ from the property names:
 * LoginSequence is keyed sequence, ShopCode account and SysId shopType, so a property can be
 * renamed without touching its key, while editing a key string changes the request.
 */
using System;
using Renrafen.CommonUtil;
using Renrafen.ApiClient.Response;

namespace Renrafen.ApiClient.Service
{
    /// <summary>
    /// AppKey, AppSecret, AwsSecret, AuthCode and RefreshKey use keys that match their names in
    /// camel case, and Re_expires_in keeps its own name as key.
    /// </summary>
    [Serializable]
    /// <summary>
    /// 插入或者更新用户店铺请求
    /// </summary>
    public class InsertOrUpdateUserShopRequest : BaseRequestForPost
    {
        /// <summary>
        /// 验证用户的Sequence
        /// </summary>
        [RequestStringField("sequence")]
        public string LoginSequence { get; set; }

        /// <summary>
        /// 店铺标识
        /// </summary>
        [RequestStringField("account")]
        public string ShopCode { get; set; }


        /// <summary>
        /// 用户的呢称
        /// </summary>
        [RequestStringField("shopName")]
        public string ShopName { get; set; }

        /// <summary>
        /// 当前系统操作使用的网卡Mac地址
        /// </summary>
        [RequestStringField("mac")]
        public string Mac { get; set; }

        /// <summary>
        /// 系统类型Id
        /// </summary>
        [RequestStringField("shopType")]
        public int SysId { get; set; }

        /// <summary>
        /// AppKey
        /// </summary>
        [RequestStringField("appKey")]
        public string AppKey { get; set; }

        /// <summary>
        /// AppSecret
        /// </summary>
        [RequestStringField("appSecret")]
        public string AppSecret { get; set; }

        /// <summary>
        /// AwsSecret
        /// </summary>
        [RequestStringField("awsSecret")]
        public string AwsSecret { get; set; }

        /// <summary>
        /// authCode
        /// </summary>
        [RequestStringField("authCode")]
        public string AuthCode { get; set; }

        /// <summary>
        /// refreshKey
        /// </summary>
        [RequestStringField("refreshKey")]
        public string RefreshKey { get; set; }

        /// <summary>
        /// re_expires_in
        /// </summary>
        [RequestStringField("re_expires_in")]
        public int Re_expires_in { get; set; }

        /// <summary>
        /// The domain name goes to BaseRequestForPost; every property below stays null, or 0 for
        /// SysId and Re_expires_in, until the caller sets it.
        /// </summary>
        public InsertOrUpdateUserShopRequest(string domainName)
            : base(domainName)
        {
            this.RequestPath = "api/UserShop/InsertUserShop.ashx";
        }
    }
}
