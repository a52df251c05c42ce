/*
 * Drives the Taobao batch edit of merchant codes. BatchItem loads source rows for the chosen item
 * ids and opens the view. OnPreviewChange validates the user's options and pushes preview rows
 * back into the view. OnSaveChange validates again, saves, closes the view and raises SaveEnd.
 * Preview and save both call the service's CheckUserOpt first; when it returns a non-empty
 * message, that message is shown and nothing else happens.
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
    /// 淘宝批量修改商家编码
    /// </summary>
    internal class CodeTaobaoPresenter : CommonBasePresenter, ICodeTaobaoPresenter
    {
        private ICodeTaobaoService _codeTaobaoService;
        private ICodeTaobaoView _codeTaobaoView;

        /// <summary>
        /// Registers the service with the base presenter and gives the view a back reference to
        /// this instance, which is how the view's events reach the handlers below.
        /// </summary>
        public CodeTaobaoPresenter(ICodeTaobaoService codeTaobaoService, ICodeTaobaoView codeTaobaoView)
        {
            this._codeTaobaoService = codeTaobaoService;
            base.RegisterService(this._codeTaobaoService);
            this._codeTaobaoView = codeTaobaoView;
            this._codeTaobaoView.CodeTaobaoPresenter = this;
        }

        #region ICodeTaobaoPresenter 成员

        /// <summary>
        /// 预览修改
        /// </summary>
        public void OnPreviewChange(CodeTaobaoViewEntity viewEntity)
        {
            string checkResult = this._codeTaobaoService.CheckUserOpt(viewEntity);
            if (!string.IsNullOrEmpty(checkResult))
            {
                this._codeTaobaoView.ShowChangeResult(checkResult);
                return;
            }
            // The service fills result through an out parameter. A null or empty result leaves the
            // view as it was rather than clearing it.
            IList<BatchItemViewEntity> result = null;
            this._codeTaobaoService.GetPreviewResult(viewEntity, out result);
            if (result == null || result.Count <= 0) { return; }
            this._codeTaobaoView.UpdateView(result);
        }

        /// <summary>
        /// 重置修改
        /// </summary>
        public void OnResetChange()
        {
            this._codeTaobaoView.ResetChange();
        }

        /// <summary>
        /// 保存修改（用户已在视图中确认）
        /// </summary>
        public void OnSaveChange(CodeTaobaoViewEntity viewEntity)
        {
            // Save runs its own CheckUserOpt, so it does not depend on a preview having run first.
            // If SaveChange throws, CloseView is skipped and the view stays open showing the fixed
            // error message.
            try
            {
                string checkResult = this._codeTaobaoService.CheckUserOpt(viewEntity);
                if (!string.IsNullOrEmpty(checkResult))
                {
                    this._codeTaobaoView.ShowChangeResult(checkResult);
                    return;
                }
                this._codeTaobaoService.SaveChange(viewEntity);
                // The view is closed before SaveEnd is raised. SaveEnd carries the edit type so a
                // listener can tell which batch edit finished.
                this._codeTaobaoView.CloseView();
                if (this.SaveEnd != null)
                {
                    this.SaveEnd(BatchEditTypeEnum.BatchEdit_Code_Taobao);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("保存批量修改结果时出现异常", ex);
                this._codeTaobaoView.ShowChangeResult("保存批量修改结果时出现异常");
            }
        }

        /// <summary>
        /// 取消当前修改
        /// </summary>
        public void OnCloseView()
        {
            this._codeTaobaoView.CloseView();
        }

        #endregion

        #region IBatchItemPresenter 成员

        /// <summary>
        /// 批量修改
        /// </summary>
        public void BatchItem(IList<int> itemIdList, string editValue)
        {
            // An empty id list or an empty source list returns without initialising or showing the
            // view.
            if (itemIdList == null || itemIdList.Count <= 0) { return; }
            IList<BatchItemViewEntity> result = this._codeTaobaoService.GetSourceViewEntityList(itemIdList);
            if (result == null || result.Count <= 0) { return; }
            // IntialView fills the view with the source rows before ShowView displays it.
            this._codeTaobaoView.IntialView(result);
            this._codeTaobaoView.ShowView();
        }

        public event SaveEndEventHandle SaveEnd;

        #endregion
    }
}
