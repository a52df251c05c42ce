/*
 * Declares Taobao trade actions through the Top.Api request and response types: dummy, offline and
 * online logistics sends, memo updates and adding trade rates, each also given a shopId.
 */
using Top.Api.Request;
using Top.Api.Response;

namespace Renrafen.ToolBox.Tool
{
    public interface IAPITaobaoTrade
    {
        LogisticsDummySendResponse SendDummy(LogisticsDummySendRequest request, int shopId);

        LogisticsOfflineSendResponse SendOffline(LogisticsOfflineSendRequest request, int shopId);

        LogisticsOnlineSendResponse SendOnline(LogisticsOnlineSendRequest request, int shopId);

        TradeMemoUpdateResponse MemoUpdate(TradeMemoUpdateRequest request, int shopId);

        TraderateAddResponse RateAdd(TraderateAddRequest request, int shopId);
    }
}
