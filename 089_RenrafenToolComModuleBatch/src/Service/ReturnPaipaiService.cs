/*
 * Forwards a batch edit to its DAO. Save does nothing when the id list is null or empty or the
 * value is null or empty; otherwise it hands the ids and the value unchanged to
 * IReturnPaipaiDao.Save.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.Tool.ComModule.Batch.IDao;
using Renrafen.Tool.ComModule.Batch.IService;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.Batch.Service
{
    internal class ReturnPaipaiService : CommonBaseService, IReturnPaipaiService
    {
        private IReturnPaipaiDao _returnPaipaiDao;

        public ReturnPaipaiService(IReturnPaipaiDao returnPaipaiDao)
        {
            _returnPaipaiDao = returnPaipaiDao;
            RegisterDao(_returnPaipaiDao);
        }

        public void Save(IList<int> itemIds, string editValue)
        {
            if (itemIds == null || itemIds.Count <= 0 || string.IsNullOrEmpty(editValue))
            {
                return;
            }
            _returnPaipaiDao.Save(itemIds, editValue);
        }
    }
}
