using System;
using System.Xml.Serialization;

namespace Renrafen.ApiClient.Service
{
    /// <summary>
    /// 在线确认(心跳)响应类
    /// </summary>
    [Serializable]
    public class OnlineConfirmResponse : BaseResponseForPost
    {
    }
}
