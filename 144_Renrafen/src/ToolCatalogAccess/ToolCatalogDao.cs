/*
 * Serves the tool catalog: categories, systems, version rows, and active tools filtered per user
 * and paged in memory. Listing takes two stages. FindAllTool and FindTool select candidate rows of
 * the configured tool type and join their codes. FindToolsByToolCodesWithSepcPageIndex then
 * re-queries those codes with an optional flag condition, keeps only rows that pass
 * IsHavePermision, and slices the survivors into a page of GetPageSize() items. The count methods
 * build the unpaged list and pass its size to CountPages. MainSort reads the configured system
 * name once and reuses it.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Renrafen.CommonUtil;
using System.Collections;
using Renrafen.ToolBox.Tool;
using Renrafen.DataUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ApiClient.Response.ToolUpdate;
using Renrafen.ApiClient.Request.ToolUpdate;
using System.Data;
using Renrafen.ToolBox.Common;
using App.Dao.Base;
using Dao.ToolSort;
using ToolDataAccess;

namespace ToolCatalogAccess
{
    /// <summary>
    /// 工具相关数据操作的接口
    /// </summary>
    internal class ToolCatalogDao : DataAccessBase, IToolSortDao, IDaoBase
    {
        /// <summary>
        /// 系统分类字典
        /// </summary>
        private string mainSortValue = null;
        /// <summary>
        /// 初始化时得到字典
        /// </summary>
        private string MainSort
        {
            // The value is read lazily; if the setting resolves to an empty string, the check
            // fails and the config is read again on every access.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (string.IsNullOrEmpty(mainSortValue))
                {
                    this.mainSortValue = AppConfig.GetConfig("Sys", "ProductSys", "客户端");  
                }

                return mainSortValue;
            }
        }

        #region IToolSortDao 成员

        /// <summary>
        /// 得到产品分类列表
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IList<Tool_sort> GetToolSortList()
        {

            // The configured system name is used here as the main_sort filter for categories.
            string mainSort = MainSort;

            string strSqlSort = @"select * from tool_sort 
                        where main_sort=? order by sort"; //从数据库中读取分类数据。

            object[] param = new object[] { mainSort };

            return this.CreateSession().GetEntityListByWhere<Tool_sort>(strSqlSort, param);
        }

        /// <summary>
        /// 得到系统列表
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IList<Sys_sysInfo> GetSysList()
        {
            //读取产品系统分类数据
            return this.CreateSession().GetEntityListByWhere<Sys_sysInfo>(
                "select * from sys_sys ", null);
        }

        /// <summary>
        /// 找出工具的总数量
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int FindAllToolCount(out int recordsCount)
        {
            string mainSort = MainSort;

            
            
            string strSql = @"select * from tool_productsInfo where status=1 and tool_type=? ";
            
            object[] param = new object[] { mainSort };
            
            // FindAllToolNoPage(0) calls FindAllTool(-1, 0), so no flag condition applies and the
            // total counts only tools the current user may see.
            int totalProductCount = this.FindAllToolNoPage(0).Count;

            // The out parameter receives the page count from CountPages, while the return value is
            // the tool count.
            recordsCount = CountPages(totalProductCount);

            return totalProductCount;
        }

        /// <summary>
        /// 找出工具
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private IList<Tool_productsInfo> FindToolsByToolCodesWithSepcPageIndex(string toolCodes, int sortID, int pageIndex)
        {
            // 检验参数
            if (string.IsNullOrEmpty(toolCodes))
            {
                return new List<Tool_productsInfo>();
            }

            // 得到符合权限的所有工具。

            string strSqlTool = "select * from tool_productsInfo where code in (" + toolCodes + ") ";


            // sortID picks one flag column: 1 is_try, 2 is_loss_sale, 3 is_clear, 4
            // is_clear_to_night; any other value keeps only status=1. Every branch orders by sign,
            // so page boundaries stay stable between calls.
            if (sortID == 1)
            {
                strSqlTool += "and status=1 and is_try=1 order by sign";
            }
            else if (sortID == 2)
            {
                strSqlTool += "and status=1 and is_loss_sale=1 order by sign";
            }
            else if (sortID == 3)
            {
                strSqlTool += "and status=1 and is_clear=1 order by sign";
            }
            else if (sortID == 4)
            {
                strSqlTool += "and status=1 and is_clear_to_night=1 order by sign";
            }
            else
            {
                strSqlTool += "and status=1 order by sign";
            }

            // No parameters are passed because the codes are already written into the SQL text.
            DataTable tools = this.CreateSession().GetDataTable<Tool_productsInfo>(strSqlTool, null);

            if (tools == null || tools.Rows.Count <= 0)
            {
                return new List<Tool_productsInfo>();
            }

            IList<Tool_productsInfo> returnTools = new List<Tool_productsInfo>();

            // 根据条件筛选工具。
            IList<Tool_productsInfo> toolList = Tool_productsInfo.TransDataTableToEntityList(tools);

            // Any negative pageIndex, such as the -1 used by the no-page methods, returns every
            // permitted tool.
            if (pageIndex < 0)  // 分页小于0 表示没有分页，全部工具。
            {
                for (int i = 0; i < toolList.Count; i++)
                {
                    if (IsHavePermision(toolList[i]))
                    {
                        returnTools.Add(toolList[i]);
                    }
                }
            }
            else
            {
                // Page 0 is treated as the first page.
                if (pageIndex == 0)
                {
                    pageIndex = 1;
                }

                // For example, with a page size of 20 and pageIndex 3, startIndex is 40 and
                // endIndex is 60, so the 41st to 60th permitted tools are kept. index counts only
                // permitted rows, so hidden tools never take up a slot, and the whole list is
                // still scanned after the page is full.
                int startIndex = (pageIndex - 1) * this.GetPageSize();
                int endIndex = pageIndex * this.GetPageSize();
                int index = 0;

                for (int i = 0; i < toolList.Count; i++)
                {
                    if (IsHavePermision(toolList[i]))
                    {
                        // 开始符合权限下的工具。
                        if (index >= startIndex && index < endIndex)
                        {
                            returnTools.Add(toolList[i]);
                        }

                        index++;
                    }
                }
            }

            return returnTools;
        }

        /// <summary>
        /// 返回当前系统参数是否存在过滤明细时，记录数量需要减少为符合当前操作者的数量。
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool FilterPermision()
        {
            // Filtering applies unless the current user is found in the exemption list.
            bool result = true; // 默认需要过滤。


            // The setting is a comma-separated list of exempt user names; when it is empty,
            // filtering always applies.
            string noFilter = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetSysConfig(
                "Tool", "NoFilterProduct", "", "");
            if (!string.IsNullOrEmpty(noFilter))
            {
                string[] filters = noFilter.Split(',');

                // Names are compared trimmed and lower-cased, and CurrentLoginUser.UserName must
                // not be null.
                string userName = CurrentLoginUser.UserName.ToLower();

                if (filters != null && filters.Length > 0)
                {
                    for (int i = 0; i < filters.Length; i++)
                    {
                        if (filters[i].Trim().ToLower() == userName)
                        {
                            result = false;
                            break;
                        }
                    }
                }
            }

           
            return result;
        }

        /// <summary>
        /// 返回当前工具如果存在明细过滤是否符合当前用户操作。
        /// </summary>
        /// <param name="tool"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool IsHavePermision(Tool_productsInfo tool)
        {
            // A null row is never permitted.
            if (tool == null)
            {
                return false;
            }
            else
            {
                // Only this one tool code gets the extra check: it is hidden unless the current
                // user is in the NoFilterProduct list.
                if (tool.Code == "acKlgLcsset")  // 百货号工具过滤。 
                {
                    if (FilterPermision())
                    {
                        return false;
                    }
                }
            }

            // The map is fetched for every tool checked, and it links a tool code to the user
            // names allowed to see it.
            Dictionary<string, IList<string>> logTools = ToolBoxDao.GetPubScopeUsers();

            // With no scope map, every tool is visible.
            if (logTools == null || logTools.Count <= 0)
            {
                return true;
            }
            else
            {
                // Tools missing from the map are open to everyone.
                if (!logTools.ContainsKey(tool.Code))
                {
                    return true;
                }

                IList<string> users = logTools[tool.Code];

                // A tool listed with a null or empty user list is hidden from everyone.
                if (users == null || users.Count <= 0)
                {
                    return false;
                }

                string userName = CurrentLoginUser.UserName.ToLower();

                for (int j = 0; j < users.Count; j++)
                {
                    // Null entries are skipped, and names match after trimming and lower-casing.
                    if (users[j] != null && users[j].Trim().ToLower() == userName)
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// 返回工具不分页。
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IList<Tool_productsInfo> FindAllToolNoPage(int sortID)
        {
            // A pageIndex of -1 makes the second stage return all permitted tools unpaged.
            return FindAllTool(-1, sortID);
        }

        /// <summary>
        /// 找出工具
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IList<Tool_productsInfo> FindAllTool(int pageIndex, int sortID)
        {
            // Page 0 becomes page 1 here, while -1 passes through unchanged so the second stage
            // returns all tools.
            if (pageIndex == 0)
            {
                pageIndex = 1;
            }

            string mainSort = MainSort;

            string strSql = @"select * from tool_productsInfo where status=1 and tool_type=?";

            object[] param = new object[] { mainSort };

            // The query reads page 1 with a page size of 1000000, which effectively fetches every
            // active tool of this type.
            DataTable dt = null;

            // 使用分页来得到
            dt = this.CreateSession().GetDataTable(strSql, param, 1, 1000000);

            IList<Tool_productsInfo> toolList = Tool_productsInfo.TransDataTableToEntityList(dt);
            if (toolList.Count <= 0)
            {
                return toolList;
            }

            // Only the candidates' joined values go forward; the second stage reloads the rows and
            // applies the sortID flag condition.
            string tools = Tool_productsInfo.ConnectValuesWithChar(toolList, ",", WrapCharType.NoWrap, true);

            return FindToolsByToolCodesWithSepcPageIndex(tools, sortID, pageIndex);

        }

        /// <summary>
        /// 通过模糊搜索名称得到工具数量
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int FindToolCount(string kw, int sortID, string toolType, out int recordsCount)
        {
            string mainSort = MainSort;

            string strSql = "select * from tool_productsInfo where status=1 ";
            // A sortID of -1 or 0 adds no category filter; a positive value is inlined, so 5 adds
            // " and sort_id=5 ".
            if (sortID == -1)
            {
                strSql += "";
            }
            else if (sortID > 0)
            {
                strSql += " and sort_id=" + sortID + " ";
            }

            strSql += " and tool_type=? ";

            List<object> paramList = new List<object>();
            paramList.Add(mainSort);

            // toolType and kw are bound as the LIKE value without added wildcards, so a partial
            // match needs the caller to include them.
            if (!string.IsNullOrEmpty(toolType))
            {
                strSql = strSql + " AND title LIKE ? ";
                paramList.Add(toolType);
            }

            if (!string.IsNullOrEmpty(kw))
            {
                strSql = strSql + " AND (name LIKE ? OR code LIKE ? OR remark LIKE ? ) ";
                paramList.Add(kw);
                paramList.Add(kw);
                paramList.Add(kw);
            }

            object[] param = paramList.ToArray();

            // The count comes from FindToolNoPage with sysID 0, so it reflects the category, title
            // and keyword filters plus permissions, but no flag condition.
            int totalProductCount = this.FindToolNoPage(kw, sortID, toolType, 0).Count;

            recordsCount = this.CountPages(totalProductCount);

            return totalProductCount;
        }

        /// <summary>
        /// 通过模糊搜索名称得到工具
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IList<Tool_productsInfo> FindToolNoPage(string kw, int sortID, string toolType, int sysID)
        {
            // Passing -1 as pageIndex returns every matching permitted tool.
            return FindTool(kw, sortID, toolType, -1, sysID);
        }

        /// <summary>
        /// 通过模糊搜索名称得到工具
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IList<Tool_productsInfo> FindTool(string kw, int sortID, string toolType, int pageIndex, int sysID)
        {
            string mainSort = MainSort;

            string strSql = "select * from tool_productsInfo where status=1 ";
            if (sortID == -1)
            {
                strSql += "";
            }
            else if (sortID > 0)
            {
                strSql += " and sort_id=" + sortID + " ";
            }

            strSql += " and tool_type=? ";

            List<object> paramList = new List<object>();
            paramList.Add(mainSort);

            if (!string.IsNullOrEmpty(toolType))
            {
                strSql = strSql + " AND title LIKE ? ";
                paramList.Add(toolType);
            }
            if (!string.IsNullOrEmpty(kw))
            {
                strSql = strSql + " AND (name LIKE ? OR code LIKE ? OR remark LIKE ? ) ";
                paramList.Add(kw);
                paramList.Add(kw);
                paramList.Add(kw);
            }

            object[] param = paramList.ToArray();

            // Page 1 with a page size of 100000 reads effectively all matches.
            DataTable dt = null;

            // 使用分页来得到
            dt = this.CreateSession().GetDataTable(strSql, param, 1, 100000);

            IList<Tool_productsInfo> toolList = Tool_productsInfo.TransDataTableToEntityList(dt);
            if (toolList.Count <= 0)
            {
                return toolList;
            }

            string tools = Tool_productsInfo.ConnectValuesWithChar(toolList, ",", WrapCharType.NoWrap, true);

            // sysID is handed to the second stage as its flag selector, so values 1 to 4 add the
            // matching flag condition; pageIndex keeps the paging rules described there.
            return FindToolsByToolCodesWithSepcPageIndex(tools, sysID, pageIndex);

        }
       
        /// <summary>
        /// 查找工具系统中有效版本信息
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IList<Tool_SysInfo> GetToolSysInfo(string toolCode)
        {
            // Returns every system row linked to the tool code, with no ordering.
            return this.CreateSession().GetEntityListByWhere<Tool_SysInfo>(
                "where tool_code=?", new object[] { toolCode });
        }

        /// <summary>
        /// 查找工具最新版本
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Tool_version GetToolVer(string toolCode)
        {
            // There is no ordering, so if several version rows exist for the code, the row
            // returned depends on how the table returns them.
            return this.CreateSession().GetFristEntityByWhere<Tool_version>(
                "where tool_code=?", new object[] { toolCode });
        }

       

        /// <summary>
        /// 更新工具信息
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UpdateTool(Tool_productsInfo tool)
        {
            // A null tool is ignored without any error.
            if (tool == null)
            {
                return ;
            }

            this.CreateSession().UpdateByKey(tool);
        }
        #endregion
    }
}
