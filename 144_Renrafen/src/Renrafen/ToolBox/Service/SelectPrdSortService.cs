/*
 * Serves a platform's product categories to the UI, either by parent id or by name search, and
 * removes from both results every category id listed in the ToolBox "NeedTransSortId" config
 * value. Browsing also stamps each category with a "hasChild" custom value, based on a
 * per-platform list of leaf category ids that the DAO returns and this instance keeps. Both
 * lookups go through private helpers that share the dictionaries created in the constructor. The
 * config parse runs under a lock shared by all instances, while the leaf-id cache is read and
 * filled without one.
 */
using System;
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IDao;
using Renrafen.ToolBox.IService;

namespace Renrafen.ToolBox.Service
{
    /// <summary>
    /// 选择商品类目服务层，为表示层提供获取商品类目的服务。
    /// 此服务中，都利用DAO来操作数据库和网店平台。
    /// </summary>
    class SelectPrdSortService : ISelectPrdSortService, IServiceBase, global::App.Sort.Service.ISortService
    {
        /// <summary>
        /// SelectPrdSortDao实现类对像
        /// </summary>
        ISelectPrdSortDao _selectPrdSortDao = null;
        /// <summary>
        /// Leaf category ids keyed by platform id; an entry is filled on the first
        /// GetSortIdWhichHasNoChild call for that platform and is reused for the life of this
        /// instance.
        /// </summary>
        Dictionary<int, IList<int>> _sortIdWhichHasNoChild = null;
        /// <summary>
        /// Category ids parsed from config, stored with key equal to value; GetSortList and
        /// SearchSortList drop any entry whose Id is a key here.
        /// </summary>
        Dictionary<int, int> _needTransSortDic = null;

        /// <summary>
        /// 是否已初始化需转换的商品类目Id
        /// </summary>
        bool _hasInitialNeedTransSortDic = false;

        /// <summary>
        /// 实例化SelectPrdSortService
        /// </summary>
        public SelectPrdSortService(ISelectPrdSortDao selectPrdSortDao)
        {
            this._selectPrdSortDao = selectPrdSortDao;
            _sortIdWhichHasNoChild = new Dictionary<int, IList<int>>();
            _needTransSortDic = new Dictionary<int, int>();
            _hasInitialNeedTransSortDic = false;

        }

        /// <summary>
        /// 商品类目是否实际已被删除
        /// </summary>
        /// <param name="sortId">商品类目Id</param>
        /// <returns>true,假类目,false真类目</returns>
        private bool SortIsDeleteInFact(int sortId)
        {
            // Returns true only when the id appears in the config list; any other id counts as a
            // live category.
            Dictionary<int, int> dictionary = GetNeedTransSortDic();

            if (dictionary != null && dictionary.ContainsKey(sortId))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 获取已因平台重新改变sortid而需转换的id list
        /// </summary>
        /// <returns>已因平台重新改变sortid而需转换的sortid字典</returns>
        private Dictionary<int, int> GetNeedTransSortDic()
        {
            // The flag is checked before and again after taking the lock, so a thread that waited
            // on the lock does not parse the config again once the flag is true.
            if (this._hasInitialNeedTransSortDic) //已初始化
            {
                return _needTransSortDic;
            }

            lock (_lockObj)
            {
                if (this._hasInitialNeedTransSortDic) //已初始化
                {
                    return _needTransSortDic;
                }

                // When the key is missing, the default "0" is parsed, so id 0 ends up in the
                // dictionary.
                string needTransSortIdStr = Tool.ToolServer.ConfigData.GetSysConfig("AppConfig", "ToolBox", "NeedTransSortId", "0");//需转换的Id
                if (!string.IsNullOrEmpty(needTransSortIdStr))
                {
                    // Empty pieces are dropped, so "12,,34," yields the keys 12 and 34.
                    string[] sortIdArray = needTransSortIdStr.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    if (sortIdArray != null)
                    {
                        int sortId = 0;
                        for (int i = 0; i < sortIdArray.Length; i++)
                        {
                            sortId = DataConvert.ToInt(sortIdArray[i]);
                            // The indexer is used rather than Add, so a repeated id such as "3,3"
                            // overwrites the entry instead of throwing.
                            _needTransSortDic[sortId] = sortId;
                        }
                    }
                }

                return _needTransSortDic;
            }
        }

        /// <summary>
        /// 获取不会有子类目的类目Id列表
        /// </summary>
        /// <param name="sysId">平台Id</param>
        /// <returns>不会有子类目的类目Id列表</returns>
        private IList<int> GetSortIdWhichHasNoChild(int sysId)
        {
            //类目下，如果直接是商品就不会再有类目包含的情况
            if (!_sortIdWhichHasNoChild.ContainsKey(sysId))
            {
                // Only the first call for a platform reaches the DAO; later changes to its data
                // are not seen by this instance.
                _sortIdWhichHasNoChild[sysId] = _selectPrdSortDao.GetAllSortIdWhichHasNoChild(sysId);
            }

            return _sortIdWhichHasNoChild[sysId];
        }

        #region ISelectPrdSortService 成员

        /// <summary>
        /// 获取平台类目列表
        /// </summary>
        /// <param name="sysId">平台Id</param>
        /// <param name="parentId">父类目Id</param>
        /// <returns>平台类目列表</returns>
        public IList<Sys_sysSort> GetSortList(int sysId, int parentId)
        {
            IList<Sys_sysSort> sortDbEntityList = _selectPrdSortDao.GetSortList(sysId, parentId);

            //自定义属性：类目下，如果末级类目下直接是商品，则不会再有类目包含类目的情况
            IList<int> sortIdWhichHasNoChild = GetSortIdWhichHasNoChild(sysId);
            // Any id not in the leaf list is marked as having children, including ids the DAO
            // never reported on.
            for (int i = 0; i < sortDbEntityList.Count; i++)
            {
                if (sortIdWhichHasNoChild.Contains(sortDbEntityList[i].Id))
                {
                    sortDbEntityList[i].EntityCustom.SetValue("hasChild", false);
                }
                else
                {
                    sortDbEntityList[i].EntityCustom.SetValue("hasChild", true);
                }
            }

            //去除已被删除的类目
            for (int i = 0; i < sortDbEntityList.Count; i++)
            {
                if (this.SortIsDeleteInFact(sortDbEntityList[i].Id))
                {
                    // The list is changed in place; after RemoveAt the next item moves down to
                    // index i.
                    sortDbEntityList.RemoveAt(i);
                    // Stepping back re-examines the shifted item: for ids [5,7,9] with 7 listed, 7
                    // is removed at i=1, i drops to 0, and the loop then checks 9 at index 1.
                    i--;
                }
            }

            return sortDbEntityList;
        }

        /// <summary>
        /// 查询平台类目列表
        /// </summary>
        /// <param name="sysId">平台Id</param>
        /// <param name="sortNameKey">类目名称关键字</param>
        /// <returns>平台类目列表</returns>
        public IList<Sys_sysSort> SearchSortList(int sysId, string sortNameKey)
        {
            IList<Sys_sysSort> sortDbEntityList = _selectPrdSortDao.SearchSortList(sysId, sortNameKey);
            //去除已被删除的类目
            for (int i = 0; i < sortDbEntityList.Count; i++)
            {
                if (this.SortIsDeleteInFact(sortDbEntityList[i].Id))
                {
                    sortDbEntityList.RemoveAt(i);
                    i--;
                }
            }

            return sortDbEntityList;
        }

        /// <summary>
        /// 根据类目Id获取类目
        /// </summary>
        /// <param name="sortId">类目Id</param>
        /// <returns>类目</returns>
        public Sys_sysSort GetSortById(int sortId)
        {
            // Passes straight to the DAO with no config filtering, so an id from the config list
            // is still returned here.
            return _selectPrdSortDao.GetSortById(sortId);
        }

        /// <summary>
        /// Static, so every instance of the service shares one lock around the config parse.
        /// </summary>
        private static object _lockObj = new object();  //锁对象

        #endregion
    }
}
