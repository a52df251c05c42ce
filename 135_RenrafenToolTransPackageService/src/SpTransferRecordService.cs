/*
 * Exposes item-level transfer record upkeep as thin pass-throughs. Each of the three methods
 * forwards straight to the method of the same name on the injected ISpTransferRecordDao, with no
 * checks, logging or exception handling added. Results and failures are therefore whatever the DAO
 * produces.
 */
using Renrafen.Tool.TransPackage.IService;
using Renrafen.Tool.TransPackage.IDao;
using Renrafen.ToolBox.Common;


namespace Renrafen.Tool.TransPackage.Service
{
    /// <summary>
    /// 宝贝级对拷记录业务实现
    /// </summary>
    public class SpTransferRecordService : ISpTransferRecordService
    {
        /// <summary>
        /// Set once in the constructor; a null DAO fails only when one of the methods is called.
        /// </summary>
        private ISpTransferRecordDao _spTransferRecordDao;

        public SpTransferRecordService(ISpTransferRecordDao spTransferRecordDao)
        {
            _spTransferRecordDao = spTransferRecordDao;
        }

        #region 清空所有记录信息
        /// <summary>
        /// 清空所有记录信息
        /// </summary>
        public void ClearAll()
        {
            _spTransferRecordDao.ClearAll();
        }
        #endregion

        #region 删除目标宝贝ID为0的宝贝记录
        /// <summary>
        /// 删除目标宝贝ID为0的宝贝记录
        /// </summary>
        public void DeleteItemByTargetItemId()
        {
            _spTransferRecordDao.DeleteItemByTargetItemId();
        }
        #endregion

        #region 更新目标宝贝记录信息
        /// <summary>
        /// 更新目标宝贝记录信息
        /// </summary>
        public void UpdateTargetItemId()
        {
            _spTransferRecordDao.UpdateTargetItemId();
        }
        #endregion
    }
}
