using System;
using System.Xml.Serialization;
using Renrafen.ApiClient.Rop.SopToTop;

namespace Renrafen.ApiClient.Response.District
{
    /// <summary>
    /// 获取地区关系列表
    /// </summary>
    [Serializable]
    public class GetSysDistrictRelListResponse : BaseGetResponse<SysDistrictRelDTO>
    {
    }
}
