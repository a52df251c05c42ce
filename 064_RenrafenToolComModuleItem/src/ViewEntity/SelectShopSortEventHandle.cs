using System.Collections.Generic;

namespace Renrafen.Tool.ComModule.Item.ViewEntity
{
    /// <summary>
    /// 选择系统分类事件
    /// </summary>
    /// <param name="oldShopSortList">系统分类ID列表</param>
    delegate void SelectShopSortEventHandle(IList<int> oldShopSortList);
}
