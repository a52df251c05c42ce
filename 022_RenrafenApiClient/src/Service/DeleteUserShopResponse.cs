using System.Xml.Serialization;
using Renrafen.ApiClient.Request;
using Renrafen.ApiClient.Response;

namespace Renrafen.ApiClient.Service
{
    /// <summary>
    /// 删除用户店铺响应
    /// </summary>
    public class DeleteUserShopResponse : BaseResponseForPost
    {
        
    }
}
