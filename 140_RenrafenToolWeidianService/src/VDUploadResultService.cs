/*
 * Reads and writes upload task details and item records through the injected DAO, and publishes
 * one stored item to a Weidian shop. Most members pass straight through to the DAO. AddItem alone
 * does more: it builds a VWareAddRequest from the item row, its picture rows and its category
 * list, sends it through ToolServer.VDianItem for the item's shop, and reports the outcome through
 * its out parameters.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.Weidian.IDao;
using Renrafen.Tool.Weidian.IService;
using Renrafen.Tool.Weidian.ViewEntity;
using Renrafen.ToolBox.Tool;
using VdianSdk.Request.Product;
using VdianSdk.Response.Product;

namespace Renrafen.Tool.Weidian.Service
{
    /// <summary>
    /// 上传任务明细，以及把转换后的宝贝发布到它的微店店铺
    /// </summary>
    public class VDUploadResultService : IVDUploadResultService
    {
        /// <summary>
        /// Set once by the constructor and used by every member; all data access goes through it.
        /// </summary>
        private IVDUploadResultDao _vdUploadResultDao;

        public VDUploadResultService(IVDUploadResultDao vdUploadResultDao)
        {
            _vdUploadResultDao = vdUploadResultDao;
        }

        public IList<UploadTaskDetail> GetUploadTaskDetailList()
        {
            return _vdUploadResultDao.GetUploadTaskDetailList();
        }

        public void UpdateUploadTaskDetail(UploadTaskDetail uploadTaskDetail)
        {
            _vdUploadResultDao.UpdateUploadTaskDetail(uploadTaskDetail);
        }

        public IList<UploadTaskDetail> GetMoveTaskDetailList()
        {
            return _vdUploadResultDao.GetMoveTaskDetailList();
        }

        public IList<Sp_item> GetSpItemList()
        {
            return _vdUploadResultDao.GetSpItemList();
        }

        public void InsertUploadTaskDetail(IList<UploadTaskDetail> uploadTaskDetailList)
        {
            _vdUploadResultDao.InsertUploadTaskDetail(uploadTaskDetailList);
        }

        /// <summary>
        /// 发布宝贝：名称、价格、库存、货号、已搬到微店的图片和所属分类
        /// </summary>
        public bool AddItem(int itemId, out string failedMsg, out string itemEntityId)
        {
            // Both out values start empty, so every return path leaves them defined: on failure
            // itemEntityId stays empty, and on success failedMsg does.
            failedMsg = string.Empty;
            itemEntityId = string.Empty;
            Sp_item spItem = _vdUploadResultDao.GetSpItemById(itemId);
            if (spItem == null)
            {
                failedMsg = "宝贝不存在";
                return false;
            }
            VWareAddRequest request = new VWareAddRequest();
            request.ItemName = spItem.Name;
            request.Price = spItem.Price;
            request.Stock = spItem.Nums;
            request.MerchantCode = spItem.Code;
            request.Imgs = new List<string>();
            // A null picture list is treated as empty and pictures with no Url are skipped, so the
            // request may carry no images at all.
            foreach (VDSp_pictures picture in _vdUploadResultDao.GetSpPictruesList(itemId) ?? new List<VDSp_pictures>())
            {
                if (!string.IsNullOrEmpty(picture.Url))
                {
                    request.Imgs.Add(picture.Url);
                }
            }
            request.CateIds = new List<string>();
            // Shopsortids is a comma-separated list and empty pieces are dropped, so "12,,34,"
            // yields CateIds 12 and 34, and a null or empty value yields none.
            foreach (string cateId in (spItem.Shopsortids ?? string.Empty).Split(','))
            {
                if (cateId.Length > 0)
                {
                    request.CateIds.Add(cateId);
                }
            }
            VWareAddResponse response = ToolServer.VDianItem.UploadAddItem(request, spItem.Shopid);
            // A null response and an error response both count as failure; the message comes from
            // response.status when there is one, otherwise it is the fixed no-reply text.
            if (response == null || response.IsError)
            {
                failedMsg = response == null || response.status == null ? "微店没有回应" : response.status.ErrMsg;
                return false;
            }
            // On success the shop's ItemId for the new item is returned through itemEntityId.
            itemEntityId = response.ItemId;
            return true;
        }
    }
}
