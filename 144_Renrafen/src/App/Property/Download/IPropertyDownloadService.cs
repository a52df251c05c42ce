using Renrafen.ToolBox.Common;

namespace App.Property.Download
{
    /// <summary>
    /// The contract of PropertySyncService: the property download service (IDownloadOrUpdatePropertyService)
    /// under the name of the registrations.
    /// </summary>
    internal interface IPropertyDownloadService : Renrafen.ToolBox.IService.ToolServer.IDownloadOrUpdatePropertyService, Renrafen.ToolBox.Common.IServiceBase
    {
    }
}
