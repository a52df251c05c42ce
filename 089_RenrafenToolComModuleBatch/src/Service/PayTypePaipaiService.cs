/*
 * Writes one pay-type value to a batch of Paipai items through the injected IPayTypePaipaiDao,
 * which is registered with the base service on construction.
 */
using System;
using System.Collections.Generic;
using Renrafen.Tool.ComModule.Batch.IDao;
using Renrafen.Tool.ComModule.Batch.IService;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.Batch.Service
{
    /// <summary>
    /// 类名称：PayTypePaipaiService
    /// 描述：拍拍付款方式的Service
    /// </summary>
    class PayTypePaipaiService : CommonBaseService, IPayTypePaipaiService
    {
        /// <summary>
        /// 付款方式Dao
        /// </summary>
        private IPayTypePaipaiDao _payTypePaipaiDao;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="payTypePaipaiDao"></param>
        public PayTypePaipaiService(IPayTypePaipaiDao payTypePaipaiDao)
        {
            _payTypePaipaiDao = payTypePaipaiDao;
            RegisterDao(_payTypePaipaiDao);
        }

        /// <summary>
        /// Applies the same editValue to every listed item in one DAO call. Null or empty ids, or a
        /// null or empty value, make it a no-op, so a blank value is never written.
        /// </summary>
        public void Save(IList<int> itemIds, string editValue)
        {
            if (itemIds == null || itemIds.Count <= 0 || string.IsNullOrEmpty(editValue))
                return;
            _payTypePaipaiDao.Save(itemIds, editValue);
        }
    }
}
