namespace QQBuySdk.Response
{
	/// <summary>
	/// GetAllPrecedenceResponse：获取全部资质网址的响应
	/// </summary>
	public class GetAllPrecedenceResponse : QQBuyResponse
	{
	}
}
