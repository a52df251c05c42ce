using System.Xml.Serialization;
namespace Renrafen.ApiClient.Response.Shop
{
    /// <summary>
    /// 更新店铺分类的响应
    /// </summary>
    public class UpdateShopSortResponse : BaseResponseForSop
    {
    }
}
