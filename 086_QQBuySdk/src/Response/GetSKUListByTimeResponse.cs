namespace QQBuySdk.Response
{
	/// <summary>
	/// GetSKUListByTimeResponse：按时间获取SKU列表的响应
	/// </summary>
	public class GetSKUListByTimeResponse : QQBuyResponse
	{
	}
}
