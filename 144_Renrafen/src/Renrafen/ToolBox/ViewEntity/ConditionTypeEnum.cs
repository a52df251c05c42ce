/*
 * Filter condition kinds: None is 0, then Keys, ToolSort and SysType.
 */
namespace Renrafen.ToolBox.ViewEntity
{
    public enum ConditionTypeEnum
    {
        None,
        Keys,
        ToolSort,
        SysType
    }
}
