namespace QQBuySdk.Response
{
	/// <summary>
	/// AddSKUDetailResponse：添加SKU详情的响应
	/// </summary>
	public class AddSKUDetailResponse : QQBuyResponse
	{
	}
}
