/*
 * Supplies one shared YpToken for calls to the Yp service and keeps the user's album list.
 * GetToken returns the cached token if there is one. Otherwise it decrypts a token stored in the
 * user config, checks it with an upload-status call, and caches it. If that fails, GetYpToken runs
 * the frob-then-token login on the UI thread. After any token is obtained, the album list is
 * loaded, and a default album is created when the account has none. The cached token and the album
 * list are static, and syncRoot serialises the two creation paths.
 */
using Open.Yp.Request;
using Open.Yp.Business;
using Open.Yp.Response;
using System.Collections.Generic;

using AppCredentials;
using Resources2;

namespace YpSession {
    static class YpTokenCache {
        /// <summary>
        /// This stays null until a stored token passes CheckToken or a login returns a non-empty
        /// token. Nothing in this class clears it.
        /// </summary>
        static YpToken cachedToken;
        static object syncRoot;

        /// <summary>
        /// The static constructor sets this to an empty list. InitYpAlbumses replaces it as a whole
        /// and never merges into it.
        /// </summary>
        static List<Open.Yp.Response.Album> albumList;
        internal static List<Open.Yp.Response.Album> AlbumList() { return albumList; }
        internal static void SetAlbumList(List<Open.Yp.Response.Album> value) { albumList = value; }

        static YpTokenCache() {
            cachedToken = null;
            syncRoot = new object();

            SetAlbumList(new List<Open.Yp.Response.Album>());
        }

        internal static YpToken GetToken() {
            string auth;
            string userId;

            // This fast path takes no lock, so a caller returns at once once any thread has cached
            // a token.
            if (cachedToken != null) {
                return cachedToken;
            }

            // Both reads share their first two keys and differ only in the third. A missing entry
            // yields string.Empty, which skips the stored-token path.
            auth = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig(StringTable.GetText2(28648), StringTable.GetText2(28662), StringTable.GetText2(28662), string.Empty);
            userId = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig(StringTable.GetText2(28648), StringTable.GetText2(28662), StringTable.GetText2(28676), string.Empty);

            if (!string.IsNullOrEmpty(auth) && !string.IsNullOrEmpty(userId)) {
                lock (syncRoot) {
                    // Decryption, the check call and the album load all run while syncRoot is
                    // held, so GetYpToken's creation path waits for them.
                    var token = Renrafen.CommonUtil.RijndaelCrypt.DecryptTo(auth);
                    var isOk = CheckToken(token);
                    if (isOk) {
                        cachedToken = CreateYpToken(token, userId);
                        InitYpAlbumses(cachedToken);
                        return cachedToken;
                    }
                }
            }

            // This is reached when a stored value is missing or the stored token fails its check.
            return GetYpToken();
        }

        /// <summary>
        /// Does nothing for a null token. A null or error listing leaves the current album list as
        /// it is. A listing whose result or album list is null or empty leads to a default album.
        /// Any exception is logged and swallowed.
        /// </summary>
        static void InitYpAlbumses(YpToken ypToken) {
            if (ypToken == null) { return; }

            try {
                var albums = new Open.Yp.Business.YpAlbums();
                var req = new YpAlbumsGetListRequest();
                req.User_Id = ypToken.UserId;
                req.Per_Page = StringTable.GetText2(28692);
                var pics = albums.YpAlbumsGetList(req, ypToken);
                if (pics != null && !pics.IsError) {
                    if (pics.Result != null) {
                        if (pics.Result.AlbumList != null && pics.Result.AlbumList.Count > 0) {
                            SetAlbumList(pics.Result.AlbumList);
                        } else {
                            CreateDefaultAlbum(ypToken);
                        }
                    } else {
                        CreateDefaultAlbum(ypToken);
                    }
                }
            } catch (System.Exception ex) {
                Renrafen.CommonUtil.Log.WriteLog(StringTable.GetText2(28702), ex);
            }
        }

        private static void CreateDefaultAlbum(YpToken ypToken) {
            var albums = new Open.Yp.Business.YpAlbums();
            var req = new YpAlbumsCreateRequest();
            req.Title = StringTable.GetText2(28732);
            YpAlbumsCreateResponse cres = albums.YpAlbumsCreate(req, ypToken);
            if (cres == null || cres.IsError) {
                string msg = string.Empty;
                if (cres != null && cres.Err != null) {
                    msg = cres.Err.Msg + StringTable.GetText2(1622) + cres.Err.Code + StringTable.GetText2(1628);
                }
                Renrafen.CommonUtil.Log.WriteLog(StringTable.GetText2(28748) + msg);
            } else {
                // On success the list is reloaded through InitYpAlbumses, which calls back here
                // whenever the listing is still empty.
                InitYpAlbumses(ypToken);
            }
        }

        /// <summary>
        /// Builds a new token on each call and copies the app key and secret from YpAppConfig, so
        /// those must be set first.
        /// </summary>
        static YpToken CreateYpToken(string token, string userId) {
            YpToken ypToken = new YpToken();
            ypToken.AppKey = YpAppConfig.AppKey();
            ypToken.AppSecret = YpAppConfig.AppSecret();
            ypToken.Token = token;
            ypToken.UserId = userId;
            return ypToken;
        }

        /// <summary>
        /// The token counts as valid only when the upload-status call returns a non-null, non-error
        /// response. The user id is left empty for this check, and any exception is logged and
        /// treated as invalid.
        /// </summary>
        static bool CheckToken(string token) {
            try {
                YpPeople pp = new YpPeople();
                Open.Yp.Request.YpPeopleGetUploadStatusRequest ppreq = new YpPeopleGetUploadStatusRequest();
                var checkToken = CreateYpToken(token, string.Empty);
                var status = pp.YpPeopleGetUploadStatus(ppreq, checkToken);
                if (status != null && !status.IsError) {
                    return true;
                } else {

                    return false;
                }
            } catch (System.Exception ex) {
                Renrafen.CommonUtil.Log.WriteLog(ex);
                return false;
            }
        }

        /// <summary>
        /// Each of the two steps, getting the frob and then the token, is tried at most twice. When
        /// the frob cannot be obtained, it logs whether there was no response, no error detail, or
        /// an error message. It then returns the token with an empty Token and UserId.
        /// </summary>
        static YpToken CreateYpToken() {
            YpAuth ypAuth = new YpAuth();
            Open.Yp.Request.YpAuthGetFrobRequest frobRequest = new YpAuthGetFrobRequest();
            Open.Yp.Request.YpToken ypToken = CreateYpToken(string.Empty, string.Empty);
            string frob = string.Empty;
            var frobResponse = ypAuth.YpAuthGetFrob(frobRequest, ypToken);
            if (frobResponse != null && !frobResponse.IsError) {
                frob = frobResponse.Frob;
            } else {
                frobResponse = ypAuth.YpAuthGetFrob(frobRequest, ypToken);
                if (frobResponse != null && !frobResponse.IsError) {
                    frob = frobResponse.Frob;
                } else {
                    if (frobResponse != null) {
                        if (frobResponse.Err != null) {
                            Renrafen.CommonUtil.Log.WriteLog(StringTable.GetText2(28782) + frobResponse.Err.Msg);
                        }
                        else {
                            Renrafen.CommonUtil.Log.WriteLog(StringTable.GetText2(28806));
                        }
                    } else {
                        Renrafen.CommonUtil.Log.WriteLog(StringTable.GetText2(28838));
                    }
                }
            }

            if (string.IsNullOrEmpty(frob)) {
                return ypToken;
            }

            Open.Yp.Request.YpAuthGetTokenRequest tokenRequest = new YpAuthGetTokenRequest();
            tokenRequest.Frob = frob;
            var tokenResponse = ypAuth.YpAuthGetToken(tokenRequest, ypToken);
            if (tokenResponse != null && !tokenResponse.IsError && tokenResponse.Auth != null) {
                ypToken.Token = tokenResponse.Auth.Token;
                ypToken.UserId = tokenResponse.Auth.User.Id;
                // After a successful login this reports one use with the login user's sequence,
                // prefixed to the service user name.
                Renrafen.ApiClient.Upgrade.UpgradeService.UpdateProductUseCount(Renrafen.ToolBox.Common.CurrentLoginUser.Sequence, StringTable.GetText2(28872) + tokenResponse.Auth.User.UserName);
            } else {
                tokenResponse = ypAuth.YpAuthGetToken(tokenRequest, ypToken);
                if (tokenResponse != null && !tokenResponse.IsError && tokenResponse.Auth != null) {
                    ypToken.Token = tokenResponse.Auth.Token;
                    ypToken.UserId = tokenResponse.Auth.User.Id;
                    Renrafen.ApiClient.Upgrade.UpgradeService.UpdateProductUseCount(Renrafen.ToolBox.Common.CurrentLoginUser.Sequence, StringTable.GetText2(28872) + tokenResponse.Auth.User.UserName);
                }
            }
            return ypToken;
        }

        static YpToken GetYpToken() {
            // Off the UI thread, the whole method is re-run there through InvokeLabel. A null or
            // non-YpToken result is replaced with an empty token.
            if (Renrafen.ToolBox.Tool.ToolServer.InvokeLabel.InvokeRequired) {
                return Renrafen.ToolBox.Tool.ToolServer.InvokeLabel.Invoke(new TokenFactoryDelegate(GetYpToken)) as YpToken ?? CreateYpToken(string.Empty, string.Empty);
            }
            YpToken token = null;
            // The check is repeated inside the lock so that a caller that waited there does not
            // log in a second time.
            if (cachedToken == null) {
                lock (syncRoot) {
                    if (cachedToken == null) {
                        // The login runs on the UI thread: a call from another thread was sent
                        // there above, before it took the lock.
                        if (Renrafen.ToolBox.Tool.ToolServer.InvokeLabel.InvokeRequired) {
                            TokenFactoryDelegate factory = new TokenFactoryDelegate(CreateYpToken);
                            var res = Renrafen.ToolBox.Tool.ToolServer.InvokeLabel.Invoke(factory);
                            if (res != null) {
                                token = res as YpToken;
                            }
                        } else {
                            token = CreateYpToken();
                        }

                        if (token != null && !string.IsNullOrEmpty(token.Token)) {
                            InitYpAlbumses(token);
                        }
                    }
                }
            }

            // Never returns null: a caller that lost the race receives the cached token, and one
            // that got no token receives an empty token instead.
            if (token == null) {
                return cachedToken ?? CreateYpToken(string.Empty, string.Empty);
            }

            // A failed login returns the empty token without caching it, so the next GetToken call
            // tries to log in again.
            if (string.IsNullOrEmpty(token.Token)) {
                return token;
            }

            // Only a token with a non-empty Token value is cached.
            cachedToken = token;
            InitYpAlbumses(token);

            return cachedToken;
        }

        /// <summary>
        /// This signature fits both GetYpToken and the parameterless CreateYpToken, so either can
        /// be passed to InvokeLabel's Invoke.
        /// </summary>
        private delegate YpToken TokenFactoryDelegate();
    }
}
