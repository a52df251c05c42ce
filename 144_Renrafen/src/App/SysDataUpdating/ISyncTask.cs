/*
 * Service that starts and stops an update, exposes InExc, and reports through progress-changed and
 * finish events.
 */
namespace App.SysDataUpdating
{
    using Renrafen.ToolBox.Common;
    using Renrafen.ToolBox.IService;

    internal interface ISyncTask : IServiceBase
    {
        void StartUpdate();
        bool InExc { get; }
        void Stop();
        event SysBaseDataProgressChangedEventHanlder SysBaseDataProgressChanged;
        event SysBaseDataProgressFinishEventHanlder SysBaseDataProgressFinish;
    }
}
