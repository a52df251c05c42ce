/*
 * Request object for the NetShop user-update handler. The constructor passes the domain name to
 * BaseRequestForNetShopService and then sets RequestPath. Each user field carries a
 * RequestStringField key. All eight fields are strings, so the caller supplies level, lifetime and
 * flags already in text form.
 */
using System.Xml.Serialization;

namespace Renrafen.ApiClient.NetShop
{
    /// <summary>
    /// 更新用户
    /// </summary>
    public class UpdateUserRequest : BaseRequestForNetShopService
    {

        /// <summary>
        /// The property is named LoginSequence, but its key is "sequence".
        /// </summary>
        [RequestStringField("sequence")]
        public string LoginSequence { get; set; }

        [RequestStringField("userName")]
        public string UserName { get; set; }

        [RequestStringField("userPwd")]
        public string UserPwd { get; set; }

        [RequestStringField("realName")]
        public string RealName { get; set; }

        /// <summary>
        /// UserLevel, UsefulLife, IsDel and IsPub are plain strings here, so no number or date
        /// formatting happens in this class.
        /// </summary>
        [RequestStringField("userLevel")]
        public string UserLevel { get; set; }

        [RequestStringField("usefulLife")]
        public string UsefulLife { get; set; }

        [RequestStringField("isDel")]
        public string IsDel { get; set; }

        [RequestStringField("isPub")]
        public string IsPub { get; set; }
        public UpdateUserRequest(string domainName)
            : base(domainName)
        {
            RequestPath = "API/Service/UpdateUser.ashx";
        }
    }
}
