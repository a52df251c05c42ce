/*
 * Writes one edited text value to a batch of items through the DAO given to the constructor, which
 * is also passed to RegisterDao. Invalid input is dropped without any call to the DAO.
 */
using Renrafen.Tool.ComModule.Batch.IDao;
using Renrafen.Tool.ComModule.Batch.IService;
using Renrafen.ToolBox.Common;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Renrafen.Tool.ComModule.Batch.Service
{
    /// <summary>
    /// 修复用户名service接口
    /// </summary>
    internal class RepairTaobaoService:CommonBaseService,IRepairTaobaoService
    {
        #region 字段
        IRepairTaobaoDao _repairTaobaoDao;
        #endregion

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="repairTaobaoDao"></param>
        public RepairTaobaoService(IRepairTaobaoDao repairTaobaoDao)
        {
            _repairTaobaoDao = repairTaobaoDao;
            RegisterDao(_repairTaobaoDao);
        }

        /// <summary>
        /// 修改操作
        /// </summary>
        /// <param name="itemIds"></param>
        /// <param name="editValue"></param>
        public void Save(IList<int> itemIds, string editValue)
        {
            // A null or empty id list, or a null or empty value, returns without saving. A value
            // of only spaces still passes this check.
            if (itemIds == null || itemIds.Count <= 0 || String.IsNullOrEmpty(editValue))
            {
                return;
            }
            // Sends the whole id list in one DAO call, not one call per item.
            _repairTaobaoDao.Save(itemIds, editValue);
        }
    }
}
