/*
 * Renames one Paipai listing for an upload task. It reads the stored item by the task's entity id,
 * copies the item's name and online key into an edit request, and sends that request through the
 * rename DAO for the task's shop. The shop is fetched first so that the final message can be built
 * from both the response and the shop. Any exception during the read or the send is returned as a
 * failure message.
 */
using System;
using Renrafen.Tool.ComModule.Upload.IDao;
using Renrafen.Tool.ComModule.Upload.IService;
using Renrafen.Tool.ComModule.DbEntity;
using static Renrafen.ToolBox.Tool.ToolServer;

namespace Renrafen.Tool.ComModule.Upload.Service
{
    class UpdateNamePaipaiService : PaipaiService, IUploadBaseService
    {
        #region Constructor

        /// <summary>
        /// 拍拍上传商品的service实现类
        /// </summary>
        /// <param name="paipaiUpdateNameDao"></param>
        /// <param name="spItemDao"></param>
        public UpdateNamePaipaiService(IUpdateNamePaipaiDao paipaiUpdateNameDao, ISpItemDao spItemDao)
        {
            this._paipaiUpdateNameDao = paipaiUpdateNameDao;
            this._spItemDao = spItemDao;

            // Registers the item DAO with the base class; the rename DAO is kept only in this
            // class.
            base.RegisterDao(this._spItemDao);
        }

        #endregion

        #region IUploadBaseService Members

        public IUpdateNamePaipaiDao _paipaiUpdateNameDao;
        public ISpItemDao _spItemDao;

        public UploadMessage Upload(Sp_uploadTaskDetail uploadTaskDetail)
        {
            // A null task or a non-positive entity id is rejected before any lookup or remote
            // call.
            if (uploadTaskDetail == null || uploadTaskDetail.Uploadentityid <= 0)
            {
                return new UploadMessage(false, "参数错误");
            }

            Open.Paipai.Response.UploadEditItemResponse response = null;

            // This lookup sits outside the try block, so an exception here is not turned into an
            // upload message by this method.
            var shop = ToolBox.Tool.ToolServer.ShopData.GetShopById(uploadTaskDetail.Shopid);

            try
            {
                
                
                var spItem = _spItemDao.Get(uploadTaskDetail.Uploadentityid);

                var request = new Open.Paipai.Request.EditItemInfoDTO();
                // Name and online key are copied only when both are non-empty; otherwise the
                // request is still built and sent with those fields unset.
                if (spItem != null && !string.IsNullOrEmpty(spItem.Name)
                    && !string.IsNullOrEmpty(spItem.Onlinekey))
                {
                    request.ItemName = spItem.Name;
                    request.ItemCode = spItem.Onlinekey;

                }
                var uploadRequest = new Open.Paipai.Request.UploadEditItemRequest(request);

                response = this._paipaiUpdateNameDao.UpdateItemName(uploadRequest, uploadTaskDetail.Shopid);

                
                

            }
            catch (Exception ex)
            {
                return this.GetUploadMessage(ex);
            }

            

            return this.GetUploadMessage(response,shop);
        }

        public bool IfNeedAlertMovePhoto()
        {
            return false;
        }
        #endregion
    }
}
