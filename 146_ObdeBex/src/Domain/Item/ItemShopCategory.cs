using System;

namespace ObdeBex.Domain.Item
{
    /// <summary>
    /// 商品所属的店铺分组
    /// </summary>
    [Serializable]
    public class ItemShopCategory : MObject
    {
    }
}
