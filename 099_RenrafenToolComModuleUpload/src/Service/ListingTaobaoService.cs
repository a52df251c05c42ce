/*
 * Puts a Taobao item back on sale and sets the quantity to list. It reads the item row and its
 * sell-property rows through two DAOs, both registered with the base service, fills the listing
 * request, and sends it for the task's shop. Exceptions go through the inherited GetUploadMessage,
 * as does the response.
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
    internal class ListingTaobaoService : TaobaoService, IUploadBaseService
    {
        public IListingTaobaoDao _taobaoListingDao = null;

        public ISpItemDao _spItemDao = null;
        public ISpSellPropertyDao _spSellPropertyDao = null;

        public ListingTaobaoService(IListingTaobaoDao taobaoListingDao, ISpItemDao spItemDao, ISpSellPropertyDao spSellPropertyDao)
        {
            _taobaoListingDao = taobaoListingDao;
            _spSellPropertyDao = spSellPropertyDao;
            _spItemDao = spItemDao;
            base.RegisterDao(_spItemDao);
            base.RegisterDao(_spSellPropertyDao);
        }

        public UploadMessage Upload(Sp_uploadTaskDetail uploadTaskDetail)
        {
            if (uploadTaskDetail == null || uploadTaskDetail.Uploadentityid <= 0)
            {
                return new UploadMessage(false, "参数错误");
            }
            ItemUpdateListingResponse response = null;
            try
            {
                ItemUpdateListingRequest listingRequest = new ItemUpdateListingRequest();

                var item = _spItemDao.Get(uploadTaskDetail.Uploadentityid);
                if (item != null)
                {
                    listingRequest.NumIid = DataConvert.ToLong(item.Onlinekey);


                    // Num comes from the item's Nums only when there are no sell-property rows or
                    // the list is null. Otherwise it is the number of rows, not a sum of stock, so
                    // an item with Nums 50 and 3 property rows is listed with Num 3.
                    var sellPropertyList = _spSellPropertyDao.GetListByItemId(item.Id);
                    if (sellPropertyList == null || sellPropertyList.Count == 0)
                    {
                        listingRequest.Num = item.Nums;
                    }
                    else
                    {
                        listingRequest.Num = sellPropertyList.Count;
                    }
                }


                // Sent even when the item row is missing, in which case NumIid and Num are left
                // unset.
                response = _taobaoListingDao.Listing(listingRequest, uploadTaskDetail.Shopid);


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
