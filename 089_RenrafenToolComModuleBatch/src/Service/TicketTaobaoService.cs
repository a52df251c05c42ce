/*
 * Service layer for the batch ticket edit. It checks its input and hands the item ids and edit
 * value to the DAO it was built with.
 */
using System;
using System.Collections.Generic;
using Renrafen.Tool.ComModule.Batch.IService;
using Renrafen.Tool.ComModule.Batch.IDao;

namespace Renrafen.Tool.ComModule.Batch.Service
{
    internal class TicketTaobaoService : CommonBaseService, ITicketTaobaoService
    {
        #region private readonly

        /// <summary>
        /// Injected through the constructor and never replaced.
        /// </summary>
        readonly ITicketTaobaoDao _ticketTaobaoDao;

        #endregion

        #region 构造函数..
        public TicketTaobaoService(ITicketTaobaoDao ticketTaobaoDao)
        {
            this._ticketTaobaoDao = ticketTaobaoDao;
            // Passes the DAO to the base class through RegisterDao.
            this.RegisterDao(_ticketTaobaoDao);
        }
        #endregion

        #region 接口实现..

        public void Save(System.Collections.Generic.IList<int> itemIds, string editValue)
        {
            //为空判断
            if (itemIds == null || itemIds.Count <= 0 || string.IsNullOrEmpty(editValue)) { return; }

            //调用数据访问层
            _ticketTaobaoDao.Save(itemIds, editValue);
        }

        #endregion
    }
}
