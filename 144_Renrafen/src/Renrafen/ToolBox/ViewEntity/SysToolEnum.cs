/*
 * Tool screen ids, None = 0 through Tool_DownOrUpgrade = 5, in declaration order.
 */
namespace Renrafen.ToolBox.ViewEntity
{
    public enum SysToolEnum
    {
        None,
        Tool_StartPage,
        Tool_FindTool,
        Tool_ShopSet,
        Tool_ViewTool,
        Tool_DownOrUpgrade
    }
}
