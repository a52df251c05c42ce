namespace ObdeBex.Response.Item
{
    ///<summary>
    /// kdt.items.onsale.get 的响应：出售中的商品，调用者从 Body 读取
    ///</summary>
    public class GetOnsaleItemsResponse : MResponse
    {
    }
}
