/*
 * Renames one Taobao listing for an upload task. It loads the stored item by the task's entity id
 * and builds an update request, with the item's name as the title and its online key, converted to
 * a long, as the item id. The request goes through the rename DAO for the task's shop. Exceptions
 * from the load or the send become a failure message; otherwise the response alone decides the
 * result.
 */
using System;
using Top.Api.Response;
using Renrafen.Tool.ComModule.Export;
using Renrafen.Tool.ComModule.Upload.IService;
using Renrafen.Tool.ComModule.Upload.IDao;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.Commom;
using System.Data.Linq;
using Newtonsoft.Json;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.Batch;
using static Renrafen.ToolBox.Tool.ToolServer;

namespace Renrafen.Tool.ComModule.Upload.Service
{
    class UpdateNameTaobaoService : TaobaoService, IUploadBaseService
    {
        #region Constructor

        /// <summary>
        /// 淘宝上传商品的service实现类
        /// </summary>
        /// <param name="taobaoUpdateNameDao"></param>
        /// <param name="spItemDao"></param>
        public UpdateNameTaobaoService(IUpdateNameTaobaoDao taobaoUpdateNameDao,ISpItemDao spItemDao)
        {
            this._taobaoUpdateNameDao = taobaoUpdateNameDao;
            this._spItemDao = spItemDao;

            // Registers the item DAO with the base class; the rename DAO is kept only in this
            // class.
            base.RegisterDao(this._spItemDao);
        }

        #endregion

        #region IUploadBaseService Members

        public IUpdateNameTaobaoDao _taobaoUpdateNameDao;
        public ISpItemDao _spItemDao;

        public UploadMessage Upload(Sp_uploadTaskDetail uploadTaskDetail)
        {
            // A null task or a non-positive entity id returns a parameter-error message without
            // touching the DAOs.
            if (uploadTaskDetail == null || uploadTaskDetail.Uploadentityid <= 0)
            {
                return new UploadMessage(false, "参数错误");
            }

            ItemUpdateResponse response = null;
            try
            {
                
                
                Sp_item spItem = _spItemDao.Get(uploadTaskDetail.Uploadentityid);

                var request = new Top.Api.Request.ItemUpdateRequest();
                // Title and item id are set only when both name and online key are non-empty; the
                // request is sent either way.
                if (spItem != null && !string.IsNullOrEmpty(spItem.Name)
                    &&!string.IsNullOrEmpty(spItem.Onlinekey))
                {
                    request.Title = spItem.Name;
                    request.NumIid = DataConvert.ToLong(spItem.Onlinekey);

                }

                response = _taobaoUpdateNameDao.UpdateItemName(request, uploadTaskDetail.Shopid);

                
                
            }
            catch (Exception ex)
            {
                return this.GetUploadMessage(ex);
            }

            return this.GetUploadMessage(response);
        }

        public bool IfNeedAlertMovePhoto()
        {
            return false;
        }

        #endregion
    }
}
