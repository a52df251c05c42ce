/*
 * Records tool usage for the current user and answers small per-user queries: unread message
 * count, whether any tool was used before, and related tools. UpdateUseNumer reports a use to the
 * upgrade service and stores the returned count locally. On an error response it increments the
 * local count instead. It then refreshes the user's latest-use row.
 */
using Renrafen.ApiClient;
using Renrafen.ApiClient.Upgrade;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IDao;
using System;
using System.Collections.Generic;
using Tool_productsInfo = Renrafen.ToolBox.DbEntity.Tool_productsInfo;
using Tool_rel = Renrafen.ToolBox.DbEntity.Tool_rel;

namespace Renrafen.ToolBox.Dao
{
    class MainDao : BaseDao, IMainDao, global::ToolUsageContracts.IToolUsageDao
    {
        #region IMainDao成员

        /// <summary>
        /// Counts Sys_msg rows addressed to the current user whose isRead is 0.
        /// </summary>
        public int GetNotReadMsgCount()
        {
            string sql = "isRead=0 and receiver={0}";
            object[] param = new object[] { CurrentLoginUser.UserName };
            return Session.GetCount<Sys_msg>(sql, param);

        }

        #endregion IMainDao成员

        #region IMainDao成员

        /// <summary>
        /// True when at least one Tool_latestUse row exists for the current user name.
        /// </summary>
        public bool UseToolEver()
        {
            int count = Session.GetCount<Tool_latestUse>("renrafenUserName={0}", CurrentLoginUser.UserName);
            if (count > 0)
            {
                return true;
            }
            return false;
        }


        public IList<Tool_rel> GetRelToolsByCode(string toolCode)
        {
            return Session.GetEntityListByWhere<Tool_rel>("toolCode={0}", toolCode);

        }

        #endregion IMainDao成员

        #region IMainDao成员

        /// <summary>
        /// Empty codes are ignored. The remote call is made before the local lookup, so it happens
        /// even when the tool has no local row; in that case nothing local changes and no
        /// latest-use row is written.
        /// </summary>
        public void UpdateUseNumer(string toolCode)
        {
            if (string.IsNullOrEmpty(toolCode))
            {
                return;
            }
            UpdateProductUseCountResponse response = UpgradeService.UpdateProductUseCount(CurrentLoginUser.Sequence, toolCode);
            Tool_productsInfo toolDb = GetToolByCode(toolCode);
            if (toolDb != null)
            {
                // On success the server's UseCount replaces the local value. On error the local
                // count is incremented instead, so 41 becomes 42.
                if (!((BaseResponseForUpgrade)response).IsError)
                {
                    toolDb.Usecount = Renrafen.CommonUtil.DataConvert.ToInt(response.UseCount);
                }
                else
                {
                    toolDb.Usecount = toolDb.Usecount + 1;
                }
                Session.UpdateByKey<Tool_productsInfo>(toolDb);
                UpdateLastestUse(toolCode);
            }
        }

        /// <summary>
        /// Inserts the current user's latest-use row for the tool with the current time if none
        /// exists; otherwise it only refreshes the time.
        /// </summary>
        private void UpdateLastestUse(string toolCode)
        {
            string sql = "Sszgusername={0} and Toolcode={1}";
            object[] param = new object[] { CurrentLoginUser.UserName, toolCode };
            Tool_latestUse lUse = Session.GetFristEntityByWhere<Tool_latestUse>(sql, param);
            if (lUse == null)
            {
                lUse = new Tool_latestUse();
                lUse.Toolcode = toolCode;
                lUse.Sszgusername = CurrentLoginUser.UserName;
                lUse.Latestusetime = DateTime.Now;
                Session.Insert<Tool_latestUse>(lUse);
            }
            else
            {
                lUse.Latestusetime = DateTime.Now;
                Session.UpdateByKey<Tool_latestUse>(lUse);
            }
        }

        #endregion IMainDao成员

        #region IMainDao成员

        public void UpdateOftenTools()
        {
            
        }

        #endregion IMainDao成员
    }
}
