/*
 * Typed result of the SysSort get operation; all members come from BaseGetResponse specialized to
 * SysSysSortDTO.
 */
using System;
using System.Xml.Serialization;
using Renrafen.CommonUtil;

namespace Renrafen.ApiClient.Response.Sort
{
    [Serializable]
    /// <summary>
    /// 获取Sszg.Sop.Sort.SysSort.Get响应
    /// </summary>
    public class GetSysSysSortListResponse : BaseGetResponse<SysSysSortDTO>
    {
        
    }
}
