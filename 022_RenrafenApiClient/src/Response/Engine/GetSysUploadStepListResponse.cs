/*
 * Serializable list response typed to SysUploadStepDTO items, adding no members to
 * BaseGetResponse.
 */
using System;
namespace Renrafen.ApiClient.Response.Engine
{
    [Serializable]
    public class GetSysUploadStepListResponse : BaseGetResponse<SysUploadStepDTO>
    {
    }

}
