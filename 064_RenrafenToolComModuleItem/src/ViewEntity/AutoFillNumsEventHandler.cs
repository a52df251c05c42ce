namespace Renrafen.Tool.ComModule.Item.ViewEntity
{
    /// <summary>
    /// 自动填充数量事件
    /// </summary>
    /// <param name="nums"></param>
    public delegate void AutoFillNumsEventHandler(string nums);
}
