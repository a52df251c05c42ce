/*
 * Typed result of the GatherOperate get operation; everything it holds comes from BaseGetResponse
 * specialized to SysGatherOperateDTO.
 */
using System;
using System.Xml.Serialization;

namespace Renrafen.ApiClient.Response.Engine
{
    [Serializable]
    /// <summary>
    /// Renrafen.Sop.Engine.GatherOperate.Get
    /// </summary>
    public class GetSysGatherOperateListResponse : BaseGetResponse<SysGatherOperateDTO>
    {

    }
}
