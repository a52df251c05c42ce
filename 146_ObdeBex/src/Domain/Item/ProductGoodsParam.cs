using System;

namespace ObdeBex.Domain.Item
{
    /// <summary>
    /// 商品的一个属性
    /// </summary>
    [Serializable]
    public class ProductGoodsParam : MObject
    {
    }
}
