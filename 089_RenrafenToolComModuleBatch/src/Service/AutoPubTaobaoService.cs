/*
 * Passes a batch of item ids and one edited value to the automatic-publish Dao after the same
 * empty-input guard the Dao uses.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.Batch.IDao;
using Renrafen.Tool.ComModule.Batch.IService;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Tool;
using Renrafen.DataUtil;

namespace Renrafen.Tool.ComModule.Batch.Service
{
    /// <summary>
    /// The service is built around one injected Dao, which it also registers with the base service.
    /// </summary>
    internal class AutoPubTaobaoService : CommonBaseService, IAutoPubTaobaoService
    {
        /// <summary>
        /// 批量修改定时上架Dao
        /// </summary>
        private IAutoPubTaobaoDao _autoPubTaobaoDao;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="autoPubTaobaoDao"></param>
        public AutoPubTaobaoService(IAutoPubTaobaoDao autoPubTaobaoDao)
        {
            _autoPubTaobaoDao = autoPubTaobaoDao;
            RegisterDao(_autoPubTaobaoDao);
        }

        /// <summary>
        /// A null or empty id list, or an empty value, returns without calling the Dao. Any
        /// exception from the Dao propagates to the caller.
        /// </summary>
        public void Save(IList<int> itemIds, string editValue)
        {
            if (itemIds == null || itemIds.Count <= 0 || string.IsNullOrEmpty(editValue))
            {
                return;
            }

            _autoPubTaobaoDao.Save(itemIds, editValue);
        }
    }
}
