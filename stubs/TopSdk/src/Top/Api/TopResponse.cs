// Stand-in for the Taobao TOP SDK: the base of every response.
using System;
using Newtonsoft.Json;

namespace Top.Api
{
    /// <summary>
    /// The error fields every answer may carry, and the answer's JSON text.
    /// </summary>
    [Serializable]
    public abstract class TopResponse
    {
        [JsonProperty("code")]
        public string ErrCode { get; set; }

        [JsonProperty("msg")]
        public string ErrMsg { get; set; }

        [JsonProperty("sub_code")]
        public string SubErrCode { get; set; }

        [JsonProperty("sub_msg")]
        public string SubErrMsg { get; set; }

        /// <summary>
        /// The whole answer as JSON text.
        /// </summary>
        [JsonIgnore]
        public string Body { get; set; }

        /// <summary>
        /// True when the answer is an error (it has an error code or a sub error code).
        /// </summary>
        [JsonIgnore]
        public bool IsError
        {
            get { return !string.IsNullOrEmpty(this.ErrCode) || !string.IsNullOrEmpty(this.SubErrCode); }
        }
    }
}
