namespace Renrafen.Tool.ComModule.Item.ViewEntity
{
    /// <summary>
    /// 改变系统分类事件
    /// </summary>
    /// <param name="sortId">系统分类ID</param>
    public delegate void ChangeSysSortEventHandler(int sortId);
}
