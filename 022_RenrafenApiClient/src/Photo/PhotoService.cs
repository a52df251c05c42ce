/*
 * Wraps the picture-space web service. Each public operation calls the shared proxy from
 * GetService, takes the XML string it returns, and parses it with XmlParser into a typed response.
 * Every operation has an overload without requestPath that passes null, which selects the default
 * endpoint; a given path picks another page under the same domain. Domain comes only from
 * configuration in the static constructor, and GetService sets the proxy's Url afresh on each
 * call. Proxy and parse errors are not caught here and reach the caller.
 */
using System;
using Renrafen.ApiClient.WebService_Photo;
using Renrafen.CommonUtil;

namespace Renrafen.ApiClient.Photo
{
    /// <summary>
    /// 图片空间服务
    /// </summary>
    public static class PhotoService
    {
        #region private static 字段

        private static string _domain;

        #endregion

        #region public static 属性

        /// <summary>
        /// 图片空间服务的域名
        /// </summary>
        public static string Domain
        {
            // Throws when no domain is set. Because there is no built-in default, this happens
            // whenever the configuration entry read in the static constructor is empty.
            get
            {
                if (string.IsNullOrEmpty(_domain))
                    throw new Exception("图片空间服务的域名未赋值");
                return _domain;
            }
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    // Trailing slashes are dropped so that GetService can append
                    // '/PhotoService.asmx', or '/' plus a path, without doubling the slash.
                    _domain = value.TrimEnd('/');
                }
                else
                {
                    _domain = string.Empty;
                }
            }
        }

        #endregion

        #region static 构造函数

        static PhotoService()
        {
            // The proxy is created before Domain is assigned; the assignment itself cannot throw,
            // since only the getter checks for emptiness.
            _photoService = new WebService_Photo.PhotoService();

            Domain = AppConfig.GetConfig("AppConfig", "Domain", "PhotoService");
        }

        #endregion

        #region private static 字段

        /// <summary>
        /// A single proxy is shared by every call, and GetService rewrites its Url each time.
        /// </summary>
        private static WebService_Photo.PhotoService _photoService;

        #endregion

        #region 公有方法

        /// <summary>
        /// 获取图片目录
        /// </summary>
        /// <param name="loginSequence">登录序列号</param>
        /// <returns></returns>
        public static GetUserPicDirectoryResponse GetUserPicDirectory(string loginSequence)
        {
            return GetUserPicDirectory(loginSequence, null);
        }

        /// <summary>
        /// 获取图片目录
        /// </summary>
        /// <param name="loginSequence">登录序列号</param>
        /// <param name="requestPath">请求的哪个页面，有的使用域名/PhotoService.asmx，有的使用域名/channel_photo/PhotoService.asmx</param>
        /// <returns></returns>
        public static GetUserPicDirectoryResponse GetUserPicDirectory(string loginSequence, string requestPath)
        {
            // The proxy returns XML text, which XmlParser turns into the typed response. Every
            // operation uses these same two steps, with shared helpers for the AddPicture and
            // GetRemainPicSpace responses.
            string result = GetService(requestPath).GetUserDirectory(loginSequence);

            XmlParser<GetUserPicDirectoryResponse> xmlParser = new XmlParser<GetUserPicDirectoryResponse>();

            GetUserPicDirectoryResponse response = xmlParser.Parse(result);

            return response;
        }

        /// <summary>
        /// 添加网络图片
        /// </summary>
        /// <param name="loginSequence">登录序列号</param>
        /// <param name="picDirectoryId">图片空间目录ID</param>
        /// <param name="picUrl">远程服务器图片URL</param>
        /// <param name="picName">图片名称</param>
        /// <returns></returns>
        public static AddPictureResponse AddNetPicture(string loginSequence, int picDirectoryId, string picUrl, string picName)
        {
            return AddNetPicture(loginSequence, picDirectoryId, picUrl, picName, null);
        }

        /// <summary>
        ///  添加网络图片
        /// </summary>
        /// <param name="loginSequence">登录序列号</param>
        /// <param name="picDirectoryId">图片空间目录ID</param>
        /// <param name="picUrl">远程服务器图片URL</param>
        /// <param name="picName">图片名称</param>
        /// <param name="requestPath">请求的哪个页面，有的使用域名/PhotoService.asmx，有的使用域名/channel_photo/PhotoService.asmx</param>
        /// <returns></returns>
        public static AddPictureResponse AddNetPicture(string loginSequence, int picDirectoryId, string picUrl, string picName, string requestPath)
        {
            // Both add-picture operations return the same response shape, so they share
            // GetAddPictureResponse.
            string result = GetService(requestPath).AddNetPicture(loginSequence, picDirectoryId, picUrl, picName);

            return GetAddPictureResponse(result);
        }

        /// <summary>
        /// 添加用户本地图片
        /// </summary>
        /// <param name="loginSequence">登录序列号</param>
        /// <param name="picDirectoryId">图片空间目录ID</param>
        /// <param name="img">图片byte流</param>
        /// <param name="picName">图片名称</param>
        /// <param name="extension">扩展名(类似.jpg的形式)或者全名如（a.jpg）(此处有点区分大小写，尽量如例子一般)</param>
        /// <returns></returns>
        public static AddPictureResponse AddUserLocalPicture(string loginSequence, int picDirectoryId, byte[] img, string picName, string extension)
        {
            return AddUserLocalPicture(loginSequence, picDirectoryId, img, picName, extension, null);
        }

        /// <summary>
        /// 添加用户本地图片
        /// </summary>
        /// <param name="loginSequence">登录序列号</param>
        /// <param name="picDirectoryId">图片空间目录ID</param>
        /// <param name="img">图片byte流</param>
        /// <param name="picName">图片名称</param>
        /// <param name="extension">扩展名(类似.jpg的形式)或者全名如（a.jpg）</param>
        /// <param name="requestPath">请求的哪个页面，有的使用域名/PhotoService.asmx，有的使用域名/channel_photo/PhotoService.asmx</param>
        /// <returns></returns>
        public static AddPictureResponse AddUserLocalPicture(string loginSequence, int picDirectoryId, byte[] img, string picName, string extension, string requestPath)
        {
            // The bytes, name and extension are passed to the proxy as given; this method does not
            // check the extension or size.
            string result = GetService(requestPath).AddUserLocalPicture(loginSequence, picDirectoryId, img, picName, extension);

            return GetAddPictureResponse(result);
        }

        private static AddPictureResponse GetAddPictureResponse(string xml)
        {
            XmlParser<AddPictureResponse> parser = new XmlParser<AddPictureResponse>();

            AddPictureResponse response = parser.Parse(xml);

            return response;
        }

        /// <summary>
        /// 获取商品图片的剩余空间大小
        /// </summary>
        /// <param name="loginSequence">登录序列号</param>
        /// <returns></returns>
        public static GetRemainPicSpaceResponse GetRemainPicSpace(string loginSequence)
        {
            return GetRemainPicSpace(loginSequence, null);
        }

        /// <summary>
        /// 获取商品图片的剩余空间大小
        /// </summary>
        /// <param name="loginSequence">登录序列号</param>
        /// <param name="requestPath">请求的哪个页面，有的使用域名/PhotoService.asmx，有的使用域名/channel_photo/PhotoService.asmx</param>
        /// <returns></returns>
        public static GetRemainPicSpaceResponse GetRemainPicSpace(string loginSequence, string requestPath)
        {
            string result = GetService(requestPath).GetRemainPicSpace(loginSequence);

            return GetRemainPicSpaceResponse(result);
        }

        /// <summary>
        /// 获取商品图片的剩余空间大小
        /// </summary>
        /// <param name="userName">用户名</param>
        /// <param name="passWord">密码</param>
        /// <returns></returns>
        public static GetRemainPicSpaceResponse GetRemainPicSpaceByUserName(string userName, string passWord)
        {
            return GetRemainPicSpaceByUserName(userName, passWord, null);
        }

        /// <summary>
        /// 获取商品图片的剩余空间大小
        /// </summary>
        /// <param name="userName">用户名</param>
        /// <param name="passWord">密码</param>
        /// <param name="requestPath">请求的哪个页面，有的使用域名/PhotoService.asmx，有的使用域名/channel_photo/PhotoService.asmx</param>
        /// <returns></returns>
        public static GetRemainPicSpaceResponse GetRemainPicSpaceByUserName(string userName, string passWord, string requestPath)
        {
            // This overload authenticates with user name and password instead of a login sequence,
            // but it parses into the same response type.
            string result = GetService(requestPath).GetRemainPicSpaceByUserName(userName, passWord);

            return GetRemainPicSpaceResponse(result);
        }

        private static GetRemainPicSpaceResponse GetRemainPicSpaceResponse(string xml)
        {
            XmlParser<GetRemainPicSpaceResponse> parser = new XmlParser<GetRemainPicSpaceResponse>();

            GetRemainPicSpaceResponse response = parser.Parse(xml);

            return response;
        }

        #endregion

        #region private 方法

        /// <summary>
        /// Sets the shared proxy's Url and returns the proxy. With no requestPath the default
        /// '/PhotoService.asmx' is used; otherwise the path's leading slashes are trimmed, so
        /// 'channel_photo/PhotoService.asmx' and '/channel_photo/PhotoService.asmx' both give
        /// Domain + '/channel_photo/PhotoService.asmx'.
        /// </summary>
        private static WebService_Photo.PhotoService GetService(string requestPath)
        {
            string theUrl = null;

            if (string.IsNullOrEmpty(requestPath))
            {
                theUrl = Domain + "/PhotoService.asmx";
            }
            else
            {
                theUrl = Domain + "/" + requestPath.TrimStart('/');
            }

            if (!string.IsNullOrEmpty(theUrl))
            {
                _photoService.Url = theUrl;
            }

            return _photoService;
        }

        #endregion
    }
}
