/*
 * Callback carrying the newly chosen page number.
 */
namespace Renrafen.ToolBox.View.FindToolViewUCL
{
    public delegate void PageChangedHandler(int page);
}
