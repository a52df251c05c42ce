/*
 * Sends client error reports to the remote logging service and reads the signed-in user's tool
 * data from the local database. UploadErrInfo posts the error text with the current time and the
 * login sequence. It only writes a local log line when the reply is missing or flagged as an
 * error. GetLatestUseTool returns the latest-use row for CurrentLoginUser.UserName.
 * GetAllClientTool runs two queries: it collects the active tools of the configured client system,
 * then re-queries those tools by code, ordered by sign.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using System.Runtime.CompilerServices;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using Renrafen.ApiClient.Request.Login;
using Renrafen.ApiClient.Response.Login;
using Renrafen.ApiClient.Request.ErrorInfo;
using Renrafen.ApiClient.Response.ErrorInfo;
using App.Dao.Base;
using Dao.LatestTool;

namespace ClientToolAccess
{
    /// <summary>
    /// 客户端程序数据操作类
    /// </summary>
    internal class ClientToolDao : DataAccessBase, ILatestToolDao, IDaoBase
    {
        #region ILatestToolDao 成员

        /// <summary>
        /// 上传错误信息
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UploadErrInfo(string strErrorInfo)
        {
            // The request is built against the service address from DomainSetting.SopUrl.
            string strSop = Renrafen.ToolBox.Business.IService.DomainSetting.SopUrl;

            AddUserErrorLogRequest request = new AddUserErrorLogRequest(strSop);

            request.ErrorInfo = strErrorInfo;
            request.ErrorTime = DateTime.Now;
            // The report is tied to the current login through its sequence, so a user must already
            // be logged in.
            request.Sequence = CurrentLoginUser.Sequence;

            AddUserErrorLogResponse response = request.GetResponse();

            // Failures are only logged locally and never thrown, so the caller cannot tell whether
            // the upload succeeded.
            if (response == null)
            {
                Log.WriteLog("应答为空");
            }
            else if (response.IsError)
            {
                Log.WriteLog("错误信息：" + response.ErrorMessage + "，错误编码："
                    + response.ErrorCode + "，错误详情：");
            }
        }

        /// <summary>
        /// 得到最近默认使用工具
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Tool_latestUse GetLatestUseTool()
        {
            // There is no ordering, so if several rows share the user name, the returned row
            // depends on how the table returns them.
            return this.CreateSession().GetFristEntityByWhere<Tool_latestUse>(
                    "where userName=?", new object[] { CurrentLoginUser.UserName });
        }

        /// <summary>
        /// 得到客户端所有工具
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IList<Tool_productsInfo> GetAllClientTool()
        {
            // The configured system name is matched against sys_sys.sys_name, and the value shown
            // is the default when no setting exists.
            string client = AppConfig.GetConfig("Sys", "ProductSys", "客户端");  //这个变量表示客户端的系统，对应表sys_sys中的sys_name
            object[] param = new object[] { client };
            // Asking for page 1 with a page size of 1000000 reads effectively every matching row
            // in one call.
            DataTable dt = this.CreateSession().GetDataTable(@"select * from tool_productsInfo 
                where sys_id in (select sys_id from sys_sys where sys_name=?) 
                    and status=1 order by sign asc", param, 1, 1000000);
            IList<Tool_productsInfo> tools = Tool_productsInfo.TransDataTableToEntityList(dt);

            if (tools.Count <= 0)
            {
                return tools;
            }

            // Each tool contributes one value, joined with commas and no wrapping; the result is
            // placed directly inside the IN list of the second query.
            string toolCodes = Tool_productsInfo.ConnectValuesWithChar(tools, ",", WrapCharType.NoWrap, true);

            // An empty joined string returns an empty list instead of producing an empty IN
            // clause.
            if (string.IsNullOrEmpty(toolCodes))
            {
                return new List<Tool_productsInfo>();
            }

            string strSql =
                "select * from tool_productsinfo where code in ( " + toolCodes + " ) order by sign asc";

            return this.CreateSession().GetEntityListByWhere<Tool_productsInfo>(strSql, null);
        }

        #endregion
    }
}
