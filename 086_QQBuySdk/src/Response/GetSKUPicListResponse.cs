namespace QQBuySdk.Response
{
	/// <summary>
	/// GetSKUPicListResponse：获取SKU图片列表的响应
	/// </summary>
	public class GetSKUPicListResponse : QQBuyResponse
	{
	}
}
