/*
 * Finds products that contain a user's selected blocking keywords, and manages those keywords.
 * StartItemFilterByKeyWord loads the selected keywords for a platform and lowercases them and
 * removes duplicates. It then checks each product's text from the DAO for any keyword as a
 * substring. StartAdd saves and uploads new keywords on a background thread, with an _inExc guard,
 * a volatile _stop flag, and progress and completion events. The other methods pass calls to
 * ISetKeyWordFilterItemDao or, for the defaults, to a SetKeyWordsFilterService.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.ItemFilter.Dao;
using Renrafen.Tool.ComModule.ItemFilter.IDao;
using Renrafen.Tool.ComModule.ItemFilter.IService;
using Renrafen.Tool.ComModule.ItemFilter.ViewEntity;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.Tool.ComModule.ItemFilter.Service
{
    /// <summary>
    /// 按关键词过滤商品：商品标题与非销售属性中含有用户选中的屏蔽词时，该商品需要过滤
    /// </summary>
    class SetKeyWordFilterItemService : CommonBaseService, ISetKeyWordFilterItemService
    {
        private ISetKeyWordFilterItemDao _dao;

        /// <summary>
        /// True while StartAdd's thread runs; a second StartAdd meanwhile returns at once.
        /// </summary>
        private bool _inExc;

        /// <summary>
        /// volatile so the worker sees Stop() from another thread before the next keyword.
        /// </summary>
        private volatile bool _stop;

        public SetKeyWordFilterItemService(ISetKeyWordFilterItemDao dao)
        {
            this._dao = dao;
            base.RegisterDao(_dao);
        }

        public event ProgressChangedEventHandler ProgressChanged;

        public event ImportCompletedEventHandler ImportCompleted;

        public bool InExc
        {
            get { return _inExc; }
        }

        /// <summary>
        /// 返回含有选中屏蔽词的商品ID(不区分大小写)，顺序与itemIdList相同
        /// </summary>
        public IList<int> StartItemFilterByKeyWord(IList<int> itemIdList, int sysId)
        {
            List<int> filterItemIdList = new List<int>();
            // A null or empty id list returns an empty list without any DAO call.
            if (itemIdList == null || itemIdList.Count <= 0)
            {
                return filterItemIdList;
            }
            List<string> keyWords = new List<string>();
            IList<User_keyWord> userKeyWordList = this._dao.GetUserKeyWordList(sysId);
            if (userKeyWordList != null)
            {
                foreach (User_keyWord userKeyWord in userKeyWordList)
                {
                    // Only selected keywords with a name are used. Lowercasing before the
                    // duplicate check makes "ABC" and "abc" count as one keyword.
                    if (userKeyWord.Selected && !string.IsNullOrEmpty(userKeyWord.Name) && !keyWords.Contains(userKeyWord.Name.ToLower()))
                    {
                        keyWords.Add(userKeyWord.Name.ToLower());
                    }
                }
            }
            // With no usable keyword, nothing is filtered and product text is never loaded.
            if (keyWords.Count <= 0)
            {
                return filterItemIdList;
            }
            // One DAO call fetches the text of every product, keyed by item id.
            Dictionary<int, string> itemNameAndProDic = this._dao.GetItemNameAndSpProperty(itemIdList);
            foreach (int itemId in itemIdList)
            {
                string itemText;
                // Ids with no text, or empty text, are never filtered.
                if (itemNameAndProDic == null || !itemNameAndProDic.TryGetValue(itemId, out itemText) || string.IsNullOrEmpty(itemText))
                {
                    continue;
                }
                itemText = itemText.ToLower();
                foreach (string keyWord in keyWords)
                {
                    // The match is a plain substring test on lowercased text, so the keyword "red"
                    // also matches "tired". The first hit ends the check for that product.
                    if (itemText.Contains(keyWord))
                    {
                        // An id repeated in the input list is added only once, at its first
                        // position.
                        if (!filterItemIdList.Contains(itemId))
                        {
                            filterItemIdList.Add(itemId);
                        }
                        break;
                    }
                }
            }
            return filterItemIdList;
        }

        public IList<Gather_keyWord> GetGatherKeyWordList(int sysId, string keyName, int pageIndex, int pageSize, out int totalPage)
        {
            return this._dao.GetGatherKeyWordByKeyName(sysId, keyName, pageIndex, pageSize, out totalPage);
        }

        /// <summary>
        /// 在后台线程逐个保存并上传关键词，每个关键词报告一次进度，结束时报告成功与失败数
        /// </summary>
        public void StartAdd(IList<string> keyWords, int sysId)
        {
            if (_inExc)
            {
                return;
            }
            _inExc = true;
            _stop = false;
            // The words are copied so later changes to the caller's list cannot reach the worker.
            List<string> words = new List<string>(keyWords);
            Thread thread = new Thread(delegate()
            {
                int successCount = 0;
                int failureCount = 0;
                try
                {
                    for (int i = 0; i < words.Count; i++)
                    {
                        // Stopping is honoured only between keywords; words already saved stay
                        // saved.
                        if (_stop)
                        {
                            break;
                        }
                        try
                        {
                            // A failing keyword is logged and counted, and the loop goes on.
                            this._dao.SaveGaAndUploadKeyWord(sysId, words[i]);
                            successCount++;
                        }
                        catch (Exception ex)
                        {
                            failureCount++;
                            Log.WriteLog("添加关键词" + words[i] + "出错！" + ex);
                        }
                        // Raised on the worker thread. After the 2nd of 5 words, it reports 2
                        // added and 3 remaining.
                        if (ProgressChanged != null)
                        {
                            ProgressBarViewEntity viewEntity = new ProgressBarViewEntity();
                            viewEntity.MaxValue = words.Count;
                            viewEntity.CurValue = i + 1;
                            viewEntity.TaskInfo = "正在添加关键词，请稍候...";
                            viewEntity.ProgressInfo = string.Format("共{0}个关键词，已添加{1}个，剩余{2}个", words.Count, i + 1, words.Count - i - 1);
                            ProgressChanged(viewEntity);
                        }
                    }
                }
                finally
                {
                    // Cleared before the completion event, which is raised even after Stop or an
                    // exception.
                    _inExc = false;
                    if (ImportCompleted != null)
                    {
                        ImportCompleted(successCount, failureCount);
                    }
                }
            });
            thread.IsBackground = true;
            thread.Start();
        }

        public void Stop()
        {
            _stop = true;
        }

        /// <summary>
        /// Runs on the calling thread; the first word that throws stops the loop, so the later
        /// words are not saved.
        /// </summary>
        public void SaveUserKeywordByKeyWords(int sysId, IList<string> keyWords)
        {
            foreach (string keyWord in keyWords)
            {
                this._dao.SaveGaAndUploadKeyWord(sysId, keyWord);
            }
        }

        public IList<User_keyWord> GetUserKeyWordList(int sysId, string keyWord, int pageIndex, int pageSize, out int totalPage)
        {
            return this._dao.GetUserKeyWordList(sysId, keyWord, pageIndex, pageSize, out totalPage);
        }

        public void UpdateFilterKetWordState(int sysId, IList<string> userKeyWordList)
        {
            this._dao.UpdateUserKeyWordState(sysId, userKeyWordList);
        }

        /// <summary>
        /// Passes both the selected and the cancelled keyword lists to the DAO in a single call.
        /// </summary>
        public void UpdateFilterKetWordState(int sysId, IList<string> userKeyWordList, IList<string> cancelKeyWordList)
        {
            this._dao.UpdateUserKeyWordState(sysId, userKeyWordList, cancelKeyWordList);
        }

        public void ClearUserFilterKeyword(IList<string> keyWordList)
        {
            this._dao.DeleteUserKeywords(keyWordList);
        }

        /// <summary>
        /// 插入系统默认关键词(与关键词设置界面的默认词相同)
        /// </summary>
        public void InsertDefaultKeyWords(int sysId)
        {
            // A separate SetKeyWordsFilterService with its own DAO and this service's ToolCode
            // inserts the defaults.
            SetKeyWordsFilterDao setKeyWordsFilterDao = new SetKeyWordsFilterDao();
            SetKeyWordsFilterService setKeyWordsFilterService = new SetKeyWordsFilterService(setKeyWordsFilterDao);
            setKeyWordsFilterService.ToolCode = ToolCode;
            setKeyWordsFilterService.InsertDefaultKeyWords(sysId);
        }
    }
}
