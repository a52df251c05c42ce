/*
 * Presenter for the batch ticket edit. It forwards the chosen item ids and value to the ticket
 * service. When the save returns normally, it raises SaveEnd with the ticket edit type, so
 * listeners can react once the save is done.
 */
using System;
using System.Collections.Generic;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.Tool.ComModule.Batch.IService;
using Renrafen.Tool.ComModule.Batch.ViewEntity;

namespace Renrafen.Tool.ComModule.Batch.Presenter
{
    internal class TicketTaobaoPresenter : CommonBasePresenter, IBatchItemPresenter
    {
        /// <summary>
        /// Holds the service that every BatchItem call forwards to.
        /// </summary>
        private ITicketTaobaoService _ticketTaobaoService;

        public TicketTaobaoPresenter(ITicketTaobaoService ticketTaobaoService)
        {
            this._ticketTaobaoService = ticketTaobaoService;
            // Passes the injected service to the base class through RegisterService.
            RegisterService(_ticketTaobaoService);
        }

        /// <summary>
        /// 批量处理商品
        /// </summary>
        /// <param name="itemIds">要处理的商品ID集合</param>
        /// <param name="editValue">操作的值</param>
        public void BatchItem(IList<int> itemIds, string editValue)
        {
            //业务层为空判断
            if (itemIds == null || itemIds.Count <= 0) { return; }
            // The service itself skips an empty editValue, yet SaveEnd is still raised afterwards.
            // If Save throws, SaveEnd is never raised.
            _ticketTaobaoService.Save(itemIds, editValue);
            //触发批量操作处理完成事件
            if (SaveEnd != null)
            {
                // Raised only when subscribers exist, because calling a null event delegate would
                // throw.
                SaveEnd(BatchEditTypeEnum.BatchEdit_IsTicket_Taobao);
            }
        }

        /// <summary>
        /// 批量处理商品完成事件
        /// </summary>
        public event SaveEndEventHandle SaveEnd;
        
    }
}
