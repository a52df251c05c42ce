// Stand-in for the Paipai open-platform SDK (Open.Paipai.Business): the SPU (standard product) calls, answered from the local store.
using System;
using System.Linq;
using Open.Paipai.Request;
using Open.Paipai.Response;
using Open.Paipai.Tool;
using Open.Paipai.Util;

namespace Open.Paipai.Business
{
    /// <summary>
    /// Standard products, read from spu/&lt;spuId&gt;.json. These are public: any token will do.
    /// </summary>
    public class Spu
    {
        public GetSpuResponse GetSpu(GetSpuRequest request, PaiPaiToken token)
        {
            GetSpuResponse response = new GetSpuResponse();
            lock (PaipaiStore.SyncRoot)
            {
                if (request == null || !JsonFile.IsSafeName(request.SpuId))
                {
                    return ResponseTool.Fail(response, ResponseTool.ParamError, "SpuId不能为空");
                }
                SpuInfo spu = JsonFile.Read<SpuInfo>(PaipaiStore.PathOf("spu", request.SpuId + ".json"));
                if (spu == null)
                {
                    return ResponseTool.Fail(response, ResponseTool.NotFound, "SPU不存在：" + request.SpuId);
                }
                response.Spu = spu;
                return ResponseTool.Done(response);
            }
        }

        public FindSpuListBySpuInfoResponse FindSpuListBySpuInfo(FindSpuListBySpuInfoRequest request, PaiPaiToken token)
        {
            FindSpuListBySpuInfoResponse response = new FindSpuListBySpuInfoResponse();
            lock (PaipaiStore.SyncRoot)
            {
                if (request == null)
                {
                    return ResponseTool.Fail(response, ResponseTool.ParamError, "request不能为空");
                }
                response.SpuList = JsonFile.ReadAll<SpuInfo>(PaipaiStore.PathOf("spu")).Where(s =>
                    (!request.ClassId.HasValue || s.ClassId == request.ClassId.Value)
                    && (string.IsNullOrEmpty(request.SpuName) || (s.SpuName ?? string.Empty).IndexOf(request.SpuName, StringComparison.OrdinalIgnoreCase) >= 0)).ToList();
                return ResponseTool.Done(response);
            }
        }
    }
}
