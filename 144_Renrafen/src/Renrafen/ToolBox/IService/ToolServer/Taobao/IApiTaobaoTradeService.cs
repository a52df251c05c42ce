/*
 * Declares trade calls on Top.Api types, each scoped by a shopId: three send methods (dummy,
 * offline and online), each with its own request type, plus a memo update and a rate add.
 */
using Renrafen.ToolBox.Common;
using Top.Api.Request;
using Top.Api.Response;

namespace Renrafen.ToolBox.IService.ToolServer.Taobao
{
    interface IAPITaobaoTradeService : IServiceBase
    {
        LogisticsDummySendResponse SendDummy(LogisticsDummySendRequest request, int shopId);

        LogisticsOfflineSendResponse SendOffline(LogisticsOfflineSendRequest request,int shopId);

        LogisticsOnlineSendResponse SendOnline(LogisticsOnlineSendRequest request,int shopId);

        TradeMemoUpdateResponse MemoUpdate(TradeMemoUpdateRequest request, int shopId);

        TraderateAddResponse RateAdd(TraderateAddRequest request, int shopId);
    }
}
