/*
 * Defines the classes that XML and text replies are deserialized into. One group holds a user
 * record wrapped in a result element; the other holds a status reply with code, message and a
 * nested data object. Only the wrapper's result property carries an XmlSerializer attribute. Every
 * other property is matched by its own name.
 */
using System;
using System.Xml.Serialization;

namespace Renrafen.Tool.ComModule.Upload.ViewEntity
{
    #region 淘宝旗舰版（猫超版）返回
    /// <summary>
    /// Wrapper whose root content is the single user record.
    /// </summary>
    public class TaoBaoUserInfoViewEntity
    {
        /// <summary>
        /// Binds the XML element named "result", lower case, to this property, so the reply's
        /// element name must match exactly.
        /// </summary>
        [XmlElement("result")]
        public UserInfo result { get; set; }
    }
    /// <summary>
    /// 淘宝旗舰版信息反序列化实体
    /// </summary>
    public class UserInfo
    {
        /// <summary>
        /// 用户编号
        /// </summary>
        public int Id { get; set; }
        public string Account { get; set; }
        public string Taobaouserid { get; set; }
        public string Subaccount { get; set; }
        /// <summary>
        /// 子账户编号
        /// </summary>
        public string Subtaobaouserid { get; set; }
        /// <summary>
        /// 网店名称
        /// </summary>
        public string Shopname { get; set; } 

        /// <summary>
        /// 网店地址
        /// </summary>
        public string Shopurl { get; set; }
        /// <summary>
        /// 卖家类型
        /// </summary>
        public string Sellertype { get; set; }
        /// <summary>
        /// 卖家信用等级
        /// </summary>
        public int Creditlevel { get; set; }
        /// <summary>
        /// 卖家信用积分
        /// </summary>
        public int Creditscore { get; set; }
        /// <summary>
        /// 总计评价数量
        /// </summary>
        public int Totalratenum  { get; set; }
        /// <summary>
        /// 正面评价数量
        /// </summary>
        public int Goodratenum { get; set; }
        public string Authcode { get; set; }
        public int Expiresin { get; set; }
        /// <summary>
        /// 刷新令牌
        /// </summary>
        public string Refreshtoken { get; set; }
        public int Reexpiresin { get; set; }
        public bool Tokenexpired { get; set; }
        public int R1expiresin { get; set; }
        /// <summary>
        /// Each DateTime here stays at DateTime.MinValue when the element is absent, because only
        /// an element that is present sets its property.
        /// </summary>
        public DateTime R1expirestime { get; set; }
        public int R2expiresin { get; set; }
        public DateTime R2expirestime { get; set; }
        public int W1expiresin { get; set; }
        public DateTime W1expirestime { get; set; }
        public int W2expiresin { get; set; }
        public DateTime W2expirestime { get; set; }
        public int Visionno { get; set; }
        public string Subscribecode { get; set; }
        public bool Trial { get; set; }
        public DateTime Begindate { get; set; }
        public DateTime Enddate { get; set; }
        public bool Expired { get; set; }
        public DateTime Created { get; set; }
        public DateTime Lastdownloaditemtime { get; set; }
        public DateTime Tokenrefleshtime { get; set; }
        public int Tableid { get; set; }
        public long Piccategoryid { get; set; }
        public long Copypiccategoryid { get; set; }
        public DateTime Modifytime { get; set; }
        public int Usertype { get; set; }
        public bool Ispicspacefull { get; set; }
        public int Maxcount { get; set; }
        public int Copyedcount { get; set; }
        public bool Dontautoaddshopsort { get; set; }
        public bool ReceiveNotifyMessage { get; set; }
        public bool NoAddItemPermission { get; set; }
        public int Copingcount { get; set; }
        public bool Enablecopy { get; set; }
        public bool IsDel { get; set; }
        public int CurrentYear { get; set; }
        public int CurrentMonth { get; set; }
        public int UseCount { get; set; }
    }

    #endregion

    #region  淘宝图片回收站信息反序列化
    /// <summary>
    /// 收站信息反序列化实体
    /// </summary>
    public class TBShieldChkInfoEntity
    {
        /// <summary>
        /// Result状态 成功 or 失败
        /// </summary>
        public string Result { get; set; }

        /// <summary>
        /// 回收站返回的状态码
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// 回收站返回的错误信息
        /// </summary>
        public string Msg { get; set; }
        public Data Data { get; set; }
    }

    /// <summary>
    /// The property names keep their underscores, so under name matching the reply's fields must be
    /// spelled the same way. All four are strings.
    /// </summary>
    public class Data
    {
        public string Protect_tfs { get; set; }
        public string Owner_id { get; set; }
        public string Flag { get; set; }
        public string Protect_id { get; set; }
    }
    #endregion
}
