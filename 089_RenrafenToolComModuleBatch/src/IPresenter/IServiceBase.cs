using Renrafen.Tool.ComModule.Batch.ViewEntity;

namespace Renrafen.Tool.ComModule.Batch.IPresenter
{
    /// <summary>
    /// 保存后将触发的事件
    /// </summary>
    public delegate void SaveEndEventHandle(BatchEditTypeEnum batchEditType);
}
