/*
 * Maps a product category from one platform to candidate categories on another platform
 * (otherSysId). ConvertSortToOtherSysBySortName first walks the '>'-separated source path down the
 * target platform's parent-category list through GetParentSysSort. When a node is found, it looks
 * among that node's leaf children for names that overlap the current category name. Otherwise it
 * falls back to word matching of the category name, the item title and similarity keywords against
 * every target category, and merges the three result sets by Id. Category lists come from one
 * IProductDataDao call per platform and are kept in per-instance caches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IDao.ToolServer;

namespace Renrafen.ToolBox.Business.Service.ToolServer
{
    /// <summary>
    /// 宝贝类目转换
    /// </summary>
    class SortConvert
    {
        /// <summary>
        /// 数据服务
        /// </summary>
        private IProductDataDao _productDataDao = null;

        /// <summary>
        /// 平台类目缓存{平台id,{类目名称,类目集合}
        /// </summary>
        private Dictionary<int, Dictionary<string, IList<Sys_sysSort>>> _sysSortCache = null;

        /// <summary>
        /// 平台类目缓存{平台id,类目集合}
        /// </summary>
        private Dictionary<int, IList<Sys_sysSort>> _sysSortListCache = null;

        /// <summary>
        /// 平台类目缓存{平台id,父级类目集合}
        /// </summary>
        private Dictionary<int, IList<Sys_sysSort>> _parentSysSortListCache = null;

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="productDataDao"></param>
        public SortConvert(IProductDataDao productDataDao)
        {
            _productDataDao = productDataDao;
            // The three caches are keyed by platform id and live as long as this instance. Nothing
            // clears them, so changes to the stored categories after the first lookup for a
            // platform are not seen by this object.
            _sysSortCache = new Dictionary<int, Dictionary<string, IList<Sys_sysSort>>>();
            _sysSortListCache = new Dictionary<int, IList<Sys_sysSort>>();
            _parentSysSortListCache = new Dictionary<int, IList<Sys_sysSort>>();
        }

        /// <summary>
        /// 获取平台父级类目列表(去除重复)
        /// </summary>
        /// <param name="sysId"></param>
        /// <returns></returns>
        private IList<Sys_sysSort> GetParentSysSortListBySysId(int sysId)
        {
            // Shares its load path with GetSysSortListBySysId. Whichever runs first for a platform
            // fills both caches from a single DAO call, so the other method then reads from cache.
            if (_parentSysSortListCache.ContainsKey(sysId))
            {
                return _parentSysSortListCache[sysId];
            }
            else
            {
                IList<Sys_sysSort> parentSortList = null;
                // One DAO call yields both lists: the full category list as the return value and
                // the parent-category list through the out parameter.
                IList<Sys_sysSort> sortList = _productDataDao.GetSysSortListBySysId(sysId,out parentSortList);
                // Null results become empty lists before caching, so a platform with no categories
                // is cached as empty and the DAO is not asked again.
                if (sortList == null)
                {
                    sortList = new List<Sys_sysSort>();
                }
                if (parentSortList == null)
                {
                    parentSortList = new List<Sys_sysSort>();
                }
                _sysSortListCache[sysId] = sortList;
                _parentSysSortListCache[sysId] = parentSortList;
                return parentSortList;
            }
        }

        /// <summary>
        /// 获取平台类目列表(去重复)
        /// </summary>
        /// <param name="sysId"></param>
        /// <returns></returns>
        private IList<Sys_sysSort> GetSysSortListBySysId(int sysId)
        {
            if (_sysSortListCache.ContainsKey(sysId))
            {
                return _sysSortListCache[sysId];
            }
            else
            {
                IList<Sys_sysSort> parentSortList = null;
                IList<Sys_sysSort> sortList = _productDataDao.GetSysSortListBySysId(sysId, out parentSortList);
                if (sortList == null)
                {
                    sortList = new List<Sys_sysSort>();
                }
                if (parentSortList == null)
                {
                    parentSortList = new List<Sys_sysSort>();
                }
                // Same caching as GetParentSysSortListBySysId. Callers receive the cached list
                // object itself, so changing it would change what later lookups see.
                _sysSortListCache[sysId] = sortList;
                _parentSysSortListCache[sysId] = parentSortList;
                return sortList;
            }
        }

        /// <summary>
        /// 获取根据平台id获取类目缓存{平台id,{类目名称,类目集合}
        /// </summary>
        /// <param name="sysId"></param>
        /// <returns></returns>
        private Dictionary<string, IList<Sys_sysSort>> GetSysSortCacheBySysId(int sysId)
        {
            // Builds, once per platform, an index from each name fragment to the categories whose
            // names contain that fragment.
            if (_sysSortCache.ContainsKey(sysId))
            {
                return _sysSortCache[sysId];
            }
            else
            {
                Dictionary<string, IList<Sys_sysSort>> dicSortCache = new Dictionary<string, IList<Sys_sysSort>>();
                // The dictionary is stored in the cache before it is filled, and the fill below
                // completes in this same call.
                _sysSortCache[sysId] = dicSortCache;
                IList<Sys_sysSort> sortList = GetSysSortListBySysId(sysId);
                string sortName = string.Empty;
                char[] splitChar = new char[] { '>', '/', '\\' };
                for (int i = 0; i < sortList.Count; i++)
                {
                    sortName = sortList[i].Name;
                    // Names are split on '>', '/' and '\\' with empty pieces dropped; e.g.
                    // "A/B>>C" yields A, B and C, and the category is added under each of them.
                    string[] words = sortName.Split(splitChar, StringSplitOptions.RemoveEmptyEntries);
                    if (words != null && words.Length > 0)
                    {
                        string word;
                        IList<Sys_sysSort> sortListInner;
                        foreach(string str in words)
                        {
                            word = str;
                            // Fragments that are all digits or contain one of the marker phrases
                            // checked by IsInvalid are not indexed.
                            if (IsInvalid(word))
                            {
                                continue;
                            }
                            sortListInner = null;
                            if (dicSortCache.ContainsKey(word))
                            {
                                sortListInner = dicSortCache[word];
                            }
                            else
                            {
                                sortListInner = new List<Sys_sysSort>();
                                dicSortCache[word] = sortListInner;
                            }
                            // A fragment repeated within one name adds the same category to that
                            // fragment's list twice.
                            sortListInner.Add(sortList[i]);
                        }

                    }
                }
                return dicSortCache;
            }
        }

        /// <summary>
        /// 将当前平台类目转换到其它平台对应的类目集合
        /// </summary>
        /// <param name="curSortName">当前平台当前类目</param>
        /// <param name="curSortPath">当前平台类目路径</param>
        /// <param name="curItemName">当前平台当前宝贝的标题</param>
        /// <param name="otherSysId">其它平台id</param>
        /// <returns></returns>
        public IList<Sys_sysSort> ConvertSortToOtherSysBySortName(string curSortName,string curSortPath,string curItemName, int otherSysId)
        {
            // Only '>' separates path levels here, and empty entries are removed, so "A>>B" gives
            // the two levels A and B.
            char[] splitChar = new char[] { '>' };
            Sys_sysSort parentSysSort = null;
            if (!string.IsNullOrEmpty(curSortPath))
            {
                string[] curSortPaths = curSortPath.Split(splitChar, StringSplitOptions.RemoveEmptyEntries);
                parentSysSort = GetParentSysSort(curSortPaths, otherSysId);
            }
            //先根据path的父级分类匹配,然后在对应的子分类里面匹配,如果没有则做以下其它匹配
            if (parentSysSort != null)
            {
                // GetChildSortList leaves out children that also appear in the platform's
                // parent-category list.
                IList<Sys_sysSort> childSortList = GetChildSortList(parentSysSort, otherSysId);
                if (childSortList.Count > 0 && !string.IsNullOrEmpty(curSortName))
                {
                    IList<Sys_sysSort> resultSortList = new List<Sys_sysSort>();
                    //先根据父级类目怎么进行洗类目
                    string tempSortName = string.Empty;
                    for (int i = 0; i < childSortList.Count; i++)
                    {
                        // Gender and age words and a trailing 子 are stripped before comparing;
                        // e.g. 女童裙子 loses 女, then 童, then the final 子, and is compared as 裙.
                        tempSortName = childSortList[i].Name.Replace("男士", "").Replace("女士", "").Replace("儿童", "").Replace("情侣", "").Replace("男", "").Replace("女", "").Replace("童","").TrimEnd('子');
                        // A child matches when its cleaned name contains curSortName ignoring
                        // case, or curSortName contains the cleaned name; the second test uses the
                        // default culture-sensitive comparison.
                        if (tempSortName.IndexOf(curSortName, StringComparison.OrdinalIgnoreCase) >= 0
                            || curSortName.IndexOf(tempSortName) >= 0
                            )
                        {
                            resultSortList.Add(childSortList[i]);
                        }
                    }
                    // Any hit here is returned at once and the word-based fallbacks are skipped.
                    // With no hits the method continues as if no parent had been found.
                    if (resultSortList.Count > 0)
                    {
                        return resultSortList;
                    }
                }
            }
            // The fallback lists start empty, so a missing name or title simply adds nothing to
            // the merge below.
            IList<Sys_sysSort> sortNameSortList = new List<Sys_sysSort>();
            if (!string.IsNullOrEmpty(curSortName))
            {
                // The category name goes through the same 2-to-4-character word splitting that is
                // applied to the item title.
                sortNameSortList = GetSysSortByItemName(otherSysId, curSortName);
            }
            IList<Sys_sysSort> itemNameSortList =new List<Sys_sysSort>();
            if (!string.IsNullOrEmpty(curItemName))
            {
                itemNameSortList = GetSysSortByItemName(otherSysId, curItemName);
            }
            IList<Sys_sysSort> similarSortList = new List<Sys_sysSort>();
            //根据类目名称或标题相似程度的计算
            if (!string.IsNullOrEmpty(curSortName) && !string.IsNullOrEmpty(curItemName))
            {
                GST calSimilar = new GST();
                string[] kws = null;
                // Only the keywords returned through kws are used from this call.
                calSimilar.CalSimilarity(curSortName, curItemName, false, 1, out kws);
                if (kws != null && kws.Length > 0)
                {
                    Dictionary<string, int> dicWord = new Dictionary<string, int>();
                    for (int i = 0; i < kws.Length; i++)
                    {
                        // Empty keywords are skipped and repeats collapse into one key; the stored
                        // value 1 is not read by GetSysSortListByWords.
                        if (kws[i].Length <= 0)
                        {
                            continue;
                        }
                        dicWord[kws[i]] = 1;
                    }
                    if (dicWord.Count > 0)
                    {
                        // Unlike the name and title paths, this path accepts keywords of length 1
                        // to 4, so single characters can match here.
                        similarSortList = GetSysSortListByWords(otherSysId, dicWord, 1,4);
                    }
                }
            }

            //将三个结果集进行整合
            Dictionary<int, Sys_sysSort> dicResult = new Dictionary<int, Sys_sysSort>();
            for (int i = 0; i < sortNameSortList.Count; i++)
            {
                dicResult[sortNameSortList[i].Id] = sortNameSortList[i];
            }
            for (int i = 0; i < itemNameSortList.Count; i++)
            {
                if (!dicResult.ContainsKey(itemNameSortList[i].Id))
                {
                    dicResult[itemNameSortList[i].Id] = itemNameSortList[i];
                }
            }
            for (int i = 0; i < similarSortList.Count; i++)
            {
                if (!dicResult.ContainsKey(similarSortList[i].Id))
                {
                    dicResult[similarSortList[i].Id] = similarSortList[i];
                }
            }
            IList<Sys_sysSort> sysSortList = new List<Sys_sysSort>();
            foreach (KeyValuePair<int, Sys_sysSort> kv in dicResult)
            {
                sysSortList.Add(kv.Value);
            }

            // May be empty when no step finds anything, but is a new list and never null.
            return sysSortList;
        }

        /// <summary>
        /// 获取父级类目下的子类目列表
        /// </summary>
        /// <param name="parentSort"></param>
        /// <param name="sysId"></param>
        /// <returns></returns>
        private IList<Sys_sysSort> GetChildSortList(Sys_sysSort parentSort,int sysId)
        {
            //1.取出平台该父级类目下的所有子类目
            string fullPath = parentSort.Path;
            // Child paths are stored as the parent's path plus '>>' plus the parent's name; e.g.
            // Path "A" and Name "B" give "A>>B", and a parent with an empty Path gives just "B".
            if (!string.IsNullOrEmpty(fullPath))
            {
                fullPath = fullPath + ">>" + parentSort.Name;
            }
            else
            {
                fullPath = parentSort.Name;
            }
            // The list returned by the DAO is modified in place by the removal loop below.
            IList<Sys_sysSort> childSortList = _productDataDao.GetChildSysSortListByParentPath(sysId,fullPath);
            
            //2.取出平台父级类目表,去除子类目中与父级类目相同的类目
            IList<Sys_sysSort> parentSortList = GetParentSysSortListBySysId(sysId);
            Dictionary<int, string> dicSortInfo = new Dictionary<int, string>();
            // The Ids of all parent categories go into a lookup so that each child can be tested
            // without rescanning the parent list.
            for (int i = 0; i < parentSortList.Count; i++)
            {
                dicSortInfo[parentSortList[i].Id] = parentSortList[i].Name;
            }
            for (int i = 0; i < childSortList.Count; i++)
            {
                if (dicSortInfo.ContainsKey(childSortList[i].Id))
                {
                    // After RemoveAt the next item shifts into index i, so i is decremented to
                    // examine that item on the next pass.
                    childSortList.RemoveAt(i);
                    i--;
                }
            }
            return childSortList;
        }

        /// <summary>
        /// 获取平台类目列表
        /// </summary>
        /// <param name="paretSortList"></param>
        /// <param name="parentId"></param>
        /// <returns></returns>
        private IList<Sys_sysSort> GetSysSortByParentId(IList<Sys_sysSort> paretSortList, int parentId)
        {
            // Linear filter that keeps the entries whose Parentid equals parentId, in input order.
            // It returns an empty list when none match.
            IList<Sys_sysSort> sortList = new List<Sys_sysSort>();
            for (int i = 0; i < paretSortList.Count; i++)
            {
                if (paretSortList[i].Parentid == parentId)
                {
                    sortList.Add(paretSortList[i]);
                }
            }
            return sortList;
        }

        /// <summary>
        /// 根据类目的路径获取父级类目
        /// </summary>
        /// <param name="sortPaths"></param>
        /// <param name="sysId"></param>
        /// <returns></returns>
        private Sys_sysSort GetParentSysSort(string[] sortPaths, int sysId)
        {
            Sys_sysSort parentSysSort = null;
            // Returns null for a missing or empty path.
            if (sortPaths == null || sortPaths.Length <= 0)
            {
                return parentSysSort;
            }
            // These separators are used by the fallback that compares a path segment with pieces
            // of a category name; e.g. the name "A/B(C)" gives A, B and C.
            char[] splitChar = new char[] { '/','\\','(',')'};
            // Every level is searched only within the platform's parent-category list, never the
            // full category list.
            IList<Sys_sysSort> parentSortList = GetParentSysSortListBySysId(sysId); 
            string curSortPath = string.Empty;
            for (int i = 0; i < sortPaths.Length; i++)
            {
                curSortPath = sortPaths[i];
                // Once a level has matched, the next segment is looked for only among that node's
                // direct children (by Parentid). For example, path A>B>C matches A at the top,
                // then B among A's children; if B has no children in the list, B is returned
                // without looking at C.
                if (parentSysSort != null)
                {
                    IList<Sys_sysSort> subSortList = GetSysSortByParentId(parentSortList, parentSysSort.Id);
                    if (subSortList == null || subSortList.Count <= 0)
                    {
                        return parentSysSort;
                    }
                    else
                    {
                        for (int j = 0; j < subSortList.Count; j++)
                        {
                            bool flag = false;
                            // Exact name equality is required. A child whose name or Path is
                            // rejected by IsInvalid is skipped and the search continues with the
                            // next child.
                            if (subSortList[j].Name == curSortPath)
                            {
                                if (IsInvalid(subSortList[j].Name) || IsInvalid(subSortList[j].Path))
                                {
                                    continue;
                                }
                                // If no child matches this segment, the current node is kept and
                                // the next segment is tried against the same children.
                                parentSysSort = subSortList[j];
                                flag = true;
                                break;
                            }
                            if (flag)
                            {
                                break;
                            }
                        }
                        if (parentSysSort == null)
                        {
                            for (int j = 0; j < subSortList.Count; j++)
                            {
                                string[] words = subSortList[j].Name.Split(splitChar, StringSplitOptions.RemoveEmptyEntries);
                                bool flag = false;
                                for (int k = 0; k < words.Length; k++)
                                {
                                    if (words[k] == curSortPath)
                                    {
                                        if (IsInvalid(words[k]) || IsInvalid(subSortList[j].Path))
                                        {
                                            continue;
                                        }
                                        parentSysSort = subSortList[j];
                                        flag = true;
                                        break;
                                    }
                                }
                                if (flag)
                                {
                                    break;
                                }
                            }
                        }
                    }
                    
                }
                else
                {
                    // While nothing has matched yet, each segment is tried against the whole
                    // parent list, so leading segments unknown to this platform are passed over.
                    for (int j = 0; j < parentSortList.Count; j++)
                    {
                        if (parentSortList[j].Name == curSortPath)
                        {

                            // A match is dropped when the segment or the candidate's Path is all
                            // digits or contains a marker phrase. An empty Path is not rejected,
                            // because IsInvalid returns false for empty strings.
                            if (IsInvalid(curSortPath) || IsInvalid(parentSortList[j].Path))
                            {
                                continue;
                            }
                            parentSysSort = parentSortList[j];
                            break;
                        }
                    }
                    // Falls back to matching one piece of a name, so segment B matches a category
                    // named "A/B" when no name equals B exactly.
                    if (parentSysSort == null)
                    {
                        for (int j = 0; j < parentSortList.Count; j++)
                        {
                            string[] words = parentSortList[j].Name.Split(splitChar, StringSplitOptions.RemoveEmptyEntries);
                            bool flag = false;
                            for (int k = 0; k < words.Length; k++)
                            {
                                if (words[k] == curSortPath)
                                {
                                    if (IsInvalid(words[k]) || IsInvalid(parentSortList[j].Path))
                                    {
                                        continue;
                                    }
                                    parentSysSort = parentSortList[j];
                                    flag = true;
                                    break;
                                }
                            }
                            if (flag)
                            {
                                break;
                            }
                        }
                    }
                }
            }
            // Null when no segment matched at any level.
            return parentSysSort;
        }

        /// <summary>
        /// 获取中文编码的词语
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        private string GetChineseStr(string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                return string.Empty;
            }
            // Matches runs of CJK unified ideographs from U+4E00 to U+9FA5 and concatenates them,
            // dropping everything else; e.g. "ab中c文1" gives "中文".
            System.Text.RegularExpressions.Regex regexChinese = new System.Text.RegularExpressions.Regex(@"[\u4E00-\u9FA5]+");
            System.Text.RegularExpressions.MatchCollection matchList = regexChinese.Matches(str,0);
            if (matchList.Count <= 0)
            {
                return string.Empty;
            }
            string result = string.Empty;
            for (int i = 0; i < matchList.Count; i++)
            {
                result += matchList[i].Value;
            }
            return result;
        }

        /// <summary>
        /// 根据宝贝的名称匹配
        /// </summary>
        /// <param name="otherSysId"></param>
        /// <param name="curItemName"></param>
        /// <returns></returns>
        private IList<Sys_sysSort> GetSysSortByItemName(int otherSysId, string curItemName)
        {
            // Splits the text into words of 2 to 4 characters through ParseWordsUtil, and the same
            // 2-to-4 length filter is applied again during matching.
            Dictionary<string, int> dicWord = ParseWordsUtil.ParseWordsInStr(curItemName, 2, 4);
            return GetSysSortListByWords(otherSysId,  dicWord,2, 4);
        }

        /// <summary>
        /// 根据关键词匹配
        /// </summary>
        /// <param name="sysId"></param>
        /// <param name="dicWord"></param>
        /// <param name="minLength"></param>
        /// <param name="maxLength"></param>
        /// <returns></returns>
        private IList<Sys_sysSort> GetSysSortListByWords(int sysId,Dictionary<string,int> dicWord,int minLength,int maxLength)
        {
            // A null or empty word set gives a new empty list without loading any categories.
            if (dicWord == null || dicWord.Count <= 0)
            {
                return new List<Sys_sysSort>();
            }
            //查找其它平台的类目
            IList<Sys_sysSort> allSysSortList = GetSysSortListBySysId(sysId);
            if (allSysSortList.Count <= 0)
            {
                // For a platform with no categories, this returns the cached empty list itself.
                return allSysSortList;
            }
            int wordLength = 0;
            string curWord = string.Empty;
            IList<Sys_sysSort> sysSortList = new List<Sys_sysSort>();
            Dictionary<int, Sys_sysSort> dicSortResut = new Dictionary<int,Sys_sysSort>();
            foreach (KeyValuePair<string,int> kv in dicWord)
            {
                curWord = kv.Key;
                wordLength = curWord.Length;
                // The length bounds are inclusive; with 2 and 4, words of 1 or 5 characters are
                // skipped.
                if (wordLength < minLength || wordLength > maxLength)
                {
                    continue;
                }
                //到类目中匹配
                sysSortList = GetSysSortListByWord(allSysSortList,curWord);
                if (sysSortList.Count > 0)
                {
                    for (int z = 0; z < sysSortList.Count; z++)
                    {
                        // Keyed by Id, so a category hit by several words appears once. Only the
                        // words are read from dicWord; its values are ignored.
                        dicSortResut[sysSortList[z].Id] = sysSortList[z];
                    }
                }
            }
            IList<Sys_sysSort> allSortList = new List<Sys_sysSort>();
            foreach (KeyValuePair<int, Sys_sysSort> kv in dicSortResut)
            {
                allSortList.Add(kv.Value);
            }
            return allSortList;
        }

        /// <summary>
        /// 将指定的类目信息与对应的词列表进行匹配
        /// </summary>
        /// <param name="sortList">平台类目</param>
        /// <param name="word">指定的关键词</param>
        /// <returns></returns>
        private IList<Sys_sysSort> GetSysSortListByWord(IList<Sys_sysSort> sortList,string word)
        {
            if (string.IsNullOrEmpty(word))
            {
                return new List<Sys_sysSort>();
            }
            // Names are split on the same separators as in GetSysSortCacheBySysId, so words are
            // compared against single name fragments rather than whole names.
            char[] splitChar = new char[] {'>','/','\\' };
            Dictionary<Sys_sysSort, int> dicWordMatch = new Dictionary<Sys_sysSort, int>();
            for (int i = 0; i < sortList.Count; i++)
            {
                string[] words = sortList[i].Name.Split(splitChar, StringSplitOptions.RemoveEmptyEntries);
                for (int j = 0; j < words.Length; j++)
                {
                    // There are three tests: equal, fragment contains word ignoring case, or word
                    // contains fragment ignoring case. E.g. word "ab" matches fragments "xaby" and
                    // "a" but not "c".
                    if (words[j] == word || words[j].IndexOf(word, StringComparison.OrdinalIgnoreCase) >= 0 || word.IndexOf(words[j], StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        int matchCount = 1;
                        if (dicWordMatch.ContainsKey(sortList[i]))
                        {
                            matchCount = dicWordMatch[sortList[i]];
                            matchCount += 1;
                        }
                        dicWordMatch[sortList[i]] = matchCount;
                    }
                }
            }

            IList<Sys_sysSort> sysSortList = new List<Sys_sysSort>();
            // Keying by the category object makes each matching category appear once in the
            // result, however many of its fragments matched.
            foreach (KeyValuePair<Sys_sysSort, int> kv in dicWordMatch)
            {
                sysSortList.Add(kv.Key);
            }
            return sysSortList;
        }

        /// <summary>
        /// 判断是是否非法的类目名或类目路径
        /// </summary>
        /// <returns></returns>
        private Boolean IsInvalid(string str)
        {
            // Empty or null counts as not invalid, so callers do not reject categories with an
            // empty Path.
            if (string.IsNullOrEmpty(str))
            {
                return false;
            }
            else
            {
                //是否全部是数字
                string pattern = @"^[0-9]+$";
                // The pattern accepts ASCII digits only; e.g. "123" is invalid while "12a" passes
                // on to the phrase check.
                System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(pattern);
                bool isNum = regex.IsMatch(str);
                if(isNum)
                {
                    return true;
                }
                else
                {
                    // Also invalid when the text contains either of two fixed marker phrases
                    // anywhere in it.
                    if (str.IndexOf("自用闲置转让") >= 0 || str.IndexOf("唯品会") >= 0)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
        }
    }
}
