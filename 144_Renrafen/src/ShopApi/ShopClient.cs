/*
 * Wraps the TOP client with a per-instance session key, a retry count and a step that replaces
 * platform error text with messages read from system configuration. Every constructor runs Init
 * first and then fetches the config DAO, so both are ready before any request or translation.
 * Requests go from ExecuteRequest or ExecuteWithSession into ExecuteWithRetry. TranslateError
 * reads the message table lazily through GetErrorMessageTable, which caches it on the instance.
 */
using System;
using System.Linq;
using System.Management;
using System.Data;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Top.Api;
using Top.Api.Util;
using Top.Api.Domain;
using Top.Api.Request;
using Top.Api.Response;

namespace ShopApi
{
    internal partial class ShopClient : DefaultTopClient
    {
        /// <summary>
        /// Cached configuration rows keyed by configKey with text in configValue. The field stays
        /// null until the first translation, and a null load is tried again on the next call.
        /// </summary>
        private DataTable errorMessageTable;
        private Dao.SysConfig.ISysConfigDao sysConfigDao;

        private string sessionKey;

        private int retryCount;

        internal ShopClient(string serverUrl, string appKey, string appSecret, string session) : base(serverUrl, appKey, appSecret)
        {
            errorMessageTable = null;
            sysConfigDao = null;

            Init(session);
            sysConfigDao = ObjectGetter.GetDao<Dao.SysConfig.ISysConfigDao>();
        }

        internal ShopClient(string serverUrl, string appKey, string appSecret, string session, string format)
            : base(serverUrl, appKey, appSecret, format)
        {
            errorMessageTable = null;
            sysConfigDao = null;

            Init(session);
            sysConfigDao = ObjectGetter.GetDao<Dao.SysConfig.ISysConfigDao>();
        }

        /// <summary>
        /// This overload takes format before session, the reverse of the five-argument overload.
        /// ClientFactory calls it with its time key first and the encoded session second.
        /// </summary>
        internal ShopClient(string serverUrl, string appKey, string appSecret, string format, string session, bool extended)
            : base(serverUrl, appKey, appSecret, format)
        {
            errorMessageTable = null;
            sysConfigDao = null;

            Init(session);
            sysConfigDao = ObjectGetter.GetDao<Dao.SysConfig.ISysConfigDao>();
        }
        private void Init(string session)
        {
            SetSessionKey(session);
            // retryCount is 0 on a new instance, so every constructor leaves a count of 3; a later
            // SetRetryCount call can still change it.
            if (GetRetryCount() <= 0)
            {
                SetRetryCount(3);
            }
        }

        private string GetSessionKey()
        {
            return sessionKey;
        }

        private void SetSessionKey(string session)
        {
            sessionKey = session;
        }

        public int GetRetryCount()
        {
            return retryCount;
        }

        public void SetRetryCount(int count)
        {
            retryCount = count;
        }

        public T ExecuteRequest<T>(ITopRequest<T> request) where T : TopResponse
        {
            // Forwards with a null session, where ExecuteWithSession passes its own session
            // through.
            return ExecuteWithRetry<T>(request, null, 0);
        }

        private T ExecuteWithSession<T>(ITopRequest<T> request, string session) where T : TopResponse
        {
            return ExecuteWithRetry<T>(request, session, 0);
        }

        private DataTable GetErrorMessageTable()
        {
            if (errorMessageTable == null)
            {
                errorMessageTable = sysConfigDao.GetSysConfigData(Resources2.StringTable.GetText2(56006), Resources2.StringTable.GetText2(32564));
            }
            return errorMessageTable;
        }

        private void TranslateError(TopResponse response)
        {
            if (response == null || !response.IsError)
            {
                return;
            }
            DataTable table = GetErrorMessageTable();
            if (table == null)
            {
                return;
            }
            // Strips the configured text from the error code so it can match the stored configKey
            // values. A match on ErrCode wins, and SubErrCode is only tried when ErrCode finds no
            // row.
            string errorCode = response.ErrCode.Replace(Resources2.StringTable.GetText2(4786), "");
            DataRow[] rows = table.Select("configKey = '" + errorCode + "'");
            if (rows.Length > 0)
            {
                response.SubErrMsg = rows[0]["configValue"].ToString();
            }
            else if (!string.IsNullOrEmpty(response.SubErrCode))
            {
                rows = table.Select("configKey = '" + response.SubErrCode.Replace(Resources2.StringTable.GetText2(4786), "") + "'");
                if (rows.Length > 0)
                {
                    string message = rows[0]["configValue"].ToString();
                    // A stored message containing {0} is treated as a template. If the platform
                    // sent its own SubErrMsg, that text is kept with each | turned into a comma,
                    // so a|b becomes a,b; otherwise the raw template is stored.
                    if (message.IndexOf("{0}") >= 0)
                    {
                        if (!string.IsNullOrEmpty(response.SubErrMsg))
                        {
                            message = response.SubErrMsg.Replace("|", ",");
                        }
                    }
                    response.SubErrMsg = message;
                }
            }
        }
    }
}
