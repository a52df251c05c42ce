/*
 * Obtains and caches a Yupoo access token for the app, and keeps the account's album list filled
 * for it. GetYpToken is the entry point: it returns the cached token, or else decrypts a token
 * saved in user config and checks it with a live call. If neither works, it falls back to
 * GetYpTokenInternal, which moves to the thread owning ToolServer.InvokeLabel and runs the
 * frob-then-token authorisation in GetTokenFact. Whenever a usable token is obtained,
 * DownloadYpAlbumsGetList refreshes AlbumList and creates an album if the account has none. A
 * failed authorisation yields a token object whose Token is empty, not null.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Open.Yp.Business;
using Open.Yp.Request;
using Open.Yp.Response;
using Renrafen.ApiClient.Upgrade;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using static Renrafen.ToolBox.Tool.ToolServer;

namespace Renrafen.ToolBox.Business.Presenter.ToolServer
{
    /// <summary>
    /// 获取又拍Token类
    /// </summary>
    internal static class YupooTokenGetter
    {
        /// <summary>
        /// 又拍Token实体
        /// </summary>
        private static YpToken _ypToken = null;
        /// <summary>
        /// 又拍UserId
        /// </summary>
        private static string _userId = string.Empty;
        /// <summary>
        /// 锁对象
        /// </summary>
        private static object _lockObj = new object();
        /// <summary>
        /// 又拍相册列表
        /// </summary>
        internal static List<Album> AlbumList { get; set; }

        /// <summary>
        /// 静态构造
        /// </summary>
        static YupooTokenGetter()
        {
            _userId = string.Empty;
            // AlbumList starts empty; within this class it is only replaced as a whole, never
            // appended to, so readers see an empty list until albums for a token have been
            // fetched.
            AlbumList = new List<Album>();
        }

        /// <summary>
        /// 获取又拍Token(失败，则返回的token中的Token成员为空)
        /// </summary>
        /// <returns>又拍Token</returns>
        internal static YpToken GetYpToken()
        {
            // Once a token is cached it is returned with no further validity check or config read.
            if (_ypToken != null)
            {
                return _ypToken;
            }
            // Both values come from user config section Yupoo/Token; the token is stored
            // encrypted, and an empty default means nothing was saved.
            string encryptYpToken = Tool.ToolServer.ConfigData.GetUserConfig("Yupoo", "Token", "Token", "");
            string userId = Tool.ToolServer.ConfigData.GetUserConfig("Yupoo", "Token", "UserId", "");
            if (!string.IsNullOrEmpty(encryptYpToken) && !string.IsNullOrEmpty(userId))
            {
                // The lock serialises decryption, validation and the album download with the
                // locked fetch in GetYpTokenInternal, which uses the same _lockObj.
                lock (_lockObj)
                {
                    string ypToken = RijndaelCrypt.DecryptTo(encryptYpToken);
                    // A saved token is used only after a live Yupoo call succeeds with it;
                    // otherwise control falls through to a fresh authorisation below.
                    bool isValid = TokenIsValid(ypToken);
                    if (isValid)
                    {
                        _ypToken = CreateYpToken(ypToken, userId);
                        DownloadYpAlbumsGetList(_ypToken);
                        return _ypToken;
                    }
                }
            }
            //重新获取token信息
            return GetYpTokenInternal();
        }

        /// <summary>
        /// 下载相册数据
        /// </summary>
        /// <param name="token"></param>
        private static void DownloadYpAlbumsGetList(YpToken token)
        {
            // A null token means there is no authorised account, so no request is made and
            // AlbumList is left as it was.
            if (token == null)
            {
                return;
            }
            try
            {
                YpAlbums ypAlbums = new YpAlbums();
                YpAlbumsGetListRequest request = new YpAlbumsGetListRequest();
                request.User_Id = token.UserId;
                // Asks for up to 100 albums per page, and only this first page is requested.
                request.Per_Page = "100";
                YpAlbumsGetListResponse response = ypAlbums.YpAlbumsGetList(request, token);
                // A null or error response leaves AlbumList unchanged and creates nothing; only a
                // successful response with no result or an empty list leads to CreateAlbums.
                if (response != null && !response.IsError)
                {
                    if (response.Result != null)
                    {
                        if (response.Result.AlbumList != null && response.Result.AlbumList.Count > 0)
                        {
                            AlbumList = response.Result.AlbumList;
                        }
                        else
                        {
                            CreateAlbums(token);
                        }
                    }
                    else
                    {
                        CreateAlbums(token);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception here, including one from CreateAlbums or the re-list it triggers,
                // is logged and swallowed, so token retrieval still returns normally.
                Log.WriteLog("获取又拍相册信息时出现异常", ex);
            } 
        }

        /// <summary>
        /// 创建相册
        /// </summary>
        /// <param name="token"></param>
        private static void CreateAlbums(YpToken token)
        {
            YpAlbums ypAlbums = new YpAlbums();
            YpAlbumsCreateRequest request = new YpAlbumsCreateRequest();
            request.Title = "图片搬家";
            YpAlbumsCreateResponse response = ypAlbums.YpAlbumsCreate(request, token);
            // A failure only writes a log entry; when an error is present its message and code are
            // joined, e.g. message X and code 10 give X(10).
            if (response == null || response.IsError)
            {
                string errMsg = string.Empty;
                if (response != null && response.Err != null)
                {
                    errMsg = response.Err.Msg + "(" + response.Err.Code + ")";
                }
                Log.WriteLog("又拍相册为空，且创建相册失败！" + errMsg);
            }
            else
            {
                // After a successful create the list is requested again, so AlbumList picks up the
                // new album through the normal download path.
                DownloadYpAlbumsGetList(token);
            }
        }

        /// <summary>
        /// 创建又拍token对象
        /// </summary>
        /// <param name="ypToken"></param>
        /// <param name="userId"></param>
        /// <returns></returns>
        private static YpToken CreateYpToken(string ypToken, string userId)
        {
            // App key and secret are read from YupooAppInfo at the time of the call; empty token
            // and user id strings stand for a not-yet-authorised token.
            return new YpToken
            {
                AppKey = YupooAppInfo.YpAppKey,
                AppSecret = YupooAppInfo.YpSeckey,
                Token = ypToken,
                UserId = userId
            };
        }

        /// <summary>
        /// 验证token是否有效
        /// </summary>
        /// <param name="ypToken"></param>
        /// <returns></returns>
        private static bool TokenIsValid(string ypToken)
        {
            try
            {
                YpPeople ypPeople = new YpPeople();
                YpPeopleGetUploadStatusRequest request = new YpPeopleGetUploadStatusRequest();
                // Validation passes an empty user id, so only the token and app credentials reach
                // this check; a null or error response, or any exception, counts as invalid.
                YpPeopleGetUploadStatusResponse response = ypPeople.YpPeopleGetUploadStatus(request, CreateYpToken(ypToken, ""));
                if (response == null || response.IsError)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
                return false;
            }
        }

        /// <summary>
        /// 获取Token(实际负责获取又拍Token的方法)
        /// </summary>
        /// <returns></returns>
        private static YpToken GetTokenFact()
        {
            YpAuth ypAuth = new YpAuth();
            //生成授权码
            YpAuthGetFrobRequest authGetFrobRquest = new YpAuthGetFrobRequest();
            // This token carries only the app key and secret; Token and UserId are filled in below
            // once authorisation succeeds.
            YpToken ypToken = CreateYpToken("", "");
            string strFrob = string.Empty;
            YpAuthGetFrobResponse authGetFrobResponse = ypAuth.YpAuthGetFrob(authGetFrobRquest, ypToken);
            if (authGetFrobResponse != null && !authGetFrobResponse.IsError)
            {
                strFrob = authGetFrobResponse.Frob;
            }
            else
            {
                // The frob request is tried a second time; only the second failure is logged, with
                // the server message when one came back.
                authGetFrobResponse = ypAuth.YpAuthGetFrob(authGetFrobRquest, ypToken);
                if (authGetFrobResponse != null && !authGetFrobResponse.IsError)
                {
                    strFrob = authGetFrobResponse.Frob;
                }
                else if (authGetFrobResponse != null)
                {
                    if (authGetFrobResponse.Err != null)
                    {
                        Log.WriteLog("获取又拍授权码失败，" + authGetFrobResponse.Err.Msg);
                    }
                    else
                    {
                        Log.WriteLog("获取又拍授权码失败，未知错误");
                    }
                }
                else
                {
                    Log.WriteLog("获取又拍授权码失败，返回空引用");
                }
            }
            if (string.IsNullOrEmpty(strFrob))
            {
                // Without a frob no token request is possible, so the app-only token goes back
                // with an empty Token, which callers treat as failure.
                return ypToken;
            }

            //通过授权码获取token 授权码使用完毕后立即开始请求token，避免无授权码的情况出现
            YpAuthGetTokenRequest authGetTokenRequest = new YpAuthGetTokenRequest();
            authGetTokenRequest.Frob = strFrob;
            YpAuthGetTokenResponse authGetTokenResponse = ypAuth.YpAuthGetToken(authGetTokenRequest, ypToken);
            if (authGetTokenResponse != null && !authGetTokenResponse.IsError && authGetTokenResponse.Auth != null)
            {
                ypToken.Token = authGetTokenResponse.Auth.Token;
                ypToken.UserId = authGetTokenResponse.Auth.User.Id;
                // A successful exchange also reports product use with the current login sequence
                // and a key such as Yupoo_abc for Yupoo user name abc.
                UpgradeService.UpdateProductUseCount(CurrentLoginUser.Sequence, "Yupoo_" + authGetTokenResponse.Auth.User.UserName);
            }
            else
            {
                // The token exchange is retried once with the same frob; if it fails again nothing
                // is logged and Token stays empty.
                authGetTokenResponse = ypAuth.YpAuthGetToken(authGetTokenRequest, ypToken);
                if (authGetTokenResponse != null && !authGetTokenResponse.IsError && authGetTokenResponse.Auth != null)
                {
                    ypToken.Token = authGetTokenResponse.Auth.Token;
                    ypToken.UserId = authGetTokenResponse.Auth.User.Id;
                    UpgradeService.UpdateProductUseCount(CurrentLoginUser.Sequence, "Yupoo_" + authGetTokenResponse.Auth.User.UserName);
                }
            }
            return ypToken;
        } 

        /// <summary>
        /// 获取Token委托
        /// </summary>
        /// <returns></returns>
        private delegate YpToken GetTokenFactDelegate();

        /// <summary>
        /// 获取Token(与UI线程交互)
        /// </summary>
        /// <returns></returns>
        private static YpToken GetYpTokenInternal()
        {
            if (Renrafen.ToolBox.Tool.ToolServer.InvokeLabel.InvokeRequired)
            {
                // When called off the InvokeLabel thread, the whole method reruns there
                // synchronously; a null result becomes a fresh empty-token object, so the caller
                // never gets null.
                return Renrafen.ToolBox.Tool.ToolServer.InvokeLabel.Invoke(new GetTokenFactDelegate(GetYpTokenInternal)) as YpToken ?? CreateYpToken("", "");
            }
            YpToken ypToken = null;
            if (_ypToken == null)
            {
                lock (_lockObj)
                {
                    // Checked again inside the lock so that only one caller runs the authorisation
                    // while the cache is empty.
                    if (_ypToken == null)
                    {
                        // GetTokenFact runs on the thread that owns InvokeLabel; a call from
                        // another thread was sent there above, before it took _lockObj.
                        if (Renrafen.ToolBox.Tool.ToolServer.InvokeLabel.InvokeRequired)
                        {
                            GetTokenFactDelegate call = new GetTokenFactDelegate(GetTokenFact);
                            object obj = Renrafen.ToolBox.Tool.ToolServer.InvokeLabel.Invoke(call);
                            if (obj != null)
                            {
                                ypToken = obj as YpToken;
                            }
                        }
                        else
                        {
                            ypToken = GetTokenFact();
                        }
                        if (ypToken != null && !string.IsNullOrEmpty(ypToken.Token))
                        {
                            DownloadYpAlbumsGetList(ypToken);
                        }
                    }
                }
            }
            if (ypToken == null)
            {
                return _ypToken ?? CreateYpToken("", "");
            }
            // A failed authorisation is returned but not cached, so the next GetYpToken call tries
            // again.
            if (string.IsNullOrEmpty(ypToken.Token))
            {
                return ypToken;
            }
            // Only a token with a non-empty Token is cached, and AlbumList is refreshed for it
            // once more before it is returned.
            _ypToken = ypToken;
            DownloadYpAlbumsGetList(ypToken);
            return _ypToken;
        }

    }
}
