using System;

namespace ObdeBex.Response.Order
{
    /// <summary>
    /// 发货信息
    /// </summary>
    [Serializable]
    public class Shipping : MObject
    {
    }
}
