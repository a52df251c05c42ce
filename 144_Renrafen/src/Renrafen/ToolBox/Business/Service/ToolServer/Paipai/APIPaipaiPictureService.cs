/*
 * Wraps the album calls of the Open.Paipai library for one shop at a time. Each method takes a
 * request and a shop id, loads that shop's record through the injected shop data DAO, builds a
 * fresh Album client, and forwards the request with the token PaiPaiTokenGetter derives from the
 * shop. No state is kept between calls except the DAO, so the methods can be called in any order.
 * The library's response object is returned as is, with no checking or translation here.
 */
using Open.Paipai;
using Open.Paipai.Business;
using Open.Paipai.Request;
using Open.Paipai.Response;
using Renrafen.ToolBox.Business.IService.ToolServer.Paipai;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Service.ToolServer.Paipai;
using Renrafen.ToolBox.IDao.ToolServer;

namespace Renrafen.ToolBox.Business.Service.ToolServer.Paipai
{
    /// <summary>
    ///拍拍图片管理API服务
    /// </summary>
    internal class APIPaipaiPictureService : IAPIPaipaiPictureService, IServiceBase
    {


        /// <summary>
        /// Set once by the constructor; every method reads it to turn a shop id into a Sys_shop
        /// record.
        /// </summary>
        private IShopDataDao _shopDataDao = null;
        public APIPaipaiPictureService(IShopDataDao shopDataDao)
        {
            _shopDataDao = shopDataDao;
        }



        /// <summary>
        /// 拍拍图片上传
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public UploadPaiPaiAlbumImageResponse UploadPicture(UploadPaiPaiAlbumImageRequest request, int shopId)
        {
            // The shop must be loaded before the token can be built, since the token comes from
            // the shop record rather than from the id.
            Sys_shop shop = _shopDataDao.GetShopById(shopId);
            Album album = new Album();
            return album.UploadPaiPaiAlbumImage(request, PaiPaiTokenGetter.GetPaiPaiToken(shop));
        }

        /// <summary>
        /// 创建拍拍相册文件夹
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public CreatePaiPaiAlbumDirResponse CreatePaiPaiAlbumDir(CreatePaiPaiAlbumDirRequest request, int shopId)
        {
            Sys_shop shop = _shopDataDao.GetShopById(shopId);
            Album album = new Album();
            return album.CreatePaiPaiAlbumDir(request, PaiPaiTokenGetter.GetPaiPaiToken(shop));
        }

        /// <summary>
        /// 查询相册文件夹数量
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public GetAlbumNumByPathResponse GetAlbumNumByPath(GetAlbumNumByPathRequest request, int shopId)
        {
            Sys_shop shop = _shopDataDao.GetShopById(shopId);
            Album album = new Album();
            return album.GetAlbumNumByPath(request, PaiPaiTokenGetter.GetPaiPaiToken(shop));
        }


        public GetPaiPaiALbumInfoResponse GetPaiPaiALbumInfo(GetPaiPaiALbumInfoRequest request, int shopId)
        {
            Sys_shop shop = _shopDataDao.GetShopById(shopId);
            Album album = new Album();
            return album.GetPaiPaiALbumInfo(request, PaiPaiTokenGetter.GetPaiPaiToken(shop));
        }
    }
}
