/*
 * Forwards picture-album operations behind Renrafen.ToolBox.Tool.IAPIPaipaiPicture to a
 * PaipaiAlbumApi.IPaipaiAlbumService received in the constructor. Each of the four methods passes
 * its request and shop id straight through and returns the inner result as is. The only shared
 * state is that one service reference, so every call depends on the constructor having been given
 * a non-null service.
 */
namespace PaipaiPictures
{
    internal class PaipaiPictureService : Renrafen.ToolBox.Tool.IAPIPaipaiPicture
    {
        private PaipaiAlbumApi.IPaipaiAlbumService albumService;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public PaipaiPictureService(PaipaiAlbumApi.IPaipaiAlbumService service)
        {
            this.albumService = null;
            this.albumService = service;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Open.Paipai.Response.UploadPaiPaiAlbumImageResponse UploadPicture(Open.Paipai.Request.UploadPaiPaiAlbumImageRequest request, int shopId)
        {
            // This maps onto the inner UploadPicture with the same arguments. Nothing about the
            // image or the target album is inspected here.
            return this.albumService.UploadPicture(request, shopId);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Open.Paipai.Response.CreatePaiPaiAlbumDirResponse CreatePaiPaiAlbumDir(Open.Paipai.Request.CreatePaiPaiAlbumDirRequest request, int shopId)
        {
            // Creating a directory and the two album queries below are independent calls, and no
            // result from one is kept for another.
            return this.albumService.CreatePaiPaiAlbumDir(request, shopId);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Open.Paipai.Response.GetAlbumNumByPathResponse GetAlbumNumByPath(Open.Paipai.Request.GetAlbumNumByPathRequest request, int shopId)
        {
            return this.albumService.GetAlbumNumByPath(request, shopId);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Open.Paipai.Response.GetPaiPaiALbumInfoResponse GetPaiPaiALbumInfo(Open.Paipai.Request.GetPaiPaiALbumInfoRequest request, int shopId)
        {
            return this.albumService.GetPaiPaiALbumInfo(request, shopId);
        }
    }
}
