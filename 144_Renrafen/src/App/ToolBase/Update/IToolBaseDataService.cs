/*
 * Declares a background updater. StartUpdate takes the data types to update, IsRunning and Stop
 * control the run, and two events report progress and completion.
 */
using Renrafen.ToolBox.Common;

namespace App.ToolBase.Update
{
    /// <summary>
    /// The contract of BaseDataUpdater, as its callers use it.
    /// </summary>
    internal interface IToolBaseDataService : Renrafen.ToolBox.Common.IServiceBase
    {
        void StartUpdate(System.Collections.Generic.IList<Renrafen.ToolBox.Tool.ToolBaseDataTypeEnum> listData);
        bool IsRunning { get; }
        void Stop();
        event Renrafen.ToolBox.IService.ToolBaseDataProgressChangedEventHanlder ToolBaseDataProgressChanged;
        event Renrafen.ToolBox.IService.ToolBaseDataProgressFinishEventHanlder ToolBaseDataProgressFinish;
    }
}
