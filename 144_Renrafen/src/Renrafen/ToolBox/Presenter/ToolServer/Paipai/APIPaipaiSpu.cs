/*
 * Passes Paipai SPU lookups, a single fetch and a search by SPU details, straight to the injected
 * SPU service. Each call returns the service's response unchanged and adds no checks.
 */
using Open.Paipai.Request;
using Open.Paipai.Response;
using Renrafen.ToolBox.IService.ToolServer.Paipai;
using Renrafen.ToolBox.Tool;

namespace Renrafen.ToolBox.Presenter.ToolServer.Paipai
{
    /// <summary>
    /// 拍拍Api操作Spu相关接口
    /// </summary>
    class APIPaipaiSpu : IAPIPaipaiSpu
    {
        IAPIPaipaiSpuService _service = null;
        public APIPaipaiSpu(IAPIPaipaiSpuService service)
        {
            _service = service;
        }

        public GetSpuResponse GetSpu(GetSpuRequest request)
        {
            return _service.GetSpu(request);
        }
        public FindSpuListBySpuInfoResponse FindSpuListBySpuInfo(FindSpuListBySpuInfoRequest request)
        {
            return _service.FindSpuListBySpuInfo(request);
        }

    }
}
