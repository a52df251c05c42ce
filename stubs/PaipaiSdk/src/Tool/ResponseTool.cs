// Stand-in for the Paipai open-platform SDK (Open.Paipai.Tool): error replies and the seller's token check.
using System;
using Newtonsoft.Json;
using Open.Paipai.Request;
using Open.Paipai.Response;
using Open.Paipai.Util;

namespace Open.Paipai.Tool
{
    /// <summary>
    /// Finishes replies and checks that a seller call carries that seller's token.
    /// </summary>
    internal static class ResponseTool
    {
        /// <summary>
        /// 参数错误: a value the call needs is missing or wrong.
        /// </summary>
        public const string ParamError = "1001";

        /// <summary>
        /// 数据不存在: the store holds no such record for this seller.
        /// </summary>
        public const string NotFound = "1404";

        /// <summary>
        /// 已存在: the record to create is already there.
        /// </summary>
        public const string AlreadyExists = "1409";

        /// <summary>
        /// AccessToken 无效 (the code the shop check reads as an invalid AccessToken).
        /// </summary>
        public const string InvalidToken = "1251";

        /// <summary>
        /// 目录不存在 (the code the album readers treat as a missing folder).
        /// </summary>
        public const string DirNotFound = "105";

        /// <summary>
        /// Marks the reply as successful and fills Body with it.
        /// </summary>
        public static T Done<T>(T response) where T : PaiPaiResponse
        {
            response.IsError = false;
            response.ErrCode = "0";
            response.ErrMsg = string.Empty;
            response.Body = JsonConvert.SerializeObject(response);
            return response;
        }

        /// <summary>
        /// Marks the reply as failed.
        /// </summary>
        public static T Fail<T>(T response, string errCode, string errMsg) where T : PaiPaiResponse
        {
            response.IsError = true;
            response.ErrCode = errCode;
            response.ErrMsg = errMsg;
            response.Body = JsonConvert.SerializeObject(new { errorCode = errCode, errorMessage = errMsg });
            return response;
        }

        /// <summary>
        /// True when the token is the one the store keeps for its user and, when a seller number
        /// is given, belongs to that seller; otherwise the reply is marked failed.
        /// </summary>
        public static bool CheckSeller(PaiPaiResponse response, PaiPaiToken token, long? sellerUin)
        {
            if (token == null || token.Uin <= 0 || string.IsNullOrEmpty(token.Token))
            {
                Fail(response, InvalidToken, "AccessToken无效");
                return false;
            }
            UserRecord user = JsonFile.Read<UserRecord>(PaipaiStore.PathOf("users", token.Uin + ".json"));
            if (user == null || !string.Equals(user.Token, token.Token, StringComparison.Ordinal))
            {
                Fail(response, InvalidToken, "AccessToken无效");
                return false;
            }
            if (sellerUin.HasValue && sellerUin.Value != token.Uin)
            {
                Fail(response, ParamError, "SellerUin与授权的用户不一致");
                return false;
            }
            return true;
        }
    }
}
