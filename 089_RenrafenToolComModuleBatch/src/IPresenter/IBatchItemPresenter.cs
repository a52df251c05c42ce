using System.Collections.Generic;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Batch.IPresenter
{
    /// <summary>
    /// 具体批量修改项 视图 的 presenter
    /// </summary>
    public interface IBatchItemPresenter : ICommonPresenterBase
    {
        /// <summary>
        /// 用itemId设置editValue值
        /// </summary>
        void BatchItem(IList<int> itemIds, string editValue);

        /// <summary> 该修改项 完成保存/刷新 事件 </summary>
        event SaveEndEventHandle SaveEnd;
    }
}
