using Renrafen.ToolBox.Common;

namespace Services.Background
{
    /// <summary>
    /// The contract of SnatchWorker, as its callers use it.
    /// </summary>
    internal interface IBackgroundService : Renrafen.ToolBox.Common.IServiceBase
    {
        void Start();
    }
}
