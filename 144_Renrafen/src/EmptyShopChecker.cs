/*
 * Checks a shop configuration with the base ValidateShop rule alone, returning its message, or an
 * empty string when that passes; no account checks follow.
 */
using Renrafen.ToolBox.Common;
using ShopSync;
using App.ShopChecking;
using ShopConfiguration;
using ShopAccountContracts;

class EmptyShopChecker : ShopSyncService, IShopValidator, IAccountCheck, IServiceBase
{
    #region Constructor

    public EmptyShopChecker(IShopDao o) : base(o) { }

    #endregion

    #region Public Interface Methods

    public string CheckShop(ShopConfig o)
    {
        string strErrMsg = ValidateShop(o);
        if (!string.IsNullOrEmpty(strErrMsg))
        {
            return strErrMsg;
        }

        return string.Empty;
    }

    #endregion
}
