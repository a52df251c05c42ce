/*
 * Checks a shop configuration in two stages. The inherited ValidateShop runs first, and only if it
 * passes does CheckHiMallShop make a remote shop request using the configured ShopName and the
 * shared app credentials. Any error text is returned to the caller. When the configuration holds
 * no error yet, that text is also stored on it.
 */
using App.ShopChecking;
using ShopAccountContracts;
using HmSdk;
using HmSdk.Request.Product;
using ShopConfiguration;
using ShopSync;
using Renrafen.ToolBox.Common;
using ShopInspection;
using App.HmFactories;

namespace HiMallShopValidation
{
    internal class HiMallShopChecker : ShopSyncService, IShopInspector, IAccountCheck, Renrafen.ToolBox.Common.IServiceBase
    {
        private IShopDao m_ShopDao = null;

        public HiMallShopChecker(IShopDao o)
            : base(o)
        {
            m_ShopDao = o;
        }

        public string CheckShop(ShopConfig o)
        {
            string err = ValidateShop(o);
            if (!string.IsNullOrEmpty(err))
            {
                return err;
            }

            err = CheckHiMallShop(o);
            object errInfo = null;
            // A field-specific error that CheckHiMallShop already set on ShopName is kept. Only
            // when none is present is the message recorded without a field name.
            if (!string.IsNullOrEmpty(err) &&
                string.IsNullOrEmpty(o.GetError(out errInfo)))
            {
                o.SetErrInfo(err, null);
            }

            return err;
        }

        public string CheckHiMallShop(ShopConfig o)
        {
            string err = string.Empty;

            if (string.IsNullOrEmpty(o.ShopName))
            {
                err = "请填写美购会员实名";
                o.SetErrInfo(err, "ShopName");
                return err;
            }

            ShopRequest req = new ShopRequest();
            // The request is signed with md5, and the client takes ShopName as its second argument
            // together with the shared app key and secret.
            req.SignType = "md5";
            DefaultClient client = new DefaultClient("http://www.megoo8.com/router/rest", o.ShopName, HmAppCredentials.AppKey, HmAppCredentials.AppSecret);
            var rs = client.Execute(req);

            // Success needs a response, a status and an ErrCode of exactly "0". A null response, a
            // missing status or any other code gives the wrong-shop-name message.
            if (rs != null && rs.status != null && rs.status.ErrCode == "0")     //验证成功
            {
            }
            else
            {
                err = "美购店铺名输入不正确";
            }

            return err;
        }
    }
}
