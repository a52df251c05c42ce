/*
 * Progress callback: tool code, max and current values, task and progress text.
 */
namespace Renrafen.ToolBox.IService
{
    public delegate void DownOrUpgradeProgressChangedEventHandler(string toolCode, int maxValue, int curValue, string taskInfo, string curProgressInfo);
}
