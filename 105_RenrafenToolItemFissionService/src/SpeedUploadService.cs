/*
 * Handles a single-item "speed" import. Persistence calls go to the data-access object injected in
 * the constructor, while parsing, photo, sort, property and product-creation work is handed to a
 * shared import-parse service tagged with SysImportEnum.speed. DownloadItem resolves a URL to an
 * item code, downloads that item's detail, and replaces all stored data with it only when the
 * download yields a named item. The remaining methods are thin pass-throughs, so callers decide
 * the order of steps.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ItemFission.ViewEntity;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.Tool.ItemFission.IService;
using Renrafen.Tool.ItemFission.Common;
using Renrafen.Tool.ItemFission.IDao;


namespace Renrafen.Tool.ItemFission.Service
{
    public class SpeedUploadService : ComService, ISpeedUploadService
    {
        /// <summary>
        /// Set once in the constructor and used by every storage method of this class.
        /// </summary>
        private ISpeedUploadDao _speedUploadDao;

        public SpeedUploadService(ISpeedUploadDao speedUploadDao)
        {
            _speedUploadDao = speedUploadDao;
        }

        private IImportParseTaobao5Service _importParseService;
        private IImportParseTaobao5Service ImportParseService
        {
            get
            {
                // Resolved from ObjectGetter on first use and cached, so later calls reuse the
                // same instance.
                if (_importParseService == null)
                {
                    _importParseService = ObjectGetter.GetService<IImportParseTaobao5Service>();
                }
                return _importParseService;
            }
        }

        public void Save(IList<Sp_shopSort> shopSortList)
        {
            _speedUploadDao.Save(shopSortList);
        }

        #region 拉取宝贝信息并载入

        /// <summary>
        ///获取店内分类
        /// </summary>
        /// <returns></returns>
        public IList<Sp_shopSort> GetShopSortList()
        {
            return _speedUploadDao.GetShopSortList();
        }

        public int DownloadItem(string url)
        {
            int reval = 0;
            // When the URL yields no product info, itemCode stays empty and is still passed on to
            // the download.
            ProductInfo prd = CommonService.GetPrdInfo(url);
            string itemCode = string.Empty;
            if (prd != null)
            {
                itemCode = prd.ItemCode;
            }

            DownloadDetailTaobaoService newDownloadDetail = new DownloadDetailTaobaoService();
            ItemDetailTaobaoViewEntity item = newDownloadDetail.DownloadSingleItem(itemCode,true);

            // A download counts as valid only when it returns an SpItem with a non-empty Name;
            // otherwise nothing is cleared and 0 is returned.
            if (item != null && item.SpItem != null && !string.IsNullOrEmpty(item.SpItem.Name))
            {
                // Clearing happens only after that check, so a failed download leaves the
                // previously stored data in place; the new item is then saved into an empty store.
                _speedUploadDao.ClearAll();
                reval = _speedUploadDao.SaveItemDetail(item);
            }

            return reval;
        }

        public Sp_sysSort GetSysSortByItemId(int itemId)
        {
            return _speedUploadDao.GetSysSortByItemId(itemId);
        }
        #endregion
        public void ClearBand()
        {
            _speedUploadDao.ClearBand();
        }

        #region 新拉取方法

        public ProductItemImport ConvertDicToProduct(Dictionary<string, string> item, string sourcePhotoFolder)
        {
            // The speed tag tells the shared parser which import source the dictionary came from;
            // ConvertAndSaveSort and ConvertAndSaveProperty pass the same tag.
            return ImportParseService.ConvertDicToProduct(SysImportEnum.speed, item, sourcePhotoFolder);
        }

        public void NewConvertAndSavePhoto(Dictionary<string, string> item, int newPrdId, string sourcePhotoFolder, string tempPhotoFolder, Dictionary<string, string> dicSourceAndNewPic)
        {
            ImportParseService.NewConvertAndSavePhoto(item,newPrdId, sourcePhotoFolder, tempPhotoFolder, dicSourceAndNewPic);
        }

        public void ConvertAndSaveSort(int newPrdId, Dictionary<string, string> item)
        {
            ImportParseService.ConvertAndSaveSort(newPrdId, item, SysImportEnum.speed);
        }

        public void ConvertAndSaveProperty(Dictionary<string, string> item, int newPrdId, string sourcePhotoFolder)
        {
            ImportParseService.ConvertAndSaveProperty(SysImportEnum.speed,item, newPrdId, sourcePhotoFolder);
        }
        public void ClearAll()
        {
            _speedUploadDao.ClearAll();
        }

        public bool AddProductAndDesc(ProductItemImport product, out int productId)
        {
            // Both the bool result and productId come straight from the parse service.
            return ImportParseService.AddProductAndDesc(product, out productId);
        }

        public void ConvertAndSavePhoto(Dictionary<string, string> item,
            int newPrdId,
            string sourcePhotoFolder,
            string tempPhotoFolder,
            Dictionary<string, string> dicSourceAndNewPic)
        {
            ImportParseService.ConvertAndSavePhoto(item, newPrdId, sourcePhotoFolder, tempPhotoFolder, dicSourceAndNewPic);
        }
        public void SaveProList(IList<Sp_property> spProList)
        {
            _speedUploadDao.SaveProList(spProList);
        }

        public Sp_item GetSpItem()
        {
            return _speedUploadDao.GetSpItem();
        }
        #endregion
    }
}
