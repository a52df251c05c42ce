/*
 * Same parameters as DownOrUpgradeFinishEventHandler, but a distinct delegate type.
 */
namespace Renrafen.ToolBox.IPresenter
{
    public delegate void DownloadOrUpgradeFinishEventHandler(bool downloadOrUpgradeSuc, string toolCode, string toolName);
}
