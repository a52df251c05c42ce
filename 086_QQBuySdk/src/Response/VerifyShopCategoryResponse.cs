namespace QQBuySdk.Response
{
	/// <summary>
	/// VerifyShopCategoryResponse：校验店铺分类的响应
	/// </summary>
	public class VerifyShopCategoryResponse : QQBuyResponse
	{
	}
}
