using System.Collections.Generic;

namespace Renrafen.Tool.ComModule.Item.IPresenter
{
    /// <summary>
    /// 编辑完成事件
    /// </summary>
    public delegate void ItemEditCompleteEventHandle(IList<int> modifyItemIdList);
}
