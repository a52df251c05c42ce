/*
 * Lists published, undeleted tools that belong to a child sort of the configured main sort,
 * optionally narrowed by system, sort code and keyword. Each list query runs in two steps. An
 * id-only SELECT DISTINCT collects the matching ids. GetToolByIds then reloads the full rows by
 * that id list with the requested ORDER BY, filters them through CanUse and pages them in memory.
 * Page boundaries and counts therefore cover only tools the current user may use. The count
 * methods reuse the same pipeline with pageIndex -1 and derive page totals through GetTotalPage.
 */
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IDao;
using Renrafen.ToolBox.ViewEntity;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Renrafen.ToolBox.Dao
{
    class FindToolDao : BaseDao, IFindToolDao, global::Dao.ToolSort.IToolSortDao
    {
        /// <summary>
        /// Holds the main sort code read from configuration; it stays null until MainSort is first
        /// read.
        /// </summary>
        private string _mainSort = null;

        #region 视图属性

        /// <summary>
        /// Reads the config value on first access and keeps it. Because the check is IsNullOrEmpty,
        /// an empty configured value is read again on every access instead of being kept.
        /// </summary>
        private string MainSort
        {
            get
            {
                if (string.IsNullOrEmpty(_mainSort))
                {
                    _mainSort = AppConfig.GetConfig("AppConfig", "Basic", "MainSort");
                }
                return _mainSort;
            }
        }

        #endregion 视图属性

        #region 获取工具背后的展示列表


        /// <summary>
        /// Returns the undeleted sorts whose parentCode is the main sort code, the same set that
        /// the tool queries join against through s.parentCode.
        /// </summary>
        public IList<Tool_sort> GetToolSortList()
        {
            String sql = "parentCode={0} and Del=0";
            object[] param = new object[] { MainSort };
            return Session.GetEntityListByWhere<Tool_sort>(sql, param);
        }

        /// <summary>
        /// Returns every system row with Del=0, with no parent or sort filter.
        /// </summary>
        public IList<Sys_sysInfo> GetSysList()
        {
            return Session.GetEntityListByWhere<Sys_sysInfo>("Del=0", null);
        }

        #endregion 获取工具背后的展示列表

        #region 获取全部工具

        /// <summary>
        /// Returns how many tools the current user may use across all main-sort categories. It
        /// takes the length of the unpaged list from FindAllToolNoPage, so the count matches the
        /// CanUse filter, and sets totalPage from that count.
        /// </summary>
        public int FindAllToolCount(out int totalPage)
        {
            String mainSort = MainSort;
            String sql = @"SELECT DISTINCT 
                            p.id
                        FROM tool_productsInfo AS p 
                        INNER JOIN tool_productSort AS ps ON p.code = ps.productCode 
                        INNER JOIN tool_sort AS s ON ps.sortCode = s.code AND s.del = 0 AND s.parentCode = {0}
                        WHERE     (p.del = 0) AND (p.isPub = 1)";
            object[] param = new object[] { mainSort };
            Session session = Session;
            int count = FindAllToolNoPage(0).Count;
            totalPage = GetTotalPage(count);
            return count;
        }

        /// <summary>
        /// Loads full tool rows for a comma-separated id list, orders them by sortType, keeps only
        /// tools CanUse accepts and then pages them. A null or empty ids string returns an empty
        /// list without querying. A pageIndex below zero returns every usable tool, and 0 is
        /// treated as page 1.
        /// </summary>
        private IList<Tool_productsInfo> GetToolByIds(string ids, int sortType, int pageIndex)
        {
            String idPageSql = "";
            object[] param = null;
            if (string.IsNullOrEmpty(ids))
            {
                return new List<Tool_productsInfo>();
            }
            else
            {
                String idSql = "id in(" + ids + ")";
                idPageSql = idSql;
                if (sortType == (int)ToolSortTypeEnum.ByName)
                {
                    idPageSql += " order by name asc";
                }
                else if (sortType == (int)ToolSortTypeEnum.ByUseNum)
                {
                    idPageSql += " order by useCount desc";
                }
                else if (sortType == (int)ToolSortTypeEnum.ByPubTime)
                {
                    idPageSql += " order by pubTime desc";
                }
                else if (sortType == (int)ToolSortTypeEnum.ByMatching)
                {
                    // ByMatching sorts alphabetically by name, then summary, then description; it
                    // does not rank rows by how well they match a keyword.
                    idPageSql += " order by name asc,summary asc,description asc";
                }
                else
                {
                    // Any sortType that matches none of the four enum values above lands here,
                    // ordering recommended tools first and then by use count.
                    idPageSql += " order by Isrecommend desc,useCount desc";
                }
                // param stays null, so the where clause carries the ids and ordering inline.
                DataTable dt = Session.GetDataTable<Tool_productsInfo>(idPageSql, param);
                if (dt == null
                    || dt.Rows.Count <= 0)
                {
                    return new List<Tool_productsInfo>();
                }
                IList<Tool_productsInfo> toolList = new List<Tool_productsInfo>();
                IList<Tool_productsInfo> tools = Tool_productsInfo.TransDataTableToEntityList(dt);
                // No paging is applied here: each usable tool is appended in query order.
                if (pageIndex < 0)    //全部
                {
                    for (int i = 0; i < tools.Count; i++)
                    {
                        if (CanUse(tools[i]))
                        {
                            toolList.Add(tools[i]);
                        }
                    }
                }
                else    //分页
                {
                    if (pageIndex == 0)
                    {
                        pageIndex = 1;
                    }
                    // from and to are positions among usable tools only, not among raw rows. If
                    // PageSize were 20, pageIndex 3 gives from 40 and to 60, returning the 41st to
                    // 60th usable tools.
                    int from = (pageIndex - 1) * PageSize;
                    int to = pageIndex * PageSize;
                    int index = 0;
                    for (int i = 0; i < tools.Count; i++)
                    {
                        if (CanUse(tools[i]))
                        {
                            if (index >= from && index < to)
                            {
                                toolList.Add(tools[i]);
                            }
                            // index advances only for usable tools, so rejected tools never take
                            // up a page slot.
                            index++;
                        }
                    }
                }
                return toolList;
            }
        }


        /// <summary>
        /// 检查当前用户是否可以使用工具
        /// </summary>
        /// <returns></returns>
        private bool CheckUser()
        {
            // Returns false when the current user name appears in the comma-separated CanUseCode
            // setting, compared after trimming and lower-casing. A missing or empty setting leaves
            // every user allowed.
            bool flag = true;
            //获取不能使用的工具账号
            string userStr = Tool.ToolServer.ConfigData.GetSysConfig("AppConfig", "ToolBox", "CanUseCode", "");
            if (!string.IsNullOrEmpty(userStr))
            {
                string[] users = userStr.Split(',');
                string curUser = CurrentLoginUser.UserName.ToLower();
                if (users != null && users.Length > 0)
                {
                    for (int i = 0; i < users.Length; i++)
                    {
                        if (users[i].Trim().ToLower() == curUser)
                        {
                            flag = false;
                            break;
                        }
                    }
                }
            }
            return flag;
        }

        /// <summary>
        /// Decides in two stages whether the current user may see a tool; a null tool is never
        /// usable.
        /// </summary>
        private bool CanUse(Tool_productsInfo tool)
        {
            if (tool == null)
            {
                return false;
            }
            // Every tool except code SNATCH must first pass the CheckUser list. SNATCH skips that
            // list but is still subject to the per-tool allow list below.
            if (tool.Code != "SNATCH")
            {
                bool userFlag = CheckUser();
                if (userFlag == false)
                {
                    return false;
                }
            }
            // AllowUserDic maps a tool code to the user names allowed to use it. A null or empty
            // dictionary, or no entry for this code, allows the tool.
            var dic = SysBaseDataDao.AllowUserDic;
            if (dic == null
                || dic.Count <= 0)
            {
                return true;
            }
            if (!dic.ContainsKey(tool.Code))
            {
                return true;
            }
            var temp = dic[tool.Code];
            // An entry that exists but is null or empty denies everyone, unlike a missing entry,
            // which allows everyone.
            if (temp == null || temp.Count <= 0)
            {
                return false;
            }
            // Otherwise only names in the entry are allowed, compared trimmed and
            // case-insensitively; null names in the list are skipped.
            string userName = CurrentLoginUser.UserName.ToLower();
            for (int i = 0; i < temp.Count; i++)
            {
                if (temp[i] != null
                    && temp[i].Trim().ToLower() == userName)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// pageIndex -1 makes GetToolByIds return every usable tool without paging.
        /// </summary>
        public IList<Tool_productsInfo> FindAllToolNoPage(int sortType)
        {
            return FindAllTool(-1, sortType);
        }

        /// <summary>
        /// Collects the distinct ids of published tools under the main sort, then passes them to
        /// GetToolByIds for ordering, the CanUse filter and paging. pageIndex 0 becomes 1 here,
        /// while -1 passes through unchanged to mean no paging.
        /// </summary>
        public IList<Tool_productsInfo> FindAllTool(int pageIndex, int sortType)
        {
            if (pageIndex == 0)
            {
                pageIndex = 1;
            }
            String mainSort = MainSort;
            String sql = @"SELECT DISTINCT 
                            p.id
                        FROM tool_productsInfo AS p 
                        INNER JOIN tool_productSort AS ps ON p.code = ps.productCode 
                        INNER JOIN tool_sort AS s ON ps.sortCode = s.code AND s.del = 0 AND s.parentCode = {0}
                        WHERE     (p.del = 0) AND (p.isPub = 1)";
            object[] param = new object[] { mainSort };
            DataTable dt = null;
            dt = Session.GetDataTable(sql, param,1,1000000);
            IList<Tool_productsInfo> tools = Tool_productsInfo.TransDataTableToEntityList(dt);
            // An empty id result returns at once, so GetToolByIds is never called with an empty
            // list.
            if (tools.Count <= 0)
            {
                return tools;
            }
            // Builds the id list that GetToolByIds places inside id in(...).
            string ids = Tool_productsInfo.ConnectValuesWithChar(tools, "id", WrapCharType.None, true);
            return GetToolByIds(ids, sortType, pageIndex);
        }

        #endregion 获取全部工具

        #region 查询符合条件的工具

        /// <summary>
        /// Counts tools matching the same filters as FindTool. It reloads them with sortType 0 and
        /// pageIndex -1, so the count covers only usable tools across all pages, and totalPage is
        /// derived from it.
        /// </summary>
        public int FindToolCount(string keys, int sysId, string sortCode, out int totalPage)
        {
            String mainSort = MainSort;
            String sql = @"SELECT DISTINCT 
                            p.id
                        FROM tool_productsInfo AS p 
                        INNER JOIN tool_productSort AS ps ON p.code = ps.productCode 
                        INNER JOIN tool_sort AS s ON ps.sortCode = s.code AND s.del = 0 AND s.parentCode = {0}";
            // sysId -1 keeps only tools linked to system -1. A positive sysId also accepts tools
            // linked to that system. 0 and other negative values add no system join.
            if (sysId == -1)
            {
                sql += " INNER JOIN Tool_SysInfo si on p.code=si.toolCode and si.sysId=-1";
            }
            else if (sysId > 0)
            {
                sql += @" INNER JOIN Tool_SysInfo si on p.code=si.toolCode and  (si.sysId = - 1 or si.sysId = " + sysId + ")";
            }
            sql += " WHERE (p.del = 0) AND (p.isPub = 1)";
            if (!string.IsNullOrEmpty(sortCode))
            {
                sql += " and ps.sortCode='" + DbUtil.OerateSpecialChar(sortCode) + "'";
            }
            // The keyword, passed through DbUtil.OerateSpecialChar, is matched as a substring of
            // name, summary or description.
            if (!string.IsNullOrEmpty(keys))
            {
                keys = DbUtil.OerateSpecialChar(keys);
                sql += " and (p.name like '%" + keys + "%' or p.summary like '%" + keys + "%' or p.description like '%" + keys + "%')";
            }
            object[] param = new object[] { mainSort };
            Session session = Session;
            IList<Tool_productsInfo> tools = Tool_productsInfo.TransDataTableToEntityList(session.GetDataTable(sql, param, 1, 100000));
            // When the id query returns nothing, the count is 0 and no second query runs.
            int count = tools.Count <= 0 ? 0 : GetToolByIds(Tool_productsInfo.ConnectValuesWithChar(tools, "id", WrapCharType.None, true), 0, -1).Count;
            totalPage = GetTotalPage(count);
            return count;
        }

        /// <summary>
        /// Unpaged form of FindTool; -1 makes GetToolByIds skip paging.
        /// </summary>
        public IList<Tool_productsInfo> FindToolNoPage(string keys, int sysId, string sortCode, int sortType)
        {
            return FindTool(keys, sysId, sortCode, -1, sortType);
        }

        /// <summary>
        /// Builds the id query with the same system, sort-code and keyword filters as
        /// FindToolCount, then passes the ids to GetToolByIds. Unlike FindAllTool, it does not
        /// change pageIndex 0 here; GetToolByIds treats 0 as page 1.
        /// </summary>
        public IList<Tool_productsInfo> FindTool(string keys, int sysId, string sortCode, int pageIndex, int sortType)
        {
            String mainSort = MainSort;
            String sql = @"SELECT DISTINCT 
                            p.id
                        FROM tool_productsInfo AS p 
                        INNER JOIN tool_productSort AS ps ON p.code = ps.productCode 
                        INNER JOIN tool_sort AS s ON ps.sortCode = s.code AND s.del = 0 AND s.parentCode = {0}";
            if (sysId == -1)
            {
                sql += " INNER JOIN Tool_SysInfo si on p.code=si.toolCode and si.sysId=-1";
            }
            else if (sysId > 0)
            {
                sql += @" INNER JOIN Tool_SysInfo si on p.code=si.toolCode and  (si.sysId = - 1 or si.sysId = " + sysId + ")";
            }
            sql += " WHERE (p.del = 0) AND (p.isPub = 1)";
            if (!string.IsNullOrEmpty(sortCode))
            {
                sql += " and ps.sortCode='" + DbUtil.OerateSpecialChar(sortCode) + "'";
            }
            if (!string.IsNullOrEmpty(keys))
            {
                keys = DbUtil.OerateSpecialChar(keys);
                sql += " and (p.name like '%" + keys + "%' or p.summary like '%" + keys + "%' or p.description like '%" + keys + "%')";
            }
            object[] param = new object[] { mainSort };
            DataTable dt = null;
            dt = Session.GetDataTable(sql, param, 1, 100000);
            IList<Tool_productsInfo> tools = Tool_productsInfo.TransDataTableToEntityList(dt);
            if (tools.Count <= 0)
            {
                return tools;
            }
            string ids = Tool_productsInfo.ConnectValuesWithChar(tools, "id", WrapCharType.None, true);
            return GetToolByIds(ids, sortType, pageIndex);
        }

        /// <summary>
        /// Returns every Tool_SysInfo row for the tool code, the link table the sysId filters join
        /// on.
        /// </summary>
        public IList<Tool_SysInfo> GetToolSysInfo(string toolCode)
        {
            string whereStr = "toolCode={0}";
            object[] param = new object[1] { toolCode };
            return Session.GetEntityListByWhere<Tool_SysInfo>(whereStr, param);
        }

        /// <summary>
        /// Returns the first Tool_version row matching the tool code.
        /// </summary>
        public Tool_version GetToolVer(string toolCode)
        {
            string whereStr = "toolCode={0}";
            object[] param = new object[1] { toolCode };
            return Session.GetFristEntityByWhere<Tool_version>(whereStr, param);
        }

        /// <summary>
        /// Null input is ignored; otherwise the row is written back by its key.
        /// </summary>
        public void UpdateTool(Tool_productsInfo tool)
        {
            if (tool == null)
            {
                return;
            }
            Session.UpdateByKey<Tool_productsInfo>(tool);
        }

        #endregion 查询符合条件的工具

    }
}
