/*
 * Presenter for the batch ticket edit. It hands the selected item ids and the edit value to the
 * service it registers at construction, then raises SaveEnd with the ticket edit type so listeners
 * can react.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.Tool.ComModule.Batch.IService;
using Renrafen.Tool.ComModule.Batch.ViewEntity;

namespace Renrafen.Tool.ComModule.Batch.Presenter
{
    class TicketPaipaiPresenter : CommonBasePresenter, IBatchItemPresenter
    {
        private ITicketPaipaiService _ticketPaipaiService;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="ticketPaipaiService"></param>
        public TicketPaipaiPresenter(ITicketPaipaiService ticketPaipaiService)
        {
            _ticketPaipaiService = ticketPaipaiService;
            RegisterService(_ticketPaipaiService);
        }


        public void BatchItem(IList<int> itemIds, string editValue)
        {
            // A null or empty selection returns without saving or raising SaveEnd; the edit value
            // itself is not checked here.
            if (itemIds == null || itemIds.Count <= 0)
            {
                return;
            }

            _ticketPaipaiService.Save(itemIds, editValue);

            // The null check skips raising when nobody subscribed; SaveEnd fires only after Save
            // returns without throwing.
            if (SaveEnd != null)
            {
                SaveEnd(BatchEditTypeEnum.BatchEdit_IsTicket_Paipai);
            }
        }

        public event SaveEndEventHandle SaveEnd;
    }
}
