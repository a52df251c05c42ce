using Renrafen.ToolBox.Common;

namespace ToolDownloading
{
    /// <summary>
    /// The tool download and update manager under the name ServiceRegister registers: the manager
    /// of App.ToolDownloading.
    /// </summary>
    internal class ToolDownloadManager : App.ToolDownloading.ToolDownloadManager, Services.ToolUpdate.IToolUpdateService, IServiceBase
    {
        public ToolDownloadManager(App.Contracts.ToolVersions.IToolVersionDao o)
            : base(o)
        {
        }
    }
}
