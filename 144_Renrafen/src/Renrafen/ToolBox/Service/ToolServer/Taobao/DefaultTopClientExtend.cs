/*
 * Extends the TOP SDK's DefaultTopClient with a default session, a retry count, and a lookup that
 * replaces Taobao error messages with texts kept in system config. Each constructor passes
 * endpoint and credentials to the base client, stores the session, sets the retry count and
 * fetches an IConfigDataDao. The public ExecuteWithRetry sends the request with a null session and
 * 0 to the three-argument overload. The error table is loaded on first need and kept for the life
 * of the instance.
 */
using System;
using System.Linq;
using Top.Api;
using Renrafen.ToolBox.Common;
using System.Security.Cryptography;
using Top.Api.Response;
using Renrafen.ToolBox.IDao.ToolServer;
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.Service.ToolServer.Taobao
{
	/// <summary>
	/// 为淘宝Top框架包装的内部类
	/// </summary>
	internal partial class DefaultTopClientExtend : DefaultTopClient
	{
        private string _defaultSession;
        /// <summary>
        /// Starts at 0, so Initail raises it to 3 for every new instance. Set RetryTimes after
        /// construction to change it.
        /// </summary>
        private int _retryTimes = 0;

        #region 错误码缓存
        private IConfigDataDao _configDataDao = null;
        /// <summary>
        /// The cache is per instance. Because the factory creates a client per call, each client
        /// reads the table again the first time it handles an error.
        /// </summary>
        private System.Data.DataTable _topApiErrDt = null;
        #endregion

        #region 构造
        internal DefaultTopClientExtend(string serverUrl, string appKey, string appSecret, string defaultSession)
			: base(serverUrl, appKey, appSecret)
		{
			Initail(defaultSession);
			_configDataDao = ObjectGetter.GetDao<IConfigDataDao>();
        }

		internal DefaultTopClientExtend(string serverUrl, string appKey, string appSecret, string defaultSession, string format)
			: base(serverUrl, appKey, appSecret, format)
		{
			Initail(defaultSession);
			_configDataDao = ObjectGetter.GetDao<IConfigDataDao>();
        }

		/// <summary>
		/// isBaiTu is never read; it only selects this overload.
		/// </summary>
		internal DefaultTopClientExtend(string serverUrl, string appKey, string appSecret, string renrafenPassword, string defaultSession, bool isBaiTu)
			: base(serverUrl, appKey, appSecret, renrafenPassword)
		{
			Initail(defaultSession);
			_configDataDao = ObjectGetter.GetDao<IConfigDataDao>();
        }

        private void Initail(string session)
		{
			DefaultSession = session;
			if (RetryTimes <= 0)// 默认重试3次(无异常情况下，会执行4次)
				RetryTimes = 3;
		}
        #endregion

        #region 属性
        private string DefaultSession
		{
			get { return _defaultSession; }
			set { _defaultSession = value; }
		}
		public int RetryTimes
		{
			get { return _retryTimes; }
			set { _retryTimes = value; }
		}
		#endregion

        #region 重试机制
        public T ExecuteWithRetry<T>(Top.Api.ITopRequest<T> request) where T : Top.Api.TopResponse
		{
			return ExecuteWithRetry(request, null, 0);
		}

		private T ExecuteWithRetry<T>(Top.Api.ITopRequest<T> request, string session) where T : Top.Api.TopResponse
		{
			return ExecuteWithRetry(request, session, 0);
        }
        #endregion

        #region 错误码缓存
        private System.Data.DataTable GetTopApiErrDt()
        {
            // The table is loaded with GetSysConfigData("Error", "Taobao") once. A null result is
            // not cached, so the query repeats on later errors.
            if (_topApiErrDt == null)
            {
                _topApiErrDt = _configDataDao.GetSysConfigData("Error", "Taobao");
            }
            return _topApiErrDt;
        }
        private void OperateError(Top.Api.TopResponse response)
        {
            if (response == null || !response.IsError)
            {
                return;
            }

            //缓存错误码
            System.Data.DataTable topApiErrDt = GetTopApiErrDt();
            if (topApiErrDt == null) { return; }

            System.Data.DataRow[] dataRows = null;
            //获取错误信息
            string errCode = response.ErrCode.Replace("'", "''");
            dataRows = topApiErrDt.Select("configKey='" + errCode + "'");
            if (dataRows.Length > 0)
            {
                response.SubErrMsg = dataRows[0]["configValue"].ToString();
            }
            else {
                //用sub_code替换错误信息......服务端有点乱错误码啊！！！
                if (!string.IsNullOrEmpty(response.SubErrCode))
                {
                    dataRows = topApiErrDt.Select("configKey='" + response.SubErrCode.Replace("'", "''") + "'");
                    if (dataRows.Length > 0)
                    {
                        string value = dataRows[0]["configValue"].ToString();
                        // A configured value containing ${ is treated as a template. If the
                        // response already has a SubErrMsg, that text is kept with 宝贝 replaced by
                        // 商品; otherwise the raw template itself is stored.
                        if (value.IndexOf("${") >= 0) { //消息拼接
                            if (!string.IsNullOrEmpty(response.SubErrMsg)) {
                                value = response.SubErrMsg.Replace("宝贝", "商品");   //根据客户的喜好而修改文字
                            }
                        }
                        response.SubErrMsg = value;
                    }
                }
            }
            
        }
        #endregion

    }
}
