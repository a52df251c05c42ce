/*
 * Checks a shop configuration with the base ValidateShop rule, then requires the account to
 * convert to a positive number. CheckShop returns the first error found; when only the account
 * check fails and the config has no error yet, it also stores that message on the config.
 */
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using ShopSync;
using App.ShopChecking;
using ShopConfiguration;
using ShopAccountContracts;
using AccountValidation;

namespace AccountShopCheck;

class AccountShopChecker : ShopSyncService, IAccountValidator, IAccountCheck, IServiceBase
{
    #region Constructor

    public AccountShopChecker(IShopDao o) : base(o) { }

    #endregion

    #region Public Interface Methods

    public string CheckShop(ShopConfig o)
    {
        string strErrMsg = ValidateShop(o);
        if (!string.IsNullOrEmpty(strErrMsg))
        {
            return strErrMsg;
        }

        strErrMsg = _API4CheckShop(o);
        object objErr = null;
        if (!string.IsNullOrEmpty(strErrMsg) && string.IsNullOrEmpty(o.GetError(out objErr)))
        {
            o.SetErrInfo(strErrMsg, null);
        }

        return strErrMsg;
    }

    #endregion

    #region Private Method

    private string _API4CheckShop(ShopConfig o)
    {
        string strErrMsg = string.Empty;

        // Any account whose DataConvert.ToLong value is zero or negative is rejected.
        if (DataConvert.ToLong(o.Acount) <= 0)
        {
            strErrMsg = "拍拍账号必须是QQ号或8位以上数字。";
            return strErrMsg;
        }
                                
        return strErrMsg;
    }

    #endregion
}
