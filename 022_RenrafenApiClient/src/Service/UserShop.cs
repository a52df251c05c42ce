/*
 * Shop record read by XmlSerializer from lower-camel-case elements such as shopCode. The members
 * are public fields rather than properties, which XmlSerializer handles the same way.
 */
using System;

namespace Renrafen.ApiClient.Service
{
    [Serializable()]
    public class UserShop
    {
        //序列
        [System.Xml.Serialization.XmlElement("id")]
        public int Id;

        //店铺
        [System.Xml.Serialization.XmlElement("shopCode")]
        public string ShopCode;

        [System.Xml.Serialization.XmlElement("shopName")]
        public string ShopName;

        //平台系统序列
        [System.Xml.Serialization.XmlElement("sysId")]
        public int SysId;

        /// <summary>
        /// The key, secret and auth code members are plain strings with no initial value, so
        /// missing elements leave them null.
        /// </summary>
        [System.Xml.Serialization.XmlElement("appKey")]
        public string AppKey;

        [System.Xml.Serialization.XmlElement("appSecret")]
        public string AppSecret;

        [System.Xml.Serialization.XmlElement("awsSecret")]
        public string AwsSecret;

        [System.Xml.Serialization.XmlElement("authCode")]
        public string AuthCode;
    }
}
