namespace QQBuySdk.Response
{
	/// <summary>
	/// DeleteSKUPicByIndexResponse：按序号删除SKU图片的响应
	/// </summary>
	public class DeleteSKUPicByIndexResponse : QQBuyResponse
	{
	}
}
