/*
 * Static entry point for sort-mapping calls. A static constructor loads the service domain from
 * AppConfig, and each method builds a request against that domain and returns its GetResponse
 * result.
 */
using System;
using Renrafen.ApiClient.Response.SortMapping;
using Renrafen.ApiClient.Request.SortMapping;
using Renrafen.CommonUtil;
using Renrafen.ApiClient.Request.Sort;
using Renrafen.ApiClient.Response.Sort;

namespace Renrafen.ApiClient.SortMapping
{
    public static class SortMappingService
    {
        /// <summary>
        /// Stored without trailing slashes; empty when no value is set.
        /// </summary>
        private static string _domain;
        static SortMappingService()
        {
            // Read once, on first use of the class; the Domain setter can replace it later.
            Domain = AppConfig.GetConfig("AppConfig", "Domain", "Sop");
        }

        public static string Domain
        {
            get
            {
                // Reading Domain throws when no value is set, so every call below fails at once if
                // configuration is missing.
                if (String.IsNullOrEmpty(_domain))
                {
                    throw new Exception("用户服务的域名未赋值");
                }
                return _domain;
            }
            set
            {
                if (!String.IsNullOrEmpty(value))
                {
                    _domain = value.TrimEnd('/');
                }
                else
                {
                    _domain = String.Empty;
                }
            }
        }

        #region 用户类目对应关系
        /// <summary>
        /// 上传用户类目对应
        /// </summary>
        public static UserSortRelUploadResponse UploadUserSortRel(string sequence, string sortId1, string sortId2)
        {
            // Identical sort ids return ErrorCode 1 with a message and make no network call.
            if (sortId1 == sortId2)
            {
                var rs = new UserSortRelUploadResponse();
                rs.ErrorCode = 1;
                rs.ErrorMessage = "类目相同，不需上传对应关系";
                return rs;
            }
            UserSortRelUploadRequest request = new UserSortRelUploadRequest(Domain);
            request.Sequence = sequence;
            request.SortId1 = sortId1;
            request.SortId2 = sortId2;
            return request.GetResponse();
        }
        
        #endregion

        #region Sys_sysSort2sysSortRel
        /// <summary>
        /// 获取Sys_sysSort2sysSortRel
        /// </summary>
        public static Sys_sysSort2sysSortRelResponse GetSys_sysSort2sysSortRel(string sequence)
        {
            Sys_sysSort2sysSortRelRequest request = new Sys_sysSort2sysSortRelRequest(Domain);
            request.Sequence = sequence;
            return request.GetResponse();
        }
        #endregion
    }
}
