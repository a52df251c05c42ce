/*
 * Verifies a shop account in two stages. The inherited ValidateShop runs first, then
 * CheckTaobaoCategory, which requires an account, shop name and auth code and proves them by
 * fetching item categories. The error is returned and is also stored on the configuration unless
 * it already carries one.
 */
using System;
using App.ShopChecking;
using ShopAccountContracts;
using FCCSDK;
using ShopConfiguration;
using ShopSync;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using ShopVerification;

namespace TaobaoShopValidation
{
    internal class TaobaoCategoryShopChecker : ShopSyncService, IShopVerifier, IAccountCheck, Renrafen.ToolBox.Common.IServiceBase
    {
        private IShopDao m_ShopDao = null;

        public TaobaoCategoryShopChecker(IShopDao o)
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

            err = CheckTaobaoCategory(o);
            object errInfo = null;
            // Keeps a field-specific error already set by CheckTaobaoCategory. Otherwise the
            // message is recorded without a field name.
            if (!string.IsNullOrEmpty(err) &&
                string.IsNullOrEmpty(o.GetError(out errInfo)))
            {
                o.SetErrInfo(err, null);
            }

            return err;
        }

        public string CheckTaobaoCategory(ShopConfig o)
        {
            string err = string.Empty;
            // The fields are checked in this order, and only the first missing one is reported and
            // tied to its field name.
            if (string.IsNullOrEmpty(o.Acount))
            {
                err = "请填写汉神会员账户";
                o.SetErrInfo(err, "Acount");
                return err;
            }
            else if (string.IsNullOrEmpty(o.ShopName))
            {
                err = "请填写汉神会员账户对应的企业店铺昵称";
                o.SetErrInfo(err, "ShopName");
                return err;
            }
            else if (string.IsNullOrEmpty(o.AuthCode))
            {
                err = "请填写汉神会员账户授权码";
                o.SetErrInfo(err, "AuthCode");
                return err;
            }

            ItemCateGetRequest req = new ItemCateGetRequest();
            // The account serves as the username and the auth code as the password of the category
            // request.
            req.Username = o.Acount;
            req.Password = o.AuthCode;
            // The timestamp is whole Unix seconds in UTC from ToolServer.Taobao.TaobaoTime. For
            // example, 1970-01-01 00:01:40 UTC gives a span of 100 s and the string "100".
            TimeSpan span = ToolServer.Taobao.TaobaoTime.ToUniversalTime() - new DateTime(1970, 1, 1, 0, 0, 0, 0);
            req.TimeStamp = Convert.ToInt64(span.TotalSeconds).ToString();
            ItemCateGetResponse rs = req.GetItemCate();

            // A missing response, missing data or an empty category list all count as a bad auth
            // code.
            if (rs == null || rs.Data == null || rs.Data.Count <= 0)
            {
                err = "授权码错误，请填写有效汉神会员账户授权码";
            }

            return err;
        }
    }
}
