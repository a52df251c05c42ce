using System;
using System.Xml.Serialization;

namespace Renrafen.ApiClient.Response.Ship
{
    /// <summary>
    /// 获取Renrafen.Sop.Ship.ShipCompanyRel.Get响应
    /// </summary>
    [Serializable]
    public class GetSysShipCompanyRelListResponse : BaseGetResponse<SysShipCompanyRelDTO> { }
}
