using System;
using System.Xml.Serialization;

namespace Renrafen.ApiClient.Response.Login
{
    /// <summary>
    /// 按登录序列获取登录信息的响应，字段与登录响应相同
    /// </summary>
    [Serializable]
    public class LoginInfoGetResponse : LoginResponse
    {
    }
}
