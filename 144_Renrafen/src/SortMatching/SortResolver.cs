/*
 * Picks the single best platform category (Sys_sysSort) for a product in one of two ways: from its
 * source name, content and category path in FindSorts, or by converting a known category into
 * another system in FindSortsInSystem. Both public methods gather candidates from the DAO or
 * SortSearcher. They then drop entries that are blocked, have an empty name, repeat an Id or are
 * on the configured exclusion list, and pass the rest to SelectBestSort. SelectBestSort filters by
 * type keyword and scores names through ScoreByName, GetSortScore and GetWordScore. It then adds
 * path evidence with ScoreByPath and breaks ties by upload counts and weighted token overlap.
 * Chosen results are kept per instance in convertCache and matchedSources.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Renrafen.ToolBox.DbEntity;
using App.Products;
using Text.Similarity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;
using SortSearching;
using TextAnalysis;
using Resources2;

namespace SortMatching
{
    /// <summary>
    /// 平台分类匹配计算
    /// </summary>
    internal class SortResolver
    {
        /// <summary>
        /// Source for sort lookups, cross-system conversion candidates and upload counts; it is
        /// also handed to the SortSearcher built in GetSortSearcher.
        /// </summary>
        private ISortPropertyDao sortDao;

        /// <summary>
        /// Conversion cache keyed by source sort id, a table separator and the target system id; a
        /// null value records that an earlier lookup found nothing.
        /// </summary>
        private Dictionary<string, Sys_sysSort> convertCache;
        /// <summary>
        /// Maps each sort chosen by FindSorts to the source text that produced it; FindMatchedSort
        /// scans it before any new search.
        /// </summary>
        private Dictionary<Sys_sysSort, string> matchedSources;
        private SortSearcher sortSearcher;
        /// <summary>
        /// Used as a set of sort ids filled from configuration, with each key stored as its own
        /// value.
        /// </summary>
        private Dictionary<int, int> excludedSortIds;

        private bool excludedLoaded;

        public SortResolver(ISortPropertyDao _commonDao)
        {
            sortDao = null;
            convertCache = null;
            matchedSources = null;
            sortSearcher = null;
            excludedSortIds = null;
            excludedLoaded = false;


            // sortSearcher is left null here, so the searcher is built only when a search first
            // needs it.
            sortDao = _commonDao;
            convertCache = new Dictionary<string, Sys_sysSort>();
            matchedSources = new Dictionary<Sys_sysSort, string>();
            excludedSortIds = new Dictionary<int, int>();

            excludedLoaded = false;
        }

        /// <summary>
        /// Builds a Regex from a string-table pattern on every call and reports whether the text
        /// matches it; null or empty text is never ignored.
        /// </summary>
        private bool IsIgnoredToken(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return false;
            }
            string pattern = StringTable.GetText2(48004);
            Regex regex = new Regex(pattern);
            bool isMatch = regex.IsMatch(text);
            if (isMatch)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Lazily creates one SortSearcher per resolver and reuses it, without locking.
        /// </summary>
        private SortSearcher GetSortSearcher()
        {
            if (sortSearcher != null)
            {
                return sortSearcher;
            }
            sortSearcher = new SortSearcher(sortDao);
            return sortSearcher;
        }

        /// <summary>
        /// True when the id is in the configured exclusion set; a null set excludes nothing.
        /// </summary>
        private bool IsExcludedSort(int sortId)
        {
            Dictionary<int, int> excluded = GetExcludedSortIds();
            if (excluded != null && excluded.ContainsKey(sortId))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Static, so loads in all SortResolver instances take this one lock, even though each
        /// instance fills its own dictionary.
        /// </summary>
        private static Object excludedLock = new Object();

        /// <summary>
        /// Double-checked load of the exclusion ids: the flag is tested once outside the lock and
        /// again inside it, and the dictionary is returned in both cases.
        /// </summary>
        private Dictionary<int, int> GetExcludedSortIds()
        {
            if (excludedLoaded)
            {
                return excludedSortIds;
            }
            lock (excludedLock)
            {
                if (excludedLoaded)
                {
                    return excludedSortIds;
                }
                // The comma-separated id list comes from system configuration under four
                // string-table keys; an empty value leaves the set unchanged.
                string config = ToolServer.ConfigData.GetSysConfig(StringTable.GetText2(1728), StringTable.GetText2(3694), StringTable.GetText2(45092), StringTable.GetText2(23594));
                if (!string.IsNullOrEmpty(config))
                {
                    // RemoveEmptyEntries drops blanks, so a value such as "12,,15" adds only ids
                    // 12 and 15; a repeated id just overwrites its own entry.
                    string[] ids = config.Split(new Char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    if (ids != null)
                    {
                        int id = 0;
                        for (int i = 0; i < ids.Length; i++)
                        {
                            id = DataConvert.ToInt(ids[i]);
                            excludedSortIds[id] = id;
                        }
                    }
                }
            }
            return excludedSortIds;
        }

        /// <summary>
        /// Returns at most one sort when a best match is found. If scoring picks nothing, it
        /// returns the filtered candidate list, which may be empty. A sort remembered from an
        /// earlier call is reused first, but only if it still fits the category path.
        /// </summary>
        public IList<Sys_sysSort> FindSorts(string source, string content, string categoryPath, int sysid)
        {
            // A reused sort is accepted at once when there is no category path; otherwise one
            // segment of its name or of the source must appear in categoryPath.
            Sys_sysSort sort = FindMatchedSort(source, sysid);
            if (sort != null)
            {
                if (string.IsNullOrEmpty(categoryPath))
                {
                    return new List<Sys_sysSort>() { sort };
                }
                // Name segments are split on '>', '/' and '\'; a segment that matches the ignore
                // pattern cannot confirm the cached sort.
                string[] strArray = sort.Name.Split(new char[] { '>', '/', '\\' }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string str in strArray)
                {
                    if (categoryPath.IndexOf(str) >= 0
                        && !IsIgnoredToken(str))
                    {
                        return new List<Sys_sysSort>() { sort };
                    }
                }

                // A second chance: a segment of the source text itself found in the category path
                // also confirms the cached sort.
                strArray = source.Split(new char[] { '>', '/', '\\' }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string str in strArray)
                {
                    if (categoryPath.IndexOf(str) >= 0
                        && !IsIgnoredToken(str))
                    {
                        return new List<Sys_sysSort>() { sort };
                    }
                }

            }

            // Either no cached sort existed or it did not fit the path, so a fresh name search
            // runs against the target system.
            SortSearcher matchWork = GetSortSearcher();
            IList<Sys_sysSort> list = matchWork.FindSortsByName(source, content, categoryPath, sysid);
            if (list.Count <= 0)
            {
                return list;
            }
            Sys_sysSort tmpSort = null;
            Dictionary<int, int> seenIds = new Dictionary<int, int>();
            // Removes in place and steps the index back so the element shifted into slot i is
            // examined next. Entries are dropped when their path or name holds a blocked table
            // string, or a system-specific one for sysid 1 or 2, or when their name is empty.
            for (int i = 0; i < list.Count; i++)
            {
                tmpSort = list[i];
                if (
                    ((!string.IsNullOrEmpty(tmpSort.Path) && tmpSort.Path.IndexOf(StringTable.GetText2(48748)) >= 0)
                    || (!string.IsNullOrEmpty(tmpSort.Name) && tmpSort.Name.IndexOf(StringTable.GetText2(48748)) >= 0))
                    || (sysid == 1
                    && ((!string.IsNullOrEmpty(tmpSort.Path) && (tmpSort.Path.IndexOf(StringTable.GetText2(48024)) >= 0 || tmpSort.Path.IndexOf(StringTable.GetText2(48756), StringComparison.OrdinalIgnoreCase) >= 0))
                    || (!string.IsNullOrEmpty(tmpSort.Name) && (tmpSort.Name.IndexOf(StringTable.GetText2(48024)) >= 0 || tmpSort.Name.IndexOf(StringTable.GetText2(48756)) >= 0))))
                    || (sysid == 2
                    && ((!string.IsNullOrEmpty(tmpSort.Path) && (tmpSort.Path.IndexOf(StringTable.GetText2(48040)) >= 0))
                    || (!string.IsNullOrEmpty(tmpSort.Name) && (tmpSort.Name.IndexOf(StringTable.GetText2(48040)) >= 0))))
                    || (string.IsNullOrEmpty(tmpSort.Name)))
                {
                    list.Remove(tmpSort);
                    i--;
                    continue;
                }

                // The first occurrence of each Id is kept and later ones are removed, as are ids
                // on the configured exclusion list.
                if (seenIds.ContainsKey(tmpSort.Id)
                    || IsExcludedSort(tmpSort.Id))
                {
                    list.Remove(tmpSort);
                    i--;
                    continue;
                }
                seenIds[tmpSort.Id] = tmpSort.Id;

            }

            // Nothing survived filtering, so the empty list is returned without scoring.
            if (!(list.Count > 0))
            {
                return list;
            }

            // No source system, no source sort and no preferred ids, so the upload-count tie-break
            // is skipped and suffix checking is on. SelectBestSort may also remove type-mismatched
            // entries from this same list.
            tmpSort = SelectBestSort(0, 0, source, content, categoryPath, sysid, true, list, new Dictionary<int, Sys_sysSort>());
            if (tmpSort != null)
            {
                list.Clear();
                list.Add(tmpSort);

                // Only a non-empty source is remembered, because FindMatchedSort ignores empty
                // sources anyway.
                if (!string.IsNullOrEmpty(source))
                {
                    matchedSources[list[0]] = source;
                }
                return list;
            }
            return list;
        }

        /// <summary>
        /// Linear scan of remembered sorts for one whose Name equals the source text and whose
        /// Sysid equals the requested system; the first hit is returned.
        /// </summary>
        private Sys_sysSort FindMatchedSort(string source, int sysid)
        {
            if (string.IsNullOrEmpty(source) || matchedSources.Count <= 0)
            {
                return null;
            }
            Sys_sysSort sort = null;
            foreach (KeyValuePair<Sys_sysSort, string> pair in matchedSources)
            {
                sort = pair.Key;
                if (sort != null && sort.Name == source
                    && sort.Sysid == sysid)
                {
                    return sort;
                }
            }
            return null;
        }

        /// <summary>
        /// Converts sort _platformIdFrom into system _platformIdTo, checking convertCache first.
        /// Candidates come from the DAO's conversion list, plus a name search when a short path
        /// name is given. Unlike FindSorts, a failed selection returns an empty list.
        /// </summary>
        public IList<Sys_sysSort> FindSortsInSystem(int _platformIdFrom, int _platformIdTo, string _pathShortName)
        {
            if (_platformIdFrom <= 0 || _platformIdTo <= 0)
            {
                return new List<Sys_sysSort>();
            }
            IList<Sys_sysSort> list = new List<Sys_sysSort>();
            Sys_sysSort sort = sortDao.GetSortById(_platformIdFrom);
            if (sort == null)
            {
                return list;
            }

            Sys_sysSort mSORT = null;
            // Example: source sort 1520 and target system 2 give the key "1520" + separator + "2".
            string key = _platformIdFrom + StringTable.GetText2(48766) + _platformIdTo;
            // A cached null ends the call at once. A cached sort is returned when no short name is
            // given, or when a piece of its name appears in the short name; otherwise the lookup
            // is repeated.
            if (convertCache.ContainsKey(key))
            {
                mSORT = convertCache[key];
                if (mSORT == null)
                {
                    return list;
                }
                if (string.IsNullOrEmpty(_pathShortName))
                {
                    list.Add(mSORT);
                    return list;
                }
                // Cached names are split on '/' and space here, unlike the '>', '/', '\' split in
                // FindSorts.
                string[] strArray = mSORT.Name.Split(new char[] { '/', ' ' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < strArray.Length; i++)
                {
                    if (_pathShortName.IndexOf(strArray[i]) >= 0)
                    {
                        list.Add(mSORT);
                        return list;
                    }
                }
            }

            // Ids returned by the DAO conversion are treated as preferred: ScoreByName adds 0.2
            // and ScoreByPath adds 0.5 for them.
            Dictionary<int, Sys_sysSort> dictionary = new Dictionary<int, Sys_sysSort>();

            list = sortDao.ConvertSortToOtherSys(_platformIdFrom, _platformIdTo);
            for (int k = 0; k < list.Count; k++)
            {
                dictionary[list[k].Id] = list[k];
            }

            // The extra name search runs only when a short name is given and the source and target
            // systems are not both in the group 1, 2, 7, 9.
            if (!(string.IsNullOrEmpty(_pathShortName) ||
                (
                (sort.Sysid == 1 || sort.Sysid == 2 || sort.Sysid == 7 || sort.Sysid == 9)
                && (_platformIdTo == 1 || _platformIdTo == 2 || _platformIdTo == 7 || _platformIdTo == 9)
                ))
                )
            {
                SortSearcher matchWork = GetSortSearcher();
                IList<Sys_sysSort> li = matchWork.FindSortsByName(sort.Name, sort.Path, _pathShortName, _platformIdTo);

                for (int k = 0; k < li.Count; k++)
                {
                    list.Add(li[k]);
                }

            }

            // Same blocking, empty-name, duplicate-id and exclusion filter as in FindSorts,
            // applied to the target system id.
            Sys_sysSort tmpSort = null;
            Dictionary<int, int> seenIds = new Dictionary<int, int>();
            for (int k = 0; k < list.Count; k++)
            {
                tmpSort = list[k];
                if (
                    ((!string.IsNullOrEmpty(tmpSort.Path) && tmpSort.Path.IndexOf(StringTable.GetText2(48748)) >= 0)
                    || (!string.IsNullOrEmpty(tmpSort.Name) && tmpSort.Name.IndexOf(StringTable.GetText2(48748)) >= 0))
                    || (_platformIdTo == 1
                    && ((!string.IsNullOrEmpty(tmpSort.Path) && (tmpSort.Path.IndexOf(StringTable.GetText2(48024)) >= 0 || tmpSort.Path.IndexOf(StringTable.GetText2(48756), StringComparison.OrdinalIgnoreCase) >= 0))
                    || (!string.IsNullOrEmpty(tmpSort.Name) && (tmpSort.Name.IndexOf(StringTable.GetText2(48024)) >= 0 || tmpSort.Name.IndexOf(StringTable.GetText2(48756), StringComparison.OrdinalIgnoreCase) >= 0))))
                    || (_platformIdTo == 2
                    && ((!string.IsNullOrEmpty(tmpSort.Path) && (tmpSort.Path.IndexOf(StringTable.GetText2(48040)) >= 0))
                    || (!string.IsNullOrEmpty(tmpSort.Name) && (tmpSort.Name.IndexOf(StringTable.GetText2(48040)) >= 0))))
                    || (string.IsNullOrEmpty(tmpSort.Name)))
                {
                    list.Remove(tmpSort);
                    k--;
                    continue;
                }

                if (seenIds.ContainsKey(tmpSort.Id)
                    || IsExcludedSort(tmpSort.Id))
                {
                    list.Remove(tmpSort);
                    k--;
                    continue;
                }
                seenIds[tmpSort.Id] = tmpSort.Id;
            }

            // Caches null so later calls for this pair return empty without querying again.
            if (!(list.Count > 0))
            {
                convertCache[key] = null;
                return list;
            }

            // Within the 1, 2, 7, 9 group, a lone surviving candidate is taken directly and cached
            // without scoring.
            if (
                (list.Count == 1)
            && ((sort.Sysid == 1 || sort.Sysid == 2 || sort.Sysid == 7 || sort.Sysid == 9)
            && (_platformIdTo == 1 || _platformIdTo == 2 || _platformIdTo == 7 || _platformIdTo == 9))
                )
            {
                tmpSort = list[0];
                convertCache[key] = tmpSort;
                return list;
            }


            // On failure, null is cached only if no entry exists. A cached sort that failed the
            // short-name check above therefore stays cached.
            tmpSort = SelectBestConvertedSort(sort, _pathShortName, _platformIdTo, list, dictionary);
            if (tmpSort != null)
            {
                convertCache[key] = tmpSort;
                list.Clear();

                list.Add(tmpSort);
                return list;
            }
            else
            {
                if (!convertCache.ContainsKey(key))
                {
                    convertCache[key] = null;
                }
            }

            list.Clear();
            return list;


        }

        /// <summary>
        /// Returns each candidate whose score is at least 0.7, or an empty dictionary when there
        /// are no candidates or when name or categoryPath is empty. Each score comes from
        /// GetSortScore, plus 0.2 for preferred ids. With checkSuffix, the score is then raised or
        /// capped by how often the candidate's last character occurs in ngrams. This relies on
        /// candidate names being non-empty, which both public callers' filters ensure.
        /// </summary>
        private Dictionary<Sys_sysSort, double> ScoreByName(string content, string name, string categoryPath, IList<Sys_sysSort> candidates, Dictionary<int, Sys_sysSort> preferred, int mode, Dictionary<string, int> ngrams, bool checkSuffix)
        {
            Dictionary<Sys_sysSort, double> dictionary = new Dictionary<Sys_sysSort, double>();
            if (candidates == null || candidates.Count <= 0 || string.IsNullOrEmpty(name) || string.IsNullOrEmpty(categoryPath))
            {
                return dictionary;
            }
            // wordCounts counts each non-empty string that GetSimilarity returns for categoryPath
            // and name. GetSortScore uses it for its suffix floor of 0.7.
            Dictionary<string, int> wordCounts = new Dictionary<string, int>();
            if (!string.IsNullOrEmpty(categoryPath) && !string.IsNullOrEmpty(categoryPath))
            {
                StringTilingComparer comparer = new StringTilingComparer();
                string[] strArray = null;
                comparer.GetSimilarity(categoryPath, name, false, mode, out strArray);
                if (strArray != null && strArray.Length > 0)
                {
                    for (int j = 0; j < strArray.Length; j++)
                    {
                        if (strArray[j].Length > 0)
                        {
                            if (!wordCounts.ContainsKey(strArray[j]))
                            {
                                wordCounts[strArray[j]] = 1;
                            }
                            else
                            {
                                wordCounts[strArray[j]] = wordCounts[strArray[j]] + 1;
                            }
                        }
                    }
                }
            }
            Sys_sysSort candidate = null;
            double score = 0;
            int index = 0;
            for (index = 0; index < candidates.Count; index++)
            {
                candidate = candidates[index];
                score = GetSortScore(content, name, categoryPath, candidate, mode, wordCounts);
                if (
                    preferred.ContainsKey(candidate.Id)
                    )
                {
                    score += 0.2;
                }
                // The last character of the name is taken, or the one before it when the last
                // equals a table string and the name has at least two characters. For example,
                // with a score of 0.75 and that character counted 3 times, the result is 0.75 +
                // 0.3 = 1.05, which is capped to 0.9.
                if (checkSuffix)
                {
                    if (candidate.Name.IndexOf(StringTable.GetText2(48772)) < 0)
                    {
                        string tagCh = candidate.Name.Substring(candidate.Name.Length - 1);
                        if (tagCh == StringTable.GetText2(48780) && candidate.Name.Length >= 2)
                        {
                            tagCh = candidate.Name.Substring(candidate.Name.Length - 2, 1);
                        }
                        if (!string.IsNullOrEmpty(tagCh))
                        {
                            if (ngrams.ContainsKey(tagCh))
                            {
                                int cnt = ngrams[tagCh];
                                // A count of 1 leaves the score unchanged. A count of 2 or more
                                // also caps any score above 0.9, so a preferred score of 1.2 drops
                                // to 0.9.
                                if (cnt >= 2)
                                {
                                    score += 0.1 * cnt;
                                    if (score > 0.9)
                                    {
                                        score = 0.9;
                                    }
                                }
                            }
                            else
                            {
                                // The tag character does not occur in the source n-grams, so the
                                // score is held to the 0.7 threshold at most.
                                if (score > 0.7)
                                {
                                    score = 0.7;
                                }
                            }
                        }
                    }
                    else
                    {
                        // Names containing the table string are instead capped at 0.7 when the
                        // source n-grams lack that string.
                        if (!ngrams.ContainsKey(StringTable.GetText2(48772))
                            && score > 0.7)
                        {
                            score = 0.7;
                        }
                    }
                }
                // 0.7 is the cut-off; GetSortScore's suffix floor sets scores to exactly 0.7 so
                // they still qualify.
                if (score >= 0.7)
                {
                    dictionary[candidate] = score;
                }
            }
            return dictionary;
        }

        /// <summary>
        /// Returns a 0 to 1 score. The longest string GetSimilarity returns for text and name is
        /// divided by the length of each name part that contains any returned string, and the best
        /// ratio wins. For example, with a longest string of 2 and matching parts of lengths 4 and
        /// 2, the ratios are 0.5 and 1, so the result is 1. Empty text or name gives 0.
        /// </summary>
        private double GetWordScore(string text, string name, int mode)
        {
            if (string.IsNullOrEmpty(text) || string.IsNullOrEmpty(name))
            {
                return 0;
            }
            Dictionary<string, int> words = new Dictionary<string, int>();
            string[] strArray = null;
            StringTilingComparer cutWord = new StringTilingComparer();
            cutWord.GetSimilarity(text, name, false, mode, out strArray);
            if (strArray != null && strArray.Length > 0)
            {
                string word = string.Empty;
                foreach (string str in strArray)
                {
                    word = str.Trim();
                    if (word.Length > 0)
                    {
                        if (!words.ContainsKey(word))
                        {
                            // Strings are trimmed before counting, so those that differ only by
                            // surrounding spaces share one entry.
                            words[str.Trim()] = 1;
                        }
                        else
                        {
                            words[str.Trim()] = words[str.Trim()] + 1;
                        }
                    }
                }
            }

            // maxLength is the longest string overall, not necessarily the one found in a given
            // part.
            int maxLength = 0;
            foreach (KeyValuePair<string, int> pair in words)
            {
                if (maxLength == 0
                    || pair.Key.Length > maxLength)
                {
                    maxLength = pair.Key.Length;
                }
            }

            // The name is split on '/' and '、' so that each alternative in a combined name is
            // scored on its own.
            string[] parts = name.Split('/', '、');

            double num = 0;
            double num2 = 0;
            bool found;

            for (int i = 0; i < parts.Length; i++)
            {
                // In a multi-part name, single-character parts are skipped. A single-part name is
                // always scored, whatever its length.
                if ((parts.Length > 1) && (parts[i].Length <= 1))
                {
                    continue;
                }
                found = false;
                foreach (KeyValuePair<string, int> pair2 in words)
                {
                    if (parts[i].IndexOf(pair2.Key) >= 0)
                    {
                        found = true;
                        break;
                    }
                }
                if (!found)
                {
                    continue;
                }
                // A ratio above 1 occurs when the longest string exceeds the part's length; the
                // cap below limits the result to 1.
                num2 = maxLength / ((double)parts[i].Length);
                if (num2 > num)
                {
                    num = num2;
                }
            }
            if (num > 1)
            {
                num = 1;
            }
            return num;
        }

        /// <summary>
        /// Scores a sort against the category path, the name and the content separately, also
        /// trying a trimmed sort name when that helps, and returns the highest of the three.
        /// Matches supported only by the category path are capped by sort-name length. A score
        /// below 0.7 is raised to 0.7 when a wordCounts string ends either form of the sort name.
        /// </summary>
        private double GetSortScore(string content, string name, string categoryPath, Sys_sysSort sort, int mode, Dictionary<string, int> wordCounts)
        {
            double num = 0;
            if (string.IsNullOrEmpty(name) && string.IsNullOrEmpty(categoryPath) ||
                sort == null)
            {
                return num;
            }

            double num2 = 0;
            double num3 = 0;
            double num4 = 0;
            double num5 = 0;
            string sortName = sort.Name;

            // The trimmed name has seven table strings removed and any trailing '子' characters cut
            // off. It is scored only when it differs from the original and the original scored
            // below 1.
            string trimmedName = sortName.Replace(StringTable.GetText2(48786), string.Empty).Replace(StringTable.GetText2(48794), string.Empty).Replace(StringTable.GetText2(48802), string.Empty).Replace(StringTable.GetText2(48810), string.Empty).Replace(StringTable.GetText2(48818), string.Empty).Replace(StringTable.GetText2(48824), string.Empty).Replace(StringTable.GetText2(48830), string.Empty).TrimEnd(new Char[] { '子' });

            bool isNameEquals = sortName == trimmedName;

            if (!string.IsNullOrEmpty(categoryPath))
            {
                num2 = GetWordScore(categoryPath, sortName, mode);

                if (!isNameEquals && num2 < 1)
                {
                    num5 = GetWordScore(categoryPath, trimmedName, mode);
                    if (num5 > num2)
                    {
                        num2 = num5;
                    }
                }

            }

            // Two table strings are removed from the product name before it is scored; a name that
            // becomes empty contributes 0.
            name = name.Replace(StringTable.GetText2(48836), string.Empty).Replace(StringTable.GetText2(48844), string.Empty);
            if (name.Length > 0)
            {
                num3 = GetWordScore(name, sortName, mode);

                if (!isNameEquals && num3 < 1)
                {
                    num5 = GetWordScore(name, trimmedName, mode);
                    if (num5 > num3)
                    {
                        num3 = num5;
                    }
                }
            }


            if (!string.IsNullOrEmpty(content))
            {
                num4 = GetWordScore(content, sortName, mode);

                if (!isNameEquals && num4 < 1)
                {
                    num5 = GetWordScore(content, trimmedName, mode);
                    if (num5 > num4)
                    {
                        num4 = num5;
                    }
                }
            }

            // When only the category path matches fully, the score becomes 0.7 for a one-character
            // sort name, 0.8 for two characters and 0.9 for longer names. A short name matching
            // the path alone therefore ranks below a name or content match.
            if (
                (num3 < 0.01 && num4 < 0.01
                && num2 > 0.99)
                )
            {
                if (sortName.Length <= 1)
                {
                    num2 = 0.7;
                }
                else if (sortName.Length == 2)
                {
                    num2 = 0.8;
                }
                else
                {
                    num2 = 0.9;
                }
            }

            num = num2;
            if (num3 > num)
            {
                num = num3;
            }
            if (num4 > num)
            {
                num = num4;
            }

            // The suffix floor applies only when the best score is under 0.7 and at least one word
            // count exists, and it lifts the score to exactly 0.7.
            if (num < 0.7 && trimmedName.Length > 0 && wordCounts != null && wordCounts.Count > 0)
            {
                foreach (KeyValuePair<string, int> pair in wordCounts)
                {
                    if (trimmedName.EndsWith(pair.Key) || sortName.EndsWith(pair.Key))
                    {
                        num = 0.7;
                        break;
                    }
                }
            }

            return num;
        }

        /// <summary>
        /// Re-scores the name scores using the candidate's own path against the content, and
        /// returns only those whose path evidence reaches 0.5. The new score is the old one plus a
        /// third of that evidence, so 0.8 with evidence 0.6 becomes 1.0. Empty content returns the
        /// input dictionary unchanged.
        /// </summary>
        private Dictionary<Sys_sysSort, double> ScoreByPath(Dictionary<Sys_sysSort, double> scores, string content, Dictionary<int, Sys_sysSort> preferred, int mode)
        {
            if (string.IsNullOrEmpty(content))
            {
                return scores;
            }
            string path = null;
            string[] strArray = null;
            double num = 0;
            double num2 = 0;
            Dictionary<Sys_sysSort, double> result = new Dictionary<Sys_sysSort, double>();
            foreach (KeyValuePair<Sys_sysSort, double> pair in scores)
            {
                path = pair.Key.Path;
                num = 0;
                // A candidate without a path counts as full evidence (1), so it always survives
                // this stage.
                if (string.IsNullOrEmpty(path))
                {
                    num = 1;
                }
                else
                {
                    strArray = path.Split(new char[] {'>', '/' }, StringSplitOptions.RemoveEmptyEntries);
                    for (int i = 0; i < strArray.Length; i++)
                    {
                        num2 = GetWordScore(content, strArray[i], mode);
                        if (num2 > num)
                        {
                            num = num2;
                        }
                    }
                }
                // Preferred ids get 0.5 added, which alone reaches the 0.5 threshold.
                if (preferred.ContainsKey(pair.Key.Id))
                {
                    num += 0.5;
                }
                if (num >= 0.5)
                {
                    result[pair.Key] = pair.Value + (num * 1.0 / 3.0);
                }
            }
            return result;
        }

        /// <summary>
        /// Chooses one sort from candidates, or returns null. Type-mismatched candidates are
        /// removed from the caller's own list first. The rest are scored by name, then by path with
        /// mode 2, falling back to mode 1 when mode 2 keeps none. The top scorers are gathered
        /// within 0.0001 of each other, with keyword-excluded ones skipped. Ties are broken by
        /// upload counts and then by weighted token overlap.
        /// </summary>
        private Sys_sysSort SelectBestSort(int fromSysid, int fromSortId, string name, string content, string categoryPath, int sysid, bool checkSuffix, IList<Sys_sysSort> candidates, Dictionary<int, Sys_sysSort> preferred)
        {
            if (preferred == null)
            {
                preferred = new Dictionary<int, Sys_sysSort>();
            }
            if (categoryPath == null)
            {
                categoryPath = string.Empty;
            }
            if (name == null)
            {
                name = string.Empty;
            }
            // The removal mutates the list passed in, so callers see the reduced list afterwards.
            for (int j = 0; j < candidates.Count; j++)
            {
                if (!IsSameType(name, content, categoryPath, candidates[j].Name, candidates[j].Path))
                {
                    candidates.Remove(candidates[j]);
                    j--;
                }
            }

            // The concatenated source feeds both the suffix n-gram counts and the final overlap
            // tie-break.
            string source = categoryPath + name + content;
            Dictionary<string, int> ngrams = NgramCounter.ExtractNgrams(source, 1, 5);

            Dictionary<Sys_sysSort, double> dictionary = ScoreByName(content, name, categoryPath, candidates, preferred, 1, ngrams, checkSuffix);
            if (!(dictionary.Count > 0))
            {
                return null;
            }

            Dictionary<Sys_sysSort, double> dictionary2 = ScoreByPath(dictionary, content, preferred, 2);
            if (!(dictionary2.Count > 0))
            {
                dictionary2 = ScoreByPath(dictionary, content, preferred, 1);
                if (!(dictionary2.Count > 0))
                {
                    return null;
                }
            }
            dictionary = dictionary2;

            IList<Sys_sysSort> list = new List<Sys_sysSort>();
            double num = 0;
            // A higher score that is keyword-excluded does not raise the best score, so
            // lower-scoring candidates can still win.
            foreach (KeyValuePair<Sys_sysSort, double> pair in dictionary)
            {
                if (pair.Value > num)
                {
                    if (!IsExcludedByKeyword(pair.Key.Name, pair.Key.Path, name, categoryPath, content))
                    {
                        num = pair.Value;
                        list.Clear();
                        list.Add(pair.Key);
                    }
                }
                else if (Math.Abs(num - pair.Value) < 0.0001)
                {
                    if (!IsExcludedByKeyword(pair.Key.Name, pair.Key.Path, name, categoryPath, content))
                    {
                        num = pair.Value;
                        list.Add(pair.Key);
                    }
                }
            }
            if (!(list.Count > 0))
            {
                return null;
            }
            else if (list.Count == 1)
            {
                return list[0];
            }

            // The upload-count tie-break runs only when there is a real source sort id and the
            // source and target systems are not both 1 or 2. FindSorts passes 0, so it never uses
            // it.
            if (!(
                (fromSortId <= 0)
                ||
                (
                ((fromSysid == 1 && sysid == 2)
                || (fromSysid == 2 && sysid == 1)
                || (fromSysid == 1 && sysid == 1)
                || (fromSysid == 2 && sysid == 2)))
                ))
            {

                int maxUploadNum = 0;
                int tmeoNum = 0;
                IList<Sys_sysSort> tList = new List<Sys_sysSort>();
                for (int j = 0; j < list.Count; j++)
                {
                    // The candidates with the highest count from the DAO are kept. If every count
                    // is 0, all of them stay tied.
                    tmeoNum = sortDao.GetMaxUploadNumFromUserSortRel(fromSortId, list[j].Id);
                    if (tmeoNum > maxUploadNum)
                    {
                        maxUploadNum = tmeoNum;
                        tList.Clear();
                        tList.Add(list[j]);
                    }
                    else if (tmeoNum == maxUploadNum)
                    {
                        tList.Add(list[j]);
                    }
                }

                list = tList;
            }

            if (!(list.Count > 0))
            {
                return null;
            }
            else if (list.Count == 1)
            {
                return list[0];
            }

            // The final tie-break sums the length of each string that GetSimilarity returns for
            // the source and the candidate's name plus path, weighted by its n-gram count.
            string[] strArray = null;
            int num3 = 0;
            int num4 = 0;
            int num5 = 0;

            StringTilingComparer cutWord = new StringTilingComparer();
            IList<Sys_sysSort> bestList = new List<Sys_sysSort>();
            for (int j = 0; j < list.Count; j++)
            {
                cutWord.GetSimilarity(source, list[j].Name + list[j].Path, false, 1, out strArray);
                if (strArray == null || strArray.Length <= 0)
                {
                    continue;
                }
                num4 = 0;
                num5 = 1;

                for (int w = 0; w < strArray.Length; w++)
                {
                    if (string.IsNullOrEmpty(strArray[w]))
                    {
                        continue;
                    }
                    // num5 is reset only once per candidate, so a string missing from ngrams takes
                    // the weight of the previous string, starting at 1.
                    if (ngrams.ContainsKey(strArray[w]))
                    {
                        num5 = ngrams[strArray[w]];
                    }
                    if (num5 <= 0)
                    {
                        num5 = 1;
                    }
                    num4 += strArray[w].Length * num5;
                }

                if (num4 > num3)
                {
                    num3 = num4;
                    bestList.Clear();
                    bestList.Add(list[j]);
                }
                else if (num4 == num3)
                {
                    bestList.Add(list[j]);
                }

            }

            // If every candidate produced no strings, bestList stays empty and the first tied
            // candidate is returned. Otherwise the earliest candidate with the top weight wins.
            if (!(bestList.Count > 0))
            {
                return list[0];
            }

            return bestList[0];
        }

        /// <summary>
        /// The product's type keyword is taken from content first, then the name, then the category
        /// path. The sort's type keyword is taken from its path, then its name. A missing keyword
        /// on either side counts as the same type, so only two different keywords reject a
        /// candidate.
        /// </summary>
        private bool IsSameType(string name, string content, string categoryPath, string sortName, string sortPath)
        {
            string nameType = GetTypeKeyword(name);
            string contentType = GetTypeKeyword(content);
            string pathType = GetTypeKeyword(categoryPath);
            string sortNameType = GetTypeKeyword(sortName);
            string sortPathType = GetTypeKeyword(sortPath);

            string type1 = string.Empty;
            string type2 = string.Empty;
            if (!string.IsNullOrEmpty(contentType))
            {
                type1 = contentType;
            }
            else if (!string.IsNullOrEmpty(nameType))
            {
                type1 = nameType;
            }
            else if (!string.IsNullOrEmpty(pathType))
            {
                type1 = pathType;
            }

            if (!string.IsNullOrEmpty(sortPathType))
            {
                type2 = sortPathType;
            }
            else if (!string.IsNullOrEmpty(sortNameType))
            {
                type2 = sortNameType;
            }

            if (string.IsNullOrEmpty(type1)
                || string.IsNullOrEmpty(type2)
                || type1 == type2)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the first of five table strings found in the text, checked in a fixed order, or
        /// empty when none occurs. Four of them are among the strings removed to build the trimmed
        /// name in GetSortScore.
        /// </summary>
        private string GetTypeKeyword(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return string.Empty;
            }
            else if (text.IndexOf(StringTable.GetText2(48830)) >= 0)
            {
                return StringTable.GetText2(48830);
            }
            else if (text.IndexOf(StringTable.GetText2(48824)) >= 0)
            {
                return StringTable.GetText2(48824);
            }
            else if (text.IndexOf(StringTable.GetText2(48818)) >= 0)
            {
                return StringTable.GetText2(48818);
            }
            else if (text.IndexOf(StringTable.GetText2(48852)) >= 0)
            {
                return StringTable.GetText2(48852);
            }
            else if (text.IndexOf(StringTable.GetText2(48810)) >= 0)
            {
                return StringTable.GetText2(48810);
            }

            return string.Empty;
        }

        /// <summary>
        /// Adapts a source sort to SelectBestSort: its name becomes the name, its path becomes the
        /// content, and the short path name becomes the category path.
        /// </summary>
        private Sys_sysSort SelectBestConvertedSort(Sys_sysSort fromSort, string pathShortName, int sysid, IList<Sys_sysSort> candidates, Dictionary<int, Sys_sysSort> preferred)
        {
            if (fromSort == null || candidates == null || candidates.Count <= 0)
            {
                return null;
            }
            // Suffix checking is turned off only when both the source sort's system and the target
            // system are 1 or 2.
            bool checkSuffix = !(fromSort.Sysid == 1 || fromSort.Sysid == 2) || (sysid != 1 && sysid != 2);
            string name = fromSort.Name;
            string path = fromSort.Path;
            return SelectBestSort(fromSort.Sysid, fromSort.Id, name, path, pathShortName, sysid, checkSuffix, candidates, preferred);
        }

        /// <summary>
        /// Excludes a sort whose name or path contains a table keyword when the product's name,
        /// category path and content all lack that keyword. A sort without the keyword is never
        /// excluded.
        /// </summary>
        private bool IsExcludedByKeyword(string sortName, string sortPath, string name, string categoryPath, string content)
        {
            if ((!string.IsNullOrEmpty(sortName) && sortName.IndexOf(StringTable.GetText2(48860)) >= 0) || (!string.IsNullOrEmpty(sortPath) && sortPath.IndexOf(StringTable.GetText2(48860)) >= 0))
            {
                if ((string.IsNullOrEmpty(name) || name.IndexOf(StringTable.GetText2(48860)) < 0) && (string.IsNullOrEmpty(categoryPath) || categoryPath.IndexOf(StringTable.GetText2(48860)) < 0) && (string.IsNullOrEmpty(content) || content.IndexOf(StringTable.GetText2(48860)) < 0))
                {
                    if (string.IsNullOrEmpty(content))
                    {
                        return true;
                    }
                    if (!(content.IndexOf(StringTable.GetText2(48860)) < 0))
                    {
                        return false;
                    }
                    return true;
                }
            }
            return false;
        }
    }
}
