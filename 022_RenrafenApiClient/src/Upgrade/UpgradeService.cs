/*
 * Exposes the upgrade server's calls as static methods. Each method builds a request against
 * Domain, sets its fields, sets the format to "json" and returns the typed reply from GetResponse.
 * Domain is read from configuration once, in the static constructor. An empty setting therefore
 * makes every call throw when it reads Domain, before any request is built. The two NeedUpdate
 * overloads send the version, product code, local MAC address and a Base64 startup path, then turn
 * the reply into a boolean plus out values. Server error replies become a false result rather than
 * an exception.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;



namespace Renrafen.ApiClient.Upgrade
{
    /// <summary>
    /// 升级服务
    /// </summary>
    public static class UpgradeService
    {
        /// <summary>
        /// Runs once, before the class is first used. The config value passes through the Domain
        /// setter, so a null or empty value leaves _domain empty instead of null.
        /// </summary>
        static UpgradeService()
        {
            Domain = Renrafen.CommonUtil.AppConfig.GetConfig("AppConfig", "Domain", "Upgrade");
        }

        /// <summary>
        /// 服务的域名
        /// </summary>
        private static string _domain;
        /// <summary>
        /// Callers may reassign Domain at any time, and later calls use the new value because each
        /// method reads it when building its request.
        /// </summary>
        public static string Domain
        {
            get
            {
                // Null and empty both throw here, so a missing setting shows up on the first
                // request rather than when the class loads.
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
                    // TrimEnd removes every trailing slash, so "host/api//" becomes "host/api".
                    _domain = value.TrimEnd('/');
                }
                else
                {
                    _domain = String.Empty;
                }
            }
        }

        /// <summary>
        /// 获取用户是否使用其它工具
        /// </summary>
        /// <param name="toolCode"></param>
        /// <returns></returns>
        public static GetUserUseOtherToolResponse GetUserUseOtherTool(string toolCode)
        {
            var request = new GetUserUseOtherToolRequest(Domain);
            request.ToolCode = toolCode;
            // Every method in this class sets Format to "json" and passes the matching response
            // type to GetResponse.
            request.Format = "json";
            return request.GetResponse<GetUserUseOtherToolResponse>();
        }

        /// <summary>
        /// 更新产品使用次数,一个软件对应一个产品，使用登录接口的时候返回产品代码
        /// </summary>
        /// <param name="loginSequence"></param>
        /// <param name="toolCode"></param>
        /// <returns></returns>
        public static UpdateProductUseCountResponse UpdateProductUseCount(string loginSequence,string toolCode)
        {
            var request = new UpdateProductUseCountRequest(Domain);
            request.LoginSequence = loginSequence;
            request.ToolCode = toolCode;
            request.Format = "json";
            return request.GetResponse<UpdateProductUseCountResponse>();
        }

        /// <summary>
        /// 得到用户拥有的工具的代码
        /// </summary>
        /// <param name="loginSequence"></param>
        /// <returns></returns>
        public static GetToolProductCodeResponse GetToolProductCode(string loginSequence)
        {
            var request = new GetToolProductCodeRequest(Domain);
            request.LoginSequence = loginSequence;
            request.Format = "json";
            return request.GetResponse<GetToolProductCodeResponse>();
        }

        /// <summary>
        /// 得到用户购买的产品及产品使用状态
        /// </summary>
        /// <param name="loginSequence"></param>
        /// <param name="startTime"></param>
        /// <returns></returns>
        public static GetToolProductResponse GetToolProduct(string loginSequence,DateTime startTime)
        {
            var request = new GetToolProductRequest(Domain);
            request.LoginSequence = loginSequence;
            request.StartTime = startTime;
            request.Format = "json";
            return request.GetResponse<GetToolProductResponse>();
        }

        /// <summary>
        /// 得到升级的文件列表
        /// </summary>
        /// <param name="toolCode"></param>
        /// <param name="curVersion"></param>
        /// <returns></returns>
        public static GetUpradeFileListResponse GetUpradeFileList(string toolCode, string curVersion)
        {
            var request = new GetUpradeFileListRequest(Domain);
            // The toolCode argument is sent as ProductCode, the same mapping NeedUpdate uses.
            request.ProductCode = toolCode;
            request.CurVersion = curVersion;
            request.Format = "json";
            return request.GetResponse<GetUpradeFileListResponse>();
        }

        /// <summary>
        /// 是否需要更新本地数据
        /// </summary>
        /// <param name="toolCode">当前工具的标记</param>
        /// <param name="curVersion">当前软件的版本号</param>
        /// <param name="startupPath">当前软件的安装路径</param>
        /// <param name="files">如果返回true,则返回需要升级的文件列表,否则返回一个空的List</param>
        /// <param name="mustUpdate">指明升级是否必须同意,如果是必须升级的话,用户close这个窗口就直接退出(无论点击确定,还是取消,还是右上角的"x"关闭窗口)了</param>
        /// <param name="backStartupPath">返回数据库中保存的路径,如果一致则不需要更新</param>
        /// <returns></returns>
        public static bool NeedUpdate(string toolCode, string curVersion, string startupPath, out bool mustUpdate, out string backStartupPath, out IList<FileBean> files)
        {

            // The out values get defaults first, so every early return leaves mustUpdate false,
            // backStartupPath empty and files an empty list.
            mustUpdate = false;
            backStartupPath = "";
            files = new List<FileBean>();

            var request = new GetUpgradeInfoRequest(Domain);
            request.CurVersion = curVersion;
            request.ProductCode = toolCode;
            string localMac = IPInfo.GetLocalMac();
            // Guards the Replace call below, which would throw on null.
            if (String.IsNullOrEmpty(localMac))
            {
                localMac = "";
            }
            // Dashes become colons, so "00-1A-2B-3C-4D-5E" is sent as "00:1A:2B:3C:4D:5E".
            request.Mac = localMac.Replace('-', ':');
            if (!String.IsNullOrEmpty(startupPath))
            {
                // The path is sent as Base64 of its UTF-8 bytes; with an empty path the field is
                // left unset.
                request.StartupPath = Convert.ToBase64String(Encoding.UTF8.GetBytes(startupPath));
            }
            // NeedReturnFiles is a string flag: this overload asks for the file list, while the
            // other overload sends "false".
            request.NeedReturnFiles = "true";
            request.Format = "json";

            var itemList = request.GetResponse<GetUpgradeInfoResponse>();
            // A null reply counts as no update and keeps the defaults set above.
            if (itemList == null)
            {
                return false;
            }

            if (!String.IsNullOrEmpty(itemList.StartupPath))
            {
                // Invalid Base64 in the reply is swallowed, which leaves backStartupPath empty.
                try
                {
                    backStartupPath = Encoding.UTF8.GetString(Convert.FromBase64String(itemList.StartupPath));
                }
                catch { }
            }

            // Files are taken from the reply before the error check, so an error reply can still
            // return its list. A null list is replaced with an empty one.
            files = itemList.UpgradeFileInfoList;
            if (files == null)
            {
                files = new List<FileBean>();
            }

            // Only an error that has a message takes this branch. An error flag with an empty
            // message falls through to else and returns the reply's NeedUpdate.
            if (itemList.IsError && !String.IsNullOrEmpty(itemList.ErrorMessage))
            {
                // Messages containing the checked phrase are not logged, while others are written
                // to the log. Either way the method returns false.
                if (itemList.ErrorMessage.IndexOf("最新版本") < 0)
                {
                    Renrafen.CommonUtil.Log.WriteLog("获取升级信息失败，" + itemList.ErrorMessage);
                }
            }
            else
            {
                // mustUpdate is copied only here, so it stays false whenever the method returns
                // false.
                mustUpdate = itemList.MustUpdate;
                return itemList.NeedUpdate;
            }

            return false;
        }

        /// <summary>
        /// 是否需要更新本地数据
        /// </summary>
        /// <param name="toolCode"></param>
        /// <param name="curVersion"></param>
        /// <returns></returns>
        public static bool NeedUpdate(string toolCode, string curVersion, string startupPath, out bool mustUpdate, out string backStartupPath)
        {
            // Follows the same steps as the overload above, but asks the server not to return
            // files and has no files output. Keep the two overloads in step when changing either.
            mustUpdate = false;
            backStartupPath = "";
            var request = new GetUpgradeInfoRequest(Domain);
            request.CurVersion = curVersion;
            request.ProductCode = toolCode;
            string localMac = IPInfo.GetLocalMac();
            if (String.IsNullOrEmpty(localMac))
            {
                localMac = "";
            }
            request.Mac = localMac.Replace('-', ':');
            if (!String.IsNullOrEmpty(startupPath))
            {
                request.StartupPath = Convert.ToBase64String(Encoding.UTF8.GetBytes(startupPath));
            }
            request.NeedReturnFiles = "false";
            request.Format = "json";

            var itemList = request.GetResponse<GetUpgradeInfoResponse>();
            if (itemList == null)
            {
                return false;
            }

            if (!String.IsNullOrEmpty(itemList.StartupPath))
            {
                try
                {
                    backStartupPath = Encoding.UTF8.GetString(Convert.FromBase64String(itemList.StartupPath));
                }
                catch { }
            }


            if (itemList.IsError && !String.IsNullOrEmpty(itemList.ErrorMessage))
            {
                if (itemList.ErrorMessage.IndexOf("最新版本") < 0)
                {
                    Renrafen.CommonUtil.Log.WriteLog("获取升级信息失败，" + itemList.ErrorMessage);
                }
            }
            else
            {
                mustUpdate = itemList.MustUpdate;
                return itemList.NeedUpdate;
            }

            return false;
        }
}
}
