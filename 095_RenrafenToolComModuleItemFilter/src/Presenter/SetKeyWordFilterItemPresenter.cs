/*
 * Runs the keyword-filter flow between the keyword dialog, the result dialog and the filter
 * service. The constructor points both views back at this presenter and subscribes to the service
 * events, so progress reaches the dialog and completion hides its progress bar. StartFilter resets
 * needFilterItemIdList, shows the dialog, and returns the field as it stands after ShowView
 * returns, so whatever FilterItemByItemId stored in the meantime is returned. AutomaticFilterStart
 * skips the dialog: it inserts default keywords, filters, and asks the result view for
 * confirmation. A refusal clears the shared list in place, so every holder of it sees an empty
 * list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.ToolBox.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.ItemFilter.IService;
using Renrafen.Tool.ComModule.ItemFilter.IView;
using Renrafen.Tool.ComModule.ItemFilter.IPresenter;
using Renrafen.Tool.ComModule.ItemFilter.ViewEntity;

namespace Renrafen.Tool.ComModule.ItemFilter.Presenter
{
    class SetKeyWordFilterItemPresenter : CommonBasePresenter, ISetKeyWordFilterItemPresenter
    {
        /// <summary>
        /// Shared across StartFilter, both FilterItemByItemId overloads and AutomaticFilterStart;
        /// each filter run replaces it, and a cancel clears it.
        /// </summary>
        private IList<int> needFilterItemIdList;

        /// <summary>
        /// 初始化表现层时，还必须初始化服务层，创建与视图层对象
        /// </summary>
        private ISetKeyWordFilterItemService _setKeyWordFilterItemService;
        private ISetKeyWordFilterItemView _setKeyWordFilterItemView;
        private ICheckResultView _checkResultView;


        /// <summary>
        /// 构造函数，设置当前表现层依赖的服务层对象，视图层对象
        /// </summary>
        /// <param name="setKeyWordFilterItemService"></param>
        /// <param name="setKeyWordFilterItemView"></param>
        public SetKeyWordFilterItemPresenter(ISetKeyWordFilterItemService setKeyWordFilterItemService, ISetKeyWordFilterItemView setKeyWordFilterItemView, ICheckResultView checkResultView)
        {
            _setKeyWordFilterItemService = setKeyWordFilterItemService;
            // Registering here makes later ToolCode assignments reach this service as well.
            RegisterService(_setKeyWordFilterItemService);

            _setKeyWordFilterItemView = setKeyWordFilterItemView;
            // Back-reference so the dialog can call FilterItemByItemId and the keyword methods on
            // this presenter.
            _setKeyWordFilterItemView.SetKeyWordFilterItemPresenter = this;

            _checkResultView = checkResultView;
            _checkResultView.SetKeyWordFilterItemPresenter = this;

            // Progress events are forwarded to the dialog, and the completion event only hides the
            // progress bar.
            _setKeyWordFilterItemService.ProgressChanged += new ProgressChangedEventHandler(service_ProgressChanged);
            _setKeyWordFilterItemService.ImportCompleted += new ImportCompletedEventHandler(service_AddCompleted);
            
        }

        /// <summary>
        /// 进度条进度改变后，处理的事件
        /// </summary>
        /// <param name="viewEntity"></param>
        private void service_ProgressChanged(ProgressBarViewEntity viewEntity)
        {
            _setKeyWordFilterItemView.ShowCurrentProgress(viewEntity);
        }

        /// <summary>
        /// 添加完关键词后执行的方法，隐藏进度条
        /// </summary>
        /// <param name="successCount"></param>
        /// <param name="failureCount"></param>
        private void service_AddCompleted(int successCount, int failureCount)
        {
            // The success and failure counts are not used.
            _setKeyWordFilterItemView.HideProgressBar();
        }


        /// <summary>
        /// 开始过滤商品
        /// </summary>
        /// <param name="sysId"></param>
        /// <param name="itemIdList"></param>
        public IList<int> StartFilter(int sysId, IList<int> itemIdList)
        {
            // Reset before the guard so a rejected call returns an empty list, not the result of
            // an earlier run.
            needFilterItemIdList = new List<int>();
            if (sysId <= 0 || itemIdList.Count <= 0) { return needFilterItemIdList; }
            try
            {
                // The field is read again after ShowView returns, so any list FilterItemByItemId
                // stored during the dialog replaces the empty one.
                _setKeyWordFilterItemView.ShowView(sysId, itemIdList);
            }
            catch (Exception ex)
            {
                Log.WriteLog("处理智能过滤出现异常！" + ex);
            }

            return needFilterItemIdList;
        }



        /// <summary>
        /// 查询词库
        /// </summary>
        /// <param name="sysId"></param>
        /// <param name="keyName"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="totalPage"></param>
        /// <returns></returns>
        public IList<Gather_keyWord> GetGatherKeyWord(int sysId, string keyName, int pageIndex, int pageSize, out int totalPage)
        {
            return _setKeyWordFilterItemService.GetGatherKeyWordList(sysId, keyName, pageIndex, pageSize, out totalPage);
        }

        /// <summary>
        /// 添加关键词到用户设置查询条中
        /// </summary>
        /// <param name="sysId"></param>
        /// <param name="keyWords"></param>
        public void AddGatherKeyWord(int sysId, IList<string> keyWords)
        {
            // A null keyWords list throws on Count here, and the exception reaches the caller.
            if (sysId <= 0 || keyWords.Count <= 0) { return; }
            ProgressBarViewEntity viewEntity = new ProgressBarViewEntity();
            // The bar starts at 0 of 1 whatever the number of keywords; later values arrive
            // through service_ProgressChanged.
            viewEntity.MaxValue = 1;
            viewEntity.CurValue = 0;
            viewEntity.TaskInfo = "正在添加关键词，请稍候...";
            viewEntity.ProgressInfo = string.Format("共{0}个关键词，已添加{1}个，剩余{2}个", viewEntity.MaxValue, viewEntity.CurValue, viewEntity.MaxValue - viewEntity.CurValue);
            _setKeyWordFilterItemView.InitialProgressBar(viewEntity.TaskInfo, viewEntity.MaxValue, viewEntity.CurValue);
            // Completion is signalled through ImportCompleted, which hides the bar in
            // service_AddCompleted.
            _setKeyWordFilterItemService.StartAdd(keyWords, sysId);
        }




        /// <summary>
        /// 保存用户在界面添加的关键词(点击 添加并上传 按钮)
        /// </summary>
        /// <param name="sysId"></param>
        /// <param name="keyWords"></param>
        public void SaveUserKeyWord(int sysId, IList<string> keyWords)
        {
            // Empty input or a non-positive sysId skips the service call.
            if (sysId <= 0 || keyWords.Count <= 0) { return; }
            _setKeyWordFilterItemService.SaveUserKeywordByKeyWords(sysId, keyWords);
        }

        /// <summary>
        /// 更新用户词库关键词的被选中状态（只更新选中的状态，未选中的不做处理）
        /// </summary>
        /// <param name="sysId"></param>
        /// <param name="keyWordList"></param>
        public void UpdateUserFilterKeyWord(int sysId, IList<string> keyWordList)
        {
            // Only keywords that are selected get updated; deselected ones are left alone, unlike
            // the two-list overload used in FilterItemByItemId.
            if (sysId <= 0 || keyWordList.Count <= 0) { return; }
            _setKeyWordFilterItemService.UpdateFilterKetWordState(sysId, keyWordList);
        }


        /// <summary>
        /// 清除用户词库关键词的被选中状态
        /// </summary>
        /// <param name="keyWords"></param>
        public void ClearUserFilterKeyWord(IList<string> keyWords)
        {
            // No sysId is checked; an empty list does nothing.
            if (keyWords.Count <= 0) { return; }
            _setKeyWordFilterItemService.ClearUserFilterKeyword(keyWords);
        }


        /// <summary>
        /// 获取用户词库关键词列表
        /// </summary>
        /// <param name="sysId"></param>
        /// <param name="keyWord"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="totalPage"></param>
        /// <returns></returns>
        public IList<User_keyWord> GetUserKeyWordList(int sysId, string keyWord, int pageIndex, int pageSize, out int totalPage)
        {
            return _setKeyWordFilterItemService.GetUserKeyWordList(sysId, keyWord, pageIndex, pageSize, out totalPage);
        }

        /// <summary>
        /// 过滤商品根据用户在界面上选择关键词，提示过滤信息，然后返回商品ID列表
        /// </summary>
        /// <param name="sysId"></param>
        /// <param name="itemIdList"></param>
        /// <param name="keyWordList"></param>
        public void FilterItemByItemId(int sysId, IList<int> itemIdList, IList<string> keyWordList)
        {
            try
            {
                // The selection is stored only when it is non-empty; the filter below runs in
                // either case, using the keywords the service reads.
                if (keyWordList.Count > 0)
                {
                    _setKeyWordFilterItemService.UpdateFilterKetWordState(sysId, keyWordList);
                }
                // Replaces the shared field, which StartFilter later returns.
                needFilterItemIdList = _setKeyWordFilterItemService.StartItemFilterByKeyWord(itemIdList, sysId);
                if (needFilterItemIdList != null && needFilterItemIdList.Count > 0)
                {
                    // The dialog is closed before the message box appears, and CloseView is called
                    // again when OK is chosen.
                    _setKeyWordFilterItemView.CloseView();
                    // With 50 checked items and 8 matches, the message reports 50 and 8; OK keeps
                    // the 8 ids, and Cancel clears them.
                    DialogResult dr = XtraMessageBox.Show(string.Format("共检测{0}条商品，{1}条商品含关键词。请确认是否过滤", itemIdList.Count, needFilterItemIdList.Count),
                       "提示信息", MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
                    if (dr == DialogResult.OK)
                    {
                        _setKeyWordFilterItemView.CloseView();
                    }
                    else
                    {
                        // Cleared in place so StartFilter returns an empty list after a cancel.
                        needFilterItemIdList.Clear();
                    }
                }
                else
                {
                    // With no matches the dialog just closes, and the field keeps the empty or
                    // null list from the service.
                    _setKeyWordFilterItemView.CloseView();
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed, and the field keeps whatever value it last
                // received.
                Log.WriteLog("执行关键词过滤商品时出错！" + ex);
            }
        }

        /// <summary>
        /// 过滤商品根据用户在界面上选择关键词，提示过滤信息，然后返回商品ID列表
        /// </summary>
        /// <param name="sysId"></param>
        /// <param name="itemIdList"></param>
        /// <param name="checkedkeyWordList"></param>
        /// <param name="cancelKeywordList"></param>
        public void FilterItemByItemId(int sysId, IList<int> itemIdList, IList<string> checkedkeyWordList, IList<string> cancelKeywordList)
        {
            try
            {
                // Checks sysId instead of the list counts, and sends both checked and cancelled
                // keywords so both states are updated.
                if (sysId > 0)
                {
                    _setKeyWordFilterItemService.UpdateFilterKetWordState(sysId, checkedkeyWordList, cancelKeywordList);
                }
                // The filter runs even when sysId is not positive, because only the state update
                // is guarded.
                needFilterItemIdList = _setKeyWordFilterItemService.StartItemFilterByKeyWord(itemIdList, sysId);
                if (needFilterItemIdList != null && needFilterItemIdList.Count > 0)
                {
                    _setKeyWordFilterItemView.CloseView();
                    DialogResult dr = XtraMessageBox.Show(string.Format("共检测{0}条商品，{1}条商品含关键词。请确认是否过滤", itemIdList.Count, needFilterItemIdList.Count),
                       "提示信息", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);
                    if (dr == DialogResult.OK)
                    {
                        _setKeyWordFilterItemView.CloseView();
                    }
                    else
                    {
                        // Cleared in place, as in the other overload, so the caller sees no items
                        // to filter.
                        needFilterItemIdList.Clear();
                    }
                }
                else
                {
                    _setKeyWordFilterItemView.CloseView();
                }
            }
            catch (Exception ex)
            {
                // As in the other overload, the error is logged and the field keeps its last
                // value.
                Log.WriteLog("执行关键词过滤商品时出错！" + ex);

            }
        }


        /// <summary>
        /// 自动智能过滤开始（必须插入系统默认的关键词）
        /// </summary>
        /// <param name="sysId"></param>
        /// <param name="itemIdList"></param>
        /// <returns></returns>
        public IList<int> AutomaticFilterStart(int sysId, IList<int> itemIdList)
        {
            //必须插入系统自带的关键词
            _setKeyWordFilterItemService.InsertDefaultKeyWords(sysId);
            // InsertDefaultKeyWords runs before this try, so an exception from it reaches the
            // caller instead of being logged.
            try
            {
                // There is no guard on sysId or itemIdList here, unlike StartFilter.
                needFilterItemIdList = _setKeyWordFilterItemService.StartItemFilterByKeyWord(itemIdList, sysId);

                if (needFilterItemIdList != null && needFilterItemIdList.Count > 0)
                {
                    // The result view receives the match count along with sysId and the original
                    // ids.
                    DialogResult dr = _checkResultView.ShowView(needFilterItemIdList.Count, sysId, itemIdList);
                    // Only Yes accepts the matches; any other result clears the list.
                    if (dr == DialogResult.Yes)
                    {
                        return needFilterItemIdList;
                    }
                    else
                    {
                        needFilterItemIdList.Clear();
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("执行自动智能过滤出错！" + ex);
            }
            // If StartItemFilterByKeyWord throws, the field is not reassigned, so the value from
            // an earlier run is returned.
            return needFilterItemIdList;
        }
    }
}
