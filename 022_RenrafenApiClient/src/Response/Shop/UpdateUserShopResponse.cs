using System.Xml.Serialization;
namespace Renrafen.ApiClient.Response.Shop
{
    /// <summary>
    /// 增量获取用户店铺列表的响应
    /// </summary>
    public class UpdateUserShopResponse : BaseResponseForSop
    {
    }
}
