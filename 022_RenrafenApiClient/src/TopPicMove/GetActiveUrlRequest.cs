/*
 * Posts a password, user names and deadlines to a handler path set in the constructor; all three
 * are plain strings under their own field names.
 */
namespace Renrafen.ApiClient.TopPicMove
{
    public class GetActiveUrlRequest : BaseRequestForPost
    {

        public GetActiveUrlRequest(string domainName)
            : base(domainName)
        {
            // Assigned after the base has taken the domain name, so it overrides any path the base
            // sets.
            this.RequestPath = "Handlers/GetActiveUrlHandler.ashx";
        }

        [RequestStringField("sszgpassword")]
        public string Sszgpassword { get; set; }

        [RequestStringField("userNames")]
        public string UserNames { get; set; }

        [RequestStringField("deadLines")]
        public string DeadLines { get; set; }
    }
}
