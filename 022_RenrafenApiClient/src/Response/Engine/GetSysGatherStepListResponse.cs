/*
 * Get response whose items are SysGatherStepDTO records; it adds no members of its own.
 */
using System;

namespace Renrafen.ApiClient.Response.Engine
{
    [Serializable()]
    public class GetSysGatherStepListResponse : BaseGetResponse<SysGatherStepDTO>
    {
    }
}
