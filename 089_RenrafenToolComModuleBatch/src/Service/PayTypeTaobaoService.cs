/*
 * Passes a Taobao payment-type batch save through to the registered DAO after checking its input.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.Tool.ComModule.Batch.IService;
using Renrafen.Tool.ComModule.Batch.IDao;
using Renrafen.Tool.ComModule.Batch.ViewEntity;

namespace Renrafen.Tool.ComModule.Batch.Service
{
    /// <summary>
    /// 功能描述：付款方式批量修改Service
    /// 创建日期：2013年3月5日
    /// </summary>
    internal class PayTypeTaobaoService : CommonBaseService, IPayTypeTaobaoService
    {
        /// <summary>
        /// 功能描述：类型 字段
        /// </summary>
        private IPayTypeTaobaoDao _payTypeTaobaoDao;

        /// <summary>
        /// 功能描述：构造函数，通过依赖注入
        /// </summary>
        /// <param name="payTypeTaobaoDao">依赖注入参数</param>
        public PayTypeTaobaoService(IPayTypeTaobaoDao payTypeTaobaoDao)
        {
            _payTypeTaobaoDao = payTypeTaobaoDao;
            // The DAO is kept for Save and is also registered with the base service.
            this.RegisterDao(_payTypeTaobaoDao);
        }

        /// <summary>
        /// 功能描述：保存批量修改
        /// 创建日期：2013年3月5日
        /// </summary>
        /// <param name="itemIds">商品编号</param>
        /// <param name="editValue">编辑值</param>
        public void Save(IList<int> itemIds, string editValue)
        {
            // Nothing is saved when the id list is null or empty or editValue is null or empty.
            // The DAO therefore only ever receives at least one id and a non-empty value.
            if (itemIds == null || itemIds.Count <= 0 || string.IsNullOrEmpty(editValue))
            {
                return;
            }
            _payTypeTaobaoDao.Save(itemIds, editValue);
        }
    }
}
