/*
 * Applies the Paipai showcase recommendation setting to the selected items through one service
 * call, with no dialog. SaveEnd then reports BatchEdit_IsRmd_Paipai.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.Tool.ComModule.Batch.IService;
using Renrafen.Tool.ComModule.Batch.ViewEntity;

namespace Renrafen.Tool.ComModule.Batch.Presenter
{
    /// <summary>
    /// 批量修改拍拍商品橱窗推荐
    /// </summary>
    internal class RmdPaipaiPresenter : CommonBasePresenter, IBatchItemPresenter
    {
        private IRmdPaipaiService _rmdPaipaiService;

        public RmdPaipaiPresenter(IRmdPaipaiService rmdPaipaiService)
        {
            this._rmdPaipaiService = rmdPaipaiService;
            RegisterService(_rmdPaipaiService);
        }

        /// <summary>
        /// 批量处理商品
        /// </summary>
        /// <param name="itemIds">要处理的商品ID集合</param>
        /// <param name="editValue">操作的值</param>
        public void BatchItem(IList<int> itemIds, string editValue)
        {
            // A null or empty id list returns before Save, so SaveEnd is not raised either.
            // editValue goes through unchanged.
            if (itemIds == null || itemIds.Count <= 0) { return; }
            _rmdPaipaiService.Save(itemIds, editValue);
            //触发批量操作处理完成事件
            if (SaveEnd != null)
            {
                // Fires after Save returns; an exception from Save skips it and reaches the
                // caller.
                SaveEnd(BatchEditTypeEnum.BatchEdit_IsRmd_Paipai);
            }
        }

        /// <summary>
        /// 批量处理商品完成事件
        /// </summary>
        public event SaveEndEventHandle SaveEnd;
    }
}
