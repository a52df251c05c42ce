// Stand-in for the Taobao TOP SDK: the trade and logistics responses (error fields only; the
// local store answers these requests with an error).
namespace Top.Api.Response
{
    public class LogisticsAddressReachableResponse : TopResponse
    {
    }

    public class LogisticsDummySendResponse : TopResponse
    {
    }

    public class LogisticsOfflineSendResponse : TopResponse
    {
    }

    public class LogisticsOnlineSendResponse : TopResponse
    {
    }

    public class TradeMemoUpdateResponse : TopResponse
    {
    }

    public class TraderateAddResponse : TopResponse
    {
    }

    public class WlbOrderCancelResponse : TopResponse
    {
    }

    public class WlbWlborderGetResponse : TopResponse
    {
    }
}
