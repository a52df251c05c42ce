using Renrafen.ToolBox.Common;

namespace App.Service.Lifecycle
{
    /// <summary>
    /// The contract of ItemSnatchWorker, as its callers use it.
    /// </summary>
    internal interface IStartStopService : Renrafen.ToolBox.Common.IServiceBase
    {
        void Start();
    }
}
