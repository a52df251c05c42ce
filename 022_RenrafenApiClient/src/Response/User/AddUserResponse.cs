/*
 * User-creation response. IsOk has no XmlElement attribute and so binds to an element named after
 * the property.
 */
using System;
using System.Xml.Serialization;

namespace Renrafen.ApiClient.Response.User
{
    /// <summary>
    /// 创建用户响应
    /// </summary>
    [Serializable()]
    public class AddUserResponse : BaseResponseForSop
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
