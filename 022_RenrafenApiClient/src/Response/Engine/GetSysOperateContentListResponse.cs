using System;
using System.Xml.Serialization;

namespace Renrafen.ApiClient.Response.Engine
{
    /// <summary>
    /// Renrafen.Sop.Engine.OperateContent.Get
    /// </summary>
    [Serializable]
    public class GetSysOperateContentListResponse : BaseGetResponse<SysOperateContentDTO>
    {
    }
}
