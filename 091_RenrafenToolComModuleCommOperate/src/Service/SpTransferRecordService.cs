/*
 * Provides transfer-record operations as a thin layer over one ISpTransferRecordDao. The
 * constructor stores and registers it, and each method forwards directly with no checks or state
 * of its own, so handling of null, empty or failing input rests with the DAO.
 */
using Renrafen.Tool.ComModule.CommOperate.IDao;
using Renrafen.Tool.ComModule.CommOperate.IService;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;

namespace Renrafen.Tool.ComModule.CommOperate.Service
{
    public class SpTransferRecordService:BaseService,ISpTransferRecordService
    {
        #region 私有变量

        private ISpTransferRecordDao _spTransferRecordDao;

        #endregion

        #region 构造函数

        public SpTransferRecordService(ISpTransferRecordDao spTransferRecordDao)
        {
            _spTransferRecordDao = spTransferRecordDao;
            RegisterDao(_spTransferRecordDao);
        }

        #endregion

        #region ISpTransferRecordService 成员

        /// <summary>
        /// 清除所有操作
        /// </summary>
        public void ClearAll()
        {
            _spTransferRecordDao.ClearAll();
        }

        #region 用于导入宝贝、图片时使用本人的记录

        /// <summary>
        /// Makes the same DAO call as SpItemService.DeleteItemByTargetItemId, so both services
        /// perform the same deletion.
        /// </summary>
        public void DeleteItemByTargetItemId()
        {
            _spTransferRecordDao.DeleteItemByTargetItemId();
        }

        #endregion

        #region 用于上传完后，回单属性用的。清除符合本人的Id记录

        public void UpdateTargetItemId()
        {
           _spTransferRecordDao.UpdateTargetItemId();
        }

        #endregion


        /// <summary>
        /// 获取待转换数量
        /// </summary>
        /// <returns></returns>
        public int GetAllTransItemsCount()
        {
            // Nothing is cached here, so each call returns the DAO's current count.
            return _spTransferRecordDao.GetAllTransItemsCount();
        }

        /// <summary>
        /// 查询转化记录集合
        /// </summary>
        /// <returns></returns>
        public IList<Sp_transferRecord> GettransferedList()
        {
            return _spTransferRecordDao.GettransferedList();
        }

        #endregion
    }
}
