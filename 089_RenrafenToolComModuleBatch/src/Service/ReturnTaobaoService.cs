/*
 * Writes one edit value to a batch of Taobao items through the injected IReturnTaobaoDao, which is
 * registered with the base service on construction.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.Batch.IDao;
using Renrafen.Tool.ComModule.Batch.IService;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.Batch.Service
{
    /// <summary>
    /// 类名称：ReturnTaobaoService
    /// 描述：退款条件的Service
    /// </summary>
    class ReturnTaobaoService : CommonBaseService, IReturnTaobaoService
    {
        /// <summary>
        /// 退款条件Dao
        /// </summary>
        private IReturnTaobaoDao _returnTaobaoDao;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="returnTaobaoDao"></param>
        public ReturnTaobaoService(IReturnTaobaoDao returnTaobaoDao)
        {
            _returnTaobaoDao = returnTaobaoDao;
            RegisterDao(_returnTaobaoDao);
        }

        /// <summary>
        /// Applies the same editValue to every listed item in one DAO call. Null or empty ids, or a
        /// null or empty value, make it a no-op.
        /// </summary>
        public void Save(IList<int> itemIds, string editValue)
        {
            if (itemIds == null || itemIds.Count <= 0 || string.IsNullOrEmpty(editValue))
                return;
            _returnTaobaoDao.Save(itemIds,editValue);
        }
    }
}
