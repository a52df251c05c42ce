namespace QQBuySdk.Response
{
	/// <summary>
	/// GetSKUDetailResponse：获取SKU详情的响应
	/// </summary>
	public class GetSKUDetailResponse : QQBuyResponse
	{
	}
}
