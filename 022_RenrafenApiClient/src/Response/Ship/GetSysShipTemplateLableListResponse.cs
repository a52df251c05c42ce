using System;
using System.Xml.Serialization;

namespace Renrafen.ApiClient.Response.Ship
{
    /// <summary>
    /// 获取Renrafen.Sop.Ship.ShipTemplateLable.Get响应
    /// </summary>
    [Serializable]
    public class GetSysShipTemplateLableListResponse : BaseGetResponse<SysShipTemplateLableDTO> { }
}
