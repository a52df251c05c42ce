using System;
using Newtonsoft.Json;

namespace Renrafen.ApiClient.Response.Ship
{
    /// <summary>
    /// 获得2C采集运输模板响应类
    /// </summary>
    [Serializable]
    public class GetSysShipTemplateListResponse : BaseGetResponse<SysShipTemplateDTO>
    {
    }
}
