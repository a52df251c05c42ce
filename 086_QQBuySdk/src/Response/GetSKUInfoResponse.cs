namespace QQBuySdk.Response
{
	/// <summary>
	/// GetSKUInfoResponse：获取SKU信息的响应
	/// </summary>
	public class GetSKUInfoResponse : QQBuyResponse
	{
	}
}
