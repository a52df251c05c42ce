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
        ByDefault,
        // The same orders under the names the tool finder screens use.
        Default = ByDefault,
        InTimeDesc = ByPubTime,
        CreateTime = ByPubTime,
        Newest = ByPubTime,
        Name = ByName,
        Find = ByMatching,
        Keys = ByMatching,
        UseCount = ByUseNum,
        // Hot: recommended tools first, then by use count; the tool finder's default order "5".
        Hot = ByDefault,
        Recommend = 6,
        Rating = 7
    }
}
