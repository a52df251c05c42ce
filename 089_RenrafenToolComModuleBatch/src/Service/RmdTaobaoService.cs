/*
 * Saves one flag value for a batch of items through its DAO, and does nothing when the id list or
 * the value is null or empty.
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
    internal class RmdTaobaoService : CommonBaseService, IRmdTaobaoService
    {
        private IRmdTaobaoDao _rmdTaobaoDao;

        public RmdTaobaoService(IRmdTaobaoDao rmdTaobaoDao)
        {
            _rmdTaobaoDao = rmdTaobaoDao;
            RegisterDao(_rmdTaobaoDao);
        }

        public void Save(IList<int> itemIds, string editValue)
        {
            if (itemIds == null || itemIds.Count <= 0 || string.IsNullOrEmpty(editValue))
            {
                return;
            }
            // Only "2" becomes "true"; any other non-empty value, such as "1", is sent as "false".
            editValue = editValue.Equals("2") ? "true" : "false";
            _rmdTaobaoDao.Save(itemIds, editValue);
        }
    }
}
