/*
 * Passes five kinds of shipping and trade requests (dummy, offline and online send, memo update
 * and rate add) through for a given shop. Each method looks up that shop's TopContext with
 * ClientFactory.GetTopContext(shopId, false) and posts the request with PostWebRequest, typed to
 * the matching response class. No state is kept between calls. The request is passed on unchanged,
 * and whatever the context returns goes straight back to the caller.
 */
using HmSdkClient;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Business.Util;
using Top.Api.Response;
using Top.Api.Domain;
using TopRequest = Top.Api.Request;
using Top.Api;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Common;
using ShopClients;
using ShopApi;
using App.LogisticsServices;

namespace ShipmentGateway
{
    /// <summary>
    /// 挂码服务
    /// </summary>
    internal class ShipmentService : ShipmentApiBase, IServiceBase
    {
        public LogisticsDummySendResponse SendDummy(Top.Api.Request.LogisticsDummySendRequest request, int shopId)
        {
            var tc = ClientFactory.GetTopContext(shopId, false);
            // The response type argument must match the request class, or the reply is read into
            // the wrong shape.
            return tc.PostWebRequest<LogisticsDummySendResponse>(request);
        }

        public LogisticsOfflineSendResponse SendOffline(Top.Api.Request.LogisticsOfflineSendRequest request, int shopId)
        {
            var tc = ClientFactory.GetTopContext(shopId, false);
            return tc.PostWebRequest<LogisticsOfflineSendResponse>(request);
        }

        public LogisticsOnlineSendResponse SendOnline(Top.Api.Request.LogisticsOnlineSendRequest request, int shopId)
        {
            var tc = ClientFactory.GetTopContext(shopId, false);
            return tc.PostWebRequest<LogisticsOnlineSendResponse>(request);
        }

        public TradeMemoUpdateResponse MemoUpdate(TopRequest.TradeMemoUpdateRequest request, int shopId)
        {
            var tc = ClientFactory.GetTopContext(shopId, false);
            return tc.PostWebRequest<TradeMemoUpdateResponse>(request);
        }

        public TraderateAddResponse RateAdd(TopRequest.TraderateAddRequest request, int shopId)
        {
            var tc = ClientFactory.GetTopContext(shopId, false);
            return tc.PostWebRequest<TraderateAddResponse>(request);
        }
    }
}
