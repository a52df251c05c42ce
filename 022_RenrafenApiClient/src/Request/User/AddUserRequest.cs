/*
 * Request that adds a user through BaseRequest and reads the reply as AddUserResponse. It carries
 * a check sequence, login name, password, real name, level, validity date and two flags. Level and
 * flags are ints, and the validity is a DateTime, so these values are typed rather than
 * pre-formatted text.
 */
using System;
using System.Xml.Serialization;
using Renrafen.ApiClient.Response.User;

namespace Renrafen.ApiClient.Request.User
{
    /// <summary>
    /// 添加用户
    /// </summary>
    public class AddUserRequest : BaseRequest<AddUserResponse>
    {

        /// <summary>
        /// 校验当前帐号与密码组合
        /// </summary>
        [RequestStringField("Sequence", true)]
        public string Sequence { get; set; }



        /// <summary>
        /// 用户名（登陆名）
        /// </summary>
        [RequestStringField("UserName", true)]
        public string UserName { get; set; }

        /// <summary>
        /// 用户密码
        /// </summary>
        [RequestStringField("UserPwd", true)]
        public string UserPwd { get; set; }

        /// <summary>
        /// 真实姓名
        /// </summary>
        [RequestStringField("RealName", true)]
        public string RealName { get; set; }

        /// <summary>
        /// 用户等级
        /// </summary>
        [RequestStringField("UserLevel", true)]
        public int UserLevel { get; set; }

        /// <summary>
        /// 有效期
        /// </summary>
        [RequestStringField("UsefulLife", true)]
        public DateTime UsefulLife { get; set; }

        /// <summary>
        /// 是否删除
        /// </summary>
        [RequestStringField("IsDel", true)]
        public int IsDel { get; set; }

        /// <summary>
        /// 前台发布用户
        /// </summary>
        [RequestStringField("IsPub", true)]
        public int IsPub { get; set; }


        /// <summary>
        /// Any field left unset keeps its default: ints stay 0, strings stay null, and UsefulLife
        /// stays DateTime.MinValue.
        /// </summary>
        public AddUserRequest(string domainName)
            : base(domainName)
        {
            // The constructor only forwards the domain name and fixes Op.
            Op = "Renrafen.Sop.User.Add";
        }

    }

}
