/*
 * Connects a selling-point batch-edit view to its service. The constructor registers the service
 * with the base presenter and hands itself to the view. BatchItem loads the source rows for the
 * item ids and shows the view. Preview and save both run CheckUserOpt first and stop with its
 * message when that message is non-empty. After a save, any items the service reports as failed
 * are either reloaded into the still-open view for rework, or the view closes and SaveEnd is
 * raised.
 */
using System;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.Tool.ComModule.Batch.IView;
using Renrafen.Tool.ComModule.Batch.IService;
using System.Collections.Generic;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.ComModule.Batch.Presenter
{
    /// <summary>
    /// 淘宝批量修改商品卖点（非拍拍）
    /// </summary>
    internal class SellPointTaobaoPresenter : CommonBasePresenter, ISellPointTaobaoPresenter
    {
        /// <summary>
        /// Service and view are supplied once through the constructor and used by every handler
        /// below.
        /// </summary>
        ISellPointTaobaoService _sellPointTaobaoService;
        ISellPointTaobaoView _sellPointTaobaoView;

        /// <summary>
        /// 构造函数 
        /// </summary>
        /// <param name="sellPointTaobaoService"></param>
        /// <param name="sellPointTaobaoView"></param>
        public SellPointTaobaoPresenter(ISellPointTaobaoService sellPointTaobaoService, ISellPointTaobaoView sellPointTaobaoView)
        {
            this._sellPointTaobaoService = sellPointTaobaoService;
            base.RegisterService(this._sellPointTaobaoService);
            this._sellPointTaobaoView = sellPointTaobaoView;
            // The view gets a back-reference to this presenter so its user actions can call the
            // On* handlers here.
            this._sellPointTaobaoView.SellPointTaobaoPresenter = this;
        }

        #region ISellPointTaobaoPresenter 成员

        /// <summary>
        /// 修改编辑类型
        /// </summary>
        /// <param name="changeType"></param>
        public void OnChangeEditType(SellPointTaoboViewEntiy.ChangeTypeEnum changeType)
        {
            // Enabling or disabling controls for the chosen edit type is left entirely to the
            // view.
            this._sellPointTaobaoView.ChangeControlsEnabled(changeType);
        }
        /// <summary>
        /// 预览修改
        /// </summary>
        /// <param name="viewEntity"></param>
        public void OnPreviewChange(SellPointTaoboViewEntiy viewEntity)
        {
            // Any non-empty text from CheckUserOpt counts as a validation message; it is shown and
            // the preview stops.
            string checkResult = this._sellPointTaobaoService.CheckUserOpt(viewEntity);
            if (!string.IsNullOrEmpty(checkResult))
            {
                this._sellPointTaobaoView.ShowChangeResult(checkResult);
                return;
            }
            IList<BatchSellPointViewEntity> result = null;
            // checkResult is reused as an out parameter for the service's preview message. If the
            // preview list comes back null or empty, the method returns silently and that message
            // is not shown.
            this._sellPointTaobaoService.GetPreviewResult(viewEntity, out result, out checkResult);
            if (result == null || result.Count <= 0) { return; }
            this._sellPointTaobaoView.UpdateView(result);
            this._sellPointTaobaoView.ShowChangeResult(checkResult);
        }
        /// <summary>
        /// 重置修改
        /// </summary>
        public void OnResetChange()
        {
            this._sellPointTaobaoView.ResetChange();
        }
        /// <summary>
        /// 保存修改
        /// </summary>
        /// <param name="viewEntity"></param>
        public void OnSaveChange(SellPointTaoboViewEntiy viewEntity)
        {
            try
            {
                // The same validation as in preview is repeated, so a save never runs on input
                // that preview would reject.
                string checkResult = this._sellPointTaobaoService.CheckUserOpt(viewEntity);
                if (!string.IsNullOrEmpty(checkResult))
                {
                    this._sellPointTaobaoView.ShowChangeResult(checkResult);
                    return;
                }
                IList<BatchSellPointViewEntity> result = null;
                // The out list holds the items that were not saved, so an empty list means every
                // item was saved and the else branch closes the view.
                this._sellPointTaobaoService.SaveChange(viewEntity, out result);
                if (result.Count > 0)//如果有修改失败的情况
                {
                    // For example, 3 failed items give the prompt "有3个商品的名称批量修改失败：…", with the
                    // count inserted into the text.
                    checkResult = "有" + result.Count + "个商品的名称批量修改失败：商品卖点不能大于150个字符。您是否需要重新修改这些商品的名称？";
                    if (this._sellPointTaobaoView.AskUser(checkResult))
                    {
                        // If the user agrees, the view is reinitialised with only the failed items
                        // and stays open, and SaveEnd is not raised.
                        this._sellPointTaobaoView.IntialView(result);
                        this._sellPointTaobaoView.ShowChangeResult("请重新修改商品卖点");
                    }
                    else
                    {
                        this._sellPointTaobaoView.CloseView();
                        if (this.SaveEnd != null)
                        {
                            // SaveEnd is raised with the selling-point edit type, and both close
                            // paths use this same value.
                            this.SaveEnd(BatchEditTypeEnum.BatchSellEdit_SellPoint_Taobao);
                        }
                    }
                }
                else
                {
                    this._sellPointTaobaoView.CloseView();
                    if (this.SaveEnd != null)
                    {
                        this.SaveEnd(BatchEditTypeEnum.BatchSellEdit_SellPoint_Taobao);
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions from the check, the save or the view are logged and shown in the
                // view. The view stays open and SaveEnd is not raised.
                Log.WriteLog("保存批量修改结果时出现异常", ex);
                this._sellPointTaobaoView.ShowChangeResult("保存批量修改结果时出现异常");
            }
        }
        /// <summary>
        /// 取消当前修改
        /// </summary>
        public void OnCloseView()
        {
            this._sellPointTaobaoView.CloseView();
        }
        #endregion

        #region IBatchItemPresenter 成员
        /// <summary>
        /// 批量修改
        /// </summary>
        /// <param name="itemIdList"></param>
        /// <param name="editValue"></param>
        public void BatchItem(IList<int> itemIdList, string editValue)
        {
            // This is the entry point that opens the editor. A null or empty id list, or no source
            // rows for it, returns without showing the view.
            if (itemIdList == null || itemIdList.Count <= 0) { return; }
            IList<BatchSellPointViewEntity> result = this._sellPointTaobaoService.GetSourceViewEntityList(itemIdList);
            if (result == null || result.Count <= 0) { return; }
            this._sellPointTaobaoView.IntialView(result);
            this._sellPointTaobaoView.ShowView();
        }
        /// <summary>
        /// Raised only after the view has been closed following a finished save, never on cancel.
        /// </summary>
        public event SaveEndEventHandle SaveEnd;
        #endregion
    }
}
