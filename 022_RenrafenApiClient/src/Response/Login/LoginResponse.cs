using System;
using System.Xml.Serialization;
using Renrafen.CommonUtil;

namespace Renrafen.ApiClient.Response.Login
{
    /// <summary>
    /// Sequence is the value that later requests send as their sequence field. The remaining fields
    /// are per-platform app keys and secrets, carried as plain strings. An absent UsefulLife
    /// element leaves DateTime.MinValue, and an absent UserLevel leaves 0.
    /// </summary>
    [Serializable]
    /// <summary>
    /// 登录响应
    /// </summary>
    public class LoginResponse : BaseResponseForSop
    {
      
        /// <summary>
        /// 用户账户
        /// </summary>
        [XmlElement("UserName")]
        public string UserName { get; set; }

        /// <summary>
        /// 用户名称
        /// </summary>
        [XmlElement("RealName")]
        public string RealName { get; set; }

        /// <summary>
        /// 用户等级
        /// </summary>
        [XmlElement("UserLevel")]
        public int UserLevel { get; set; }

        /// <summary>
        /// 有效期
        /// </summary>
        [XmlElement("UsefulLife")]
        public DateTime UsefulLife { get; set; }

        /// <summary>
        /// 验证用户
        /// </summary>
        [XmlElement("Sequence")]
        public string Sequence { get; set; }

        /// <summary>
        /// Key and IV are kept as the raw strings received; nothing here converts them.
        /// </summary>
        [XmlElement("Key")]
        public string Key { get; set; }

        [XmlElement("IV")]
        public string IV { get; set; }

        /// <summary>
        /// 拍拍开放平台应用分配的账号
        /// </summary>
        [XmlElement("PpAppId")]
        public string PpAppId { get; set; }
        
        /// <summary>
        /// 拍拍开放平台分配给服务商的ID
        /// </summary>
        [XmlElement("PpSpId")]
        public string PpSpId { get; set; }

        /// <summary>
        /// 拍拍开放平台服务器应用的密钥，该字段非常重要，请妥善保管。
        /// </summary>
        [XmlElement("PpSeckey")]
        public string PpSeckey { get; set; }

        /// <summary>
        /// 淘宝AppKey
        /// </summary>
        [XmlElement("TbAppKey")]
        public string TbAppKey { get; set; }

        /// <summary>
        /// 淘宝AppSecret
        /// </summary>
        [XmlElement("TbAppSecret")]
        public string TbAppSecret { get; set; }

        /// <summary>
        /// 有啊应用标识
        /// </summary>
        [XmlElement("YpAppKey")]
        public string YpAppKey { get; set; }

        /// <summary>
        /// 应用安全码（开放平台生成的密钥，安全性和保密性高）
        /// </summary>
        [XmlElement("YpAppSecret")]
        public string YpAppSecret { get; set; }

        /// <summary>
        /// 阿里AppKey
        /// </summary>
        [XmlElement("AliAppKey")]
        public string AliAppKey { get; set; }

        /// <summary>
        /// 阿里AppSecret
        /// </summary>
        [XmlElement("AliAppSecret")]
        public string AliAppSecret { get; set; }

        /// <summary>
        /// 申请到的appid
        /// </summary>
        [XmlElement("QQAppOAuthID")]
        public string QQAppOAuthID { get; set; }

        /// <summary>
        /// 创建应用时，系统分配的App Key
        /// </summary>
        [XmlElement("QQSecretOAuthKey")]
        public string QQSecretOAuthKey { get; set; }
    }
}
