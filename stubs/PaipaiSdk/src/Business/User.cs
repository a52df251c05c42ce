// Stand-in for the Paipai open-platform SDK (Open.Paipai.Business): the user calls, answered from the local store.
using System.Collections.Generic;
using Open.Paipai.Request;
using Open.Paipai.Response;
using Open.Paipai.Tool;
using Open.Paipai.Util;

namespace Open.Paipai.Business
{
    /// <summary>
    /// Paipai users, read from users/&lt;uin&gt;.json.
    /// </summary>
    public class User
    {
        /// <summary>
        /// 用户信息: whether the QQ number is a Paipai user; any token will do.
        /// </summary>
        public GetUserInfoResponse GetUserInfo(GetUserInfoRequest request, PaiPaiToken token)
        {
            GetUserInfoResponse response = new GetUserInfoResponse();
            lock (PaipaiStore.SyncRoot)
            {
                long uin;
                if (request == null || !long.TryParse(request.Uin, out uin) || uin <= 0)
                {
                    return ResponseTool.Fail(response, ResponseTool.ParamError, "Uin必须是QQ号");
                }
                UserRecord user = JsonFile.Read<UserRecord>(PaipaiStore.PathOf("users", uin + ".json"));
                if (user == null)
                {
                    return ResponseTool.Fail(response, ResponseTool.NotFound, "用户不存在：" + uin);
                }
                response.Uin = user.Uin;
                response.Nick = user.Nick;
                return ResponseTool.Done(response);
            }
        }

        /// <summary>
        /// 用户详细信息: the user's details, for that user's own token only.
        /// </summary>
        public GetUserDetailInfoResponse GetUserDetailInfo(GetUserDetailInfoRequest request, PaiPaiToken token)
        {
            GetUserDetailInfoResponse response = new GetUserDetailInfoResponse();
            lock (PaipaiStore.SyncRoot)
            {
                long uin;
                if (request == null || !long.TryParse(request.Uin, out uin) || uin <= 0)
                {
                    return ResponseTool.Fail(response, ResponseTool.ParamError, "Uin必须是QQ号");
                }
                if (!ResponseTool.CheckSeller(response, token, uin))
                {
                    return response;
                }
                UserRecord user = JsonFile.Read<UserRecord>(PaipaiStore.PathOf("users", uin + ".json"));
                response.Uin = user.Uin;
                response.Nick = user.Nick;
                return ResponseTool.Done(response);
            }
        }

        /// <summary>
        /// 收货地址: the token's user's receiver addresses.
        /// </summary>
        public ReceiverAddressListResponse GetReceiverAddressList(ReceiverAddressListRequest request, PaiPaiToken token)
        {
            ReceiverAddressListResponse response = new ReceiverAddressListResponse();
            lock (PaipaiStore.SyncRoot)
            {
                if (!ResponseTool.CheckSeller(response, token, null))
                {
                    return response;
                }
                UserRecord user = JsonFile.Read<UserRecord>(PaipaiStore.PathOf("users", token.Uin + ".json"));
                response.AddressList = user.ReceiverAddressList ?? new List<ReceiverAddress>();
                return ResponseTool.Done(response);
            }
        }
    }
}
