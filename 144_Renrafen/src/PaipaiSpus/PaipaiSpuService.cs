/*
 * Serves SPU lookups for Renrafen.ToolBox.Tool.IAPIPaipaiSpu by passing each request straight to a
 * SpuServices.ISpuService held from construction. It fetches either one SPU or a list matched from
 * SPU information.
 */
namespace PaipaiSpus
{
    internal class PaipaiSpuService : Renrafen.ToolBox.Tool.IAPIPaipaiSpu
    {
        private SpuServices.ISpuService spuService;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public PaipaiSpuService(SpuServices.ISpuService service)
        {
            this.spuService = null;
            this.spuService = service;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Open.Paipai.Response.GetSpuResponse GetSpu(Open.Paipai.Request.GetSpuRequest request)
        {
            return this.spuService.GetSpu(request);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Open.Paipai.Response.FindSpuListBySpuInfoResponse FindSpuListBySpuInfo(Open.Paipai.Request.FindSpuListBySpuInfoRequest request)
        {
            // Results, including any null or empty response from the inner service, are returned
            // without change.
            return this.spuService.FindSpuListBySpuInfo(request);
        }
    }
}
