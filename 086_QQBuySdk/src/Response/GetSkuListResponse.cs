namespace QQBuySdk.Response
{
	/// <summary>
	/// GetSkuListResponse：获取SKU列表的响应
	/// </summary>
	public class GetSkuListResponse : QQBuyResponse
	{
	}
}
