namespace QQBuySdk.Response
{
	/// <summary>
	/// GetCooperatorBaseInfoResponse：获取合作商基本信息的响应
	/// </summary>
	public class GetCooperatorBaseInfoResponse : QQBuyResponse
	{
	}
}
