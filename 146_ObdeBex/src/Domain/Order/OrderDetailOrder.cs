using System;

namespace ObdeBex.Domain.Order
{
    /// <summary>
    /// 订单详情
    /// </summary>
    [Serializable]
    public class OrderDetailOrder : MObject
    {
    }
}
