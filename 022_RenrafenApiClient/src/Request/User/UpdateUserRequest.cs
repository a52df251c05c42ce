/*
 * Request for the User.Update operation, typed to UpdateUserResponse, carrying the authorization
 * sequence and the user's name, password, real name, level, expiry and two status flags. Every
 * property, including the int and DateTime ones, carries RequestStringField with its own name as
 * key and true as the second argument.
 */
using System;
using Renrafen.ApiClient.Response;
using Renrafen.ApiClient.Response.User;
using Renrafen.CommonUtil;

namespace Renrafen.ApiClient.Request.User
{
    /// <summary>
    /// 修改用户
    /// </summary>
    public class UpdateUserRequest : BaseRequest<UpdateUserResponse>
    {
        /// <summary>
        /// 授权码
        /// </summary>
        [RequestStringField("Sequence", true)]
        public string Sequence { get; set; }

        /// <summary>
        /// 用户名
        /// </summary>
        [RequestStringField("UserName", true)]
        public string UserName { get; set; }

        /// <summary>
        /// 密码
        /// </summary>
        [RequestStringField("UserPwd", true)]
        public string UserPwd { get; set; }

        /// <summary>
        /// 真实姓名
        /// </summary>
        [RequestStringField("RealName", true)]
        public string RealName { get; set; }

        /// <summary>
        /// 用户角色
        /// </summary>
        [RequestStringField("UserLevel", true)]
        public int UserLevel { get; set; }

        /// <summary>
        /// 使用期限
        /// </summary>
        [RequestStringField("UsefulLife", true)]
        public DateTime UsefulLife { get; set; }

        /// <summary>
        /// 删除状态
        /// </summary>
        [RequestStringField("IsDel", true)]
        public int IsDel { get; set; }

        /// <summary>
        /// 是否为发布用户
        /// </summary>
        [RequestStringField("IsPub", true)]
        public int IsPub { get; set; }

        /// <summary>
        /// Unassigned properties keep their type defaults, so a request built without setting them
        /// holds 0 for UserLevel, IsDel and IsPub, DateTime.MinValue for UsefulLife and null for
        /// the strings.
        /// </summary>
        public UpdateUserRequest(string domainName)
            : base(domainName)
        {
            this.Op = "Renrafen.Sop.User.Update";
        }
    }
}
