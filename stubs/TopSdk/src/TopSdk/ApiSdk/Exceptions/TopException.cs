// Stand-in for the Taobao TOP SDK: the exception the client throws when it cannot get an answer
// (here: when the local store folder cannot be read or written).
using System;

namespace TopSdk.ApiSdk.Exceptions
{
    [Serializable]
    public class TopException : Exception
    {
        public TopException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
