/*
 * Checks whether a tool needs downloading or updating, and starts that work. Progress and
 * completion are reported through the two events. The file list that NeedDownloadOrUpdate puts out
 * is what StartDownOrUpdate takes, so callers check first and then pass that list on.
 */
using Renrafen.ToolBox.Common;

namespace Services.ToolUpdate
{
    /// <summary>
    /// The contract of ToolDownloadManager, as its callers use it.
    /// </summary>
    internal interface IToolUpdateService : Renrafen.ToolBox.Common.IServiceBase
    {
        Renrafen.ToolBox.DbEntity.Tool_version GetToolVer(string toolCode);
        bool NeedDownloadOrUpdate(string toolCode, out System.Collections.Generic.IList<Renrafen.ApiClient.Upgrade.FileBean> list, out string tmpDownFile);
        void StartDownOrUpdate(string toolCode, string toolName, System.Collections.Generic.IList<Renrafen.ApiClient.Upgrade.FileBean> list);
        event Renrafen.ToolBox.IService.DownOrUpgradeFinishEventHandler DownOrUpgradeFinish;
        event Renrafen.ToolBox.IService.DownOrUpgradeProgressChangedEventHandler DownOrUpgradeProgressChanged;
    }
}
