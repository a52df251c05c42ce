namespace Renrafen.Tool.ComModule.Item.ViewEntity
{
    /// <summary>
    /// 自动填充价格事件
    /// </summary>
    /// <param name="minPrice">最低价</param>
    /// <param name="maxPrice">最高价</param>
    public delegate void AutoFillPriceByMinMaxPriceEventHandler(decimal minPrice, decimal maxPrice);
}
