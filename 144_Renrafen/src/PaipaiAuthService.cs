/*
 * Validates a shop configuration made of an account number and an authorization code against a
 * remote user and token service. CheckShop runs the base ValidateShop, then API4CheckShop, which
 * requires a positive numeric account and an auth code, looks up the account with a default token,
 * extracts a token and optional uin from the code, checks that uin against the account, and
 * validates the token through ShopTokenCache. On success the config's AuthCode is replaced with
 * the bare token. Failures record an error on the config, and several also set a position code.
 */
using System;
using Renrafen.ToolBox.Common;
using Renrafen.CommonUtil;
using ShopSync;
using App.ShopChecking;
using ShopConfiguration;
using ShopAccountContracts;
using Open.Paipai.Request;
using Open.Paipai.Business;
using Open.Paipai.Response;
using Open.Paipai.Enums;
using PaiPaiTokens;
using ServiceSettings;
using PaipaiCheck;

namespace PaipaiAuth;


class PaipaiAuthService : ShopSyncService, IPaipaiChecker, IAccountCheck, IServiceBase
{
    #region Constructor

    public PaipaiAuthService(IShopDao o) : base(o) { }

    #endregion

    #region Public Interface Methods

    public string CheckShop(ShopConfig o)
    {
        string strErrMsg = ValidateShop(o);
        if (!string.IsNullOrEmpty(strErrMsg))
        {
            return strErrMsg;
        }

        strErrMsg = API4CheckShop(o);
        object objErr = null;
        // Fills in the config error only for failures that did not record one themselves, such as
        // the account-number and user-lookup checks.
        if (!string.IsNullOrEmpty(strErrMsg) && string.IsNullOrEmpty(o.GetError(out objErr)))
        {
            o.SetErrInfo(strErrMsg, null);
        }

        return strErrMsg;
    }

    #endregion

    #region Private Method

    private string API4CheckShop(ShopConfig o)
    {
        string strErrMsg = string.Empty;

        if (DataConvert.ToLong(o.Acount) <= 0 )
        {
            strErrMsg = "拍拍账号必须是QQ号或8位以上数字。";
            return strErrMsg;
        }

        //如果授权码为空
        if (string.IsNullOrEmpty(o.AuthCode))
        {
            strErrMsg = "授权码不能为空!";
            o.SetErrInfo(strErrMsg, "该店铺授权码错误!");
            // Positions set by this method are 1000 for a missing or unparsable code, 1001 for a
            // uin mismatch, and the ValidateToken error code for token failures.
            o.SetPosition(1000);
            return strErrMsg;
        }

        //检查QQ号是否填写正确
        GetUserInfoRequest oRequest = new GetUserInfoRequest(o.Acount);
        User oBusiness = new User();
        //调用接口验证QQ号是否正确
        GetUserInfoResponse oResponse = oBusiness.GetUserInfo(oRequest, ShopTokenCache.CreateDefaultToken());
        if (oResponse == null)
        {
            //返回的对象为空
            strErrMsg = "该店铺QQ账号错误！";
        }
        else if (oResponse.IsError)
        {
            //返回错误信息不为空
            strErrMsg = oResponse.ErrMsg;
        }
        // A null response and an IsError response both stop here; the service's ErrMsg is returned
        // unchanged.
        if (!string.IsNullOrEmpty(strErrMsg))
        {
            return strErrMsg;
        }

        //解析URL ,根据url返回tonken
        string token = ParseUrl(o.AuthCode);//获取到的token

        //如果授权码不中返回的token则提示
        if (string.IsNullOrEmpty(token))
        {
            strErrMsg = "授权码错误或者接口阉割";
            o.SetErrInfo(strErrMsg, "该店铺授权码错误!");
            o.SetPosition(1000);
            return strErrMsg;
        }
        else
        {
            //检查返回的授权码通过 截取url获取Uin（账号），返回的账号如果和验证的QQ不一样则提示
            string strUin = ParseUrlForUin(o.AuthCode);
            // An empty uin, from a plain token or a URL without a u parameter, skips the
            // comparison; both sides are compared after DataConvert.ToLong rather than as strings.
            if (!string.IsNullOrEmpty(strUin))
            {
                if (DataConvert.ToLong(strUin) != DataConvert.ToLong(o.Acount))
                {
                    strErrMsg = "授权码返回的拍拍账号与验证的拍拍账号不一致！" + Environment.NewLine + "验证的拍拍账号：" + o.Acount + "，请检查是否授权错误！";
                    o.SetErrInfo(strErrMsg, "该店铺授权码错误!");
                    o.SetPosition(1001);
                    return strErrMsg;
                }
            }
                
        }

        //调用接口，根据授权码获取AccessToken
        int iError = 0;
        // iError, the code reported by ValidateToken, is also stored as the position. Codes 1008,
        // 8195 and 1267 give the key-mismatch message, 1251 the invalid-token message, and any
        // other code the generic message.
        if (!ShopTokenCache.ValidateToken(o.Acount, token, out iError))
        {
            if (iError == 1008 || iError == 8195 || iError == 1267)
            {
                strErrMsg = "该店铺Appkey与AppSecret不匹配。" + Environment.NewLine + "Appkey与AppSecret应为同一个应用的。";
            }
            else if (iError == 1251)
            {
                strErrMsg = "该店铺AccessToken无效。" + Environment.NewLine + "应退出该店铺，登录拍拍联盟管理后台，搜索可用店铺领取授权码（AUTH）。";
            }
            else
            {
                strErrMsg = "授权码错误或者接口阉割";
            }

            o.SetPosition(iError);
            o.SetErrInfo(strErrMsg, "该店铺授权码错误!");
            return strErrMsg;
        }
        else
        {
            // After this, AuthCode holds a plain token, which ParseUrl returns unchanged and for
            // which ParseUrlForUin yields an empty uin, so a repeat check still works.
            o.AuthCode = token;
            return strErrMsg;
        }
    }

    /// <summary>
    /// 解析URl获取账号
    /// </summary>
    /// <param name="url"></param>
    /// <returns></returns>
    private string ParseUrlForUin(string url)
    {
        string strUin = string.Empty;
        if (url.IndexOf("code.htm?", System.StringComparison.OrdinalIgnoreCase) >= 0)
        {
            if (url.IndexOf("http://", System.StringComparison.OrdinalIgnoreCase) < 0)
            {
                url = "http://" + url;
            }
            strUin = UrlUtil.GetParmValueFromUrl(url, "u");
        }
        return strUin;
    }

    private Open.Paipai.Request.PaiPaiToken GetPaiPaiToken(string uin, string token)
    {
        PaiPaiToken oAppToken = new PaiPaiToken();
        oAppToken.AppOAuthID = LoginTokenProvider.GetServiceToken();           //授权path
        oAppToken.AppOAuthkey = LoginTokenProvider.GetServiceKey();            //授权key
        oAppToken.Token = token;
        oAppToken.Uin = DataConvert.ToLong(uin);
        return oAppToken;
    }


    /// <summary>
    /// 解析URL，本次需求获取到token
    /// </summary>
    /// <param name="url"></param>
    /// <returns></returns> 
    private string ParseUrl(string url)
    {
        //当url为空时 返回空字符串
        if (string.IsNullOrEmpty(url))
        {
            return string.Empty;
        }

        // Input containing code.htm? is treated as a URL and its token parameter is returned; any
        // other non-empty input is taken as the token itself.
        string strTokenMsg = string.Empty;
        //获取"code.htm?"后的string，然后在截取token只等于后的string并返回string token
        if (url.IndexOf("code.htm?", System.StringComparison.OrdinalIgnoreCase) >= 0)
        {
            //当请求为http协议时不作处理，否则要加上http协议的头
            if (url.IndexOf("http://", System.StringComparison.OrdinalIgnoreCase) < 0)
            {
                url = "http://" + url;
            }
            strTokenMsg = UrlUtil.GetParmValueFromUrl(url, "token");
        }
        else //当url不为空时且url不含“code.htm?”则刚输入的url为token
        {
            strTokenMsg = url;
        }
        return strTokenMsg;
    }

    #endregion
}
