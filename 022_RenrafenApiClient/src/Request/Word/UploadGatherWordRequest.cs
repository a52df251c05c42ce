/*
 * Sends a gathered word together with a system id through the get-request base; Name and SysId are
 * both marked with the true flag, and the constructor sets the operation name.
 */
using Renrafen.ApiClient.Response.Word;

namespace Renrafen.ApiClient.Request.Word
{
    public class UploadGatherWordRequest : BaseGetRequest<UploadGatherWordResponse>
    {
        [RequestStringField("Name", true)]
        public string Name { get; set; }

        [RequestStringField("sysId", true)]
        public int SysId { get; set; }

        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="domainName">域名</param>
        public UploadGatherWordRequest(string domainName)
            : base(domainName)
        {
            this.Op = "Renrafen.Sop.Word.UploadGatherWord";
        }
    }
}
