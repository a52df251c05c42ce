namespace Renrafen.Tool.ComModule.Item.ViewEntity
{
    /// <summary>
    /// 显示销售属性事件
    /// </summary>
    /// <param name="sortId">当前系统分类ID</param>
    public delegate void ShowSellPropertyEventHandler(int sortId);
}
