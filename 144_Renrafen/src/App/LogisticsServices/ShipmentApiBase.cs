/*
 * Service contract wrapping five Top.Api request and response pairs: dummy, offline and online
 * logistics sends, trade memo update and rate add. Each method also takes an int p1 beside its
 * request.
 */
namespace App.LogisticsServices
{
    using Renrafen.ToolBox.Common;
    using Top.Api.Request;
    using Top.Api.Response;

    internal interface ShipmentApiBase : IServiceBase
    {
        LogisticsDummySendResponse SendDummy(LogisticsDummySendRequest p0, int p1);
        LogisticsOfflineSendResponse SendOffline(LogisticsOfflineSendRequest p0, int p1);
        LogisticsOnlineSendResponse SendOnline(LogisticsOnlineSendRequest p0, int p1);
        TradeMemoUpdateResponse MemoUpdate(TradeMemoUpdateRequest p0, int p1);
        TraderateAddResponse RateAdd(TraderateAddRequest p0, int p1);
    }
}
