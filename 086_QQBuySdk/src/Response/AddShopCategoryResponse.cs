namespace QQBuySdk.Response
{
	/// <summary>
	/// AddShopCategoryResponse：添加店铺分类的响应
	/// </summary>
	public class AddShopCategoryResponse : QQBuyResponse
	{
	}
}
