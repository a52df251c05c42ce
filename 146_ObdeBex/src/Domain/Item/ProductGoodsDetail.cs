using System;

namespace ObdeBex.Domain.Item
{
    /// <summary>
    /// 商品详情的一个模块
    /// </summary>
    [Serializable]
    public class ProductGoodsDetail : MObject
    {
    }
}
