using System;
using System.Xml.Serialization;

namespace Renrafen.ApiClient.Upgrade
{
    /// <summary>
    /// 得到用户拥有的工具的代码的响应
    /// </summary>
    [Serializable]
    public class GetToolProductCodeResponse : BaseResponseForUpgrade
    {
    }
}
