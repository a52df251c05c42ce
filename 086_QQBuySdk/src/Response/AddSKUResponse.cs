namespace QQBuySdk.Response
{
	/// <summary>
	/// AddSKUResponse：创建一个SKU的响应
	/// </summary>
	public class AddSKUResponse : QQBuyResponse
	{
	}
}
