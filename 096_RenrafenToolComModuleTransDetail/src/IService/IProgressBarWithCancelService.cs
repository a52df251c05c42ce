/*
 * Declares a batch worker that reports through two events and can be stopped. Handlers should
 * attach before Start, since events raised before subscription are missed.
 */
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using Renrafen.Tool.ComModule.Batch.ViewEntity;

namespace Renrafen.Tool.ComModule.TransDetail.IService
{
    /// <summary>
    /// Each progress report carries the maximum, the current value and two text strings, so a
    /// listener can resize and advance a bar in one call.
    /// </summary>
    public delegate void MobileDescChangedEventHandler(int maxValue, int currentValue, string currentProgressInfo, string taskinfo);
    public delegate void MoblieCompletedEventHandler();
    public interface IProgressBarWithCancelService : ICommonServiceBase
    {
        /// <summary>
        /// 进度条Start事件
        /// </summary>
        event MobileDescChangedEventHandler ProgressChangedEvent;
        event MoblieCompletedEventHandler CompletedEvent;
        void Start(List<int> itemIdList, List<int> rowIndexList, IList<int> batchEditTypeList);

        void Stop();
    }
}
