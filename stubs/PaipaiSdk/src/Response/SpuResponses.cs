// Stand-in for the Paipai open-platform SDK (Open.Paipai.Response): the SPU (standard product) calls' replies.
using System.Collections.Generic;

namespace Open.Paipai.Response
{
    /// <summary>
    /// A standard product as the store keeps it (spu/&lt;spuId&gt;.json).
    /// </summary>
    public class SpuInfo
    {
        public string SpuId { get; set; }

        public string SpuName { get; set; }

        public long ClassId { get; set; }

        public string Attr { get; set; }
    }

    public class GetSpuResponse : PaiPaiResponse
    {
        public SpuInfo Spu { get; set; }
    }

    public class FindSpuListBySpuInfoResponse : PaiPaiResponse
    {
        public List<SpuInfo> SpuList { get; set; }
    }
}
