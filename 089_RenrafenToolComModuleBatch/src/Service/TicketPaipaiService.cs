/*
 * Passes a Paipai invoice batch save through to the registered DAO after checking its input.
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
    /// 功能描述：发票Service
    /// 创建日期：2013年3月5日
    /// </summary>
    internal class TicketPaipaiService : CommonBaseService, ITicketPaipaiService
    {
        /// <summary>
        /// 功能描述：类型 字段
        /// </summary>
        private ITicketPaipaiDao _ticketPaipaiDao;

        /// <summary>
        /// 功能描述：构造函数，通过依赖注入
        /// </summary>
        /// <param name="ticketPaipaiDao">依赖注入参数</param>
        public TicketPaipaiService(ITicketPaipaiDao ticketPaipaiDao)
        {
            _ticketPaipaiDao = ticketPaipaiDao;
            // The DAO is kept for Save and is also registered with the base service.
            this.RegisterDao(_ticketPaipaiDao);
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
            _ticketPaipaiDao.Save(itemIds, editValue);
        }
    }
}
