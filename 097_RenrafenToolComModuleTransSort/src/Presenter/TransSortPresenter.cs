/*
 * Runs a goods-category conversion for a UI. Start first runs a duplicate-item check that can open
 * dialogs and delete repeats through the service, then sizes a progress bar from the service's
 * record count and starts the transfer. The service reports back through two events wired in the
 * constructor: ProgressChanged moves the progress bar, and TransEnded shows and checks the result
 * view, then raises AutoTransEnd. The progress and result presenters are created on first use and
 * cached, so the result list is fetched only once.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.TransSort.IView;
using Renrafen.Tool.ComModule.TransSort.View;
using Renrafen.Tool.ComModule.TransSort.IService;
using Renrafen.Tool.ComModule.TransSort.IPresenter;
using Renrafen.ToolBox.Tool;
using Renrafen.Tool.ComModule.TransSort.ViewEntity;

namespace Renrafen.Tool.ComModule.TransSort.Presenter
{
    internal class TransSortPresenter : CommonBasePresenter, ITransSortPresenter
    {
        private ITransSortView _transSortView;
        private ITransSortService _transSortService;
        private IProgressBarPresenter _progressBarPresenter;
        private ITransSortResultPresenter _transSortResultPresenter;
        public event EventHandler AutoTransEnd;

        public TransSortPresenter(ITransSortService transSortService, ITransSortView transSortView)
        {
            _transSortView = transSortView;
            _transSortView.Presenter = this;
            _transSortService = transSortService;
            _transSortService.ProgressChanged += new TransSortProgressChanged(transSortService_ProgressChangedEventHandler);
            _transSortService.TransEnded += new TransSortEnded(transSortService_TransEndedEventHandler);
            RegisterService(_transSortService);
        }

        #region private property

        /// <summary>
        /// 传输进度条的View
        /// </summary>
        private IProgressBarPresenter ProgressBarPresenter
        {
            get
            {
                // Created on first access only, and ToolCode is copied once at that moment, so a
                // ToolCode set later does not reach the cached progress presenter.
                if (_progressBarPresenter == null)
                {
                    _progressBarPresenter = ObjectGetter.GetPresenter<IProgressBarPresenter>();
                    _progressBarPresenter.ToolCode = this.ToolCode;
                }

                return _progressBarPresenter;
            }
        }

        /// <summary>
        /// 传输结果的View
        /// </summary>
        private ITransSortResultPresenter TransSortResultPresenter
        {
            get
            {
                // The first access both creates the result presenter and loads the service's
                // result list into it; later accesses reuse that snapshot, so touching this
                // property (including through GetTransItemRsCount) before the transfer ends would
                // keep an early result.
                if (_transSortResultPresenter == null)
                {
                    _transSortResultPresenter = ObjectGetter.GetPresenter<ITransSortResultPresenter>();
                    _transSortResultPresenter.ToolCode = this.ToolCode;

                    //只返回交给用户处理的
                    IList<AssignSortItemViewEntity> assignSortItems = _transSortService.GetItemSortTransResult();

                    _transSortResultPresenter.ShowTransSortResult(assignSortItems);
                }

                return _transSortResultPresenter;
            }
        }

        #endregion

        #region private method

        /// <summary>
        /// 当传输有进展的时候触发，例如传输完了两个表，在方法里处理为，刷新进度条
        /// </summary>
        /// <param name="transferedCount">currentProgress</param>
        /// <param name="transProgressInfo">currentOperateLabel</param>
        private void transSortService_ProgressChangedEventHandler(int transferedCount, string transProgressInfo)
        {
            this.ProgressBarPresenter.SetCurrentProgress(transferedCount, transProgressInfo);
        }

        /// <summary>
        /// Runs on the service's end signal: the result view is shown first, then checked, and
        /// AutoTransEnd fires last with a null sender and null args, so subscribers see a view that
        /// has already been checked.
        /// </summary>
        private void transSortService_TransEndedEventHandler()
        {
            _transSortView.ShowTransSortResult(TransSortResultPresenter.TransSortResultVeiw);
            TransSortResultPresenter.CheckTransSortResult();  //对传输完的结果进行校验

            if (AutoTransEnd != null)
            {
                AutoTransEnd(null, null);  //自动转换的话，触发这个事件
            }

        }

        #endregion

        /// <summary>
        /// 获取此次转换了多少条商品库数据
        /// </summary>
        /// <returns></returns>
        public int GetTransItemRsCount()
        {
            return TransSortResultPresenter.GetCount();
        }

        #region ITransSortPresenter 成员

        public UserControl TransSortView
        {
            get
            {
                return _transSortView as UserControl;
            }
        }

        public void Start()
        {
            // The duplicate check, and any deletion it triggers, finishes before the record count
            // is read; a non-empty message is only shown and never stops the transfer.
            string iscontinutoinfo = CheckRepeatSpitem();
            if (!string.IsNullOrEmpty(iscontinutoinfo))
            {
                XtraMessageBox.Show(iscontinutoinfo);
            }
            int count = _transSortService.GetTransferRecordCount();  //传输的进度哦

            // The bar starts at 0 out of count; each ProgressChanged event then moves it through
            // SetCurrentProgress.
            ProgressBarPresenter.InitialView("正在转换商品类目......", count, 0);
            _transSortView.ShowProcessBar(ProgressBarPresenter.ProgressBarView);
            _transSortService.StartTrans();
        }

        /// <summary>
        /// 检查是否有相同的商家编码，商品名称，
        /// </summary>
        /// <returns></returns>
        private string CheckRepeatSpitem()
        {
            try
            {
                // The check only runs when the service's system id is 2 and the shop id is
                // positive; any other pair returns empty and skips both dialogs.
                int syid = _transSortService.GetSysId();
                int shopid = _transSortService.GetShopId();
                if (syid != 2 || shopid <= 0)
                    return string.Empty;
                IList<CheckRepeatSpitemViewEntity> result = _transSortService.GetCheckRepeatSpitemViewEntity();
                if (result == null || result.Count <= 0)
                    return string.Empty;
                CheckRepeatSpitemView checkView = new CheckRepeatSpitemView();
                // The dialog is given this presenter; the entries read afterwards from
                // _checkResultEntity are only set through SetCheckViewEntity.
                checkView.CheckRepeatSpitemList(this, result, shopid);
                if (checkView.DialogResult == DialogResult.OK)
                {
                    // An OK with no collected entries ends here; a non-OK result, or OK with
                    // entries, falls through to the result dialog, and duplicates are deleted only
                    // if that dialog also returns OK.
                    if (_checkResultEntity == null || _checkResultEntity.Count <= 0)
                        return "";
                }
                CheckRepeatResultView repeatResultView = new CheckRepeatResultView();
                repeatResultView.ShowResult(_checkResultEntity);
                if (repeatResultView.DialogResult == DialogResult.OK)
                {
                    _transSortService.DeleteRepeatSpitemList(_checkResultEntity);
                }


                return string.Empty;
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, so Start still counts records and begins the
                // transfer.
                Renrafen.CommonUtil.Log.WriteLog(ex);
            }
            return string.Empty;
        }

        public bool AllAssignedSort()
        {
            return _transSortService.AllAssignedSort();
        }

        /// <summary>
        /// 停止转换
        /// </summary>
        public void OnStop()
        {
            // Stop is only called while the service reports InExc, so calling OnStop when idle
            // does nothing.
            if (_transSortService.InExc)
                _transSortService.Stop();
        }

        IList<CheckRepeatSpitemViewEntity> _checkResultEntity;
        public void SetCheckViewEntity(IList<CheckRepeatSpitemViewEntity> itemIsExistList)
        {
            _checkResultEntity = itemIsExistList;
        }
        private IList<CheckRepeatSpitemViewEntity> GetCheckViewEntity()
        {
            return _checkResultEntity;
        }
        #endregion

    }
}
