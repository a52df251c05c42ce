namespace Renrafen.Tool.ComModule.Item.ViewEntity
{
    /// <summary>
    /// 改变价格和数量是否可用事件
    /// </summary>
    /// <param name="enabled"></param>
    public delegate void ChangePriceAndNumsEnabledEventHandler(bool enabled);
}
