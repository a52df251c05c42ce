using System;
using System.Xml.Serialization;

namespace Renrafen.ApiClient.Response.Engine
{
    /// <summary>
    /// 获取平台合并物元属性类型通过返回
    /// </summary>
    [Serializable]
    public class GetSysElementPropertyTypeListResponse : BaseGetResponse<SysElementPropertyTypeDTO>
    {
    }
}
