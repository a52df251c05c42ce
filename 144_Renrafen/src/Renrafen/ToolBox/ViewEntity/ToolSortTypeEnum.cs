namespace Renrafen.ToolBox.ViewEntity
{
    /// <summary>
    /// Sort order for tool search results. None is 0, the default value.
    /// </summary>
    public enum ToolSortTypeEnum
    {
        None,
        ByName,
        ByUseNum,
        ByPubTime,
        ByMatching,
        ByDefault
    }
}
