/*
 * XML-mapped record of a user's shop. It holds integer ids, two key strings and the Re_expires_in
 * integer, each taken from an element of the same name.
 */
using System;
using System.Xml.Serialization;

namespace Renrafen.ApiClient.Response.Shop
{
    /// <summary>
    /// 用户店铺
    /// </summary>
    [Serializable]
    public class UserShopDTO
    {
        /// <summary>
        /// 店铺编号
        /// </summary>
        [XmlElement("Id")]
        public int Id { get; set; }

        /// <summary>
        /// 平台系统编号
        /// </summary>
        [XmlElement("Sysid")]
        public int Sysid { get; set; }

        /// <summary>
        /// RefreshKey and SessionKey have no default, so they are null when the XML lacks them.
        /// </summary>
        [XmlElement("RefreshKey")]
        public string RefreshKey { get; set; }

        [XmlElement("SessionKey")]
        public string SessionKey { get; set; }

        /// <summary>
        /// An absent element leaves this at 0.
        /// </summary>
        [XmlElement("Re_expires_in")]
        public int Re_expires_in { get; set; }
    }
}
