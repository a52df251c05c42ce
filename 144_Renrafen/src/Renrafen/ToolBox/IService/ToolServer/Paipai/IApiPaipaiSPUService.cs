/*
 * Declares two SPU calls, one fetch and one search by SPU info, which take no shopId, unlike most
 * Paipai calls here.
 */
using Renrafen.ToolBox.Common;
using Open.Paipai.Response;
using Open.Paipai.Request;

namespace Renrafen.ToolBox.IService.ToolServer.Paipai
{
    interface IAPIPaipaiSpuService : IServiceBase
    {
        GetSpuResponse GetSpu(GetSpuRequest request);

        FindSpuListBySpuInfoResponse FindSpuListBySpuInfo(FindSpuListBySpuInfoRequest request);
    }
}
