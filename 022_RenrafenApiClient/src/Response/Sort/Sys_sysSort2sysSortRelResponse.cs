using System;
using System.Xml.Serialization;

namespace Renrafen.ApiClient.Response.Sort
{
    /// <summary>
    /// 分类系统分类映射关系
    /// </summary>
    [Serializable]
    public class Sys_sysSort2sysSortRelResponse : BaseGetResponse<Sys_sysSort2sysSortRelDTO>
    {
    }
}
