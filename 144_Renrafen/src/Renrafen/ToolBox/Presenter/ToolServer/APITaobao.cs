/*
 * Groups Taobao access for the tool layer. Five injected sub-APIs (item, picture, trade, user,
 * Wuliu) are exposed through settable properties. Shop and seller-category reads are made directly
 * with a TOP client from DefaultTopClientExtendFactory. TaobaoTime estimates server time by
 * subtracting the Alibaba client's TIME_SPAN from the local clock.
 */
using Renrafen.ToolBox.Business.IService.ToolServer.Taobao;
using System;
using Renrafen.ToolBox.Tool;
using Top;
using Top.Api;
using Top.Api.Request;
using Top.Api.Response;
using Renrafen.ToolBox.Service.ToolServer.Taobao;
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.Presenter.ToolServer
{
    using ToolServer = Renrafen.ToolBox.Tool.ToolServer;

    class APITaobao : IAPITaobao
    {
        IAPITaobaoItem _aPITaobaoItem = null;
        IAPITaobaoPicture _aPITaobaoPicture = null;
        IAPITaobaoTrade _aPITaobaoTrade = null;
        IAPITaobaoWuliu _aPITaobaoWuliu = null;
        IAPITaobaoUser _aPITaobaoUser = null;

        /// <summary>
        /// Parameters arrive as item, picture, trade, user, Wuliu, which differs from the field
        /// declaration order; positional callers must follow this list.
        /// </summary>
        public APITaobao(IAPITaobaoItem aPITaobaoItem, IAPITaobaoPicture aPITaobaoPicture, IAPITaobaoTrade aPITaobaoTrade, IAPITaobaoUser aPITaobaoUser, IAPITaobaoWuliu aPITaobaoWuliu)
        {
            _aPITaobaoItem = aPITaobaoItem;
            _aPITaobaoPicture = aPITaobaoPicture;
            _aPITaobaoTrade = aPITaobaoTrade;
            _aPITaobaoUser = aPITaobaoUser;
            _aPITaobaoWuliu = aPITaobaoWuliu;            
        }

        /// <summary>
        /// Each property setter replaces its sub-API after construction, so later calls through
        /// this object use the new instance.
        /// </summary>
        public IAPITaobaoItem Item
        {
            get
            {
                return _aPITaobaoItem;
            }
            set
            {
                _aPITaobaoItem = value;
            }
        }

        public IAPITaobaoPicture Picture
        {
            get
            {
                return _aPITaobaoPicture;
            }
            set
            {
                _aPITaobaoPicture = value;
            }
        }

        public IAPITaobaoTrade Trade
        {
            get
            {
                return _aPITaobaoTrade;
            }
            set
            {
                _aPITaobaoTrade = value;
            }
        }

        public IAPITaobaoUser User
        {
            get
            {
                return _aPITaobaoUser;
            }
            set
            {
                _aPITaobaoUser = value;
            }
        }

        public IAPITaobaoWuliu Wuliu
        {
            get
            {
                return _aPITaobaoWuliu;
            }
            set
            {
                _aPITaobaoWuliu = value;
            }
        }
        #region shop
        public Top.Api.Response.ShopGetResponse GetShop(Top.Api.Request.ShopGetRequest request)
        {
            // A client is obtained per call via GetTopClient(0, false) and the request runs
            // through ExecuteWithRetry; the response is returned without any error check here.
            var client = DefaultTopClientExtendFactory.GetTopClient(0, false);
            ShopGetResponse response = client.ExecuteWithRetry(request);
            return response;
        }
        
        public Top.Api.Response.SellercatsListGetResponse GetSellercatsList(string sellerNickName)
        {
            // Only Nick is set on the request, taken from sellerNickName; the client and retry
            // path match GetShop.
            SellercatsListGetRequest request = new SellercatsListGetRequest();
            request.Nick = sellerNickName;
            var client = DefaultTopClientExtendFactory.GetTopClient(0, false);
            SellercatsListGetResponse response = client.ExecuteWithRetry(request);
            return response;
        }

         #endregion

        public DateTime TaobaoTime
        {
            get
            {
                DateTime taobaoTime = DateTime.Now;
                try
                {
                    // TIME_SPAN is a TimeSpan taken off local time: with an offset of 3 seconds
                    // and local 10:00:10, this yields 10:00:07. On an exception, the message is
                    // logged and plain local time is returned instead.
                    taobaoTime = DateTime.Now - Alibaba.Api.DefaultAlibabaClient.TIME_SPAN;
                }
                catch (Exception ex)
                {
                    Log.WriteLog(ex.Message);
                    taobaoTime = DateTime.Now;
                }
                return taobaoTime;
            }
        }
    }
}
