namespace QQBuySdk.Response
{
	/// <summary>
	/// UpdateShopCategoryResponse：修改店铺分类的响应
	/// </summary>
	public class UpdateShopCategoryResponse : QQBuyResponse
	{
	}
}
