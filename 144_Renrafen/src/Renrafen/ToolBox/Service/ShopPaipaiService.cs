/*
 * Validates a Paipai shop's QQ number and authorization code before saving. After the base checks,
 * the number must be positive, the code must be present, the number must be known to the platform,
 * and a token must be extracted from the code. The token must also match the number through its
 * "useruin" parameter, and the platform must accept it. Failures set ErrCode and a field error
 * where the code does so, and CheckShop records any message still unrecorded with a null field. On
 * success the raw authorization code is replaced by the extracted token.
 */
using System;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IDao;
using Renrafen.ToolBox.ViewEntity;
using Open.Paipai.Request;
using Open.Paipai.Business;
using Open.Paipai.Response;

namespace Renrafen.ToolBox.Service
{
    class ShopPaipaiService : ShopService, ToolBox.IService.IShopPaipaiService
    {
        #region Constructor
        public ShopPaipaiService(IShopSetDao shopSetDao)
            : base(shopSetDao)
        {
        }
        #endregion

        #region IShopPaipaiService 成员

        public string CheckShop(ShopViewEntity shop)
        {
            // Base checks run first; their error is returned unchanged.
            string errInfo = CheckDefault(shop);

            if (!string.IsNullOrEmpty(errInfo))
            {
                return errInfo;
            }

            errInfo = CheckPaipaiShop(shop);

            object obj2 = null;
            // Some failures below return a message without calling SetErrInfo; this records them
            // with a null field name.
            if (!string.IsNullOrEmpty(errInfo) && string.IsNullOrEmpty(shop.GetError(out obj2)))
            {
                shop.SetErrInfo(errInfo, null);
            }

            return errInfo;
        }

        /// <summary>
        /// 验证拍拍网店
        /// </summary>
        /// <param name="shop">拍拍网店</param>
        /// <returns>错误信息，为空表示验证成功</returns>
        private string CheckPaipaiShop(ShopViewEntity shop)
        {
            string errInfo = string.Empty;

            // A non-numeric or zero value fails here; no field error is set, so CheckShop records
            // the message.
            if (!(CommonUtil.DataConvert.ToLong(shop.Acount) > 0)) //不是QQ号
            {
                return "网店QQ号必须是大于0的整数（请不要写成全角的数字）";
            }

            if (string.IsNullOrEmpty(shop.AuthCode))
            {
                errInfo = "网店授权码不能为空,请单击“获取授权码”以获取授权码";
                shop.SetErrInfo(errInfo, "AuthCode");
                // Code 1000 is set both for an empty code here and for an unusable token below.
                shop.ErrCode = 1000; //没有提供授权码
                return errInfo;
            }

            //验证QQ号是否有效
            GetUserInfoRequest request = new GetUserInfoRequest(shop.Acount);
            User user = new User();
            // The number is looked up with a token that needs no shop authorization; a null
            // response and a platform error both stop validation.
            GetUserInfoResponse response = user.GetUserInfo(request, Service.ToolServer.Paipai.PaiPaiTokenGetter.GetPaiPaiTokenWithNoAuth());
            if (response == null)
            {
                errInfo = "网店QQ号无效";
            }
            else if (response.IsError)
            {
                errInfo = response.ErrMsg;
            }
            if (!string.IsNullOrEmpty(errInfo))
            {
                return errInfo;
            }

            string tokenStr = GetToken(shop.AuthCode);
            if (string.IsNullOrEmpty(tokenStr))
            {
                errInfo = "网店授权码无效，请重新获取授权码";
                shop.SetErrInfo(errInfo, "AuthCode");
                shop.ErrCode = 1000; //没有提供授权码
                return errInfo;
            }

            //判断使用者两次输入的QQ号是否一致，不一致则提醒，然后自动弹出授权页面
            string useruin = GetUseruin(shop.AuthCode);
            // Only compared when the code carries a "useruin" value; a code without one skips this
            // check.
            if (!string.IsNullOrEmpty(useruin) && CommonUtil.DataConvert.ToLong(useruin) != CommonUtil.DataConvert.ToLong(shop.Acount))
            {
                errInfo = "网店QQ号与授权码不匹配，请重新获取授权码"
                    + Environment.NewLine
                    + "关闭本提示框后，将会自动打开网店登录页面。请务必用网店QQ号“" + shop.Acount + "”进行登录，这样才能获得正确的授权码";
                shop.SetErrInfo(errInfo, "AuthCode");
                // Code 1001 marks a number that differs from the one inside the authorization
                // code.
                shop.ErrCode = 1001; //发送QQ号不一致
                return errInfo;
            }

            int errCode = 0;
            if (!Service.ToolServer.Paipai.PaiPaiTokenGetter.AuthCodeIsRight(shop.Acount, tokenStr,
                out errCode))
            {
                // These three platform codes give a message asking the user to subscribe first,
                // 1251 asks for renewal, and any other code reports an invalid authorization code.
                if (errCode == 1008 || errCode == 8195 || errCode == 1267)
                {
                    errInfo = "请先订购易掌柜，以使授权码生效！" + Environment.NewLine
                        + "订购成功后，再单击本窗体上的【保存】按钮！";

                }
                else if (errCode == 1251)  //续费过期等
                {
                    errInfo = "易掌柜订购已过期。请先续订易掌柜，以使授权码生效！" + Environment.NewLine
                        + "续订后，再单击本窗体上的【保存】按钮！";
                }
                else
                {
                    errInfo = "网店授权码无效，请重新获取授权码";
                }

                // The platform's own code is stored, replacing 1000 or 1001.
                shop.ErrCode = errCode;
                shop.SetErrInfo(errInfo, "AuthCode");
                return errInfo;
            }
            // Saving then stores the extracted token instead of the text the user pasted.
            shop.AuthCode = tokenStr;
            return errInfo;
        }
        #endregion

        #region 辅助方法

        private string GetUseruin(string ordiToken)
        {
            string useruin = "";

            // The text must contain "useruin=" (any case); otherwise an empty string is returned
            // and the match check is skipped.
            if (ordiToken.IndexOf("useruin=", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                if (ordiToken.IndexOf("http://", StringComparison.OrdinalIgnoreCase) < 0)
                {
                    // A fixed base is put in front so the query string can be read by the URL
                    // parameter helper.
                    ordiToken = "http://app.example/pp.aspx?" + ordiToken;
                }

                useruin = CommonUtil.UrlUtil.GetParmValueFromUrl(ordiToken, "useruin");
            }

            return useruin;
        }

        /// <summary>
        /// 从获取的相应内容中获取TOKEN
        /// </summary>
        /// <param name="ordiToken">responseText</param>
        /// <returns>TOKEN</returns>
        private string GetToken(string ordiToken)
        {
            if (string.IsNullOrEmpty(ordiToken))
            {
                return string.Empty;
            }

            string token = string.Empty;

            // A bare query such as "access_token=abc&useruin=123" gets a base put in front, so
            // "abc" is read out below.
            if (ordiToken.IndexOf("access_token=", StringComparison.OrdinalIgnoreCase) >=0 
                && ordiToken.IndexOf("http://", StringComparison.OrdinalIgnoreCase) < 0)
            {
                ordiToken = "http://app.example/pp.aspx?" + ordiToken;
            }

            if (ordiToken.IndexOf("access_token=", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                token = CommonUtil.UrlUtil.GetParmValueFromUrl(ordiToken, "access_token");
            }
            else
            {
                // Text without "access_token=" is taken as the token itself.
                token = ordiToken;
            }

            return token;
        }

        /// <summary>
        /// 创建包含授权者信息的Token
        /// </summary>
        /// <returns>包含授权者信息的Token</returns>
        private PaiPaiToken CreatePaiPaiToken(string qq, string token)
        {
            // Combines the cached app id and key with the token and the QQ number converted to
            // long.
            return new PaiPaiToken()
            {
                AppOAuthID = Service.Cache.PaipaiAppInfo.AppOAuthID,
                AppOAuthkey = Service.Cache.PaipaiAppInfo.AppOAuthkey,
                Token = token,
                Uin = CommonUtil.DataConvert.ToLong(qq)
            };
        }
        #endregion
    }
}
