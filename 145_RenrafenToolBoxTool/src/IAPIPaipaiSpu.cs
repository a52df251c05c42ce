/*
 * Declares Paipai SPU lookups by request alone, for one SPU or a list found by SPU info.
 */
using Open.Paipai.Request;
using Open.Paipai.Response;

namespace Renrafen.ToolBox.Tool
{
    public interface IAPIPaipaiSpu
    {
        GetSpuResponse GetSpu(GetSpuRequest request);

        FindSpuListBySpuInfoResponse FindSpuListBySpuInfo(FindSpuListBySpuInfoRequest request);
    }
}
