/*
 * Click callback carrying only the clicked tool's code.
 */
namespace Renrafen.ToolBox.View.FindToolViewUCL
{
    public delegate void ToolNameClickEventHandler(string toolCode);
}
