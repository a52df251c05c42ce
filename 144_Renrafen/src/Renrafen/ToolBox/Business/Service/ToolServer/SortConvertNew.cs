/*
 * Converts a product category in one system into the best-matching category of another system.
 * Convert starts from the stored category mappings, adds candidates found by name matching, drops
 * unusable, repeated or retired categories, and reduces the rest to one winner.
 * ConvertSortToOtherSysBySortName does the same starting from a bare name and path. The winner is
 * chosen in layers: a name score, a path bonus, book exclusion, upload counts, then shared-word
 * length. Per-instance dictionaries remember earlier answers by id pair and by category name, and
 * the retired-id set is loaded once from configuration.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Common;
using System.Collections;

using Renrafen.ToolBox.ExeTask;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IDao.ToolServer;
using static Renrafen.ToolBox.Tool.ToolServer;

namespace Renrafen.ToolBox.Business.Service.ToolServer
{
    /// <summary>
    /// Holds per-instance caches, so results remembered by one instance are never seen by another;
    /// create one per conversion run if stale answers matter.
    /// </summary>
    class SortConvertNew    
    {
        /// <summary>
        /// Data access used for direct mappings, category lookup and upload statistics; all queries
        /// go through it.
        /// </summary>
        IProductDataDao _productDataDao=null;

        /// <summary>
        /// Keyed by "curSortId_otherSysId", e.g. "35_2"; a null value records that no target was
        /// found, so Convert can return an empty list without recomputing.
        /// </summary>
        Dictionary<string, Sys_sysSort> _existMatchSortCache = null;

        /// <summary>
        /// Maps a chosen target category to the source category name that produced it; searched
        /// linearly by GetLastSysSortOfConvertByItemName.
        /// </summary>
        Dictionary<Sys_sysSort, string> _dicLastSysSortOfConvertByItemName = null;

        /// <summary>
        /// Created lazily by GetSortConvert and then reused for every name-based candidate search.
        /// </summary>
        SortConvert _sortConvert = null;

        /// <summary>
        /// 需要转换的短目录集合(这些目录在这个版本中被删除了)
        /// </summary>
        Dictionary<int, int> _needTransSortDic = null;

        /// <summary>
        /// 是否已经初始化短目录集合
        /// </summary>
        bool _hasInitialNeedTransSortDic = false;

        /// <summary>
        /// Static, so one lock is shared by every instance even though the dictionary it guards
        /// belongs to each instance.
        /// </summary>
        private static object _lockObj = new object();

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="productDataDao">操作产品相关数据的数据访问对象接口实现类</param>
        public SortConvertNew(IProductDataDao productDataDao)
        {
            // Only the DAO comes from the caller; every cache starts empty, so a new instance
            // repeats all lookups and scoring.
            _productDataDao = productDataDao;
            _existMatchSortCache = new Dictionary<string, Sys_sysSort>();
            _dicLastSysSortOfConvertByItemName = new Dictionary<Sys_sysSort, string>();
            _needTransSortDic = new Dictionary<int, int>();
            _hasInitialNeedTransSortDic = false;
        }

        /// <summary>
        /// 判断字符串是否是一个数字
        /// </summary>
        /// <param name="str">字符串</param>
        /// <returns>是返回true,否则返回false</returns>
        private bool IsNumber(string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                return false;
            }

            // Only plain ASCII digit strings match; "12a" and "" are not numbers, and null or
            // empty input was already rejected above.
            string pattern = "^[0-9]+$";

            System.Text.RegularExpressions.Regex r = new System.Text.RegularExpressions.Regex(pattern);
            bool isMatch=r.IsMatch(str);
            if (isMatch)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns the same SortConvert on every call once built, so its own state is kept across
        /// conversions made through this instance.
        /// </summary>
        private SortConvert GetSortConvert()
        {
            if (_sortConvert != null)
            {
                return _sortConvert;
            }

            _sortConvert = new SortConvert(_productDataDao);

            return _sortConvert;
        }

        /// <summary>
        /// 判断目录是否实际上已经被删除(在需要转换的短目录集合里面)
        /// </summary>
        /// <param name="sortId">目录ID</param>
        /// <returns>已经被删除返回true,否则返回false</returns>
        private bool SortIsDeleteInFact(int sortId)
        {
            // A category counts as retired when its id is in the configured set; a null set is
            // treated as nothing retired.
            Dictionary<int, int> dic = GetNeedTransSortDic();
            if (dic != null && dic.ContainsKey(sortId))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 获得需要转换的短目录ID集合
        /// </summary>
        /// <returns>返回需要转换的短目录ID集合</returns>
        private Dictionary<int, int> GetNeedTransSortDic()
        {
            //如果已经初始化了,直接返回
            if (_hasInitialNeedTransSortDic)
            {
                return _needTransSortDic;
            }

            // The check is repeated inside the lock so a thread that waited on it does not parse
            // the configuration a second time.
            lock (_lockObj)
            {
                //在加锁的情况下再判断一次,这样到这个if判断以前进已经是排队进来的
                if (_hasInitialNeedTransSortDic)
                {
                    return _needTransSortDic;
                }

                // Reads a comma-separated id list whose default is "0", so with no setting the set
                // holds the single id 0.
                string sortIdList = Tool.ToolServer.ConfigData.GetSysConfig("AppConfig", "ToolBox", "NeedTransSortId", "0");
                if (!string.IsNullOrEmpty(sortIdList))
                {
                    // Empty entries are dropped, so "12,,15," yields ids 12 and 15.
                    string[] strArr = sortIdList.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    if (strArr != null)
                    {
                        int id = 0;
                        for (int i = 0, j = strArr.Length; i < j; i++)
                        {
                            id = DataConvert.ToInt(strArr[i]);
                            // Indexer assignment rather than Add, so a repeated id in the
                            // configuration does not throw.
                            _needTransSortDic[id] = id;
                        }
                    }
                }

                return _needTransSortDic;
            }
        }

        /// <summary>
        /// 尝试使用目录名称转换到其它系统目录
        /// </summary>
        /// <param name="curSortName">当前目录的名称</param>
        /// <param name="curSortPath">当前目录的路径</param>
        /// <param name="curItemName">字段名称(宝贝标题或者橱窗标题或者淘宝卖家昵称等)</param>
        /// <param name="otherSysId">其他系统ID(101代表淘宝,102代表淘宝镜像系统)</param>
        /// <returns>转换到其它系统的目录实体列表</returns>
        public IList<Sys_sysSort> ConvertSortToOtherSysBySortName(string curSortName, string curSortPath, string curItemName, int otherSysId)
        {
            // A target chosen earlier for a category with this name in this system is reused
            // before any new scoring is done.
            Sys_sysSort lastConvertSortByItemName = GetLastSysSortOfConvertByItemName(curSortName, otherSysId);
            if (lastConvertSortByItemName != null)
            {
                //************以下如果宝贝标题中包含缓存目录或者当前目录名称中的非数字词语,则直接使用缓存的目录**********

                if (string.IsNullOrEmpty(curItemName))
                {
                    // Without an item title there is nothing to check the remembered target
                    // against, so it is returned as is.
                    IList<Sys_sysSort> sortList = new List<Sys_sysSort>();
                    sortList.Add(lastConvertSortByItemName);
                    return sortList;
                }

                // Category names may be written as paths, so they are split on '>', '/' and '\'
                // into single words.
                char[] splitChar = new char[]{'>','/','\\'};
                string lastSortName = lastConvertSortByItemName.Name;
                string[] lastSortNameArr = lastSortName.Split(splitChar, StringSplitOptions.RemoveEmptyEntries);
                if (lastSortNameArr != null && lastSortNameArr.Length > 0)
                {
                    foreach (string tmpLastSortName in lastSortNameArr)
                    {
                        // Skips words absent from the title; a digit-only word is not enough
                        // either, since numbers match too loosely.
                        if (curItemName.IndexOf(tmpLastSortName) < 0)
                        {
                            continue;
                        }

                        if (!IsNumber(tmpLastSortName))
                        {
                            IList<Sys_sysSort> sortList = new List<Sys_sysSort>();
                            sortList.Add(lastConvertSortByItemName);
                            return sortList;
                        }
                    }
                }

                // Second chance: a non-numeric word of the current category name found in the
                // title also confirms the remembered target.
                lastSortName = curSortName;
                lastSortNameArr = lastSortName.Split(splitChar, StringSplitOptions.RemoveEmptyEntries);
                if (lastSortNameArr != null && lastSortNameArr.Length > 0)
                {
                    foreach (string tmpLastSortName in lastSortNameArr)
                    {
                        if (curItemName.IndexOf(tmpLastSortName) < 0)
                        {
                            continue;
                        }

                        if (!IsNumber(tmpLastSortName))
                        {
                            IList<Sys_sysSort> sortList = new List<Sys_sysSort>();
                            sortList.Add(lastConvertSortByItemName);
                            return sortList;
                        }
                    }
                }

                //************以上如果宝贝标题中包含缓存目录或者当前目录名称中的非数字词语,则直接使用缓存的目录**********
            }

            // No remembered target was confirmed, so fresh candidates are fetched from SortConvert
            // by name, path and title.
            SortConvert sortConvert = GetSortConvert();

            IList<Sys_sysSort> list = sortConvert.ConvertSortToOtherSysBySortName(curSortName, curSortPath, curItemName, otherSysId);

            //如果目录存在,则进行筛选
            if (list.Count > 0)
            {
                Sys_sysSort tmpSort = null;
                Dictionary<int, int> tmpDic = new Dictionary<int, int>();
                for (int i = 0; i < list.Count; i++)
                {
                    tmpSort = list[i];
                    // Drops a candidate whose name or path contains one of the excluded markers,
                    // whose name is empty, or that matches a marker set for target system 1 or 2;
                    // an id already kept or listed as retired is dropped by the next check.
                    // Decrementing i after Remove keeps the next element from being skipped.
                    if ((!string.IsNullOrEmpty(tmpSort.Path) && tmpSort.Path.IndexOf("二手") >= 0)
                        || (!string.IsNullOrEmpty(tmpSort.Name) && tmpSort.Name.IndexOf("二手") >= 0)
                        || (otherSysId == 1 && !string.IsNullOrEmpty(tmpSort.Path) && (tmpSort.Path.IndexOf("自用闲置转让") >= 0 || tmpSort.Path.IndexOf("O2O", StringComparison.OrdinalIgnoreCase) >= 0))
                        || (otherSysId == 1 && !string.IsNullOrEmpty(tmpSort.Name) && (tmpSort.Name.IndexOf("自用闲置转让") >= 0 || tmpSort.Name.IndexOf("O2O") >= 0))
                        || (otherSysId == 2 && !string.IsNullOrEmpty(tmpSort.Path) && tmpSort.Path.IndexOf("唯品会") >= 0)
                        || (otherSysId == 2 && !string.IsNullOrEmpty(tmpSort.Name) && tmpSort.Name.IndexOf("唯品会") >= 0)
                        || string.IsNullOrEmpty(tmpSort.Name))
                    {
                        list.Remove(tmpSort);
                        i--;
                        continue;
                    }

                    //目录如果重复,则剔除掉
                    if (tmpDic.ContainsKey(tmpSort.Id) || SortIsDeleteInFact(tmpSort.Id))
                    {
                        list.Remove(tmpSort);
                        i--;
                        continue;
                    }

                    tmpDic[tmpSort.Id] = tmpSort.Id;
                }

                //剔除完了后如果目录没有了,则直接返回
                if (list.Count <= 0)
                {
                    return list;
                }

                
                // Empty on purpose: name-based search has no preferred mapping, so no candidate
                // gets the priority bonus.
                Dictionary<int, Sys_sysSort> dicSortFirst = new Dictionary<int, Sys_sysSort>();

                // Passing 0 as source system and category id turns off the upload-count tie-break
                // inside SearchSort; score adjustment stays on.
                Sys_sysSort resultSort = SearchSort(0, 0, curSortName, curSortPath, curItemName, otherSysId, true, list, dicSortFirst);

                //如果通过目录名称没有匹配出目录,则直接返回筛选后的目录
                if (resultSort == null)
                {
                    // SearchSort filters the list in place by identity, so the list returned here
                    // can be smaller than the filtered one above.
                    return list;
                }

                //如果通过目录名称匹配出目录,则直接使用
                list.Clear();
                list.Add(resultSort);

                // Records the winner against the source name so a later call with the same name
                // can return it straight away.
                if (!string.IsNullOrEmpty(curSortName))
                {
                    _dicLastSysSortOfConvertByItemName[list[0]] = curSortName;
                }

                return list;
            }

            return list;
        }

        /// <summary>
        /// Compares each remembered target's own Name and Sysid with the request; the source name
        /// stored as the value is not consulted. Returns the first match found, or null.
        /// </summary>
        private Sys_sysSort GetLastSysSortOfConvertByItemName(string curSortName, int sysId)
        {
            if (string.IsNullOrEmpty(curSortName))
            {
                return null;
            }

            // Skips the scan while nothing has been remembered yet.
            if (_dicLastSysSortOfConvertByItemName.Count <= 0)
            {
                return null;
            }

            Sys_sysSort tmpSort = null;
            foreach (KeyValuePair<Sys_sysSort, string> item in _dicLastSysSortOfConvertByItemName)
            {
                tmpSort = item.Key;
                if (tmpSort != null && tmpSort.Name == curSortName && tmpSort.Sysid == sysId)
                {
                    return tmpSort;
                }
            }

            return null;
        }

        /// <summary>
        /// 转换目录到其它的系统
        /// </summary>
        /// <param name="curSortId">当前目录ID</param>
        /// <param name="otherSysId">其它系统ID</param>
        /// <param name="curItemName">当前宝贝名称(标题)</param>
        /// <returns>转换到其它系统的目录列表</returns>
        public IList<Sys_sysSort> Convert(int curSortId, int otherSysId, string curItemName)
        {
            // A zero or negative id on either side cannot be converted and gives an empty list
            // with no database access.
            if (curSortId <= 0 || otherSysId <= 0)
            {
                return new List<Sys_sysSort>();
            }

            IList<Sys_sysSort> sortList = new List<Sys_sysSort>();

            Sys_sysSort sysSort = _productDataDao.GetSortById(curSortId);
            if (sysSort == null)
            {
                return sortList;
            }

            Sys_sysSort convertSort = null;

            // Cache key joining both ids; e.g. category 35 to system 2 gives "35_2".
            string tmpSortId = curSortId + "_" + otherSysId;

            //如果转换的结果存在了,则直接使用
            if (_existMatchSortCache.ContainsKey(tmpSortId))
            {
                // A cached null means an earlier run found nothing. A cached target is returned
                // only when there is no title or the title contains a word of its name split on
                // '/' and space; otherwise the whole conversion runs again.
                convertSort = _existMatchSortCache[tmpSortId];
                if (convertSort == null)
                {
                    return sortList;
                }

                if (string.IsNullOrEmpty(curItemName))
                {
                    sortList.Add(convertSort);
                    return sortList;
                }

                string[] tmpWordArr = convertSort.Name.Split(new char[] { '/', ' ' }, StringSplitOptions.RemoveEmptyEntries);
                for(int i=0;i<tmpWordArr.Length;i++)
                {
                    if (curItemName.IndexOf(tmpWordArr[i]) >= 0)
                    {
                        sortList.Add(convertSort);
                        return sortList;
                    }
                }
            }

            // Collects the directly mapped targets by id; it is passed to SearchSort as the
            // preferred set, so these candidates get score bonuses.
            Dictionary<int, Sys_sysSort> dic = new Dictionary<int, Sys_sysSort>();

            //先通过目录的对应关系来转换
            sortList = _productDataDao.ConvertSortToOtherSys(curSortId, otherSysId);

            for (int i = 0; i < sortList.Count; i++)
            {
                dic[sortList[i].Id] = sortList[i];
            }

            //如果有宝贝标题且不是这几个系统之间的转换,则再使用目录名称来转换
            if (!string.IsNullOrEmpty(curItemName) && !((sysSort.Sysid == 1 || sysSort.Sysid == 2 || sysSort.Sysid == 7 || sysSort.Sysid == 9)
                && (otherSysId == 1 || otherSysId == 2 || otherSysId == 7 || otherSysId == 9)))
            {
                #region 尝试通过名称匹配目录

                // Name matching adds more candidates only when the title is present and the source
                // and target systems are not both among 1, 2, 7 and 9; between those systems only
                // the direct mappings count.
                SortConvert sortConvert = GetSortConvert();

                IList<Sys_sysSort> listConvert = sortConvert.ConvertSortToOtherSysBySortName(sysSort.Name, sysSort.Path, curItemName, otherSysId);

                for (int i = 0; i < listConvert.Count; i++)
                {
                    sortList.Add(listConvert[i]);
                }

                #endregion
            }

            //**********************找到符合条件的目录，转化完成后检查目录本身是否不能用，如二手,对方二手等******************************

            Dictionary<int, int> dicFilterSort = new Dictionary<int, int>();
            // Same exclusion and duplicate filter as in the name-based conversion, applied to
            // direct and name-matched candidates together.
            for (int i = 0; i < sortList.Count; i++)
            {
                convertSort = sortList[i];
                if ((!string.IsNullOrEmpty(convertSort.Path) && convertSort.Path.IndexOf("二手") >= 0)
                    || (!string.IsNullOrEmpty(convertSort.Name) && convertSort.Name.IndexOf("二手") >= 0)
                    || (otherSysId == 1 && !string.IsNullOrEmpty(convertSort.Path) && (convertSort.Path.IndexOf("自用闲置转让") >= 0 || convertSort.Path.IndexOf("O2O", StringComparison.OrdinalIgnoreCase) >= 0))
                    || (otherSysId == 1 && !string.IsNullOrEmpty(convertSort.Name) && (convertSort.Name.IndexOf("自用闲置转让") >= 0 || convertSort.Name.IndexOf("O2O", StringComparison.OrdinalIgnoreCase) >= 0))
                    || (otherSysId == 2 && !string.IsNullOrEmpty(convertSort.Path) && convertSort.Path.IndexOf("唯品会") >= 0)
                    || (otherSysId == 2 && !string.IsNullOrEmpty(convertSort.Name) && convertSort.Name.IndexOf("唯品会") >= 0)
                    || string.IsNullOrEmpty(convertSort.Name))
                {
                    sortList.Remove(convertSort);
                    i--;
                    continue;
                }

                //如果重复了,则将其剔除掉
                if (dicFilterSort.ContainsKey(convertSort.Id) || SortIsDeleteInFact(convertSort.Id))
                {
                    sortList.Remove(convertSort);
                    i--;
                    continue;
                }

                dicFilterSort[convertSort.Id] = convertSort.Id;
            }

            //**********************找到符合条件的目录，转化完成后检查目录本身是否不能用，如二手,对方二手等***************************

            if (sortList.Count <= 0)
            {
                // Nothing usable is left, so the pair is cached as unmatched.
                _existMatchSortCache[tmpSortId] = null;
                return sortList;
            }

            //只剩下一个目录了,则返回
            if (sortList.Count == 1 && (sysSort.Sysid == 1 || sysSort.Sysid == 2 || sysSort.Sysid == 7 || sysSort.Sysid == 9)
                && (otherSysId == 1 || otherSysId == 2 || otherSysId == 7 || otherSysId == 9))
            {
                // Between systems 1, 2, 7 and 9 a single remaining candidate is accepted without
                // scoring.
                convertSort = sortList[0];
                _existMatchSortCache[tmpSortId] = convertSort;
                return sortList;
            }

            //找到相匹配的目录的话,则直接使用;否则返回空的目录列表
            convertSort = SearchSort(sysSort, curItemName, otherSysId, sortList, dic);
            if (convertSort != null)
            {
                _existMatchSortCache[tmpSortId] = convertSort;

                sortList.Clear();
                sortList.Add(convertSort);

                return sortList;
            }
            else
            {
                // A target cached earlier is kept, so a failed run after a cached hit does not
                // overwrite it with null.
                if (!_existMatchSortCache.ContainsKey(tmpSortId))
                {
                    _existMatchSortCache[tmpSortId] = null;
                }

                sortList.Clear();
                return sortList;
            }
        }

        /// <summary>
        /// 计算目录的匹配得分
        /// </summary>
        /// <param name="curSortPath">当前目录的路径</param>
        /// <param name="curSortName">当前目录的名称</param>
        /// <param name="curItemName">当前宝贝的名称</param>
        /// <param name="desSortList">要计算的目录列表</param>
        /// <param name="dicSortFirst">优先显示的目录</param>
        /// <param name="minLength">连续匹配的最小个数(为1以后可能会有卖家昵称:喜欢,那么根据相似度计算的话,可能会出现:亲子部落/胎教 这样的结果)</param>
        /// <param name="curWordDic">当前目录路径的词语字典</param>
        /// <param name="needAddOrDeduceScore">是否需要对分数进行增减(一般第一次查询的时候需要这样,但特殊情况下不需要,如匹配相似目录需要这样)</param>
        /// <returns>返回计算过的目录列表(目录里面带有分数)</returns>
        private Dictionary<Sys_sysSort, double> SearchSortByName(string curSortPath, string curSortName, string curItemName,
            IList<Sys_sysSort> desSortList, Dictionary<int, Sys_sysSort> dicSortFirst, int minLength, Dictionary<string, int> curWordDic,bool needAddOrDeduceScore)
        {
            // Returns only candidates scoring at least 0.7, each with its final name score; an
            // empty result tells SearchSort to stop.
            Dictionary<Sys_sysSort, double> dic = new Dictionary<Sys_sysSort, double>();

            if (desSortList == null || desSortList.Count <= 0 || string.IsNullOrEmpty(curSortName) || string.IsNullOrEmpty(curItemName))
            {
                return dic;
            }

            //宝贝名称与当前目录名称的相似词语字典
            Dictionary<string, int> similarStrDic = new Dictionary<string, int>();

            if (!string.IsNullOrEmpty(curItemName) && !string.IsNullOrEmpty(curSortName))
            {
                // The shared words between title and source name go into similarStrDic, the set
                // used by GetSortSoreByName to raise weak scores to 0.7.
                GST gst = new GST();
                string[] similarWordArr = null;
                gst.CalSimilarity(curItemName, curSortName, false, minLength, out similarWordArr);

                if (similarWordArr != null && similarWordArr.Length > 0)
                {
                    for (int i = 0; i < similarWordArr.Length; i++)
                    {
                        if (similarWordArr[i].Length > 0)
                        {
                            if (!similarStrDic.ContainsKey(similarWordArr[i]))
                            {
                                similarStrDic[similarWordArr[i]] = 1;
                            }
                            else
                            {
                                similarStrDic[similarWordArr[i]] = similarStrDic[similarWordArr[i]] + 1;
                            }
                        }
                    }
                }
            }
  
            Sys_sysSort tmpSort = null;

            double score = 0;

            for (int i = 0; i < desSortList.Count; i++)
            {
                tmpSort = desSortList[i];
               
                // Base score is the best of the title, source-name and source-path similarity for
                // this candidate.
                score = GetSortSoreByName(curSortPath, curSortName, curItemName, tmpSort,minLength, similarStrDic);

                //如果在优先级目录集合中,则增加一点得分
                if (dicSortFirst.ContainsKey(tmpSort.Id))
                {
                    // Preferred (directly mapped) candidates get +0.2 here and can get +0.5 more
                    // in the path stage.
                    score += 0.2;
                }

                //如果需要进行得分处理,则为:如果目标目录名称的最后一个字在当前词语字典中不存在,则目标的分值最多为0.7，
                //如果存在两次及以上,则每存在一次对分数+0.1，最多到0.9为止

                if (needAddOrDeduceScore)
                {
                    // Outside accessory categories, the candidate's last character, or the one
                    // before a trailing 子, has to appear in the source word dictionary for a high
                    // score to stand.
                    if(tmpSort.Name.IndexOf("配件")<0)
                    {
                        // Assumes a non-empty Name; empty names are dropped by both callers before
                        // this point.
                        string tmpLastWord=tmpSort.Name.Substring(tmpSort.Name.Length-1);
                        if (tmpLastWord == "子"&&tmpSort.Name.Length>=2)
                        {
                            tmpLastWord = tmpSort.Name.Substring(tmpSort.Name.Length - 2, 1);
                        }

                        if (!string.IsNullOrEmpty(tmpLastWord))
                        {
                            // A key word seen twice or more adds 0.1 per occurrence with a cap of
                            // 0.9; e.g. 0.85 with count 3 gives 1.15, cut to 0.9. A word seen once
                            // leaves the score unchanged.
                            if (curWordDic.ContainsKey(tmpLastWord))
                            {
                                int tmpLastWordCount = curWordDic[tmpLastWord];
                                if (tmpLastWordCount >= 2)
                                {
                                    score += 0.1 * tmpLastWordCount;
                                    if (score > 0.9)
                                    {
                                        score = 0.9;
                                    }
                                }
                            }
                            else if(score>0.7)
                            {
                                // Key word absent from the source: the score is held to at most
                                // 0.7, which still passes the final threshold.
                                score = 0.7;
                            }
                        }
                    }
                    else
                    {
                        // Accessory categories are capped at 0.7 unless the source words also
                        // contain the accessory word.
                        if (!curWordDic.ContainsKey("配件")&&score>0.7)
                        {
                            score = 0.7;
                        }
                    }
                }

                // 0.7 is the acceptance threshold; lower scores are dropped here, and the caps
                // above push weak matches down to this edge.
                if (score >= 0.7)
                {
                    dic[tmpSort] = score;
                }                
            }

            return dic;
        }

        /// <summary>
        /// 返回指定字符与目标字符串的匹配程度
        /// </summary>
        /// <param name="ordiStr">需要匹配的字符串,如店铺经营范围</param>
        /// <param name="desStr">目标字符串,如目录名称</param>
        /// <param name="minLength">连续匹配的最小个数</param>
        /// <returns>如果能匹配则返回匹配的得分,最高为1;不能匹配则返回0</returns>
        private double GetSimilarSoreToDesStr(string ordiStr, string desStr, int minLength)
        {
            // Score ranges from 0 to 1; either string empty gives 0.
            if (string.IsNullOrEmpty(ordiStr) || string.IsNullOrEmpty(desStr))
            {
                return 0;
            }

            //计算相似工下的词语
            Dictionary<string, int> similarWordDic = new Dictionary<string, int>();

            //相似度的关键词语
            string[] similarWordArr = null;

            // CalSimilarity's output words are trimmed and counted; only the length of the longest
            // one is used below.
            GST gst = new GST();

            //计算两个词的相似词
            gst.CalSimilarity(ordiStr, desStr, false, minLength, out similarWordArr);

            string tmpWord = string.Empty;

            //获得两个词相似度的词语字典
            if (similarWordArr != null && similarWordArr.Length > 0)
            {
                foreach (string strWord in similarWordArr)
                {
                    tmpWord = strWord.Trim();
                    if (tmpWord.Length > 0)
                    {
                        if (!similarWordDic.ContainsKey(tmpWord))
                        {
                            similarWordDic[strWord.Trim()] = 1;
                        }
                        else
                        {
                            similarWordDic[strWord.Trim()] = similarWordDic[strWord.Trim()] + 1;
                        }
                    }
                }
            }

            //找到长度最大的一个词,并将该词的长度作为能匹配的总长度
            int lastWordMaxLength = 0;
            // The longest shared word sets the matched length for every segment, including
            // segments that do not contain that word.
            foreach (KeyValuePair<string, int> item in similarWordDic)
            {
                if (lastWordMaxLength == 0 || item.Key.Length > lastWordMaxLength)
                {
                    lastWordMaxLength = item.Key.Length;
                }
            }

            //分解目标字符串,如“服装/精品”,然后再分别进行匹配比分

            string[] desStrArr = desStr.Split(new char[] { '/', '、' });
            // The best ratio over the target's '/'- or '、'-separated segments wins.
            double value = 0;
            double tmpValue = 0;
            bool containsFlag = false;
            for (int i = 0; i < desStrArr.Length; i++)
            {
                // Single-character segments are skipped when there are several segments; a
                // one-segment target is always considered.
                if (desStrArr.Length > 1 && desStrArr[i].Length <= 1)
                {
                    continue;
                }

                containsFlag = false;
                foreach (KeyValuePair<string, int> item in similarWordDic)
                {
                    if (desStrArr[i].IndexOf(item.Key) >= 0)
                    {
                        containsFlag = true;
                        break;
                    }
                }

                if (!containsFlag)
                {
                    continue;
                }

                // Ratio of matched length to segment length; e.g. longest shared word of 2
                // characters against segments "XY" and "XYZW" gives 1.0 and 0.5, so the result is
                // 1.0.
                tmpValue = lastWordMaxLength * 1.0 / desStrArr[i].Length;
                if (tmpValue > value)
                {
                    value = tmpValue;
                }
            }

            // The longest shared word can be longer than a short segment, which would give a ratio
            // above 1, so it is capped.
            if (value > 1)
            {
                value = 1;
            }
            
            return value;
        }

        /// <summary>
        /// 通过名称计算目录的匹配得分
        /// </summary>
        /// <param name="curSortPath">当前目录的路径</param>
        /// <param name="curSortName">当前目录的名称</param>
        /// <param name="curItemName">当前宝贝的名称</param>
        /// <param name="tmpSort">目录实体</param>
        /// <param name="minLength">连续匹配的最少个数</param>
        /// <param name="similarStrDic">宝贝名称与当前目录名称的相似词语字典</param>
        /// <returns>目录的匹配得分(不包含是否在高优先级组里面)</returns>
        private double GetSortSoreByName(string curSortPath, string curSortName, string curItemName, Sys_sysSort tmpSort, int minLength,Dictionary<string,int> similarStrDic)
        {
            // Result lies between 0 and 1, except that a weak score can be raised to exactly 0.7
            // below.
            double score = 0;

            if ((string.IsNullOrEmpty(curSortName) && string.IsNullOrEmpty(curItemName)) || tmpSort == null)
            {
                return score;
            }

            double itemScore = 0;
            double curSortScore = 0;
            double curSortPathScore = 0;

            double tmpScore = 0;
            string compareName = tmpSort.Name;

            // Strips gender, age and couple qualifiers and a trailing 子, so "XX女装子" and "XX装" can
            // match the same text.
            string compareName1 = compareName.Replace("男士", "").Replace("女士", "").Replace("儿童", "").Replace("情侣", "")
                .Replace("男", "").Replace("女", "").Replace("童", "").TrimEnd('子');

            // When nothing was stripped the second comparison is skipped, since it would give the
            // same score.
            bool flag = (compareName == compareName1);

            if (!string.IsNullOrEmpty(curItemName))
            {
                // The stripped name is tried only when the full name did not already score 1.
                itemScore = GetSimilarSoreToDesStr(curItemName, compareName, minLength);

                if (!flag && itemScore < 1)
                {
                    tmpScore = GetSimilarSoreToDesStr(curItemName, compareName1, minLength);
                    if (tmpScore > itemScore)
                    {
                        itemScore = tmpScore;
                    }
                }
            }

            // Filler words meaning "other" are removed from the source name so they do not produce
            // matches; a name made only of them gives no name score.
            curSortName = curSortName.Replace("其他", "").Replace("其它", "");

            if (curSortName.Length > 0)
            {
                curSortScore = GetSimilarSoreToDesStr(curSortName, compareName, minLength);

                if (!flag && curSortScore < 1)
                {
                    tmpScore = GetSimilarSoreToDesStr(curSortName, compareName1, minLength);
                    if (tmpScore > curSortScore)
                    {
                        curSortScore = tmpScore;
                    }
                }
            }

            if (!string.IsNullOrEmpty(curSortPath))
            {
                curSortPathScore = GetSimilarSoreToDesStr(curSortPath, compareName, minLength);

                if (!flag && curSortPathScore < 1)
                {
                    tmpScore = GetSimilarSoreToDesStr(curSortPath, compareName1, minLength);
                    if (tmpScore > curSortPathScore)
                    {
                        curSortPathScore = tmpScore;
                    }
                }
            }

            //如果当前目录名称和当前目录路径的匹配度都很小,且宝贝名称的匹配度很好的话,则改变宝贝名称的匹配度
            //如:K57 高个子 内搭打底连衣裙.当前目录为:裙装>打底裤裙
            if (curSortScore < 0.01 && curSortPathScore < 0.01 && itemScore > 0.99)
            {
                // Only the title matched perfectly, so the score is lowered by candidate name
                // length: one character 0.7, two 0.8, longer 0.9. Short names match titles too
                // easily to be trusted fully.
                if (compareName.Length <= 1) //如:童装
                {
                    itemScore = 0.7;
                }
                else if (compareName.Length == 2)  //如:内衣
                {
                    itemScore = 0.8;
                }
                else                            //如:羽绒服
                {
                    itemScore = 0.9;
                }
            }

            // Final score is the highest of the three similarity scores.
            score = itemScore;
            if (curSortScore > score)
            {
                score = curSortScore;
            }
            if (curSortPathScore > score)
            {
                score = curSortPathScore;
            }

            //#重点1:如果得分小于0.7,且该目录名称以宝贝名称与当前目录名称的某个相似词结尾,则将得分提高到0.7
            //如:潮流女装>羊毛大衣,这个目录就很恰当;如果是:潮流女装>羊毛及混纺外衣>大衣> 这个目录就不恰当
            if (score < 0.7 && compareName1.Length>0)
            {
                // A candidate whose name ends with a word shared by title and source name is
                // raised to 0.7, just enough to pass the SearchSortByName threshold.
                if (similarStrDic != null && similarStrDic.Count > 0)
                {
                    foreach (KeyValuePair<string, int> similarWordPair in similarStrDic)
                    {
                        if (compareName1.EndsWith(similarWordPair.Key)||compareName.EndsWith(similarWordPair.Key))
                        {
                            score = 0.7;
                            break;
                        }
                    }
                }
            }

            return score;
        }

        /// <summary>
        /// 通过目录的路径来匹配目录
        /// </summary>
        /// <param name="desSortDicToScore">目标目录列表中的目录与它的分数的匹配集合</param>
        /// <param name="curSortPath">当前目录的路径</param>
        /// <param name="dicSortFirst">优先显示的目录</param>
        /// <param name="minLength">连续匹配的最少个数</param>
        /// <returns>通过目录的路径来匹配出目录后的结果</returns>
        private Dictionary<Sys_sysSort, double> SearchSortByPath(Dictionary<Sys_sysSort, double> desSortDicToScore, 
            string curSortPath, Dictionary<int, Sys_sysSort> dicSortFirst,int minLength)
        {
            // Without a source path, the name scores pass through unchanged.
            if (string.IsNullOrEmpty(curSortPath))
            {
                return desSortDicToScore;
            }

            //目标目录的路径
            string desSortPath = null;

            string[] desSortPathArr = null;

            double score = 0;
            double tmpScore = 0;

            Dictionary<Sys_sysSort, double> result = new Dictionary<Sys_sysSort, double>();

            foreach (KeyValuePair<Sys_sysSort, double> item in desSortDicToScore)
            {
                desSortPath = item.Key.Path;
                score = 0;
                //容许目录路径为空
                if (string.IsNullOrEmpty(desSortPath))
                {
                    // A candidate with no path of its own gets full path credit instead of being
                    // rejected.
                    score = 1;
                }
                else
                {
                    // The candidate path is split into levels, and its score is the best
                    // similarity of the source path to any one level.
                    desSortPathArr = desSortPath.Split(new char[] { '>', '/' }, StringSplitOptions.RemoveEmptyEntries);

                    for (int i = 0; i < desSortPathArr.Length; i++)
                    {
                        tmpScore = GetSimilarSoreToDesStr(curSortPath, desSortPathArr[i], minLength);

                        if (tmpScore > score)
                        {
                            score = tmpScore;
                        }
                    }
                }

                //如果在优先级目录集合中,则增加0.5分
                if (dicSortFirst.ContainsKey(item.Key.Id))
                {
                    // Preferred candidates get +0.5, which alone meets the 0.5 cut below.
                    score += 0.5;
                }

                if (score >= 0.5)
                {
                    // A third of the path score is added to the name score; e.g. name 0.8 and path
                    // 0.6 gives 0.8 + 0.2 = 1.0. Candidates below 0.5 on path are dropped.
                    result[item.Key] = item.Value + (score * 1.0 / 3);
                }
            }

            return result;
        }

        /// <summary>
        /// 查询出与指定目录名称和目录路径最匹配的目录
        /// </summary>
        /// <param name="curSysId">当前目录所在的系统ID</param>
        /// <param name="curSortId">当前目录ID</param>
        /// <param name="curSortName">当前目录名称</param>
        /// <param name="curSortPath">当前目录路径</param>
        /// <param name="curItemName">当前宝贝名称</param>
        /// <param name="otherSysId">其它目录所在的系统Id</param>
        /// <param name="needAddOrDeduceScore">是否需要对分数进行增减(一般第一次查询的时候需要这样,但特殊情况下不需要,如匹配相似目录需要这样)</param>
        /// <param name="desSortList">目标目录集合(备选目录集合)</param>
        /// <param name="dicSortFirst">优先显示的目录的ID与目录的字典集合</param>
        /// <returns>查询出的目录实体信息,如果没有匹配到,则为null</returns>
        private Sys_sysSort SearchSort(int curSysId,int curSortId,string curSortName, string curSortPath, string curItemName, int otherSysId, bool needAddOrDeduceScore,
            IList<Sys_sysSort> desSortList, Dictionary<int, Sys_sysSort> dicSortFirst)
        {
            // Null title, name and preferred set are replaced with empty values so the scoring
            // helpers receive no nulls.
            if (dicSortFirst == null)
            {
                dicSortFirst = new Dictionary<int, Sys_sysSort>();
            }

            if (curItemName == null)
            {
                curItemName = string.Empty;
            }

            if (curSortName == null)
            {
                curSortName = string.Empty;
            }

            //检查那些目录不符合的,如目录中有童装,但是原始目录中没有,则需要剔除掉
            for (int i = 0; i < desSortList.Count; i++)
            {
                // Removes candidates whose gender or age identity conflicts with the source; this
                // changes the caller's list in place.
                if (!IsIdentityRight(curSortName, curSortPath, curItemName, desSortList[i].Name, desSortList[i].Path))
                {
                    desSortList.Remove(desSortList[i]);
                    i--;
                }
            }

            //获得当前路径的词语字典
            string curWordsStr = curItemName + curSortName + curSortPath;
            
            // Title, source name and source path are joined into one text and parsed into a word
            // dictionary; its values are used as occurrence counts by the name scoring and the
            // final tie-break.
            Dictionary<string, int> curWordDic = ParseWordsUtil.ParseWordsInStr(curWordsStr,1, 5);

            //开始通过目录名称进行匹配目录
            Dictionary<Sys_sysSort, double> desSortDicToScore = SearchSortByName(curSortPath, curSortName, curItemName, desSortList, dicSortFirst, 1, curWordDic, needAddOrDeduceScore);

            // No candidate reached 0.7 on name, so there is no match.
            if (desSortDicToScore.Count <= 0)
            {
                return null;
            }

            // The path stage first requires shared words of at least two characters and retries
            // with one character only when nothing passes.
            Dictionary<Sys_sysSort, double> result = SearchSortByPath(desSortDicToScore, curSortPath,  dicSortFirst, 2);

            if (result.Count <= 0)
            {
                result = SearchSortByPath(desSortDicToScore, curSortPath, dicSortFirst, 1);

                if (result.Count <= 0)
                {
                    return null;
                }
            }

            desSortDicToScore = result;

            IList<Sys_sysSort> resultList = new List<Sys_sysSort>();
            // Keeps every candidate at the top score, treating values within 0.0001 as equal, and
            // skips book categories that the source does not call for.
            double maxScore = 0;

            //找到最匹配的目录
            foreach (KeyValuePair<Sys_sysSort, double> item in desSortDicToScore)
            {
                if (item.Value > maxScore)
                {
                    if (NeedRemoveBecauseIsBook(item.Key.Name, item.Key.Path, curSortName, curItemName, curSortPath))
                    {
                        continue;
                    }

                    maxScore = item.Value;
                    resultList.Clear();
                    resultList.Add(item.Key);
                }
                else if (Math.Abs(maxScore - item.Value) < 0.0001)
                {
                    // Equal scores are added instead of replacing, so tied candidates go on to the
                    // tie-breaks below.
                    if (NeedRemoveBecauseIsBook(item.Key.Name, item.Key.Path, curSortName, curItemName, curSortPath))
                    {
                        continue;
                    }

                    maxScore = item.Value;
                    resultList.Add(item.Key);
                }
            }

            // Every top candidate may have been skipped as a book category.
            if (resultList.Count <= 0)
            {
                return null;
            }

            if (resultList.Count == 1)
            {
                return resultList[0];
            }

            //如果有多个的话,则通过比较名称中的词相似度和统计被上传的次数来返回

            //如果不是淘宝与评价系统之间的转换,则取出上传最多的那个目录
            if (curSortId > 0 && !((curSysId == 1 && otherSysId == 2) || (curSysId == 2 && otherSysId == 1) || (curSysId == 1 && otherSysId == 1) || (curSysId == 2 && otherSysId == 2)))
            {
                // Upload-count tie-break: runs only with a real source category id, and not
                // between systems 1 and 2; candidates with the highest count from
                // GetMaxUploadNumFromUserSortRel are kept, ties included.
                int maxCount = 0;
                int tmpUploadNum = 0;
                IList<Sys_sysSort> uploadMaxSortList = new List<Sys_sysSort>();
                for (int i = 0; i < resultList.Count; i++)
                {
                    // One DAO query per tied candidate.
                    tmpUploadNum = _productDataDao.GetMaxUploadNumFromUserSortRel(curSortId, resultList[i].Id);
                    if (tmpUploadNum > maxCount)
                    {
                        maxCount = tmpUploadNum;
                        uploadMaxSortList.Clear();
                        uploadMaxSortList.Add(resultList[i]);
                    }
                    else if (tmpUploadNum == maxCount)
                    {
                        uploadMaxSortList.Add(resultList[i]);
                    }
                }

                resultList = uploadMaxSortList;
            }

            if (resultList.Count <= 0)
            {
                return null;
            }

            if (resultList.Count == 1)
            {
                return resultList[0];
            }

            // Final tie-break: the candidate whose name plus path shares the most weighted text
            // with the source text wins.
            string[] curWordArr = null;
            int index = 0;
            int curIndex = 0;
            int tmpCurWordLength=0;
            GST getSimilarity = new GST();
            
            IList<Sys_sysSort> tmpSortList = new List<Sys_sysSort>();

            for (int i = 0; i < resultList.Count; i++)
            {
                // Shared words with a minimum length of 1 between the joined source text and the
                // candidate's name plus path.
                getSimilarity.CalSimilarity(curWordsStr, resultList[i].Name + resultList[i].Path, false, 1, out curWordArr);

                if (curWordArr == null || curWordArr.Length <= 0)
                {
                    continue;
                }

                // The weight restarts at 1 for each candidate and is replaced from curWordDic when
                // a shared word is present there.
                curIndex = 0;
                tmpCurWordLength = 1;

                for(int j=0;j<curWordArr.Length;j++)
                {
                    if (!string.IsNullOrEmpty(curWordArr[j]))
                    {
                        if (curWordDic.ContainsKey(curWordArr[j]))
                        {
                            tmpCurWordLength = curWordDic[curWordArr[j]];
                        }
                        
                        if(!(tmpCurWordLength>0))
                        {
                            tmpCurWordLength = 1;
                        }

                        // Each shared word adds its length times the current weight; e.g. a
                        // two-character word counted 3 times adds 6.
                        curIndex += curWordArr[j].Length * tmpCurWordLength;
                    }
                }

                // The first candidate with the top weighted length wins; later equals are kept but
                // not used.
                if (curIndex > index)
                {
                    index = curIndex;
                    tmpSortList.Clear();
                    tmpSortList.Add(resultList[i]);
                }
                else if (curIndex == index)
                {
                    tmpSortList.Add(resultList[i]);
                }
            }

            // When no candidate shared any word, the first remaining candidate is returned.
            if (tmpSortList.Count <= 0)
            {
                return resultList[0];
            }

            return tmpSortList[0];
        }

        /// <summary>
        /// 判断两个目录是否是身份相同的(如童装与女装)
        /// </summary>
        /// <param name="curSortName">当前目录名称</param>
        /// <param name="curSortPath">当前目录路径</param>
        /// <param name="curItemName">当前宝贝名称</param>
        /// <param name="desSortName">目标目录名称</param>
        /// <param name="desSortPath">目标目录路径</param>
        /// <returns>是身份相同或者其他两个目录身份不填或者其中一个目录没有身份信息返回true,否则返回false</returns>
        private bool IsIdentityRight(string curSortName, string curSortPath, string curItemName, string desSortName, string desSortPath)
        {
            // Each string is reduced to one identity marker, or empty when it has none.
            string curIdentity = GetIdentityInfo(curSortName);
            string curPathIdentity = GetIdentityInfo(curSortPath);
            string curItemIdentity = GetIdentityInfo(curItemName);
            string desIdentity = GetIdentityInfo(desSortName);
            string desPathIdentity = GetIdentityInfo(desSortPath);

            string tmpCurIdentity = string.Empty;
            string tmpDesIdentity = string.Empty;

            // For the source, path is preferred over name, and name over title; for the target,
            // path over name. E.g. a source path with 女 and a target path with 童 give "女" against
            // "童" and fail; a missing side always passes.
            if (!string.IsNullOrEmpty(curPathIdentity))
            {
                tmpCurIdentity = curPathIdentity;
            }
            else if (!string.IsNullOrEmpty(curIdentity))
            {
                tmpCurIdentity = curIdentity;
            }
            else if (!string.IsNullOrEmpty(curItemIdentity))
            {
                tmpCurIdentity = curItemIdentity;
            }

            if (!string.IsNullOrEmpty(desPathIdentity))
            {
                tmpDesIdentity = desPathIdentity;
            }
            else if (!string.IsNullOrEmpty(desIdentity))
            {
                tmpDesIdentity = desIdentity;
            }

            //如果目录相同或者目录为空,则校验通过
            if (string.IsNullOrEmpty(tmpCurIdentity) || string.IsNullOrEmpty(tmpDesIdentity) || tmpCurIdentity == tmpDesIdentity)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 获得字符串中的身份信息
        /// </summary>
        /// <param name="str">字符串</param>
        /// <returns>返回字符串中的身份信息,如果没有符合的信息,则返回空</returns>
        private string GetIdentityInfo(string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                return string.Empty;
            }

            // Markers are checked in a fixed order, so a string containing both 童 and 女 reports 童.
            if (str.IndexOf("童") >= 0)
            {
                return "童";
            }
            if (str.IndexOf("女") >= 0)
            {
                return "女";
            }
            if (str.IndexOf("男") >= 0)
            {
                return "男";
            }
            if (str.IndexOf("孕妇") >= 0)
            {
                return "孕妇";
            }
            if (str.IndexOf("情侣") >= 0)
            {
                return "情侣";
            }

            return string.Empty;
        }

        /// <summary>
        /// Works out whether scores get adjusted and passes the source category's system, id, name
        /// and path to the main SearchSort.
        /// </summary>
        private Sys_sysSort SearchSort(Sys_sysSort curSort, string curItemName, int otherSysId, IList<Sys_sysSort> desSortList, Dictionary<int, Sys_sysSort> dicSortFirst)
        {
            if (curSort == null || desSortList == null || desSortList.Count <= 0)
            {
                return null;
            }

            // Adjustment is turned off between systems 1 and 2, including either one to itself;
            // every other pair keeps it.
            bool needAddOrDeduceScore = true;
            //如果是淘宝与评价系统之间的转换,则不对分数进行增减
            if ((curSort.Sysid == 1 && otherSysId == 2) || (curSort.Sysid == 2 && otherSysId == 1) || (curSort.Sysid == 1 && otherSysId == 1) || (curSort.Sysid == 2 && otherSysId == 2))
            {
                needAddOrDeduceScore = false;
            }

            string curSortName = curSort.Name;
            string curSortPath = curSort.Path;

            // A real category id is passed here, so the upload-count tie-break can run; the
            // name-only path passes 0 and skips it.
            return SearchSort(curSort.Sysid, curSort.Id,curSortName, curSortPath, curItemName, otherSysId, needAddOrDeduceScore, desSortList, dicSortFirst);
        }

        /// <summary>
        /// 判断目录是否是书籍目录
        /// </summary>
        /// <param name="desSortName">目标目录名称</param>
        /// <param name="desSortPath">目标目录路径</param>
        /// <param name="curSortName">当前目录名称</param>
        /// <param name="curItemName">当前宝贝名称或橱窗标题或包裹名称</param>
        /// <param name="curSortPath">当前目录路径</param>
        /// <returns>如果需要删除返回true,否则返回false</returns>
        /// <remarks>
        /// 淘宝图书音像>中高考教辅>中考的转换  目录转换到mw  只能选择：母婴玩具>婴幼教育>婴幼教辅>中考
        /// 原因：计算目录匹配分数不行，通过宝贝名称匹配目录比分计算宝贝标题裙子那里有得分  逻辑不严谨所以需要剔除图书类目。
        /// </remarks>
        private bool NeedRemoveBecauseIsBook(string desSortName,string desSortPath,string curSortName,string curItemName,string curSortPath)
        {
            // A target mentioning books is excluded unless the source name, title or path mentions
            // books too; with no source path it is always excluded.
            if ((!string.IsNullOrEmpty(desSortName) && desSortName.IndexOf("书") >= 0) || (!string.IsNullOrEmpty(desSortPath) && desSortPath.IndexOf("书") >= 0))
            {
                if (string.IsNullOrEmpty(curSortName) || curSortName.IndexOf("书") < 0)
                {
                    if (string.IsNullOrEmpty(curItemName) || curItemName.IndexOf("书") < 0) 
                    {
                        if (string.IsNullOrEmpty(curSortPath))
                        {
                            return true;
                        }

                        if (curSortPath.IndexOf("书") >= 0)
                        {
                            return false;
                        }

                        return true;
                    }
                }
                
            }

            return false;
        }
    }
}
