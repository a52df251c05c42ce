/*
 * Coordinates the keyword-filter dialogs. It hands the items waiting to be filtered to the
 * service, shows SetKeyWordsFilterView or the check-result view, and returns the items whose text
 * contains a selected keyword. Start, AutomaticFilterStart and NewSetKeyWordAndFilter are the
 * entry points; while its dialog is open, the view calls back into CapacityFilterItem,
 * DeleteUserKeyword and UserAddKeywordView. The fields carry state between these calls: the entry
 * points set the pending item list and title flag, CapacityFilterItem reads them and keeps its
 * matches in _needFilterItemList, and those matches are returned once a dialog answers Yes.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.Tool.ComModule.ItemFilter.IPresenter;
using Renrafen.Tool.ComModule.ItemFilter.IService;
using Renrafen.Tool.ComModule.ItemFilter.IView;
using Renrafen.Tool.ComModule.ItemFilter.View;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.Tool.ComModule.ItemFilter.Presenter
{
    /// <summary>
    /// 设置关键字并过滤商品
    /// </summary>
    class SetKeyWordsFilterPresenter : CommonBasePresenter, ISetKeyWordsFilterPresenter
    {
        /// <summary>
        /// 业务类
        /// </summary>
        private ISetKeyWordsFilterService _service;
        /// <summary>
        /// 视图
        /// </summary>
        private SetKeyWordsFilterView _view;
        /// <summary>
        /// 检查结果视图
        /// </summary>
        private ICheckResultView _cRView;
        /// <summary>
        /// 是否为 "只能过滤内部商品标题" 标志
        /// </summary>
        private bool _onlyFilterByTitle;

        /// <summary>
        /// Set by Start and AutomaticFilterStart and passed to the add-keyword dialog; the keyword
        /// lists themselves are always loaded with id 0.
        /// </summary>
        private int sysID;

        /// <summary>
        /// 等待过滤的商品列表（一般来自抓商品和复制商品）
        /// </summary>
        private IDictionary<string, string> _filterItemList = new Dictionary<string, string>();

        /// <summary>
        /// 需要过滤的商品列表
        /// </summary>
        private IDictionary<string, string> _needFilterItemList = new Dictionary<string, string>();

        /// <summary>
        /// 是否为非自动过滤
        /// </summary>
        private bool _isNotAutomatic = false;

        public SetKeyWordsFilterPresenter(ISetKeyWordsFilterService service, SetKeyWordsFilterView view, ICheckResultView cRView)
        {
            this._service = service;
            base.RegisterService(_service);
            this._view = new SetKeyWordsFilterView();
            // Both views get this presenter so their buttons can call back into it, so this must
            // happen before any dialog is shown.
            this._view.SetKeyWordsFilterPresenter = this;
            this._cRView = cRView;
            this._cRView.SetKeyWordsFilterPresenter = this;
        }

        /// <summary>
        /// 启动功能
        /// </summary>
        /// <param name="sysId">系统ID</param>
        /// <param name="onlyFilterByTitle">是否按标题标志</param>
        /// <param name="filterItemList">等待过滤的商品列表</param>
        /// <returns>需要过滤商品</returns>
        public IDictionary<string, string> Start(int sysId, bool onlyFilterByTitle, IDictionary<string, string> filterItemList)
        {
            this._onlyFilterByTitle = onlyFilterByTitle;
            this._filterItemList = filterItemList;
            sysID = sysId;
            // Rebuilds the checkbox panel from the stored keywords before the modal dialog opens.
            // The dialog's OK button calls CapacityFilterItem, so on Yes _needFilterItemList
            // already holds the matches for the items passed in here.
            _view.RefreshKeywordPanel(GetUserKeyWordList(0), _isNotAutomatic);
            if (_view.ShowDialog() == DialogResult.Yes)
            {
                return _needFilterItemList;
            }
            // Any other dialog result, including closing with no matches, gives null rather than
            // an empty dictionary.
            return null;
        }

        /// <summary>
        /// 跳转至新增关键字视图
        /// </summary>
        public void UserAddKeywordView(IList<string> keyWords)
        {
            IAddKeyWordsPresenter addKeyWordsPresenter = ObjectGetter.GetPresenter<IAddKeyWordsPresenter>();
            DialogResult dr = addKeyWordsPresenter.ShowView(sysID, keyWords);
            // Only a Yes from the add dialog reloads the panel, so new keywords appear without
            // reopening this dialog.
            if (dr == DialogResult.Yes)
            {
                _view.RefreshKeywordPanel(GetUserKeyWordList(0), _isNotAutomatic);
            }
        }

        /// <summary>
        /// 计算弹出框中符合关键词集合的商品 
        /// </summary>
        /// <param name="keyWords">用户 已勾选的 关键词集合</param>
        /// <returns>符合关键词集合的商品数</returns>
        public int CapacityFilterItem(IList<string> keyWords)
        {
            ///设置被选中的关键字
            _service.SetUserKeyWordsSelected(keyWords);

            // _filterItemList must already hold the items from Start or AutomaticFilterStart.
            // Before either has run, it is the empty dictionary from its initialiser and the count
            // is 0.
            this._needFilterItemList = _service.CapacityFilterItem(keyWords, this._filterItemList, this._onlyFilterByTitle);
            return this._needFilterItemList.Count;
        }

        /// <summary>
        /// 删除用户的关键字信息
        /// </summary>
        /// <param name="keyWords">需要删除的关键字列表</param>
        public void DeleteUserKeyword(IList<string> keyWords)
        {

            // Only a non-empty list reaches the service; either way the panel is rebuilt from the
            // stored keywords.
            if (keyWords != null && keyWords.Count != 0)
            {
                this._service.DeleteUserKeywords(keyWords);
                _view.RefreshKeywordPanel(GetUserKeyWordList(0), _isNotAutomatic);
            }
            else
            {
                _view.RefreshKeywordPanel(GetUserKeyWordList(0), _isNotAutomatic);
            }
        }


        #region 智能过滤
        /// <summary>
        /// 启动自动过滤功能（所有用户本地设独有的）
        /// </summary>
        /// <param name="sysId">系统ID</param>
        /// <param name="filterItemList">等待过滤的商品列表</param>
        /// <returns>需要过滤商品</returns>
        public IDictionary<string, string> AutomaticFilterStart(int sysId, IDictionary<string, string> filterItemList)
        {
            // Automatic mode always matches on titles and makes sure the default keywords exist
            // for this platform before it reads the selected ones.
            this._onlyFilterByTitle = true;
            this._filterItemList = filterItemList;
            sysID = sysId;
            this._service.InsertDefaultKeyWords(sysId);
            var userKeyWord = this._service.GetUserSelectedKeyWordList(0);

            int totalFilter = 0;

            // CapacityFilterItem also persists the selection, so the stored flags are rewritten
            // with the same names read just above.
            totalFilter = CapacityFilterItem(userKeyWord);

            // With no matches the result dialog is skipped and null is returned. Otherwise the
            // user confirms through the check-result view; for example, 3 matches are shown and
            // Yes returns those 3 items.
            if (totalFilter != 0)
            {
                DialogResult dr = _cRView.ShowView(totalFilter);
                if (dr == DialogResult.Yes)
                {
                    return _needFilterItemList;
                }
                return null;
            }
            return null;
        }
        #endregion

        /// <summary>
        /// 来自功能菜单上的过滤设置
        /// </summary>
        /// <param name="isNotAutomatic">是否为非自动过滤</param>
        /// <returns></returns>
        public int NewSetKeyWordAndFilter(bool isNotAutomatic)
        {
            // The flag stays set for later Start calls too, and it tells the view whether OK
            // closes without a confirmation prompt.
            this._isNotAutomatic = isNotAutomatic;
            int confirmTotal = 0;
            _view.RefreshKeywordPanel(GetUserKeyWordList(0), _isNotAutomatic);
            if (_view.ShowDialog() == DialogResult.Yes)
            {
                // Recomputes the matches from the stored selection and the item list of the last
                // entry point. A cancelled dialog yields -1, so callers can tell it apart from 0
                // matches.
                var userKeyWord = this._service.GetUserSelectedKeyWordList(0);
                confirmTotal = CapacityFilterItem(userKeyWord);
            }
            else
            {
                confirmTotal = -1;
            }
            return confirmTotal;
        }

        /// <summary>
        /// Always called with 0 here; the service orders the result with selected keywords first.
        /// </summary>
        private IList<User_keyWord> GetUserKeyWordList(int sysId)
        {
            return this._service.GetUserKeyWordList(sysId);
        }
    }
}
