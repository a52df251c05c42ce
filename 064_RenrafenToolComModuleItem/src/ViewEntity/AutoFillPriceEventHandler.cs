namespace Renrafen.Tool.ComModule.Item.ViewEntity
{
    /// <summary>
    /// 自动填充价格事件
    /// </summary>
    /// <param name="price"></param>
    public delegate void AutoFillPriceEventHandler(string price);
}
