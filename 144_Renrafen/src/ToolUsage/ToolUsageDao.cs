/*
 * Tracks tool usage for the signed-in user: use counts in Tool_productsInfo, latest-use times in
 * Tool_latestUse, and related-tool lookups. UpdateUseNumer first reports the use to the remote
 * UpgradeService. It then stores either the server's count or a local increment, and finally
 * records the latest use through UpdateLatestUsed.
 */
using App.Dao.Base;
using Renrafen.ApiClient.Upgrade;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using System;
using System.Collections.Generic;
using ToolUsageContracts;
using Tool_productsInfo = Renrafen.ToolBox.DbEntity.Tool_productsInfo;
using Tool_rel = Renrafen.ToolBox.DbEntity.Tool_rel;

namespace ToolUsage
{
    internal class ToolUsageDao : DataAccessBase, IToolUsageDao, Renrafen.ToolBox.Common.IDaoBase
    {
        /// <summary>
        /// 获取未读消息
        /// </summary>
        /// <returns></returns>
        public int GetNotReadMsgCount()
        {
            // Counts every Sys_msg row that belongs to the current user.
            string sql = "SELECT * FROM Sys_msg WHERE Sszgusername=@0";
            return CreateSession().GetCount<Sys_msg>(sql, CurrentLoginUser.UserName);
        }

        /// <summary>
        /// 是否用过本软件
        /// </summary>
        /// <returns></returns>
        public bool UseToolEver()
        {
            // Any latest-use row for this user, as written by UpdateLatestUsed, counts as having
            // used the tool.
            int count = CreateSession().GetCount<Tool_latestUse>("Sszgusername=@0", CurrentLoginUser.UserName);
            if (count > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 获取工具包裹
        /// </summary>
        /// <param name="toolCode"></param>
        /// <returns></returns>
        public IList<Tool_rel> GetRelToolsByCode(string toolCode)
        {
            // Returns the child tool rows whose Parenttoolcode equals the given code.
            string sql = "Parenttoolcode=@0";
            return CreateSession().GetEntityListByWhere<Tool_rel>(sql, toolCode);
        }

        /// <summary>
        /// 增加工具使用数量
        /// </summary>
        /// <param name="toolCode"></param>
        public void UpdateUseNumer(string toolCode)
        {
            if (string.IsNullOrEmpty(toolCode))
            {
                return;
            }
            // The remote call is made before the local lookup, so it happens even when no local
            // product row exists for the code.
            UpdateProductUseCountResponse response = UpgradeService.UpdateProductUseCount(CurrentLoginUser.Sequence, toolCode);
            //无论成功和失败 都记录一次 最新使用
            Tool_productsInfo info = GetToolByCode(toolCode);
            if (info != null)
            {
                // On success the server's total replaces the local count; on error the local count
                // goes up by one, so 7 becomes 8.
                if (!response.IsError)
                {
                    info.Usecount = DataConvert.ToInt(response.UseCount);
                }
                else
                {
                    info.Usecount = info.Usecount + 1;
                }

                // The count is saved only when the product row was found, and UpdateLatestUsed
                // runs in the same branch, so an unknown code records no latest use.
                CreateSession().UpdateByKey<Tool_productsInfo>(info);

                //最近使用
                UpdateLatestUsed(toolCode);
            }

        }
        /// <summary>
        /// 更新最近使用
        /// </summary>
        /// <param name="toolCode"></param>
        private void UpdateLatestUsed(string toolCode)
        {
            string sql = "Sszgusername=@0 and Toolcode=@1";
            // Works as an upsert by user and code: the first use inserts a row, and later uses
            // only refresh the time.
            Tool_latestUse use = CreateSession().GetFristEntityByWhere<Tool_latestUse>(sql, CurrentLoginUser.UserName, toolCode);
            if (use == null)
            {
                use = new Tool_latestUse();
                use.Toolcode = toolCode;
                use.Sszgusername = CurrentLoginUser.UserName;
                use.Latestusetime = DateTime.Now;
                CreateSession().Insert<Tool_latestUse>(use);
            }
            else
            {
                use.Latestusetime = DateTime.Now;
                CreateSession().UpdateByKey<Tool_latestUse>(use);
            }
        }

        public void UpdateOftenTools()
        {
        }
    }
}
