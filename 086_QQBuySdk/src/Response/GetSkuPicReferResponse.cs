namespace QQBuySdk.Response
{
	/// <summary>
	/// GetSkuPicReferResponse：获取SKU图片引用的响应
	/// </summary>
	public class GetSkuPicReferResponse : QQBuyResponse
	{
	}
}
