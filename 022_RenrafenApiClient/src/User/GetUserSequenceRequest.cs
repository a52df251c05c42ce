/*
 * Asks the server for a user's login sequence on an administrator's behalf. It sends the manager's
 * user name and password together with the target user name, and the Op set in the constructor
 * selects the server operation.
 */
using System.Xml.Serialization;
using Renrafen.ApiClient.User;

namespace Renrafen.ApiClient.User
{
    public class GetUserSequenceRequest : BaseRequest<GetUserSequenceResponse>
    {
        /// <summary>
        /// 管理员账户密码
        /// </summary>
        [RequestStringField("managerUserPwd", true)]
        public string ManagerUserPwd { get; set; }

        /// <summary>
        /// 管理员账户
        /// </summary>
        [RequestStringField("managerUserName", true)]
        public string ManagerUserName { get; set; }

        /// <summary>
        /// 用户名
        /// </summary>
        [RequestStringField("userName", true)]
        public string UserName { get; set; }
        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="domainName"></param>
        public GetUserSequenceRequest(string domainName)
            : base(domainName)
        {
            Op = "Renrafen.Sop.User.GetUserSequence";
        }
    }
}
