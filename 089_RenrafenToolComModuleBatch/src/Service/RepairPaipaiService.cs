/*
 * Passes a batch save of one edit value for a list of item ids on to its DAO, which the
 * constructor registers so that it receives the service's ToolCode.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.ToolBox.DbEntity;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.Tool.ComModule.Batch.IDao;
using Renrafen.Tool.ComModule.Batch.IService;

namespace Renrafen.Tool.ComModule.Batch.Service
{
    internal class RepairPaipaiService : CommonBaseService, IRepairPaipaiService
    {
        private IRepairPaipaiDao _repairPaipaiDao;

        public RepairPaipaiService(IRepairPaipaiDao repairPaipaiDao)
        {
            _repairPaipaiDao = repairPaipaiDao;

            RegisterDao(_repairPaipaiDao);
        }


        public void Save(IList<int> itemIds, string editValue)
        {
            // A null or empty id list, or a null or empty editValue, ends the call without
            // reaching the DAO.
            if (itemIds == null || itemIds.Count <= 0
                  || string.IsNullOrEmpty(editValue))
            {
                return;
            }

            _repairPaipaiDao.Save(itemIds, editValue);
        }
    }
}
