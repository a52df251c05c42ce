using System;
using Newtonsoft.Json;

namespace Renrafen.ApiClient.Response.Word
{
    /// <summary>
    /// 获得2C采集词汇响应类
    /// </summary>
    [Serializable]
    public class GetGatherWordListResponse : BaseGetResponse<GatherWordDTO>
    {
    }
}
