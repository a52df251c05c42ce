// Stand-in for the Paipai open-platform SDK (Open.Paipai.Request): the user calls' requests.
namespace Open.Paipai.Request
{
    /// <summary>
    /// Whether the QQ number is a Paipai user; needs no AccessToken.
    /// </summary>
    public class GetUserInfoRequest
    {
        public GetUserInfoRequest(string uin)
        {
            this.Uin = uin;
        }

        public string Uin { get; set; }
    }

    /// <summary>
    /// The user's details; the token must be that user's.
    /// </summary>
    public class GetUserDetailInfoRequest
    {
        public GetUserDetailInfoRequest(string uin)
        {
            this.Uin = uin;
        }

        public string Uin { get; set; }
    }

    /// <summary>
    /// The receiver addresses of the token's user.
    /// </summary>
    public class ReceiverAddressListRequest
    {
    }
}
