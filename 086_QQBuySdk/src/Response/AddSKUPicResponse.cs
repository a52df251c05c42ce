namespace QQBuySdk.Response
{
	/// <summary>
	/// AddSKUPicResponse：添加SKU图片的响应
	/// </summary>
	public class AddSKUPicResponse : QQBuyResponse
	{
	}
}
