namespace QQBuySdk.Response
{
	/// <summary>
	/// GetItemIdBySkuIdResponse：按SKU编码获取商品编码的响应
	/// </summary>
	public class GetItemIdBySkuIdResponse : QQBuyResponse
	{
	}
}
