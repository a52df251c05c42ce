namespace QQBuySdk.Response
{
	/// <summary>
	/// GetStoreListResponse：获取店铺列表的响应
	/// </summary>
	public class GetStoreListResponse : QQBuyResponse
	{
	}
}
