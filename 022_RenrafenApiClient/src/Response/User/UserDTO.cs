/*
 * Serializable holder for one user name, bound to the UserName XML element as a public field.
 */
using System;
using System.Xml.Serialization;

namespace Renrafen.ApiClient.Response.User
{
    [Serializable]
    public class UserDTO
    {

        /// <summary>
        /// 用户名
        /// </summary>
        [XmlElement("UserName")]
        public string UserName;

    }
}
