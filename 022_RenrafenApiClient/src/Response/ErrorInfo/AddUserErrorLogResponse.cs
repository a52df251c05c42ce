/*
 * Response for logging a user error. IsOk has no XmlElement attribute, so XmlSerializer binds it
 * to an element named "IsOk".
 */
using System;
using System.Xml.Serialization;

namespace Renrafen.ApiClient.Response.ErrorInfo
{
    /// <summary>
    /// 记录用户错误信息
    /// </summary>
    [Serializable()]
    public class AddUserErrorLogResponse : BaseResponseForSop
    {
        /// <summary>
        /// 修改是否成功
        /// </summary>
        public bool IsOk
        {
            get;
            set;
        }
    }
}
