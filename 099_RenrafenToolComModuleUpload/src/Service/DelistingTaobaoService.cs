/*
 * Takes a Taobao item off sale. It loads the stored item for the task's entity id, converts its
 * Onlinekey to the numeric item id, and sends the delisting request through the DAO for the task's
 * shop. Exceptions raised in the lookup or the call are turned into an UploadMessage by the
 * inherited helper, which also turns the response into the result.
 */
using System;
using Top.Api.Request;
using Top.Api.Response;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.Upload.IDao;
using Renrafen.Tool.ComModule.Upload.IService;
using BxtExtended.BIZ.BaseService;

namespace Renrafen.Tool.ComModule.Upload.Service
{
    internal class DelistingTaobaoService : TaobaoService, IUploadBaseService
    {
        public IDelistingTaobaoDao _taobaoDelistingDao = null;

        public ISpItemDao _spItemDao = null;
        public DelistingTaobaoService(IDelistingTaobaoDao taobaoDelistingDao, ISpItemDao spItemDao)
        {
            _taobaoDelistingDao = taobaoDelistingDao;
            _spItemDao = spItemDao;
            base.RegisterDao(_spItemDao);
        }

        public UploadMessage Upload(Sp_uploadTaskDetail uploadTaskDetail)
        {
            if (uploadTaskDetail == null || uploadTaskDetail.Uploadentityid <= 0)
            {
                return new UploadMessage(false, "参数错误");
            }
            ItemUpdateDelistingResponse response = null;
            try
            {
                
                ItemUpdateDelistingRequest delistingRequest = new ItemUpdateDelistingRequest();

                var item = _spItemDao.Get(uploadTaskDetail.Uploadentityid);
                // The request is sent only when the item row exists. Otherwise the response stays
                // null, and that null is what GetUploadMessage receives.
                if (item != null)
                {
                    // The stored online key is text, so it is converted to the long id Taobao
                    // expects; for example, "5512" becomes 5512.
                    delistingRequest.NumIid = DataConvert.ToLong(item.Onlinekey);
                    response = _taobaoDelistingDao.Delisting(delistingRequest, uploadTaskDetail.Shopid);

                }

               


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
    }
}
