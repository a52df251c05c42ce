/*
 * Bundles five Taobao sub-APIs behind IAPITaobao and adds two direct shop queries plus a clock
 * reading. Each shop query creates a client through ShopClients.ClientFactory with fixed arguments
 * and runs the request with ExecuteWithoutSession. TaobaoTime derives a time from the local clock
 * and an offset kept on DefaultAlibabaClient.
 */
using System;
using Renrafen.ToolBox.Tool;

using Alibaba.Api;

using Alibaba.Api.Request;
using AlibabaSdk.Response;
using Alibaba.Api.Response;
using AlibabaSdk.Request;
using Renrafen.CommonUtil;

using Renrafen.ToolBox.Tool.Helper;
using Renrafen.Common;

using Top.Api.Request;
using Top.Api.Response;
using Renrafen.ApiClient.Request;
using Renrafen.ApiClient.Response;

using Renrafen.DataUtil;

using Top.Api.Tmall;
using Top.Api.Request.Mall;
using Top.Api.Response;
using Renrafen.ToolBox.Tool.Request;
using Renrafen.ToolBox.Tool.Response;

namespace TaobaoApi
{
    class TaobaoToolApi : IAPITaobao
    {
        private IAPITaobaoItem item;
        private IAPITaobaoPicture picture;
        private IAPITaobaoTrade trade;
        private IAPITaobaoWuliu wuliu;
        private IAPITaobaoUser user;


        /// <summary>
        /// Sub-APIs are stored as given with no null checks, and the settable properties below let
        /// callers swap any of them later.
        /// </summary>
        public TaobaoToolApi(
            IAPITaobaoItem itemApi,
            IAPITaobaoPicture pictureApi,
            IAPITaobaoTrade tradeApi,
            IAPITaobaoUser userApi,
            IAPITaobaoWuliu wuliuApi
            )
        {
            item = null;
            picture = null;
            trade = null;
            wuliu = null;
            user = null;

            item = itemApi;
            picture = pictureApi;
            trade = tradeApi;
            user = userApi;
            wuliu = wuliuApi;
        }

        public IAPITaobaoItem Item
        {
            get { return item; }
            set { item = value; }
        }

        public IAPITaobaoPicture Picture
        {
            get { return picture; }
            set { picture = value; }
        }

        public IAPITaobaoTrade Trade
        {
            get { return trade; }
            set { trade = value; }
        }

        public IAPITaobaoUser User
        {
            get { return user; }
            set { user = value; }
        }

        public IAPITaobaoWuliu Wuliu
        {
            get { return wuliu; }
            set { wuliu = value; }
        }

        //商家
        #region 商家

        // 根据指定昵称返回相应的店铺信息
        public ShopGetResponse GetShop(ShopGetRequest request)
        {
            var client = ShopClients.ClientFactory.CreateClientWithoutSession(0, false);
            return client.ExecuteWithoutSession<ShopGetResponse>(request);
        }

        //获取当前卖家自定义宝贝分类列表
        public SellercatsListGetResponse GetSellercatsList(string nick)
        {
            // The request is built from nick alone, so a null or empty nick is passed on
            // unchanged.
            SellercatsListGetRequest request = new SellercatsListGetRequest();
            request.Nick = nick;
            var client = ShopClients.ClientFactory.CreateClientWithoutSession(0, false);
            return client.ExecuteWithoutSession<SellercatsListGetResponse>(request);
        }

        #endregion

        //时间
        #region

        // 返回检索时间
        public DateTime TaobaoTime
        {
            get
            {
                DateTime time = DateTime.Now;

                try
                {
                    // Subtracts DefaultAlibabaClient.TIME_SPAN from local time. For example, with
                    // an offset of 30 seconds, a local 10:00:30 yields 10:00:00, and a negative
                    // offset moves the result forward.
                    time = DateTime.Now - DefaultAlibabaClient.TIME_SPAN;
                }
                catch (Exception ex)
                {
                    // If the subtraction throws, for example when the result falls outside
                    // DateTime's range, the message is logged and plain local time is returned
                    // instead.
                    Log.WriteLog(ex.Message);
                    time = DateTime.Now;
                }
                return time;
            }
        }

        #endregion
    }
}
