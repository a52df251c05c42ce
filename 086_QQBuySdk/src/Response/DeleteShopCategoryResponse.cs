namespace QQBuySdk.Response
{
	/// <summary>
	/// DeleteShopCategoryResponse：删除店铺分类的响应
	/// </summary>
	public class DeleteShopCategoryResponse : QQBuyResponse
	{
	}
}
