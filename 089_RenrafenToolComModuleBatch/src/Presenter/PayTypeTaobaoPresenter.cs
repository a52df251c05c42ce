/*
 * Applies a Taobao payment type to many items at once with no dialog of its own: BatchItem hands
 * the ids and value to the service, then raises SaveEnd.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.Tool.ComModule.Batch.IService;
using Renrafen.Tool.ComModule.Batch.ViewEntity;

namespace Renrafen.Tool.ComModule.Batch.Presenter
{
    /// <summary>
    /// 批量修改淘宝商品付款方式
    /// </summary>
    internal class PayTypeTaobaoPresenter : CommonBasePresenter, IBatchItemPresenter
    {
        /// <summary>
        /// Saves the payment type and is registered with the base presenter by the constructor.
        /// </summary>
        private IPayTypeTaobaoService _payTypeTaobaoService;

        public PayTypeTaobaoPresenter(IPayTypeTaobaoService payTypeTaobaoService)
        {
            this._payTypeTaobaoService = payTypeTaobaoService;
            RegisterService(_payTypeTaobaoService);
        }

        /// <summary>
        /// 批量处理商品
        /// </summary>
        /// <param name="itemIds">要处理的商品ID集合</param>
        /// <param name="editValue">操作的值</param>
        public void BatchItem(IList<int> itemIds, string editValue)
        {
            // With no ids the method returns, and neither the save nor the event happens.
            if (itemIds == null || itemIds.Count <= 0) { return; }
            // If Save throws, the exception propagates to the caller and SaveEnd is never raised.
            _payTypeTaobaoService.Save(itemIds, editValue);
            //触发批量操作处理完成事件
            if (SaveEnd != null)
            {
                SaveEnd(BatchEditTypeEnum.BatchEdit_PayType_Taobao);
            }
        }

        /// <summary>
        /// 批量处理商品完成事件
        /// </summary>
        public event SaveEndEventHandle SaveEnd;
    }
}
