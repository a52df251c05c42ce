namespace Renrafen.Tool.ComModule.Item.ViewEntity
{
    /// <summary>
    /// 选择完系统分类事件
    /// </summary>
    /// <param name="isFoodSecurity">是否需要食品安全</param>
    /// <param name="is3CSort">是否3C分类</param>
    public delegate void SelectShopSortCompletedEventHandle(bool isFoodSecurity, bool is3CSort);
}
