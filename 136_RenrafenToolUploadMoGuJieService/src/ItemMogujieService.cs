/*
 * Service layer for editing a local item before upload. It forwards item, picture, sell-property,
 * transfer-record, shop-category and test-item calls to IItemMogujieDao. Apart from
 * UpdateSppictures, which first turns picture paths outside the local picture folder into files,
 * each method passes its arguments to the matching DAO method and returns the DAO's result
 * unchanged.
 */
using System;
using System.Collections.Generic;
using Renrafen.Tool.UploadMoGuJie.IDao;
using Renrafen.Tool.UploadMoGuJie.IService;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Commom;
using Renrafen.Tool.UploadMoGuJie.ViewEntity;

namespace Renrafen.Tool.UploadMoGuJie.Service
{
    public class ItemMogujieService : IItemMogujieService
    {
        /// <summary>
        /// Public field, assigned only by the constructor within this class.
        /// </summary>
        public IItemMogujieDao _itemMogujieDao;
        public ItemMogujieService(IItemMogujieDao itemMogujieDao)
        {
            _itemMogujieDao = itemMogujieDao;
        }

        /// <summary>
        /// 商品列表查询实体
        /// </summary>
        /// <returns></returns>
        public IList<Sp_item> GetSpItemList()
        {
            return _itemMogujieDao.GetSpItemList();
        }

        public Sp_item GetSpItem(int itemId)
        {
            return _itemMogujieDao.GetSpItem(itemId);
        }

        public IList<Sp_pictures> GetSppicturesList(int itemId)
        {
            return _itemMogujieDao.GetSppicturesList(itemId);
        }

        public IList<Sp_sellProperty> GetSpsellPropertyList(int itemId)
        {
            return _itemMogujieDao.GetSpsellPropertyList(itemId);
        }

        public void UpdateSpItem(Sp_item spitem)
        {
            _itemMogujieDao.UpdateSpItem(spitem);
        }

        public void UpdateSppictures(IList<Sp_pictures> spPicList, int itemId)
        {
            // For a null or empty list nothing is converted and the DAO is not called.
            if (spPicList == null || spPicList.Count <= 0) return;
            var ImgTool = new ImageOperator();

            IList<Sp_pictures> temList = new List<Sp_pictures>();
            foreach (var sp_Pictures in spPicList)
            {
                //如果图片不是相对路径，就需要生成图片
                if (!sp_Pictures.Localpath.Contains(@"pic\"))
                {
                    // Paths without "pic\" go to TransPicture with the fixed "UPLOADMOGUJIE" text,
                    // the item id, FilePath mode and true. The returned path overwrites Localpath
                    // on the caller's own object, so the caller's list sees the new paths too.
                    sp_Pictures.Localpath = ImgTool.TransPicture(sp_Pictures.Localpath,
                        "UPLOADMOGUJIE", itemId.ToString(),
                        TransPictureType.FilePath, true);
                }
                temList.Add(sp_Pictures);
            }

            // The whole list, converted or not, goes to the DAO in one call together with the item
            // id.
            _itemMogujieDao.UpdateSpPictures(temList, itemId);
        }

        public void UpdateSpsellProperty(Sp_sellProperty spsellProperty)
        {
            _itemMogujieDao.UpdateSpsellProperty(spsellProperty);
        }

        /// <summary>
        /// This overload removes by entity; the next one removes by record id.
        /// </summary>
        public void DeleteSpsellProperty(Sp_sellProperty spsellProperty)
        {
            _itemMogujieDao.DeleteSpsellProperty(spsellProperty);
        }

        public void DeleteSpsellProperty(int id)
        {
            _itemMogujieDao.DeleteSpsellProperty(id);
        }

        public void InsertSpsellProperty(Sp_sellProperty spsellProperty)
        {
            _itemMogujieDao.InsertSpsellProperty(spsellProperty);
        }

        public Sp_transferRecord GetSptransferRecord(int itemId)
        {
            return _itemMogujieDao.GetSptransferRecord(itemId);
        }

        public IList<Sp_transferRecord> GetSptransferRecordList()
        {
            return _itemMogujieDao.GetSptransferRecordList();
        }

        public void UpdateSptransferRecord(Sp_transferRecord trans)
        {
            _itemMogujieDao.UpdateSptransferRecord(trans);
        }

        public void ClearTransInfo()
        {
            _itemMogujieDao.ClearTransInfo();
        }

        public void InsertShopSort(Sp_shopSort shopSort)
        {
            _itemMogujieDao.InsertShopSort(shopSort);
        }

        public void DeleteShopSort()
        {
            _itemMogujieDao.DeleteShopSort();
        }

        public IList<Sp_shopSort> GetShopSortList()
        {
            return _itemMogujieDao.GetShopSortList();
        }

        /// <summary>
        /// Overload that also hands a picture type to the DAO, next to the item id.
        /// </summary>
        public IList<Sp_pictures> GetSppicturesList(int itemId, int picType)
        {
            return _itemMogujieDao.GetSppicturesList(itemId, picType);
        }

        /// <summary>
        /// 根据商品Id获取分类Id
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public Sp_sysSort GetSysSortByItemId(int itemId)
        {
            return _itemMogujieDao.GetSysSortByItemId(itemId);
        }

        public IList<Sp_property> GetSpPropertyList(int itemId)
        {
            return _itemMogujieDao.GetSpPropertyList(itemId);
        }

        /// <summary>
        /// Returns whatever int the DAO gives back for the created test item.
        /// </summary>
        public int CreateTestItem(TransDetailViewInfo viewInfo)
        {
            return _itemMogujieDao.CreateTestItem(viewInfo);
        }

        public void DeleteTestItem(int testItemId)
        {
            _itemMogujieDao.DeleteTestItem(testItemId);
        }

        /// <summary>
        /// Both the view info and the target item id are passed on unchanged.
        /// </summary>
        public void UpdateItem(TransDetailViewInfo viewInfo, int itemId)
        {
            _itemMogujieDao.UpdateItem(viewInfo, itemId);
        }

        /// <summary>
        /// 获取系统分类模型
        /// </summary>
        /// <param name="sysSortId"></param>
        /// <returns></returns>
        public Sp_sysSort GetSysSort(int sysSortId)
        {
            return _itemMogujieDao.GetSysSort(sysSortId);
        }

        /// <summary>
        /// 增加商品图片
        /// </summary>
        /// <param name="spPictureList"></param>
        public void InsertPicture(IList<Sp_pictures> spPictureList)
        {
            _itemMogujieDao.InsertPicture(spPictureList);
        }

        public Sp_uploadTaskDetail GetUploadDetail(int itemId)
        {
            return _itemMogujieDao.GetUploadDetail(itemId);
        }
    }
}
