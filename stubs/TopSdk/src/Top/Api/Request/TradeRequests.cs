// Stand-in for the Taobao TOP SDK: the trade and logistics requests. The code only passes these
// through its interfaces and never builds one, so they carry no parameters; the local store
// answers them with an error.
using Top.Api.Response;

namespace Top.Api.Request
{
    public class LogisticsAddressReachableRequest : BaseTopRequest<LogisticsAddressReachableResponse>
    {
        public override string GetApiName()
        {
            return "taobao.logistics.address.reachable";
        }
    }

    public class LogisticsDummySendRequest : BaseTopRequest<LogisticsDummySendResponse>
    {
        public override string GetApiName()
        {
            return "taobao.logistics.dummy.send";
        }
    }

    public class LogisticsOfflineSendRequest : BaseTopRequest<LogisticsOfflineSendResponse>
    {
        public override string GetApiName()
        {
            return "taobao.logistics.offline.send";
        }
    }

    public class LogisticsOnlineSendRequest : BaseTopRequest<LogisticsOnlineSendResponse>
    {
        public override string GetApiName()
        {
            return "taobao.logistics.online.send";
        }
    }

    public class TradeMemoUpdateRequest : BaseTopRequest<TradeMemoUpdateResponse>
    {
        public override string GetApiName()
        {
            return "taobao.trade.memo.update";
        }
    }

    public class TraderateAddRequest : BaseTopRequest<TraderateAddResponse>
    {
        public override string GetApiName()
        {
            return "taobao.traderate.add";
        }
    }

    public class WlbOrderCancelRequest : BaseTopRequest<WlbOrderCancelResponse>
    {
        public override string GetApiName()
        {
            return "taobao.wlb.order.cancel";
        }
    }

    public class WlbWlborderGetRequest : BaseTopRequest<WlbWlborderGetResponse>
    {
        public override string GetApiName()
        {
            return "taobao.wlb.wlborder.get";
        }
    }
}
