/*
 * Data access for preparing an item upload. It reads item content, properties, category, pictures,
 * sell properties, transfer record and food certification, saves the upload view, and stores
 * pictures and content. Each method forwards its arguments to ITransToMogujieDao and returns its
 * result unchanged, so any filtering or null handling is done by the DAO.
 */
using System.Collections.Generic;
using Renrafen.Tool.UploadMoGuJie.IDao;
using Renrafen.Tool.UploadMoGuJie.IService;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.UploadMoGuJie.ViewEntity;

namespace Renrafen.Tool.UploadMoGuJie.Service
{
    /// <summary>
    /// 功能：上传蘑菇街处理
    /// </summary>
    public class TransToMogujieService : ITransToMogujieService
    {
        private ITransToMogujieDao _transToMogujieDao;
        public TransToMogujieService(ITransToMogujieDao transToMogujieDao)
        {
            _transToMogujieDao = transToMogujieDao;
        }

        public IList<Sp_item> GetSpItemList()
        {
            return _transToMogujieDao.GetSpItemList();
        }

        public Sp_itemContent GetSpItemContentByItemId(int itemId)
        {
            return _transToMogujieDao.GetSpItemContentByItemId(itemId);
        }

        /// <summary>
        /// isSell is handed to the DAO unchanged; the one-argument overload below calls the DAO's
        /// separate one-argument version.
        /// </summary>
        public IList<Sp_property> GetSpProList(int itemId, bool isSell)
        {
            return _transToMogujieDao.GetSpProList(itemId, isSell);
        }

        public Sp_sysSort GetSysSortByItemId(int itemId)
        {
            return _transToMogujieDao.GetSysSortByItemId(itemId);
        }

        public IList<Sp_pictures> GetSpPicturesList(int itemId)
        {
            return _transToMogujieDao.GetSpPicturesList(itemId);
        }

        public IList<Sp_sellProperty> GetSellPropertyList(int itemId)
        {
            return _transToMogujieDao.GetSellPropertyList(itemId);
        }

        public Sp_transferRecord GetSptransferRecord(int itemId)
        {
            return _transToMogujieDao.GetSptransferRecord(itemId);
        }

        /// <summary>
        /// Returns the DAO's int result for the saved view info without checking it.
        /// </summary>
        public int Save(TransDetailViewInfo viewInfo)
        {
            return _transToMogujieDao.Save(viewInfo);
        }

        public IList<Sp_property> GetSpProList(int itemId)
        {
            return _transToMogujieDao.GetSpProList(itemId);
        }

        public void InsertPicture(IList<Sp_pictures> spPictureList)
        {
            _transToMogujieDao.InsertPicture(spPictureList);
        }

        public void UpdateItemContent(Sp_itemContent itemContent)
        {
            _transToMogujieDao.UpdateItemContent(itemContent);
        }

        /// <summary>
        /// 根据商品Id获取食品认证信息
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns>返回对象为空表示未取到值</returns>
        public Sp_foodSecurity GetFoodSecurity(int itemId)
        {
            return _transToMogujieDao.GetFoodSecurity(itemId);
        }

        /// <summary>
        /// Forwards to a DAO method separate from both GetSpProList overloads.
        /// </summary>
        public IList<Sp_property> GetItemProperties(int itemId)
        {
            return _transToMogujieDao.GetItemProperties(itemId);
        }

    }
}
