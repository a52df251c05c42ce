/*
 * Forwards picture-space requests for one shop (upload, category lookup, fetch, delete) to the
 * Taobao TOP API. Each call uses a client built by DefaultTopClientExtendFactory and returns the
 * typed response from ExecuteWithRetry unchanged. The first four methods use GetTopClient with the
 * shop's session; the last two use the gateway client from GetTopClientByBt.
 */
using Renrafen.ToolBox.IService.ToolServer.Taobao;
using Top.Api.Request;
using Top.Api.Response;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IDao.ToolServer;
using static Renrafen.ToolBox.Tool.ToolServer;
using Renrafen.ToolBox.Business.Service.ToolServer.Taobao;
using Renrafen.ToolBox.Business.Service.Cache;

namespace Renrafen.ToolBox.Service.ToolServer.Taobao
{
    /// <summary>
    /// 接口类
    /// </summary>
    class APITaobaoPictureService : IAPITaobaoPictureService
    {
        #region IAPITaobaoPictureService 成员

        /// <summary>
        /// A new client is built on every call, so the shop's session is resolved through the
        /// factory each time.
        /// </summary>
        public PictureUploadResponse UploadPicture(PictureUploadRequest request, int shopId)
        {
            DefaultTopClientExtend conn = DefaultTopClientExtendFactory.GetTopClient(shopId, false);
            return conn.ExecuteWithRetry(request);
        }

        public PictureCategoryGetResponse GetPictureCategory(PictureCategoryGetRequest request, int shopId)
        {
            DefaultTopClientExtend conn = DefaultTopClientExtendFactory.GetTopClient(shopId, false);
            return conn.ExecuteWithRetry(request);
        }

        public PictureGetResponse GetPicture(PictureGetRequest request, int shopId)
        {
            DefaultTopClientExtend conn = DefaultTopClientExtendFactory.GetTopClient(shopId, false);
            return conn.ExecuteWithRetry(request);
        }

        public PictureDeleteResponse DeletePicture(PictureDeleteRequest request, int shopId)
        {
            DefaultTopClientExtend conn = DefaultTopClientExtendFactory.GetTopClient(shopId, false);
            return conn.ExecuteWithRetry(request);
        }

        /// <summary>
        /// The ByBt variants still return a client when the shop is missing or not Sysid 1. That
        /// client carries the gateway password but no shop session.
        /// </summary>
        public PictureCategoryGetResponse GetPictureCategoryByBt(PictureCategoryGetRequest request, int shopId)
        {
            DefaultTopClientExtend conn = DefaultTopClientExtendFactory.GetTopClientByBt(shopId);
            return conn.ExecuteWithRetry(request);
        }

        public PictureUploadResponse UploadPictureByBt(PictureUploadRequest request, int shopId)
        {
            DefaultTopClientExtend conn = DefaultTopClientExtendFactory.GetTopClientByBt(shopId);
            return conn.ExecuteWithRetry(request);
        }

        #endregion
    }
}
