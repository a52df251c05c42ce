// Stand-in for the maker's own server: the sign-in operations of its Sop service
// (Renrafen.Sop.Login.*) that the toolbox's login window and start send. A plain stand-in: any
// account of data/users.json with its password.
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json.Linq;

namespace VendorServer
{
    /// <summary>
    /// Login (UserName, Password) and LoginSafe (UserName, Sequence: a login sequence of that
    /// account, or the MD5 of its password) answer 022's LoginResponse with a login Sequence;
    /// GetLoginInfo (Sequence) answers the same for a signed-in caller; IsActive (UserName,
    /// Sequence) tells whether the sequence is a login of that account. The platforms' app keys
    /// of the reply are the account's own (e.g. AliAppKey, AliAppSecret in users.json), else empty.
    /// </summary>
    public class LoginHandler : SopArea
    {
        private readonly Accounts _accounts;

        public LoginHandler(Accounts accounts)
        {
            this._accounts = accounts;
        }

        public override bool Answers(string op)
        {
            return op.StartsWith("Renrafen.Sop.Login.", StringComparison.Ordinal);
        }

        public override JObject Answer(string op, Dictionary<string, string> fields)
        {
            string userName = Field(fields, "UserName");
            string sequence = Field(fields, "Sequence");
            JObject user;
            switch (op)
            {
                case "Renrafen.Sop.Login.Login":
                    user = string.IsNullOrEmpty(userName) ? null : this._accounts.Find(userName);
                    if (user == null || (string)user["Password"] != Field(fields, "Password"))
                    {
                        return Error(20, "用户名或密码错误");
                    }
                    return LoginReply(user, this._accounts.NewSequence((string)user["UserName"]));
                case "Renrafen.Sop.Login.LoginSafe":
                    user = string.IsNullOrEmpty(userName) ? null : this._accounts.Find(userName);
                    if (user != null && string.Equals(this._accounts.UserOf(sequence), (string)user["UserName"], StringComparison.OrdinalIgnoreCase))
                    {
                        return LoginReply(user, sequence);
                    }
                    if (user != null && string.Equals(Md5((string)user["Password"]), sequence, StringComparison.OrdinalIgnoreCase))
                    {
                        return LoginReply(user, this._accounts.NewSequence((string)user["UserName"]));
                    }
                    return Error(20, "用户名或安全码错误");
                case "Renrafen.Sop.Login.GetLoginInfo":
                    userName = this._accounts.UserOf(sequence);
                    return userName == null ? NotLoggedIn() : LoginReply(this._accounts.Find(userName), sequence);
                case "Renrafen.Sop.Login.IsActive":
                    JObject reply = Ok();
                    reply["IsActive"] = userName != null && string.Equals(this._accounts.UserOf(sequence), userName, StringComparison.OrdinalIgnoreCase);
                    return reply;
                default:
                    return Error(22, "Invalid method: " + op);
            }
        }

        /// <summary>
        /// 022's LoginResponse: the account's own data and the login sequence.
        /// </summary>
        private static JObject LoginReply(JObject user, string sequence)
        {
            JObject reply = Ok();
            reply["UserName"] = user["UserName"];
            reply["RealName"] = user["RealName"];
            reply["UserLevel"] = user["UserLevel"];
            reply["UsefulLife"] = user["UsefulLife"];
            reply["Sequence"] = sequence;
            foreach (string key in new string[] { "Key", "IV", "PpAppId", "PpSpId", "PpSeckey", "TbAppKey", "TbAppSecret", "YpAppKey",
                "YpAppSecret", "AliAppKey", "AliAppSecret", "QQAppOAuthID", "QQSecretOAuthKey" })
            {
                reply[key] = (string)user[key] ?? string.Empty;
            }
            return reply;
        }

        private static string Md5(string text)
        {
            using (MD5 md5 = MD5.Create())
            {
                return BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(text ?? string.Empty))).Replace("-", string.Empty);
            }
        }
    }
}
