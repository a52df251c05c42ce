/*
 * Static facade over the item API. Each method builds one request object against the shared
 * Domain, copies its arguments onto the request and returns whatever GetResponse yields, so every
 * call is one round trip with no caching or retry here. Domain is the only shared state: the
 * static constructor fills it from configuration, and every request constructor reads it, so an
 * empty domain surfaces as an exception at the first call. Overloads differ only in which optional
 * filters they set (item name, shop category, recommendation flag, output fields, isMust); filters
 * an overload does not take stay at the request's defaults.
 */
using Renrafen.ApiClient.Request.Item;
using Renrafen.ApiClient.Response.Item;
using Renrafen.CommonUtil;
using System;

namespace Renrafen.ApiClient.Item
{
    /// <summary>
    /// 与商品相关的服务
    /// </summary>
    public static class ItemService
    {
        #region 属性

        /// <summary>
        /// 域名
        /// </summary>
        private static string _domain;
        /// <summary>
        /// 域名
        /// </summary>
        public static string Domain
        {
            // Every API method reads Domain when it constructs its request. While the value is
            // null or empty, for example after assigning null or "", each call fails here with a
            // plain Exception before anything is sent.
            get
            {
                if (String.IsNullOrEmpty(_domain))
                {
                    throw new Exception("用户服务的域名未赋值");
                }

                return _domain;
            }
            // Normalises the value so the stored domain never ends in '/'.
            set
            {
                //处理域名结尾的/
                if (!String.IsNullOrEmpty(value))
                {
                    _domain = value.TrimEnd('/');
                }
                else
                {
                    // Null and empty are both stored as String.Empty, so a missing domain is
                    // reported on first use rather than at assignment.
                    _domain = String.Empty;
                }
            }
        }
        #endregion

        #region 构造函数
        /// <summary>
        /// Runs once, before any member of ItemService is first used, so Domain is assigned before
        /// any API method builds a request.
        /// </summary>
        static ItemService()
        {
            string domain = AppConfig.GetConfig("AppConfig", "Domain", "Sop");
            // Assigns through the property rather than the field, so trimming applies to the
            // configured value too. An empty configured value does not throw here; it throws only
            // on the first Domain read.
            Domain = domain;
        }
        #endregion

        #region API方法

        /// <summary>
        /// 根据用户Id获取用户的商品列表
        /// </summary>
        /// <param name="managerSequence">管理员ID</param>
        /// <param name="shopId">用户店铺Id</param>
        /// <param name="pageSize">每页商品数量</param>
        /// <param name="currentPage">当前页数</param>
        /// <returns>获取用户商品列表的响应。商品支持的属性信息</returns>
        public static GetSpItemListByShopIdResponse GetSpItemListByShopId(string managerSequence, int shopId, int pageSize, int currentPage)
        {
            // The unfiltered paged query sets only the shop, the caller sequence and paging.
            // pageSize and currentPage are not checked, so zero or negative values reach the
            // request as given.
            GetSpItemListByShopIdRequest req = new GetSpItemListByShopIdRequest(Domain);
            req.ShopId = shopId;
            req.Sequence = managerSequence;
            req.PageSize = pageSize;
            req.CurrentPage = currentPage;


            // GetResponse is the only step that sends anything; whatever it returns or throws goes
            // straight to the caller.
            return req.GetResponse();
        }
        /// <summary>
        /// 根据用户Id获取用户的商品列表
        /// </summary>
        /// <param name="managerSequence">管理员ID</param>
        /// <param name="shopId">用户店铺Id</param>
        /// <param name="pageSize">每页商品数量</param>
        /// <param name="currentPage">当前页数</param>
        /// <returns>获取用户商品列表的响应。商品支持的属性信息</returns>
        public static GetSpItemListByShopIdResponse GetSpItemListByShopId(string managerSequence, int shopId, int pageSize, int currentPage, string fields)
        {
            // Same paged query as the overload without fields, plus Fields, a comma-separated list
            // such as "Id,Name" that is passed unchanged.
            GetSpItemListByShopIdRequest req = new GetSpItemListByShopIdRequest(Domain);
            req.ShopId = shopId;
            req.Sequence = managerSequence;
            req.PageSize = pageSize;
            req.CurrentPage = currentPage;
            req.Fields = fields;


            return req.GetResponse();
        }

        /// <summary>
        /// 根据商品名称和店铺商品类别查询本用户商品列表
        /// </summary>
        /// <param name="managerSequence">管理员ID</param>
        /// <param name="itemName">商品名称</param>
        /// <param name="shopSortId">店铺商品类别Id</param>
        /// <param name="shopId">用户店铺Id</param>
        /// <param name="pageSize">每页商品数量</param>
        /// <param name="currentPage">当前页数</param>
        /// <returns>获取用户商品列表的响应。商品支持的属性信息</returns>
        public static GetSpItemListByShopIdResponse GetSpItemListByShopId(string managerSequence, string itemName, int shopSortId, int shopId, int pageSize, int currentPage)
        {
            // Paged search by name and shop category. The int category id is turned into the
            // string ShopSortId holds via DataConvert.ToString.
            GetSpItemListByShopIdRequest req = new GetSpItemListByShopIdRequest(Domain);
            req.ShopId = shopId;
            req.Sequence = managerSequence;
            req.PageSize = pageSize;
            req.CurrentPage = currentPage;
            req.ItemName = itemName;
            req.ShopSortId = DataConvert.ToString(shopSortId);


            return req.GetResponse();
        }

        /// <summary>
        /// 根据商品名称和店铺商品类别查询本用户商品列表
        /// </summary>
        /// <param name="managerSequence">管理员ID</param>
        /// <param name="itemName">商品名称</param>
        /// <param name="shopSortId">店铺商品类别Id</param>
        /// <param name="shopId">用户店铺Id</param>
        /// <param name="pageSize">每页商品数量</param>
        /// <param name="currentPage">当前页数</param>
        /// <param name="fields">响应中要输出的字段，多个字段用逗号分隔</param>
        /// <returns>获取用户商品列表的响应。商品支持的属性信息</returns>
        public static GetSpItemListByShopIdResponse GetSpItemListByShopId(string managerSequence, string itemName, int shopSortId, int shopId, int pageSize, int currentPage, string fields)
        {
            // Apart from Fields, this sets exactly what the six-argument name-and-category
            // overload sets.
            GetSpItemListByShopIdRequest req = new GetSpItemListByShopIdRequest(Domain);
            req.ShopId = shopId;
            req.Sequence = managerSequence;
            req.PageSize = pageSize;
            req.CurrentPage = currentPage;
            req.ItemName = itemName;
            req.ShopSortId = DataConvert.ToString(shopSortId);
            req.Fields = fields;

            return req.GetResponse();
        }
        /// <summary>
        /// 根据是否推荐查询本用户商品列表
        /// </summary>
        /// <param name="managerSequence">管理员ID</param>
        /// <param name="isRmd">是否推荐，1为推荐，0为未推荐</param>
        /// <param name="shopId">用户店铺Id</param>
        /// <param name="pageSize">每页商品数量</param>
        /// <param name="currentPage">当前页数</param>
        /// <returns>获取用户商品列表的响应。商品支持的属性信息</returns>
        public static GetSpItemListByShopIdResponse GetSpItemListByShopId(string managerSequence, string isRmd, int shopId, int pageSize, int currentPage)
        {
            // Argument order selects this overload over the fields one. With a string in second
            // position it is isRmd: GetSpItemListByShopId(seq, "1", 7, 20, 1) asks for shop 7, 20
            // per page, page 1, filtered by "1", while (seq, 7, 20, 1, "Id") asks for fields
            // instead. isRmd is not checked.
            GetSpItemListByShopIdRequest req = new GetSpItemListByShopIdRequest(Domain);
            req.ShopId = shopId;
            req.Sequence = managerSequence;
            req.PageSize = pageSize;
            req.CurrentPage = currentPage;
            req.IsRmd = isRmd;


            return req.GetResponse();
        }

        /// <summary>
        /// 根据是否推荐查询本用户商品列表
        /// </summary>
        /// <param name="managerSequence">管理员ID</param>
        /// <param name="isRmd">是否推荐，1为推荐，0为未推荐</param>
        /// <param name="shopId">用户店铺Id</param>
        /// <param name="pageSize">每页商品数量</param>
        /// <param name="currentPage">当前页数</param>
        /// <param name="fields">响应中要输出的字段，多个字段用逗号分隔</param>
        /// <returns>获取用户商品列表的响应。商品支持的属性信息</returns>
        public static GetSpItemListByShopIdResponse GetSpItemListByShopId(string managerSequence, string isRmd, int shopId, int pageSize, int currentPage, string fields)
        {
            // Recommendation filter plus output fields; any isRmd string reaches the request
            // unchanged.
            GetSpItemListByShopIdRequest req = new GetSpItemListByShopIdRequest(Domain);
            req.ShopId = shopId;
            req.Sequence = managerSequence;
            req.PageSize = pageSize;
            req.CurrentPage = currentPage;
            req.IsRmd = isRmd;
            req.Fields = fields;


            return req.GetResponse();
        }
        /// <summary>
        /// 根据用户Id获取用户的商品列表
        /// </summary>
        /// <param name="managerSequence">管理员ID</param>
        /// <param name="shopId">用户店铺Id</param>
        /// <returns>获取用户商品列表的响应。商品支持的属性信息</returns>
        public static GetSpItemListByShopIdForNotPageResponse GetSpItemListByShopIdForNotPage(string managerSequence, int shopId)
        {
            // Unpaged variant. It uses a separate request type and sets no PageSize or
            // CurrentPage.
            GetSpItemListByShopIdForNotPageRequest req = new GetSpItemListByShopIdForNotPageRequest(Domain);
            req.ShopId = shopId;
            req.Sequence = managerSequence;

            return req.GetResponse();
        }
        /// <summary>
        /// 根据用户Id获取用户的商品列表
        /// </summary>
        /// <param name="managerSequence">管理员ID</param>
        /// <param name="shopId">用户店铺Id</param>
        /// <param name="fields">响应中要输出的字段，多个字段用逗号分隔</param>
        /// <returns>获取用户商品列表的响应。商品支持的属性信息</returns>
        public static GetSpItemListByShopIdForNotPageResponse GetSpItemListByShopIdForNotPage(string managerSequence, int shopId, string fields)
        {
            // Unpaged list with an output-field list; fields is passed unchanged.
            GetSpItemListByShopIdForNotPageRequest req = new GetSpItemListByShopIdForNotPageRequest(Domain);
            req.ShopId = shopId;
            req.Sequence = managerSequence;
            req.Fields = fields;


            return req.GetResponse();
        }

        /// <summary>
        /// 根据商品名称和店铺商品类别查询本用户商品列表
        /// </summary>
        /// <param name="managerSequence">管理员ID</param>        
        /// <param name="itemName">商品名称</param>
        /// <param name="shopSortId">店铺商品类别Id</param>
        /// <param name="shopId">用户店铺Id</param>
        /// <returns>获取用户商品列表的响应。商品支持的属性信息</returns>
        public static GetSpItemListByShopIdForNotPageResponse GetSpItemListByShopIdForNotPage(string managerSequence,
            string itemName, int shopSortId, int shopId)
        {
            // Unpaged search by name and one int category id, converted with DataConvert.ToString.
            GetSpItemListByShopIdForNotPageRequest req = new GetSpItemListByShopIdForNotPageRequest(Domain);
            req.ShopId = shopId;
            req.Sequence = managerSequence;
            req.ItemName = itemName;
            req.ShopSortId = DataConvert.ToString(shopSortId);

            return req.GetResponse();
        }

        /// <summary>
        /// 根据商品名称和店铺商品类别查询本用户商品列表
        /// </summary>
        /// <param name="managerSequence">管理员ID</param>        
        /// <param name="itemName">商品名称</param>
        /// <param name="shopSortIds">店铺商品类别Id，多个类别用,分割</param>
        /// <param name="shopId">用户店铺Id</param>
        /// <param name="fields">响应中要输出的字段，多个字段用逗号分隔</param>
        /// <returns>获取用户商品列表的响应。商品支持的属性信息</returns>
        public static GetSpItemListByShopIdForNotPageResponse GetSpItemListByShopIdForNotPage(string managerSequence, string itemName,
            string shopSortIds, int shopId, string fields)
        {
            // This is the only overload that takes the category as a string, so several ids such
            // as "12,15" can go in one call. Overload resolution picks it whenever the third
            // argument is a string.
            GetSpItemListByShopIdForNotPageRequest req = new GetSpItemListByShopIdForNotPageRequest(Domain);
            req.ShopId = shopId;
            req.Sequence = managerSequence;
            req.ItemName = itemName;
            req.ShopSortId = shopSortIds;
            // A null or empty category string is replaced by "0" so the request always carries a
            // category value: "" or null sends "0", while "12,15" is sent unchanged. The
            // int-category overloads have no such substitution.
            if (String.IsNullOrEmpty(req.ShopSortId))
            {
                req.ShopSortId = "0";
            }
            req.Fields = fields;

            return req.GetResponse();
        }

        /// <summary>
        /// 根据商品名称和店铺商品类别查询本用户商品列表
        /// </summary>
        /// <param name="managerSequence">管理员ID</param>
        /// <param name="itemName">商品名称</param>
        /// <param name="shopSortId">店铺商品类别Id</param>
        /// <param name="shopId">用户店铺Id</param>
        /// <param name="fields">响应中要输出的字段，多个字段用逗号分隔</param>
        /// <returns>获取用户商品列表的响应。商品支持的属性信息</returns>
        public static GetSpItemListByShopIdForNotPageResponse GetSpItemListByShopIdForNotPage(string managerSequence, string itemName, int shopSortId, int shopId, string fields)
        {
            // Same as the int-category unpaged search, plus Fields.
            GetSpItemListByShopIdForNotPageRequest req = new GetSpItemListByShopIdForNotPageRequest(Domain);
            req.ShopId = shopId;
            req.Sequence = managerSequence;
            req.ItemName = itemName;
            req.ShopSortId = DataConvert.ToString(shopSortId);
            req.Fields = fields;

            return req.GetResponse();
        }
        /// <summary>
        /// 根据是否推荐查询本用户商品列表
        /// </summary>
        /// <param name="managerSequence">管理员ID</param>
        /// <param name="isRmd">是否推荐，1为推荐，0为未推荐</param>
        /// <param name="shopId">用户店铺Id</param>
        /// <returns>获取用户商品列表的响应。商品支持的属性信息</returns>
        public static GetSpItemListByShopIdForNotPageResponse GetSpItemListByShopIdForNotPage(string managerSequence, string isRmd, int shopId)
        {
            // Three arguments with a string second argument select this overload. The
            // name-and-category overloads take at least four arguments.
            GetSpItemListByShopIdForNotPageRequest req = new GetSpItemListByShopIdForNotPageRequest(Domain);
            req.ShopId = shopId;
            req.Sequence = managerSequence;
            req.IsRmd = isRmd;

            return req.GetResponse();
        }

        /// <summary>
        /// 根据是否推荐查询本用户商品列表
        /// </summary>
        /// <param name="managerSequence">管理员ID</param>
        /// <param name="isRmd">是否推荐，1为推荐，0为未推荐</param>
        /// <param name="shopId">用户店铺Id</param>
        /// <param name="fields">响应中要输出的字段，多个字段用逗号分隔</param>
        /// <returns>获取用户商品列表的响应。商品支持的属性信息</returns>
        public static GetSpItemListByShopIdForNotPageResponse GetSpItemListByShopIdForNotPage(string managerSequence, string isRmd, int shopId, string fields)
        {
            // The (string, string, int, string) shape keeps this apart from the fields-only
            // overload (string, int, string).
            GetSpItemListByShopIdForNotPageRequest req = new GetSpItemListByShopIdForNotPageRequest(Domain);
            req.ShopId = shopId;
            req.Sequence = managerSequence;
            req.IsRmd = isRmd;
            req.Fields = fields;

            return req.GetResponse();
        }

        /// <summary>
        /// 获取商品将要上架的二级商品列表
        /// </summary>
        /// <param name="sequence">管理员ID</param>
        /// <param name="shopId">用户店铺Id</param>
        /// <returns>响应</returns>        
        public static UpdateItemListForUserResponse UpdateItemListForUser(string sequence, int shopId)
        {
            // Without isMust, IsMust stays at the request's default instead of being sent as
            // false.
            UpdateItemListForUserRequest req = new UpdateItemListForUserRequest(Domain);
            req.ShopId = shopId;
            req.Sequence = sequence;

            return req.GetResponse();
        }

        /// <summary>
        /// 获取商品将要上架的二级商品列表
        /// </summary>
        /// <param name="sequence">管理员ID</param>
        /// <param name="shopId">用户店铺Id</param>
        /// <param name="isMust">是否必填中间属性，true则不获取必填项target为空的属性</param>
        /// <returns>响应</returns>        
        public static UpdateItemListForUserResponse UpdateItemListForUser(string sequence, int shopId,
            bool isMust)
        {
            UpdateItemListForUserRequest req = new UpdateItemListForUserRequest(Domain);
            req.ShopId = shopId;
            req.Sequence = sequence;
            // The bool is turned into a string through DataConvert.ToString because the request
            // holds IsMust as a string property.
            req.IsMust = DataConvert.ToString(isMust);

            return req.GetResponse();
        }

        /// <summary>
        /// 获取商品将要上架的二级商品列表
        /// </summary>
        /// <param name="managerSequence">管理员ID</param>
        /// <param name="shopId">用户店铺Id</param>
        /// <returns>响应</returns>        
        public static UpdateSpItemListResponse UpdateSpItemList(string managerSequence, int shopId)
        {
            // UpdateSpItemListRequest's constructor sets Op to "Renrafen.Sop.Item.UpdateItemList".
            // IsMust stays unset in this overload.
            UpdateSpItemListRequest req = new UpdateSpItemListRequest(Domain);
            req.ShopId = shopId;
            req.Sequence = managerSequence;

            return req.GetResponse();
        }

        /// <summary>
        /// 获取商品将要上架的二级商品列表
        /// </summary>
        /// <param name="managerSequence">管理员ID</param>
        /// <param name="shopId">用户店铺Id</param>
        /// <param name="isMust">是否必填中间属性，true则不获取必填项target为空的属性</param>
        /// <returns>响应</returns>        
        public static UpdateSpItemListResponse UpdateSpItemList(string managerSequence, int shopId,
            bool isMust)
        {
            UpdateSpItemListRequest req = new UpdateSpItemListRequest(Domain);
            req.ShopId = shopId;
            req.Sequence = managerSequence;
            req.IsMust = DataConvert.ToString(isMust);

            return req.GetResponse();
        }

        /// <summary>
        /// 根据商品Id查询商品
        /// </summary>
        /// <param name="managerSequence">管理员ID</param>
        /// <param name="itemId">商品Id</param>
        /// <returns>响应</returns>  
        public static GetSpItemByIdResponse GetSpItemById(string managerSequence, int itemId)
        {
            // itemId goes into the request's lowercase itemId member as given, with no check that
            // it is positive.
            GetSpItemByIdRequest req = new GetSpItemByIdRequest(Domain);
            req.itemId = itemId;
            req.Sequence = managerSequence;
            return req.GetResponse();
        }
        /// <summary>
        /// 根据商品Id查询商品
        /// </summary>
        /// <param name="managerSequence">管理员ID</param>
        /// <param name="itemId">商品Id</param>
        /// <param name="fields">响应中要输出的字段，多个字段用逗号分隔</param>
        /// <returns>响应</returns>  
        public static GetSpItemByIdResponse GetSpItemById(string managerSequence, int itemId, string fields)
        {
            // Same lookup with Fields set; the other members match the two-argument overload.
            GetSpItemByIdRequest req = new GetSpItemByIdRequest(Domain);
            req.itemId = itemId;
            req.Sequence = managerSequence;
            req.Fields = fields;
            return req.GetResponse();
        }

        /// <summary>
        /// 根据商品Id列表查询商品
        /// </summary>
        /// <param name="managerSequence">管理员ID</param>
        /// <param name="itemIdList">商品Id，多个以逗号分隔</param>
        /// <returns>响应</returns>  
        public static GetSpItemListByIdListResponse GetSpItemListByIdList(string managerSequence, string itemIdList)
        {
            // itemIdList is one comma-separated string such as "3,8,21", sent as given. Nothing
            // here splits or trims it, removes duplicates or checks that it is not empty.
            GetSpItemListByIdListRequest req = new GetSpItemListByIdListRequest(Domain);
            req.ItemIdList = itemIdList;
            req.Sequence = managerSequence;
            return req.GetResponse();
        }
        /// <summary>
        /// 根据商品Id列表查询商品
        /// </summary>
        /// <param name="managerSequence">管理员ID</param>
        /// <param name="itemIdList">商品Id，多个以逗号分隔</param>
        /// <param name="fields">响应中要输出的字段，多个字段用逗号分隔</param>
        /// <returns>响应</returns>  
        public static GetSpItemListByIdListResponse GetSpItemListByIdList(string managerSequence, string itemIdList, string fields)
        {
            // Assignment order does not matter, since nothing is sent until GetResponse.
            GetSpItemListByIdListRequest req = new GetSpItemListByIdListRequest(Domain);
            req.ItemIdList = itemIdList;
            req.Fields = fields;
            req.Sequence = managerSequence;
            return req.GetResponse();
        }

        #endregion

    }
}
