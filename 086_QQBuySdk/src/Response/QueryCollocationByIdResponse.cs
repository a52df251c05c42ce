namespace QQBuySdk.Response
{
	/// <summary>
	/// QueryCollocationByIdResponse：按ID查询搭配方案的响应
	/// </summary>
	public class QueryCollocationByIdResponse : QQBuyResponse
	{
	}
}
