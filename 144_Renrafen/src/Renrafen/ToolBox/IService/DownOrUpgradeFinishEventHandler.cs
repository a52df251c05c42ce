/*
 * Finish callback with a success flag, tool code and tool name.
 */
namespace Renrafen.ToolBox.IService
{
    public delegate void DownOrUpgradeFinishEventHandler(bool suc, string toolCode, string toolName);
}
