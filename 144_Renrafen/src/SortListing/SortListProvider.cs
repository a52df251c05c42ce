/*
 * Lists and searches category records through ISortDao. Listed records are tagged with a flag
 * saying whether they have children, and ids excluded by a system configuration value are removed
 * from results. Two caches support this: childless ids per sort type, loaded on the first request
 * for that type, and the excluded id set, loaded once under a lock. GetSortById passes straight
 * through without exclusion filtering.
 */
using App.Sort.Data;
using App.Sort.Service;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System;
using System.Collections.Generic;

namespace SortListing
{
    /// <summary>
    /// 类目列表相关功能
    /// </summary>
    internal class SortListProvider : ISortService, IServiceBase
    {
        private ISortDao sortDao = null;
        /// <summary>
        /// Keyed by sortType and filled on the first GetNoChildSortIds call for that type. Nothing
        /// here clears or refreshes it.
        /// </summary>
        private Dictionary<int, IList<int>> noChildSortIdCache = null;
        /// <summary>
        /// Used as a set: each key maps to itself, so only ContainsKey matters.
        /// </summary>
        private Dictionary<int, int> excludedSortIds = null;
        /// <summary>
        /// Static, so every instance locks on the same object.
        /// </summary>
        private static object syncObject = new object();
        /// <summary>
        /// Set only after the dictionary is filled, so the unlocked fast path never sees a
        /// half-built set.
        /// </summary>
        private bool isExcludedSortIdsLoaded = false;

        public SortListProvider(ISortDao sortDao)
        {
            this.sortDao = sortDao;
            noChildSortIdCache = new Dictionary<int, IList<int>>();
            excludedSortIds = new Dictionary<int, int>();
        }

        /// <summary>
        /// 判断类目是否被配置排除
        /// </summary>
        private bool IsExcludedSort(int sortId)
        {
            Dictionary<int, int> sortIds = GetExcludedSortIds();
            if (sortIds != null && sortIds.ContainsKey(sortId))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 从系统配置中读取需排除的类目
        /// </summary>
        private Dictionary<int, int> GetExcludedSortIds()
        {
            // Fast path without locking. The second check inside the lock stops two threads from
            // both parsing the configuration.
            if (isExcludedSortIdsLoaded)
            {
                return excludedSortIds;
            }

            lock (syncObject)
            {
                if (isExcludedSortIdsLoaded)
                {
                    return excludedSortIds;
                }

                string configValue = ToolServer.ConfigData.GetSysConfig(Resources2.StringTable.GetText2(1728), Resources2.StringTable.GetText2(3694), Resources2.StringTable.GetText2(45092), Resources2.StringTable.GetText2(23594));
                if (!string.IsNullOrEmpty(configValue))
                {
                    string[] ids = configValue.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    if (ids != null)
                    {
                        int sortId = 0;
                        for (int i = 0; i < ids.Length; i++)
                        {
                            // Assigning through the indexer makes duplicates harmless. For
                            // example, "3,,5,3" yields keys 3 and 5.
                            sortId = DataConvert.ToInt(ids[i]);
                            excludedSortIds[sortId] = sortId;
                        }
                    }
                }

                // Set even when the configuration is empty, so an empty value is not read again.
                isExcludedSortIdsLoaded = true;
                return excludedSortIds;
            }
        }

        /// <summary>
        /// 获取没有子类目的类目编号
        /// </summary>
        private IList<int> GetNoChildSortIds(int sortType)
        {
            if (!noChildSortIdCache.ContainsKey(sortType))
            {
                noChildSortIdCache[sortType] = sortDao.GetAllSortIdWhichHasNoChild(sortType);
            }
            return noChildSortIdCache[sortType];
        }

        /// <summary>
        /// 获取类目列表
        /// </summary>
        public IList<Sys_sysSort> GetSortList(int sortType, int parentId)
        {
            IList<Sys_sysSort> sortList = sortDao.GetSortList(parentId, sortType);
            IList<int> noChildSortIds = GetNoChildSortIds(sortType);
            // The flag is false for ids in the childless list and true otherwise. For example,
            // with childless ids [4, 7], record 4 gets false and record 9 gets true.
            for (int i = 0; i < sortList.Count; i++)
            {
                if (noChildSortIds.Contains(sortList[i].Id))
                {
                    sortList[i].EntityCustom.SetValue(Resources2.StringTable.GetText2(45126), false);
                }
                else
                {
                    sortList[i].EntityCustom.SetValue(Resources2.StringTable.GetText2(45126), true);
                }
            }

            for (int i = 0; i < sortList.Count; i++)
            {
                if (IsExcludedSort(sortList[i].Id))
                {
                    // RemoveAt shifts later items down, so i is stepped back to check the item now
                    // at i. For example, in [1, 2, 3] with 2 excluded, 3 is checked next at index
                    // 1.
                    sortList.RemoveAt(i);
                    i--;
                }
            }
            return sortList;
        }

        /// <summary>
        /// 搜索类目
        /// </summary>
        public IList<Sys_sysSort> SearchSortList(int sortType, string keyword)
        {
            // Search results are only filtered by the exclusion set; they do not get the child
            // flag that GetSortList sets.
            IList<Sys_sysSort> sortList = sortDao.SearchSortList(sortType, keyword);
            for (int i = 0; i < sortList.Count; i++)
            {
                if (IsExcludedSort(sortList[i].Id))
                {
                    sortList.RemoveAt(i);
                    i--;
                }
            }
            return sortList;
        }

        /// <summary>
        /// 根据编号获取类目
        /// </summary>
        public Sys_sysSort GetSortById(int id)
        {
            // Returns the DAO result directly, so excluded ids are still returned here.
            return sortDao.GetSortById(id);
        }
    }
}
