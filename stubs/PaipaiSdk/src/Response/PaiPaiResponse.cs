// Stand-in for the Paipai open-platform SDK (Open.Paipai.Response): the part every reply shares.
using Newtonsoft.Json;

namespace Open.Paipai.Response
{
    /// <summary>
    /// Every reply: IsError with ErrCode and ErrMsg when the call failed ("0" and "" when it
    /// succeeded), and Body, the reply as JSON text ({"errorCode":…,"errorMessage":…} for a
    /// failure).
    /// </summary>
    public class PaiPaiResponse
    {
        public bool IsError { get; set; }

        public string ErrCode { get; set; }

        public string ErrMsg { get; set; }

        [JsonIgnore]
        public string Body { get; set; }
    }
}
