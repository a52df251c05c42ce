using System;

namespace Renrafen.ApiClient.Response.Sort
{
    /// <summary>
    /// 上传属性关联关系请求
    /// </summary>
    [Serializable]
    public class UploadUserPropertyNameRelResponse : BaseResponseForSop
    {
    }
}
