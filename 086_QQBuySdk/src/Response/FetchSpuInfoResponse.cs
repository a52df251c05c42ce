namespace QQBuySdk.Response
{
	/// <summary>
	/// FetchSpuInfoResponse：获取SPU信息的响应
	/// </summary>
	public class FetchSpuInfoResponse : QQBuyResponse
	{
	}
}
