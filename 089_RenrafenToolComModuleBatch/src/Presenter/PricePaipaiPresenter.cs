/*
 * Drives the Paipai batch price dialog. BatchItem loads the selected items into the view and shows
 * it. Preview and save both run the user's input through CheckUserOpt before doing anything else.
 * After a save, the user may keep the dialog open with only the failed items. The view reaches the
 * presenter through the property set in the constructor, and SaveEnd tells listeners once the
 * dialog has closed after a save.
 */
using System;
using System.Collections.Generic;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.Tool.ComModule.Batch.IService;
using Renrafen.Tool.ComModule.Batch.IView;
using Renrafen.Tool.ComModule.Batch.ViewEntity;

namespace Renrafen.Tool.ComModule.Batch.Presenter
{
    /// <summary>
    /// 拍拍批量修改商品价格
    /// </summary>
    internal class PricePaipaiPresenter : CommonBasePresenter, IPricePaipaiPresenter
    {
        private IPricePaipaiService _pricePaipaiService;
        private IPricePaipaiView _pricePaipaiView;

        public PricePaipaiPresenter(IPricePaipaiService pricePaipaiService, IPricePaipaiView pricePaipaiView)
        {
            // The service is registered with the base presenter first. The view's presenter
            // property is then pointed at this instance, so its user actions arrive at the On
            // handlers below.
            this._pricePaipaiService = pricePaipaiService;
            base.RegisterService(this._pricePaipaiService);
            this._pricePaipaiView = pricePaipaiView;
            this._pricePaipaiView.PricePaipaiPresenter = this;
        }

        #region IPricePaipaiPresenter 成员

        /// <summary>
        /// 修改编辑类型
        /// </summary>
        public void OnChangeEditType(PricePaipaiViewEntity.ChangeTypeEnum changeType)
        {
            this._pricePaipaiView.ChangeControlsEnabled(changeType);
        }

        /// <summary>
        /// 预览修改
        /// </summary>
        public void OnPreviewChange(PricePaipaiViewEntity viewEntity)
        {
            // A non-empty string from CheckUserOpt is an error text, so it is shown and no preview
            // is computed.
            string checkResult = this._pricePaipaiService.CheckUserOpt(viewEntity);
            if (!string.IsNullOrEmpty(checkResult))
            {
                this._pricePaipaiView.ShowChangeResult(checkResult);
                return;
            }
            IList<BatchItemViewEntity> result = null;
            this._pricePaipaiService.GetPreviewResult(viewEntity, out result, out checkResult);
            // When the preview yields no rows, the grid keeps its old contents and the message
            // from GetPreviewResult is not displayed.
            if (result == null || result.Count <= 0) { return; }
            this._pricePaipaiView.UpdateView(result);
            this._pricePaipaiView.ShowChangeResult(checkResult);
        }

        /// <summary>
        /// 重置修改
        /// </summary>
        public void OnResetChange()
        {
            this._pricePaipaiView.ResetChange();
        }

        /// <summary>
        /// 保存修改
        /// </summary>
        public void OnSaveChange(PricePaipaiViewEntity viewEntity)
        {
            // Confirmation comes first, so declining skips validation and saving entirely.
            if (!this._pricePaipaiView.AskUser("您确定要批量修改商品价格吗？"))
            {
                return;
            }
            try
            {
                string checkResult = this._pricePaipaiService.CheckUserOpt(viewEntity);
                if (!string.IsNullOrEmpty(checkResult))
                {
                    this._pricePaipaiView.ShowChangeResult(checkResult);
                    return;
                }
                IList<BatchItemViewEntity> result = null;
                // 返回修改失败的商品，其余的已保存
                this._pricePaipaiService.SaveChange(viewEntity, out result);
                // Example: if 3 of 10 items fail, the other 7 are already stored and the user is
                // asked about the 3. Yes reloads the view with those 3 rows; no closes the dialog
                // as on full success.
                if (result != null && result.Count > 0)
                {
                    checkResult = "有" + result.Count + "个商品的价格批量修改失败：价格必须是0.01至100,000,000.00元。您是否需要重新修改这些商品的价格？";
                    if (this._pricePaipaiView.AskUser(checkResult))
                    {
                        // 只留下修改失败的商品，窗口不关闭
                        this._pricePaipaiView.IntialView(result);
                        this._pricePaipaiView.ShowChangeResult("请重新修改商品价格");
                        return;
                    }
                }
                // SaveEnd is raised only after the view closes, so it is skipped on the retry path
                // and on failed validation.
                this._pricePaipaiView.CloseView();
                if (this.SaveEnd != null)
                {
                    this.SaveEnd(BatchEditTypeEnum.BatchEdit_Price_Paipai);
                }
            }
            catch (Exception ex)
            {
                // An exception from validation, saving or the dialogs is logged and reported in
                // the view, which stays open without raising SaveEnd.
                Log.WriteLog("保存批量修改结果时出现异常", ex);
                this._pricePaipaiView.ShowChangeResult("保存批量修改结果时出现异常");
            }
        }

        /// <summary>
        /// 取消当前修改
        /// </summary>
        public void OnCloseView()
        {
            this._pricePaipaiView.CloseView();
        }

        #endregion

        #region IBatchItemPresenter 成员

        /// <summary>
        /// 批量修改
        /// </summary>
        public void BatchItem(IList<int> itemIdList, string editValue)
        {
            // A null or empty id list, or ids for which the service returns no rows, leave the
            // dialog unshown. The view is filled before it is displayed.
            if (itemIdList == null || itemIdList.Count <= 0) { return; }
            IList<BatchItemViewEntity> result = this._pricePaipaiService.GetSourceViewEntityList(itemIdList);
            if (result == null || result.Count <= 0) { return; }
            this._pricePaipaiView.IntialView(result);
            this._pricePaipaiView.ShowView();
        }

        public event SaveEndEventHandle SaveEnd;

        #endregion
    }
}
