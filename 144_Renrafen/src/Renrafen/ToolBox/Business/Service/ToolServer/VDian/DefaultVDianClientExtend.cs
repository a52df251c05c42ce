/*
 * Subclasses the VdianSdk DefaultClient so that each instance carries a shop's auth code and a
 * retry count, and supplies a static factory that builds one client per shop. The factory fetches
 * the shop's current auth code through VDTokenGetter, takes the app key and secret from
 * Cache.VDianAppInfo, and adds a per-minute password from GetSszgpassword. Each client is
 * therefore bound to one shop and to the auth code current at the moment it is built.
 */
using System;
using System.Security.Cryptography;

using VdianSdk;
using static Renrafen.ToolBox.Tool.ToolServer;
using System.Windows.Forms;
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.Business.Service.ToolServer.VDian
{
    /// <summary>
    /// 扩展微店客户端扩展方法
    /// </summary>
    class DefaultVDianClientExtend : DefaultClient
    {
        /// <summary>
        /// Both constructors force this to at least 1; an int property starts at 0, so a new client
        /// always ends up with 1.
        /// </summary>
        public int RetryNum { get; set; }

        /// <summary>
        /// Auth code of the shop this client was built for; callers pass it explicitly to Execute.
        /// </summary>
        public string defaultAuthcode { get; set; }

        internal DefaultVDianClientExtend(string serverUrl, string appKey, string appSecret,string renrafenPassword,string defaultSession)
            : base(serverUrl, appKey, appSecret, renrafenPassword)
        {
            this.defaultAuthcode = defaultSession;
            if (!(this.RetryNum > 0))
            {
                this.RetryNum = 1;
            }
        }

        /// <summary>
        /// Same as the first constructor, but also passes a response format to DefaultClient.
        /// </summary>
        internal DefaultVDianClientExtend(string serverUrl, string appKey, string appSecret, string renrafenPassword, string defaultSession, string format)
            : base(serverUrl, appKey, appSecret, renrafenPassword, format)
        {
            this.defaultAuthcode = defaultSession;
            if (!(this.RetryNum > 0))
            {
                this.RetryNum = 1;
            }
        }

        /// <summary>
        /// 执行请求对象，失败时会重试
        /// </summary>
        public new T ExecuteWithRetryTime<T>(IRequest<T> request) where T : VResponse
        {
            // Passes a null auth code and 0 to the base-class overload of the same name.
            return this.ExecuteWithRetryTime<T>(request, null, 0);
        }

        /// <summary>
        /// 执行请求对象，失败时会重试
        /// </summary>
        public new T ExecuteWithRetryTime<T>(IRequest<T> request,string authCode) where T : VResponse
        {
            // authCode is passed on to the base-class overload.
            return this.ExecuteWithRetryTime<T>(request, authCode, 0);
        }
    }

    static class DefaultVDianClientExtendFactory
    {
        /// <summary>
        /// Returns null when shopId is 0 or negative. Otherwise it builds a new client on every
        /// call, with the auth code read at that moment.
        /// </summary>
        public static DefaultVDianClientExtend GetVDianClient(int shopId)
        {
            DefaultVDianClientExtend client = null;
            if (shopId > 0)
            {
                string authCode = string.Empty;
                authCode = VDTokenGetter.GetAuthcode(shopId);
                client = new DefaultVDianClientExtend("https://api.vdian.com/api?", Cache.VDianAppInfo.VDAppKey, Cache.VDianAppInfo.VDAppSecret, GetSszgpassword(), authCode);
            }

            return client;
        }

        /// <summary>
        /// Same as GetVDianClient, except the client targets the media upload address.
        /// </summary>
        public static DefaultVDianClientExtend GetVDianUploadClient(int shopId)
        {
            DefaultVDianClientExtend client = null;
            if (shopId > 0)
            {
                string authCode = string.Empty;
                authCode = VDTokenGetter.GetAuthcode(shopId);
                client = new DefaultVDianClientExtend("https://api.vdian.com/media/upload", Cache.VDianAppInfo.VDAppKey, Cache.VDianAppInfo.VDAppSecret, GetSszgpassword(), authCode);
            }

            return client;
        }
        private static string GetSszgpassword()
        {
            string master = "YOUR_MASTER_PASSWORD";
            // The password ends with the minutes since midnight of the current Taobao.TaobaoTime day, so
            // it changes each minute. For example, 10:30 gives master + "630".
            string days = Tool.ToolServer.Taobao.TaobaoTime.ToString("yyyy-MM-dd")+" 00:00:00";
            DateTime d = DateTime.Parse(days);
            TimeSpan ts = Tool.ToolServer.Taobao.TaobaoTime.Subtract(d);
            // TotalMinutes is a double, so seconds appear as a fraction; for example, 10:30:30
            // appends 630.5.
            return master + ts.TotalMinutes;
        }
    }
}
