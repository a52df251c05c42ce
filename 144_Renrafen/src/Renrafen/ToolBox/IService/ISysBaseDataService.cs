/*
 * Declares a background updater: StartUpdate begins the work, InExc exposes a read-only bool, Stop
 * ends it, and two events report progress and completion.
 */
using Renrafen.ToolBox.Common;

using Renrafen.ToolBox.DbEntity;


namespace Renrafen.ToolBox.IService
{
    interface ISysBaseDataService : IServiceBase
    {
        void StartUpdate();

        bool InExc { get; }

        void Stop();

         event SysBaseDataProgressChangedEventHanlder SysBaseDataProgressChanged;

         event SysBaseDataProgressFinishEventHanlder SysBaseDataProgressFinish;
    }
}
