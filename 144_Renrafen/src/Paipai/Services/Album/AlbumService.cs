namespace Paipai.Services.Album
{
    using Open.Paipai.Business;
    using Open.Paipai.Request;
    using Open.Paipai.Response;
    using Renrafen.ToolBox.Common;
    using Renrafen.ToolBox.DbEntity;
    using App.Startup;
    using App.ShopDao;


    /// <summary>
    /// The Paipai album service implementation.
    /// </summary>
    internal class AlbumService : PaipaiAlbumApi.IPaipaiAlbumService, IServiceBase
    {
        /// <summary>
        /// The shop record supplies only the token here; album requests get no seller number filled
        /// in.
        /// </summary>
        private IShopBaseDataDao shopDao;

        /// <summary>
        /// The constructor.
        /// </summary>
        /// <param name="shopDao">The shop dao.</param>
        public AlbumService(IShopBaseDataDao shopDao)
        {
            // Runs before any SDK call, as in the other services.
            StartupHook.Initialize();
            this.shopDao = shopDao;
        }

        /// <summary>
        /// 上传拍拍相册图片
        /// </summary>
        /// <param name="request">The request.</param>
        /// <param name="shopId">The shop id.</param>
        /// <returns></returns>
        public UploadPaiPaiAlbumImageResponse UploadPicture(UploadPaiPaiAlbumImageRequest request, int shopId)
        {
            // The shop is read only to obtain its token; the request is sent exactly as the caller
            // built it.
            Sys_shop shop = shopDao.GetShopById(shopId);
            Album album = new Album();
            return album.UploadPaiPaiAlbumImage(
            request,
            PaiPaiTokens.ShopTokenCache.GetToken(shop));
        }

        /// <summary>
        /// 创建拍拍相册文件夹
        /// </summary>
        /// <param name="request">The request.</param>
        /// <param name="shopId">The shop id.</param>
        /// <returns></returns>
        public CreatePaiPaiAlbumDirResponse CreatePaiPaiAlbumDir(CreatePaiPaiAlbumDirRequest request, int shopId)
        {
            // Creates the folder with the shop's token; the caller's request is not changed.
            Sys_shop shop = shopDao.GetShopById(shopId);
            Album album = new Album();

            return album.CreatePaiPaiAlbumDir(
           request,
           PaiPaiTokens.ShopTokenCache.GetToken(shop));
        }

        /// <summary>
        /// 获取文件夹内图片个数
        /// </summary>
        /// <param name="request">The request.</param>
        /// <param name="shopId">The shop id.</param>
        /// <returns></returns>
        public GetAlbumNumByPathResponse GetAlbumNumByPath(GetAlbumNumByPathRequest request, int shopId)
        {
            // Only the token comes from the shop; the path and the other fields are the caller's.
            Sys_shop shop = shopDao.GetShopById(shopId);
            Album album = new Album();

            return album.GetAlbumNumByPath(
           request,
           PaiPaiTokens.ShopTokenCache.GetToken(shop));
        }

        /// <summary>
        /// 获取文件夹内图片信息
        /// </summary>
        /// <param name="request">The request.</param>
        /// <param name="shopId">The shop id.</param>
        /// <returns></returns>
        public GetPaiPaiALbumInfoResponse GetPaiPaiALbumInfo(GetPaiPaiALbumInfoRequest request, int shopId)
        {
            // Only the token comes from the shop; the request is passed on unchanged.
            Sys_shop shop = shopDao.GetShopById(shopId);
            Album album = new Album();

            return album.GetPaiPaiALbumInfo(
           request,
           PaiPaiTokens.ShopTokenCache.GetToken(shop));
        }
    }
}
