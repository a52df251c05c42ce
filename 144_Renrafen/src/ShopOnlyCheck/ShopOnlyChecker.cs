/*
 * Shop check whose only real test is the base class validation; the second stage returns an empty
 * string, so it adds no error of its own.
 */
using Renrafen.ToolBox.Common;
using ShopAccountContracts;
using App.ShopCheckingServices;
using App.ShopChecking;
using ShopSync;
using ShopConfiguration;

namespace ShopOnlyCheck
{
    internal class ShopOnlyChecker : ShopSyncService, IShopApiAccess, IAccountCheck, IServiceBase
    {
        #region fields
        private ShopConfig AutoGetApiResult = null;
        #endregion

        public ShopOnlyChecker(IShopDao dao) : base(dao)
        {
        }

        public string CheckShop(ShopConfig cfg)
        {
            string reVal = base.ValidateShop(cfg);
            if (!string.IsNullOrEmpty(reVal))
            {
                return reVal;
            }
            reVal = CheckShop2(cfg);

            object erro = null;
            // Records the message only if the config has no error yet, keeping any detail set
            // earlier.
            if (!string.IsNullOrEmpty(reVal) && string.IsNullOrEmpty(cfg.GetError(out erro)))
            {
                cfg.SetErrInfo(reVal, null);
            }
            return reVal;
        }

        /// <summary>
        /// 检测商家
        /// </summary>
        /// <param name="cfg"></param>
        /// <returns></returns>
        string CheckShop2(ShopConfig cfg)
        {
            // Returning empty here means CheckShop passes whenever ValidateShop does.
            return string.Empty;
        }
    }
}
