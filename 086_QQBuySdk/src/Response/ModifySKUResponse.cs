namespace QQBuySdk.Response
{
	/// <summary>
	/// ModifySKUResponse：修改SKU的响应
	/// </summary>
	public class ModifySKUResponse : QQBuyResponse
	{
	}
}
