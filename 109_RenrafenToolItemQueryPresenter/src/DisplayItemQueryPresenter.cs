/*
 * Runs rank searches for one item over a list of keywords. OnSearchPC and OnSearchMobile look the
 * item up through the service and take keywords either from the service or from comma-separated
 * input. They reset the result dictionary, store the online key and start a fresh worker thread,
 * aborting the previous one of the same kind. The worker queries each word in order and streams
 * every result to the view, flagging the last one as finished. Successful results are kept by word
 * so OnGetDetailOrderClick can hand one to a detail presenter. The worker reads _onlineKey,
 * _searchItem and the dictionary that the calling thread set before starting it.
 */
using System;
using System.Collections.Generic;

using Renrafen.Tool.ItemQuery.Entity;
using Renrafen.Tool.ItemQuery.IPresenter;
using Renrafen.Tool.ItemQuery.IService;
using Renrafen.Tool.ItemQuery.IView;

using Renrafen.ToolBox.Common;
using System.Threading;
using Renrafen.CommonUtil;
using Renrafen.Tool.ItemQuery.Common;

namespace Renrafen.Tool.ItemQuery.Presenter
{
    public class DisplayItemQueryPresenter : IDisplayItemQueryPresenter
    {
        /// <summary>
        /// Results keyed by keyword, replaced with a new dictionary by each search that passes the
        /// keyword checks; OnGetDetailOrderClick expects such a search to have run.
        /// </summary>
        public Dictionary<string, WordOrderDetailEntity> _wordsOrderDetailDic;

        private Thread _searchPCItemOrderThread;
        /// <summary>
        /// Each read returns a new, unstarted thread bound to GetSearchItemPCOrderInfo; OnSearchPC
        /// reads it once and starts it with the word list.
        /// </summary>
        private Thread SearchPCItemOrderThread
        {
            get
            {
                // A thread that is still alive, whether running, blocked or sleeping, is aborted
                // here so it stops writing into the dictionary.
                if (_searchPCItemOrderThread != null && _searchPCItemOrderThread.IsAlive)
                {
                    _searchPCItemOrderThread.Abort();
                }
                _searchPCItemOrderThread = new Thread(new ParameterizedThreadStart(GetSearchItemPCOrderInfo));
                return _searchPCItemOrderThread;
            }
        }

        private Thread _searchMobileItemOrderThread;
        /// <summary>
        /// Same rule as SearchPCItemOrderThread: every read replaces the thread, aborting a mobile
        /// search that is still alive first.
        /// </summary>
        private Thread SearchMobileItemOrderThread
        {
            get
            {
                if (_searchMobileItemOrderThread != null && _searchMobileItemOrderThread.IsAlive)
                {
                    _searchMobileItemOrderThread.Abort();
                }
                _searchMobileItemOrderThread = new Thread(new ParameterizedThreadStart(GetSearchItemMobileOrderInfo));
                return _searchMobileItemOrderThread;
            }
        }

        /// <summary>
        /// Both are set on the calling thread before a worker starts and read by it; _searchItem
        /// can be null after a failed lookup.
        /// </summary>
        private string _onlineKey = string.Empty;
        private ItemEntity _searchItem = new ItemEntity();
        private IDisplayItemQueryView _queryView;
        private IDisplayItemQueryService _service;

        public DisplayItemQueryPresenter(IDisplayItemQueryView displayQuery)
        {
            _queryView = displayQuery;
        }

        /// <summary>
        /// 业务逻辑对象
        /// </summary>
        private IDisplayItemQueryService Service
        {
            get
            {
                if (_service == null)
                {
                    _service = ObjectGetter.GetService<IDisplayItemQueryService>();
                }
                return _service;
            }
        }

        /// <summary>
        /// 启动切换页面。
        /// </summary>
        public void Start()
        {
            _queryView.Presenter = this;
            _queryView.InitiView();
        }

        /// <summary>
        /// With isAutoSelect the service supplies the keywords; otherwise keys is split on commas.
        /// Keys ",a,,b" pass the Replace check as "ab" and split into "", "a", "", "b", and the
        /// worker skips the empty entries. Keys ",,," reduce to "" and stop with an error.
        /// </summary>
        public void OnSearchPC(string onlineKey, bool isAutoSelect, string keys)
        {
            try
            {
                if (string.IsNullOrEmpty(onlineKey))
                {
                    return;
                }
                string errorMsg = string.Empty;
                _searchItem = Service.GetItemInfo(onlineKey, out errorMsg);
                // A failed item lookup ends the view's query (a row with the error, the buttons
                // back); with auto select it ends the search here.
                if (_searchItem == null || !string.IsNullOrEmpty(errorMsg))
                {
                    _queryView.ShowSearchItemInfo(_searchItem, false, errorMsg);
                    _queryView.ShowSearchOrderInfo(new WordOrderDetailEntity { Success = false, Error = errorMsg }, true);
                    // Without auto select, a failed lookup does not end the search here, so the
                    // manual keywords can still be queried.
                    if (isAutoSelect)
                    {
                        return;
                    }
                }
                else
                {
                    _queryView.ShowSearchItemInfo(_searchItem, true, errorMsg);
                }
                List<string> words = new List<string>();
                if (isAutoSelect)
                {
                    words = Service.GetItemsKeyWords(_searchItem, out errorMsg);
                }
                else
                {
                    if (string.IsNullOrEmpty(keys.Replace(",", "")))
                    {
                        _queryView.ShowGetKeyWordsError("没有获取到宝贝的关键词，请正确输入关键词");
                        return;
                    }
                    words.AddRange(keys.Split(','));
                }
                // On the manual path errorMsg still holds the GetItemInfo message, so a lookup
                // that failed with a message also stops here. Only a null item with no message
                // reaches the worker.
                if (!string.IsNullOrEmpty(errorMsg))
                {
                    _queryView.ShowGetKeyWordsError(errorMsg);
                    return;
                }
                if (words.Count == 0)
                {
                    _queryView.ShowGetKeyWordsError("没有获取到宝贝的关键词，请手动输入关键词");
                    return;
                }
                // The new dictionary and online key must be in place before the thread starts,
                // since the worker reads both; reading SearchPCItemOrderThread aborts any PC
                // search still alive.
                this._wordsOrderDetailDic = new Dictionary<string, WordOrderDetailEntity>();
                this._onlineKey = onlineKey;
                SearchPCItemOrderThread.Start(words);
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
                _queryView.ShowSearchOrderInfo(new WordOrderDetailEntity(), true);
                _queryView.ShowGetKeyWordsError("查询排名失败，请联系客服！");
            }
        }

        /// <summary>
        /// Same steps as OnSearchPC, but it starts the mobile thread. The PC and mobile threads are
        /// separate, so starting one leaves the other running.
        /// </summary>
        public void OnSearchMobile(string onlineKey, bool isAutoSelect, string keys)
        {
            try
            {
                if (string.IsNullOrEmpty(onlineKey))
                {
                    return;
                }
                string errorMsg = string.Empty;
                _searchItem = Service.GetItemInfo(onlineKey, out errorMsg);
                if (_searchItem == null || !string.IsNullOrEmpty(errorMsg))
                {
                    _queryView.ShowSearchItemInfo(_searchItem, false, errorMsg);
                    _queryView.ShowSearchOrderInfo(new WordOrderDetailEntity { Success = false, Error = errorMsg }, true);
                    if (isAutoSelect)
                    {
                        return;
                    }
                }
                else
                {
                    _queryView.ShowSearchItemInfo(_searchItem, true, errorMsg);
                }
                List<string> words = new List<string>();
                if (isAutoSelect)
                {
                    words = Service.GetItemsKeyWords(_searchItem, out errorMsg);
                }
                else
                {
                    if (string.IsNullOrEmpty(keys.Replace(",", "")))
                    {
                        _queryView.ShowGetKeyWordsError("没有获取到宝贝的关键词，请正确输入关键词");
                        return;
                    }
                    words.AddRange(keys.Split(','));
                }
                if (!string.IsNullOrEmpty(errorMsg))
                {
                    _queryView.ShowGetKeyWordsError(errorMsg);
                    return;
                }
                if (words.Count == 0)
                {
                    _queryView.ShowGetKeyWordsError("没有获取到宝贝的关键词，请手动输入关键词");
                    return;
                }
                this._wordsOrderDetailDic = new Dictionary<string, WordOrderDetailEntity>();
                this._onlineKey = onlineKey;
                SearchMobileItemOrderThread.Start(words);
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
                _queryView.ShowSearchOrderInfo(new WordOrderDetailEntity(), true);
                _queryView.ShowGetKeyWordsError("查询排名失败，请联系客服！");
            }
        }

        /// <summary>
        /// Only words whose search succeeded are in the dictionary, and other keys are ignored. The
        /// back-reference is set before OnShowDetail because OnBackClick and Stop on the detail
        /// presenter use it.
        /// </summary>
        public void OnGetDetailOrderClick(string key)
        {
            if (string.IsNullOrEmpty(key))
            {
                return;
            }
            if (!_wordsOrderDetailDic.ContainsKey(key))
            {
                return;
            }
            IDisplayItemOrderInfoPresenter itemOrderInfo = ObjectGetter.GetPresenter<IDisplayItemOrderInfoPresenter>();
            itemOrderInfo.DisplayItemQueryPresenter = this;
            itemOrderInfo.OnShowDetail(_wordsOrderDetailDic[key]);
        }

        /// <summary>
        /// Aborts both workers if they were ever created; any exception from Abort is swallowed.
        /// </summary>
        public void Stop()
        {
            try
            {
                if (_searchPCItemOrderThread != null)
                {
                    _searchPCItemOrderThread.Abort();
                }
                if (_searchMobileItemOrderThread != null)
                {
                    _searchMobileItemOrderThread.Abort();
                }
            }
            catch
            { }
        }

        private void GetSearchItemPCOrderInfo(object words)
        {
            try
            {
                List<string> keyWords = words as List<string>;
                // Words are queried one at a time in list order. For the words "a", "b" and "",
                // the last non-empty index is 1, so "b" carries the finished flag. A list holding
                // only empty words sends no result at all.
                for (int i = 0; i < keyWords.Count; i++)
                {
                    if (string.IsNullOrEmpty(keyWords[i]))
                    {
                        continue;
                    }
                    WordOrderDetailEntity value = Service.GetItemPcOrderInfo(keyWords[i], _onlineKey);

                    // Copies LeftDelete from the looked-up item onto the search result's item.
                    if (_searchItem != null)
                    {
                        value.SearchItem.LeftDelete = _searchItem.LeftDelete;
                    }
                    // A PageIndex beyond 10 lies past the ten pages the detail view reads, so the
                    // looked-up item takes the result's place.
                    if (value.SearchItem.PageIndex > 10)
                    {
                        value.SearchItem = _searchItem;
                    }
                    // Failed results are shown but not stored, and a repeated word is queried and
                    // shown again while only its first successful result is kept.
                    if (value.Success && !_wordsOrderDetailDic.ContainsKey(keyWords[i]))
                    {
                        _wordsOrderDetailDic.Add(keyWords[i], value);
                    }
                    // The finished flag is sent with the last non-empty word, since empty words
                    // are skipped.
                    if (i == keyWords.FindLastIndex(w => !string.IsNullOrEmpty(w)))
                    {
                        Log.WriteLog("完成");
                        _queryView.ShowSearchOrderInfo(value, true);
                    }
                    else
                    {
                        _queryView.ShowSearchOrderInfo(value, false);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
                // ThreadAbortException is raised when a newer search or Stop aborts this thread;
                // it is logged but not reported to the view as a failure.
                if (!(ex is ThreadAbortException))
                {
                    _queryView.ShowSearchOrderInfo(new WordOrderDetailEntity(), true);
                    _queryView.ShowGetKeyWordsError("查询排名失败，请联系客服！");
                }
            }
        }

        /// <summary>
        /// Same loop as GetSearchItemPCOrderInfo, using the service's mobile ranking call.
        /// </summary>
        private void GetSearchItemMobileOrderInfo(object words)
        {
            try
            {
                List<string> keyWords = words as List<string>;
                for (int i = 0; i < keyWords.Count; i++)
                {
                    if (string.IsNullOrEmpty(keyWords[i]))
                    {
                        continue;
                    }
                    WordOrderDetailEntity value = Service.GetItemMobileOrderInfo(keyWords[i], _onlineKey);

                    if (_searchItem != null)
                    {
                        value.SearchItem.LeftDelete = _searchItem.LeftDelete;
                    }
                    if (value.SearchItem.PageIndex > 10)
                    {
                        value.SearchItem = _searchItem;
                    }
                    if (value.Success && !_wordsOrderDetailDic.ContainsKey(keyWords[i]))
                    {
                        _wordsOrderDetailDic.Add(keyWords[i], value);
                    }
                    if (i == keyWords.FindLastIndex(w => !string.IsNullOrEmpty(w)))
                    {
                        Log.WriteLog("完成");
                        _queryView.ShowSearchOrderInfo(value, true);
                    }
                    else
                    {
                        _queryView.ShowSearchOrderInfo(value, false);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
                if (!(ex is ThreadAbortException))
                {
                    _queryView.ShowSearchOrderInfo(new WordOrderDetailEntity(), true);
                    _queryView.ShowGetKeyWordsError("查询排名失败，请联系客服！");
                }
            }
        }
    }
}
