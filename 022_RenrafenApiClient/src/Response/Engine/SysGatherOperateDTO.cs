using System;

namespace Renrafen.ApiClient.Response.Engine
{
    /// <summary>
    /// 采集操作步骤：与上传操作步骤(SysUploadOperateDTO)同一结构
    /// </summary>
    [Serializable]
    public class SysGatherOperateDTO : SysUploadOperateDTO
    {
    }
}
