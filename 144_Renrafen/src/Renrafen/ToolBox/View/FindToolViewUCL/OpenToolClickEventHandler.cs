/*
 * Click callback carrying the tool code and tool name to open.
 */
namespace Renrafen.ToolBox.View.FindToolViewUCL
{
    public delegate void OpenToolClickEventHandler(string toolCode, string toolName);
}
