using System;
using System.Xml.Serialization;
using Renrafen.ApiClient.Rop.SopToTop;

namespace Renrafen.ApiClient.Response.SortMapping
{
    /// <summary>
    /// 获取系统产品分类列表
    /// </summary>
    [Serializable]
    public class GetSysPrdSortListResponse : BaseGetResponse<SysPrdSortDTO>
    {
    }
}
