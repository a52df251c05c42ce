namespace ObdeBex.Response.Category
{
    ///<summary>
    /// kdt.itemcategories.tags.get 的响应
    ///</summary>
    public class ItemCategoriesTagsResponse : MResponse
    {
    }
}
