/*
 * Static facade for shop calls. Each method builds one request object against the shared Domain,
 * copies its arguments onto it and returns the result of GetResponse. The static constructor reads
 * Domain through AppConfig.GetConfig before any member is used. If that value is blank, every
 * later call throws from the Domain getter before a request object is built. The setter trims
 * trailing slashes and stores an empty string for null or empty input.
 */
using System;

using Renrafen.ApiClient.Request.Shop;
using Renrafen.ApiClient.Response.Shop;
using Renrafen.CommonUtil;

using Renrafen.ApiClient.Request;
using Renrafen.ApiClient.TopItem;

namespace Renrafen.ApiClient.Shop
{
    /// <summary>
    /// 店铺服务类
    /// </summary>
    public static class ShopService
    {
        /// <summary>
        /// Holds either an empty string or a trimmed, non-empty domain, because every assignment
        /// goes through the setter.
        /// </summary>
        private static string _domain;

        static ShopService()
        {
            // Assigning through the property makes the configured value pass through the same
            // normalization as any later assignment.
            ShopService.Domain = Renrafen.CommonUtil.AppConfig.GetConfig("AppConfig", "Domain", "Sop");
        }

        /// <summary>
        /// 系统参考服务的域名
        /// </summary>

        public static string Domain
        {
            get
            {
                if (string.IsNullOrEmpty(_domain))
                {
                    // Every method passes Domain to a request constructor first, so a missing
                    // domain stops the call here.
                    throw new Exception("用户服务的域名未赋值");
                }
                return _domain;
            }
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    // TrimEnd removes every trailing slash, so "abc//" is stored as "abc".
                    _domain = value.TrimEnd('/');
                }
                else
                {
                    _domain = string.Empty;
                }
            }
        }

        public static GetShopSortsByParentIdResponse GetShopSortsByParentId(int shopId, int parentId)
        {
            GetShopSortsByParentIdRequest request = new GetShopSortsByParentIdRequest(Domain);
            // The request has both ParentId and ShopId set, so the parent id applies within that
            // shop.
            request.ParentId = parentId;
            request.ShopId = shopId;
            return request.GetResponse();
        }

        public static GetShopSortsByShopIdResponse GetShopSortsByShopId(int shopId)
        {
            GetShopSortsByShopIdRequest request = new GetShopSortsByShopIdRequest(Domain);
            request.ShopId = shopId;
            return request.GetResponse();
        }

        public static UpdateShopSortResponse UpdateShopSort(string managerSequence, int shopId)
        {
            // The manager sequence travels in the request's Sequence property, and the same
            // pattern repeats in the later calls that take managerSequence.
            UpdateShopSortRequest request = new UpdateShopSortRequest(Domain);
            request.ShopId = shopId;
            request.Sequence = managerSequence;
            return request.GetResponse();
        }

        public static GetShopAuthCodeResponse GetShopAuthCode(string getCode, int sysId)
        {
            // Only getCode and sysId are set for this call; no manager sequence is sent.
            GetShopAuthCodeRequest request = new GetShopAuthCodeRequest(Domain);
            request.GetCode = getCode;
            request.SysId = sysId;
            return request.GetResponse();
        }

        public static UpdateUserShopResponse UpdateUserShop(string managerSequence, int shopId, string refreshKey, string sessionKey, int re_expires_in)
        {
            // The refresh key, session key and re_expires_in are copied through unchanged, along
            // with the shop id and manager sequence.
            UpdateUserShopRequest request = new UpdateUserShopRequest(Domain);
            request.ShopId = shopId;
            request.Sequence = managerSequence;
            request.RefreshKey = refreshKey;
            request.SessionKey = sessionKey;
            request.Re_expires_in = re_expires_in;
            return request.GetResponse();
        }

        public static UpdateUserShopResponse ClearShopAuthCode(string managerSequence, int shopId)
        {
            // GetResponse on the clear request is returned as UpdateUserShopResponse, the same
            // type that UpdateUserShop returns.
            ClearShopAuthCodeRequest request = new ClearShopAuthCodeRequest(Domain);
            request.ShopId = shopId;
            request.Sequence = managerSequence;
            return request.GetResponse();
        }

        public static GetUserShopResponse GetUserShop(string managerSequence, int shopId)
        {
            GetUserShopRequest request = new GetUserShopRequest(Domain);
            // This request exposes a lower-case shopId property, unlike the ShopId used by the
            // other requests here.
            request.shopId = shopId;
            request.Sequence = managerSequence;
            return request.GetResponse();
        }
        /// <summary>
        /// 获取用户列表
        /// </summary>
        /// <param name="managerSequence"></param>
        /// <param name="renrafenUserName">用户名</param>
        /// <returns></returns>
        public static GetUserShopListResponse GetUserShopList(string managerSequence, string renrafenUserName)
        {
            GetUserShopListRequest request = new GetUserShopListRequest(Domain);
            request.RenrafenUserName = renrafenUserName;
            request.Sequence = managerSequence;
            return request.GetResponse();
        }

        public static GetUserShopListResponse GetUserShopListNeedRefresh(string managerSequence, int sysId)
        {
            GetUserShopListNeedRefreshRequest request = new GetUserShopListNeedRefreshRequest(Domain);
            // The numeric sysId is sent as its decimal string, so 3 becomes "3". The result has
            // the same response type as GetUserShopList.
            request.SysId = sysId.ToString();
            request.Sequence = managerSequence;
            return request.GetResponse();
        }



    }
}
