using System;
using System.Xml.Serialization;

namespace Renrafen.ApiClient.Service
{
    /// <summary>
    /// 更新消息阅读状态响应类
    /// </summary>
    [Serializable]
    public class UpdateMsgReadStateResponse : BaseResponseForPost
    {
    }
}
