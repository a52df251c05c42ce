using System;
using System.Xml.Serialization;

namespace Renrafen.ApiClient.Response.SortMapping
{
    /// <summary>
    /// 卖家分类映射上传返回
    /// </summary>
    [Serializable]
    public class UserSortRelUploadResponse : BaseResponseForSop
    {

    }
}
