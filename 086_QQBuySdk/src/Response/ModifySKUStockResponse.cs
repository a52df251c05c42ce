namespace QQBuySdk.Response
{
	/// <summary>
	/// ModifySKUStockResponse：修改SKU库存的响应
	/// </summary>
	public class ModifySKUStockResponse : QQBuyResponse
	{
	}
}
