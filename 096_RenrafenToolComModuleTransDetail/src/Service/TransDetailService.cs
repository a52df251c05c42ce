/*
 * Passes transfer-record reads, check-result writes and shop lookups straight through to the
 * injected DAO, and adds one validity check that compares two counts.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.TransDetail.IService;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.TransDetail.IDao;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.TransDetail.Service
{
    internal class TransDetailService : CommonBaseService, ITransDetailService
    {
        private ITransDetailDao _transDetailDao = null;

        public TransDetailService(ITransDetailDao transDetailDao)
        {
            _transDetailDao = transDetailDao;
            // Registers the same DAO with the base service, as well as keeping it in the field
            // that every method here calls.
            RegisterDao(_transDetailDao);
        }

        public IList<Sp_transferRecord> GetSpTransferRecordList()
        {
            return _transDetailDao.GetSpTransferRecordList();
        }

        public void SaveCheckResult(int targetItemId, string checkMsg)
        {
            _transDetailDao.SaveCheckResult(targetItemId, checkMsg);
        }

        public bool AllItemsValid()
        {
            int trCount = _transDetailDao.GetTransferRecordCount();
            int goodsCount = _transDetailDao.GetValidItemsCount();
            // Only equal counts give true: 12 records and 12 valid items pass, but 12 records
            // against 11 valid items fail.
            return trCount == goodsCount;
        }

        public int GetShopIdByItemId(int itemId)
        {
            return _transDetailDao.GetShopIdByItemId(itemId);
        }
    }
}
