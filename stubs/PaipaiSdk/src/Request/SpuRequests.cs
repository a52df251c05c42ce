// Stand-in for the Paipai open-platform SDK (Open.Paipai.Request): the SPU (standard product) calls' requests.
namespace Open.Paipai.Request
{
    public class GetSpuRequest
    {
        public string SpuId { get; set; }
    }

    /// <summary>
    /// The SPUs of a class whose names hold SpuName; a value left empty does not filter.
    /// </summary>
    public class FindSpuListBySpuInfoRequest
    {
        public long? ClassId { get; set; }

        public string SpuName { get; set; }
    }
}
