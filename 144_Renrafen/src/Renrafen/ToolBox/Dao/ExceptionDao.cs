/*
 * Sends client error reports to a remote service and reads tool data for the current user from the
 * local database. UploadErrInfo posts the error text with the login sequence. A missing or error
 * response is written to the local log instead of being raised. GetAllClientTool loads the
 * published tools under the configured main sort in two queries: first it collects product ids,
 * then it loads the full product rows for them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.ToolBox.IDao;
using Renrafen.ToolBox.Business.IService;
using Renrafen.DataUtil;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ApiClient.Response.ErrorInfo;
using System.Data;

namespace Renrafen.ToolBox.Dao {
    class ExceptionDao : BaseDao, IExceptionDao {
        /// <summary>
        /// 上传错误信息 
        /// </summary>
        public void UploadErrInfo(String error)
        {

            // DomainSetting.SOP is read directly here rather than through BaseDao's cached
            // LoginDomainName.
            String loginDomain = DomainSetting.SOP;
            ApiClient.Request.ErrorInfo.AddUserErrorLogRequest req = new ApiClient.Request.ErrorInfo.AddUserErrorLogRequest(loginDomain);
            req.ErrorInfo = error;
            req.ErrorTime = DateTime.Now;
            req.Sequence = CurrentLoginUser.Sequence;
            AddUserErrorLogResponse res=req.GetResponse();
            // A null response means the reply could not be parsed. An IsError response carries a
            // message and code. Both are logged only, so the caller never sees a failure.
            if (res == null) {
                Log.WriteLog("上传错误信息时出现异常，不能解释返回内容，有可能是链接不到服务器造成的");
            }
            else if (res.IsError) {
                Log.WriteLog("上传错误信息时出现异常，" + res.ErrorMessage + "(" + res.ErrorCode + ")");
            }
        }

        /// <summary>
        /// 获取当前正在使用的工具
        /// </summary>
        public DbEntity.Tool_latestUse GetLatestUseTool() {
            // The descending order by latestUseTime makes the first row the tool the current user
            // used last.
            DbEntity.Tool_latestUse res = Session.GetFristEntityByWhere<DbEntity.Tool_latestUse>("renrafenUserName={0}  order by latestUseTime desc", CurrentLoginUser
                .UserName);
            return res;
        }

        /// <summary>
        /// 获取客户端所有能使用的工具
        /// </summary>
        /// <returns></returns>
        public IList<DbEntity.Tool_productsInfo> GetAllClientTool() {
            // The MainSort setting selects the parent sort code. Only products filed under child
            // sorts of it are included.
            string adminCode = AppConfig.GetConfig("AppConfig", "Basic", "MainSort");

            string  sql = @"SELECT DISTINCT 
                            p.id
                        FROM tool_productsInfo AS p 
                        INNER JOIN tool_productSort AS ps ON p.code = ps.productCode 
                        INNER JOIN tool_sort AS s ON ps.sortCode = s.code AND s.del = 0 AND s.parentCode = {0}
                        WHERE  (p.types = 0) and (p.del = 0) AND (p.isPub = 1)";
            // Page 1 with a page size of 1000000 means a single page that holds every matching id.
            DataTable dt= Session.GetDataTable(sql, new object[] { adminCode },1,1000000);//为了，让其能覆盖所有的工具
            IList<DbEntity.Tool_productsInfo> allProduct = DbEntity.Tool_productsInfo.TransDataTableToEntityList(dt);
            // With no matching ids, the empty list is returned and the second query is skipped.
            if (allProduct.Count <= 0) {
                return allProduct;
            }
            // The ids are joined into one string. The WrapCharType.Single argument is passed for
            // the wrapping, and the result goes into the id in(...) filter below.
            string soureceValue = DbEntity.Tool_productsInfo.ConnectValuesWithChar(allProduct, "id", WrapCharType.Single, true);
            if (string.IsNullOrEmpty(soureceValue)) {
                return new List<DbEntity.Tool_productsInfo>();
            }
            string where = "id in(" + soureceValue + ")";
            return Session.GetEntityListByWhere<DbEntity.Tool_productsInfo>(where, null);
        }
    }
}
