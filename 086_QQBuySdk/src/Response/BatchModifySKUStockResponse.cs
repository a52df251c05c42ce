namespace QQBuySdk.Response
{
	/// <summary>
	/// BatchModifySKUStockResponse：批量修改SKU库存的响应
	/// </summary>
	public class BatchModifySKUStockResponse : QQBuyResponse
	{
	}
}
