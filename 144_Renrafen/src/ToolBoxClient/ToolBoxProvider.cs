/*
 * Loads tool records for the current login user through the inherited data session. It filters
 * them by visibility and by the user's often-used list, and it also returns a few configured URLs.
 * Each public list query first selects tools using the lazily cached MainSort value and joins
 * their codes into one string. That string goes to GetTools, which queries again by code and type.
 * GetTools then drops the tools that IsViewTool rejects and, when asked, those already among the
 * user's often tools. Visibility is decided by comparing CurrentLoginUser.UserName, trimmed and
 * lower-cased, against configured user lists.
 */
namespace ToolBoxClient
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using App.Dao.Base;
    using Tools;
    using ToolDataAccess;
    using Renrafen.CommonUtil;
    using Renrafen.DataUtil;
    using Renrafen.ToolBox.Common;
    using Renrafen.ToolBox.DbEntity;
    using Renrafen.ToolBox.Tool;

    /// <summary>
    /// 工具业务类
    /// </summary>
    class ToolBoxProvider : DataAccessBase, IToolDao, IDaoBase
    {
        #region 属性

        /// <summary>
        /// 主工具的分类
        /// </summary>
        string MainSort
        {
            get
            {
                // The config value is read on first use and cached in mainSort; if it comes back
                // null or empty, the lookup is repeated on every access.
                if (string.IsNullOrEmpty(this.mainSort))
                {
                    this.mainSort = AppConfig.GetConfig("MainSort", "MainSort", "btgl");
                }
                return this.mainSort;
            }
        }

        /// <summary>
        /// Backing cache for MainSort; stays null until the getter first runs.
        /// </summary>
        private string mainSort;

        #endregion

        #region 方法

        /// <summary>
        /// 得到工具
        /// </summary>
        /// <param name="categoryType">0-全部工具(不包括常用工具);1-淘宝工具箱工具;2-青蛙模块;3-分类;4-关键字</param>
        /// <returns></returns>
        private IList<Tool_productsInfo> GetTools(string category, int categoryType, bool isNotOftenTool)
        {
            // An empty code list returns an empty list without a database call, so no query is
            // built with an empty IN list.
            if (string.IsNullOrEmpty(category)) { return new List<Tool_productsInfo>(); }

            // category is placed verbatim inside the IN parentheses, so callers pass already
            // quoted, separated codes, as the public methods build with ConnectValuesWithChar.
            string whereClause = "Code in (" + category + ")";
            // categoryType 1 to 4 add a Tool_Type filter; any other value, including the 0 that
            // every public caller passes, adds TYPE='Connector' instead.
            if (categoryType == 1)
            {
                whereClause += " AND Tool_Type='TOOLBOX'";
            }
            else if (categoryType == 2)
            {
                whereClause += " AND Tool_Type='0'";
            }
            else if (categoryType == 3)
            {
                whereClause += " AND Tool_Type='1'";
            }
            else if (categoryType == 4)
            {
                whereClause += " AND Tool_Type='2'";
            }
            else
            {
                whereClause += " AND TYPE='Connector'";
            }
            DataTable dataTable = this.CreateSession().GetDataTable<Tool_productsInfo>(whereClause, null);

            // A null table or a table with no rows yields an empty list rather than null.
            if (dataTable == null || dataTable.Rows.Count <= 0)
            {
                return new List<Tool_productsInfo>();
            }
            else
            {
                IList<Tool_productsInfo> returnList = new List<Tool_productsInfo>();

                IList<Tool_productsInfo> list = Tool_productsInfo.TransDataTableToEntityList(dataTable);

                // Read once per call; at most 20 of the newest often tools are compared against
                // every candidate.
                IList<Tool_Often> oftenToolList = this.GetOftenTools();//常用工具的列表

                for (int i = 0; i < list.Count; i++)
                {
                    if (this.IsViewTool(list[i]))
                    {
                        if (isNotOftenTool)
                        {
                            // isNotContain is set true when the tool's code matches an often tool,
                            // and only tools where it stays false are kept. Codes compare trimmed
                            // and case-insensitively, and a null code never matches; for example
                            // 'ABC ' matches the often code 'abc'.
                            bool isNotContain = false;
                            if (oftenToolList != null)
                            {
                                foreach (Tool_Often item in oftenToolList)
                                {
                                    if (list[i].Code != null && item.Toolcode != null && list[i].Code.ToLower().Trim() == item.Toolcode.ToLower().Trim())
                                    {
                                        isNotContain = true;
                                        break;
                                    }
                                }
                            }
                            if (!isNotContain)
                            {
                                returnList.Add(list[i]);
                            }

                        }
                        else
                        {
                            // Without the often-tool filter, every visible tool is returned in the
                            // table's row order.
                            returnList.Add(list[i]);
                        }
                    }
                }
                return returnList;
            }
        }

        private bool IsUserNotRestricted()
        {
            // Reads a comma-separated list of user names; the empty default splits into a single
            // empty entry, which matches no non-empty user name.
            string restrictedUsers = ToolServer.ConfigData.GetSysConfig("MainSort", "OnlyForTB", "WangWang", "");
            string currentUser = CurrentLoginUser.UserName.ToLower();
            // Each comma-separated entry is compared whole and case-insensitively with the user name.
            if (Array.Exists(restrictedUsers.Split(','), u => u.Trim().ToLower() == currentUser))//判断阿里规定只能某个账号才能查看的业务
            {
                // Returns false for listed users, so "not restricted" here means the user is
                // absent from the list.
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Checks visibility in order: a null entity is hidden, OnlyFor_TB requires the user to be
        /// listed, and then the pub-scope dictionary is fetched from ToolBoxDao.GetPubScopeUsers,
        /// once for each tool checked.
        /// </summary>
        private bool IsViewTool(Tool_productsInfo toolEntity)
        {
            if (toolEntity == null) { return false; }
            //阿里特殊处理
            if (toolEntity.Code == "OnlyFor_TB")
            {
                // The OnlyFor_TB tool is hidden from anyone absent from the configured list;
                // listed users fall through to the pub-scope check.
                if (this.IsUserNotRestricted())
                {
                    return false;
                }
            }

            //如果特殊配置里边配置了，则判断是否能查看
            Dictionary<string, IList<string>> dicSpecial = ToolBoxDao.GetPubScopeUsers();
            // With no pub-scope configuration at all, every tool is visible.
            if (dicSpecial == null || dicSpecial.Count <= 0)
            {
                return true;
            }
            else
            {
                // A tool whose code has no entry is visible to everyone.
                if (!dicSpecial.ContainsKey(toolEntity.Code))
                {
                    return true;
                }
                else
                {
                    IList<string> userList = dicSpecial[toolEntity.Code];
                    // An entry with a null or empty user list hides the tool from everyone, the
                    // opposite of having no entry.
                    if (userList == null || userList.Count <= 0)
                    {
                        return false;
                    }
                    else
                    {
                        string currentPeople = CurrentLoginUser.UserName.ToLower();
                        for (int i = 0; i < userList.Count; i++)
                        {
                            // Entries are trimmed and lower-cased before comparing; for example '
                            // UserA' matches the user name 'USERA'.
                            if (userList[i] != null && userList[i].Trim().ToLower() == currentPeople)
                            {
                                return true;
                            }
                        }
                        return false;
                    }
                }
            }
        }

        /// <summary>
        /// 得到全部工具，不包括常用工具
        /// </summary>
        /// <returns></returns>
        public IList<Tool_productsInfo> GetToolsNotOftenTool()
        {
            // 查询工具箱类型工具
            string whereClause = "TOOL_CATEGORY=@MainSort AND TYPE = 'Connector'";
            // Page 1 with a page size of 1000000 loads all matching rows in one page; MainSort
            // binds @MainSort.
            DataTable dataTable = this.CreateSession().GetDataTable(whereClause, new object[] { this.MainSort }, 1, 1000000);
            IList<Tool_productsInfo> list = Tool_productsInfo.TransDataTableToEntityList(dataTable);
            if (list.Count > 0)
            {
                // The codes are joined through ConnectValuesWithChar, using the "','" separator
                // and the single wrap type, into the string GetTools places in its IN list.
                string resurl = Tool_productsInfo.ConnectValuesWithChar(list, "','", WrapCharType.Single, true);
                // categoryType 0 applies the Connector type filter, and true removes the user's
                // often tools.
                return this.GetTools(resurl, 0, true);
            }
            else
            {
                // When nothing matches, the empty list from the first query is returned as is.
                return list;
            }
        }

        /// <summary>
        /// 得到淘宝工具箱的工具
        /// </summary>
        /// <returns></returns>
        public IList<Tool_productsInfo> GetToolBoxTools()
        {
            // 查询工具箱类型工具
            string whereClause = "USERNICK = @MainSort";
            // Selects rows whose USERNICK equals MainSort; GetNotToolBoxTools uses the
            // complementary <> test.
            DataTable dataTable = this.CreateSession().GetDataTable(whereClause, new object[] { this.MainSort }, 1, 1000000);
            IList<Tool_productsInfo> list = Tool_productsInfo.TransDataTableToEntityList(dataTable);
            if (list.Count > 0)
            {
                string resurl = Tool_productsInfo.ConnectValuesWithChar(list, "','", WrapCharType.Single, true);
                // Unlike GetToolsNotOftenTool, often tools are kept here.
                return this.GetTools(resurl, 0, false);
            }
            else
            {
                return list;
            }
        }

        /// <summary>
        /// 得到不是淘宝工具箱的工具
        /// </summary>
        public IList<Tool_productsInfo> GetNotToolBoxTools()
        {
            // 查询工具箱类型工具
            string whereClause = "USERNICK <> @MainSort";
            DataTable dataTable = this.CreateSession().GetDataTable(whereClause, new object[] { this.MainSort }, 1, 1000000);
            IList<Tool_productsInfo> list = Tool_productsInfo.TransDataTableToEntityList(dataTable);
            if (list.Count > 0)
            {
                string resurl = Tool_productsInfo.ConnectValuesWithChar(list, "','", WrapCharType.Single, true);
                return this.GetTools(resurl, 0, false);
            }
            else
            {
                return list;
            }
        }

        /// <summary>
        /// 删除一些不是当前玩家的常用工具
        /// </summary>
        public void DeleteOtherToolsFroomOften()
        {
            string whereClause = "Tool_latestUse where UserId<>@UserId";
            // Removes Tool_Often rows whose UserId differs from the current user name, leaving
            // only this user's entries.
            this.CreateSession().DeleteByWhere<Tool_Often>(whereClause, new object[] { CurrentLoginUser.UserName });
        }

        /// <summary>
        /// 得到常用工具
        /// </summary>
        /// <returns></returns>
        public IList<Tool_Often> GetOftenTools()
        {
            string whereClause = "Tool_latestUse where UserId=@UserId order by CreateTime desc";
            // Returns at most 20 entries with the newest CreateTime first; GetTools uses this list
            // for its often-tool exclusion.
            return this.CreateSession().GetEntityListByWhere<Tool_Often>(whereClause, new object[] { CurrentLoginUser.UserName }, 1, 20);
        }

        /// <summary>
        /// 得到最近使用工具
        /// </summary>
        /// <returns></returns>
        public IList<Tool_latestUse> GetLastestUseTools()
        {
            string whereClause = "Tool_latestUse where UserId=@UserId order by CreateTime desc";
            // Uses the same where clause and 20-row page as GetOftenTools, but maps the rows to
            // Tool_latestUse.
            return this.CreateSession().GetEntityListByWhere<Tool_latestUse>(whereClause, new object[] { CurrentLoginUser.UserName }, 1, 20);
        }

        /// <summary>
        /// 获取反馈地址
        /// </summary>
        /// <returns></returns>
        public string GetFeedbackInfoUrl()
        {
            return AppConfig.GetConfig("MainSort", "Feedback", "");
        }

        /// <summary>
        /// 得到活动图片地址
        /// </summary>
        /// <returns></returns>
        public string GetActivePicUrl()
        {
            string url = ToolServer.ConfigData.GetSysConfig("OnlyForTB", "pub", "ActiveUrl", "");
            // A null or empty config value falls back to the built-in image address.
            if (string.IsNullOrEmpty(url))
            {
                url = "http://jbarforpc.taobao.com/front/images/chat/activeImg2.png";
            }
            return url;
        }

        /// <summary>
        /// 得到活动工具箱下单所在的URL
        /// </summary>
        /// <returns></returns>
        public string GetActiveOrderUrl()
        {
            string url = ToolServer.ConfigData.GetSysConfig("OnlyForTB", "pub", "ActiveOrderUrl", "");
            // A null or empty config value falls back to the built-in order page address.
            if (string.IsNullOrEmpty(url))
            {
                url = "http://jbar.taobao.com/active/toolsbox/gift.html";
            }
            return url;
        }


        /// <summary>
        /// 邦公告
        /// </summary>
        /// <returns></returns>
        public string GetGGUrl()
        {
            // Reads the same MainSort/Feedback entry as GetFeedbackInfoUrl, so both methods return
            // the same value.
            return AppConfig.GetConfig("MainSort", "Feedback", "");
        }


        #endregion
    }
}
