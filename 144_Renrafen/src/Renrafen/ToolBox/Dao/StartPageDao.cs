/*
 * Supplies the start page with tool lists, the user's often-used and recently used tools, and
 * configured links, all scoped to the logged-in user. The three public tool-list methods first
 * select the distinct ids of tools with del = 0 and isPub = 1 that sit under categories whose
 * parent code equals MainSort. They then pass the comma-joined ids to GetToolByIds, which reloads
 * the full rows in a chosen order and keeps only the tools CanUse allows. CanUse combines the
 * account check in CheckUser with the per-tool allow lists from SysBaseDataDao.AllowUserDic.
 * GetToolByIds can also drop the user's often-used tools from a list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IDao;
using Renrafen.ToolBox.Tool;

namespace Renrafen.ToolBox.Dao
{
    /// <summary>
    /// 首页数据库
    /// </summary>
    internal class StartPageDao : BaseDao, IStartPageDao, global::Tools.IToolDao
    {
        /// <summary>
        /// 商品排序
        /// </summary>
        private string _mainSort = null;
        /// <summary>
        /// 获取商品排序
        /// </summary>
        private string MainSort
        {
            get
            {
                // The config value is read once and cached. An empty result is not cached, so an
                // empty or missing setting is read again on every access.
                if (string.IsNullOrEmpty(_mainSort))
                {
                    _mainSort = AppConfig.GetConfig("AppConfig", "Basic", "MainSort");
                }
                return _mainSort;
            }
        }

        /// <summary>
        /// 通过工具Id字符创获取工具
        /// ids eg:1,2,4,6
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        private IList<Tool_productsInfo> GetToolByIds(string ids, int sortType, bool needRemoveOftenTool)
        {
            // ids is a comma-joined list such as "3,7,12" and goes straight into the where clause.
            // Empty input returns an empty list without querying.
            if (string.IsNullOrEmpty(ids))
                return new List<Tool_productsInfo>();
            //获取根据id查询出的工具
            string strSql = "id in(" + ids + ")";
            //由名称排序
            if (sortType == 1)
                strSql += " order by name asc";
            else if (sortType == 2)
                strSql += " order by useCount desc";
            else if (sortType == 3)
                strSql += " order by pubTime desc";
            else if (sortType == 4)
                strSql += " order by name asc,summary asc,description asc";
            else
                strSql += " order by Isrecommend desc,useCount desc";
            // sortType picks the order: 1 is by name, 2 by use count descending, 3 by publish time
            // newest first, and 4 by name, then summary, then description. Any other value,
            // including the 0 every caller here passes, puts recommended tools first and then
            // sorts by use count.
            DataTable dt = Session.GetDataTable<Tool_productsInfo>(strSql);
            if (dt == null || dt.Rows.Count <= 0)
                return new List<Tool_productsInfo>();
            // Often tools are fetched once per call, even when needRemoveOftenTool is false and
            // the list is not used.
            IList<Tool_productsInfo> resultList = new List<Tool_productsInfo>();
            //查询出来的工具
            IList<Tool_productsInfo> tempList = Tool_productsInfo.TransDataTableToEntityList(dt);
            //获取常用工具
            IList<Tool_Often> oftentools = GetOftenTools();
            // Query order is kept. A tool is dropped when CanUse rejects it, or, when
            // needRemoveOftenTool is true, when its Code matches an often-tool code.
            for (int i = 0; i < tempList.Count; i++)
            {
                //当前可以使用
                if (CanUse(tempList[i]))
                {
                    //不需要显示常用工具
                    if (needRemoveOftenTool)
                    {
                        //此工具不是常用工具时添加到结果集中
                        bool isOftenTool = false;
                        if (oftentools != null)
                        {
                            foreach (Tool_Often often in oftentools)
                            {
                                // Both codes are lowercased and trimmed before comparing, so "
                                // snatch" matches "SNATCH". A tool or often entry with a null code
                                // never matches.
                                if (tempList[i].Code != null && often.Toolcode != null
                                && tempList[i].Code.ToLower().Trim() == often.Toolcode.ToLower().Trim())
                                {
                                    isOftenTool = true;
                                    break;
                                }
                            }
                        }
                        if (!isOftenTool)
                        {
                            resultList.Add(tempList[i]);
                        }
                    }
                    else
                    {
                        //显示常用工具
                        resultList.Add(tempList[i]);
                    }
                }
            }
            return resultList;
        }

        /// <summary>
        /// 是否允许此用户登录
        /// </summary>
        /// <returns></returns>
        private bool CheckUser()
        {
            //获取禁止使用的账号
            string canUserStr = Tool.ToolServer.ConfigData.GetSysConfig
                ("AppConfig", "ToolBox", "CanUseCode", "");
            // Each comma-separated entry is compared whole and case-insensitively, so only a listed
            // user name is refused. Unlike CanUse, the name is not trimmed.
            string userName = CurrentLoginUser.UserName.ToLower();
            if (canUserStr.Split(',').Any(u => u.Trim().ToLower() == userName))
                return false;
            // An empty setting splits into a single empty entry, which matches only an empty user
            // name, so in practice every user passes.
            return true;
        }

        /// <summary>
        /// 判断此账号能否使用此工具
        /// </summary>
        /// <param name="tool"></param>
        private bool CanUse(Tool_productsInfo tool)
        {
            if (tool == null)
                return false;
            // The tool with code SNATCH skips the account check. Every other tool is refused
            // outright for a listed account, and CheckUser runs again for each tool checked.
            if (tool.Code != "SNATCH")
            {
                if (!CheckUser())
                {
                    return false;
                }
            }
            //所有工具允许的账号
            Dictionary<string, IList<string>> toolAndUsers = SysBaseDataDao.AllowUserDic;
            // With no allow-list data at all, every tool passes this stage.
            if (toolAndUsers == null || toolAndUsers.Count <= 0)
                return true;
            //工具名称不在配置内的允许所有账号使用
            if (!toolAndUsers.ContainsKey(tool.Code))
                return true;
            IList<string> users = toolAndUsers[tool.Code];
            // A tool that is listed but has a null or empty user list is allowed to no one.
            if (users == null || users.Count <= 0)
                return false;
            // Example: with the allow list {"SHOPCOPY": [" UserA ", "userb"]}, the login name
            // "USERA" becomes "usera" and matches the trimmed, lowercased " UserA ", so SHOPCOPY
            // is allowed.
            string userName = CurrentLoginUser.UserName.ToLower();
            for (int i = 0; i < users.Count; i++)
            {
                if (users[i] != null && users[i].Trim().ToLower() == userName)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// 获取工具列表(过滤掉常用工具)
        /// </summary>
        /// <returns>可以使用的工具For TabPageControl</returns>
        public IList<Tool_productsInfo> GetToolsNotOftenTool()
        {
            // MainSort fills the {0} parameter, which limits the tools to categories that are
            // children of that parent code.
            string mainSort = MainSort;
            string strSql = @"SELECT DISTINCT 
                            p.id
                        FROM tool_productsInfo AS p 
                        INNER JOIN tool_productSort AS ps ON p.code = ps.productCode 
                        INNER JOIN tool_sort AS s ON ps.sortCode = s.code AND s.del = 0 AND s.parentCode = {0}
                        WHERE     (p.del = 0) AND (p.isPub = 1)";
            object[] paras = new object[] { mainSort };
            DataTable dt = null;
            dt = Session.GetDataTable(strSql, paras, 1, 1000000);
            // Only the id column is selected, so these entities carry just ids. The full rows come
            // from GetToolByIds.
            IList<Tool_productsInfo> result = Tool_productsInfo.TransDataTableToEntityList(dt);
            // When no ids match, the empty list is returned without running the second query.
            if (result.Count <= 0)
                return result;
            string ids = Tool_productsInfo.ConnectValuesWithChar(result, "id", WrapCharType.Normal);
            // Sort type 0 gives the recommended-then-use-count order, and true removes the user's
            // often tools from the result.
            return GetToolByIds(ids, 0, true);
        }

        /// <summary>
        /// 获取发布的工具箱工具
        /// </summary>
        /// <returns></returns>
        public IList<Tool_productsInfo> GetToolBoxTools()
        {
            string mainSort = MainSort;
            // Same query as GetToolsNotOftenTool but limited to Types = 0, and often tools are
            // kept because false is passed below.
            string strSql = @"SELECT DISTINCT 
                            p.id
                        FROM tool_productsInfo AS p 
                        INNER JOIN tool_productSort AS ps ON p.code = ps.productCode 
                        INNER JOIN tool_sort AS s ON ps.sortCode = s.code AND s.del = 0 AND s.parentCode = {0}
                        WHERE     (p.del = 0) AND (p.isPub = 1) and (p.Types=0)";
            object[] paras = new object[] { mainSort };
            DataTable dt = null;
            dt = Session.GetDataTable(strSql, paras, 1, 1000000);
            IList<Tool_productsInfo> result = Tool_productsInfo.TransDataTableToEntityList(dt);
            if (result.Count <= 0)
                return result;
            string ids = Tool_productsInfo.ConnectValuesWithChar(result, "id", WrapCharType.Normal);
            return GetToolByIds(ids, 0, false);
        }

        /// <summary>
        /// 获取非工具箱工具
        /// </summary>
        /// <returns></returns>
        public IList<Tool_productsInfo> GetNotToolBoxTools()
        {
            string mainSort = MainSort;
            // The complement of GetToolBoxTools: tools whose Types is not 0, with the same
            // category and publish filters.
            string strSql = @"SELECT DISTINCT 
                            p.id
                        FROM tool_productsInfo AS p 
                        INNER JOIN tool_productSort AS ps ON p.code = ps.productCode 
                        INNER JOIN tool_sort AS s ON ps.sortCode = s.code AND s.del = 0 AND s.parentCode = {0}
                        WHERE     (p.del = 0) AND (p.isPub = 1) and (p.Types!=0)";
            object[] paras = new object[] { mainSort };
            DataTable dt = null;
            dt = Session.GetDataTable(strSql, paras, 1, 1000000);
            IList<Tool_productsInfo> result = Tool_productsInfo.TransDataTableToEntityList(dt);
            if (result.Count <= 0)
                return result;
            string ids = Tool_productsInfo.ConnectValuesWithChar(result, "id", WrapCharType.Normal);
            return GetToolByIds(ids, 0, false);
        }

        /// <summary>
        /// 删除非主要的常用工具
        /// </summary>
        public void DeleteOtherToolsFroomOften()
        {
            // Deletes every often-tool row of the current user except those with the six listed
            // codes, which are kept.
            string strSql = "renrafenUserName={0} and toolCode not in('SNATCH','SHOPCOPY','TRANSPACKAGE','COPYTO_ALIBABA','PAIMING','SNATCHJD')";
            Session.DeleteByWhere<Tool_Often>(strSql, new object[] { CurrentLoginUser.UserName });
        }

        /// <summary>
        /// 获取常用工具
        /// </summary>
        /// <returns></returns>
        public IList<Tool_Often> GetOftenTools()
        {
            // Rows are filtered to the current user and ordered by indexNum ascending.
            // GetToolByIds uses this list when it excludes often tools.
            return Session.GetEntityListByWhere<Tool_Often>
                ("renrafenUserName={0} order by indexNum asc", new object[] { CurrentLoginUser.UserName }, 1, 20);
        }

        /// <summary>
        /// 获取最后使用工具
        /// </summary>
        /// <returns></returns>
        public IList<Tool_latestUse> GetLastestUseTools()
        {
            // Most recently used first, with the same user filter and arguments as GetOftenTools.
            return Session.GetEntityListByWhere<Tool_latestUse>
                ("renrafenUserName={0} order by latestUseTime desc", new object[] { CurrentLoginUser.UserName }, 1, 20);
        }

        #region 首页主体部分
        /// <summary>
        /// 获取建议与反馈
        /// </summary>
        /// <returns></returns>
        public string GetFeedbackInfoUrl()
        {
            // Comes straight from the Url/Index config entry with no fallback, unlike the two
            // activity URLs below.
            return AppConfig.GetConfig("AppConfig", "Url", "Index");
        }

        /// <summary>
        /// 获取欢迎激活图片
        /// </summary>
        /// <returns></returns>
        public string GetActivePicUrl()
        {
            //首页的activity图片url
            string str = Tool.ToolServer.ConfigData.GetSysConfig("ToolBox", "Active", "ActivePicUrl", "");
            // An empty or missing server setting falls back to a built-in image address.
            if (string.IsNullOrEmpty(str))
                //默认图片
                str = "http://www.toolsite.example/r/images/cx/gjxtc888.gif";
            return str;
        }
        /// <summary>
        /// 获取欢迎 激活连接
        /// </summary>
        /// <returns></returns>
        public string GetActiveOrderUrl()
        {
            //首页的activity连接url
            string str = Tool.ToolServer.ConfigData.GetSysConfig("ToolBox", "Active", "ActiveOrderUrl", "");
            // An empty or missing server setting falls back to a built-in link.
            if (string.IsNullOrEmpty(str))
                //默认连接
                str = "http://www.toolsite.example/services/Service.aspx?id=10";
            return str;
        }
        /// <summary>
        /// 获取GG的Url
        /// </summary>
        /// <returns></returns>
        public string GetGGUrl()
        {
            // Read from the local AppConfig rather than from the server config used by the
            // activity methods.
            return AppConfig.GetConfig("AppConfig", "Url", "GGUrl");
        }
        #endregion
    }
}
