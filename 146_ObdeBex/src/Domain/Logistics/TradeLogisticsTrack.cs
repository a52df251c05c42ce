using System;

namespace ObdeBex.Domain.Logistics
{
    /// <summary>
    /// 物流跟踪的一条记录
    /// </summary>
    [Serializable]
    public class TradeLogisticsTrack : MObject
    {
    }
}
