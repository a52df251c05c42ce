/*
 * Checks whether a shop's stored authorization still works by asking the remote shop API for the
 * shop's details. CheckShop first runs the base ValidateShop, then CheckQuavezaShopAddItem, which
 * repeats the empty auth-code check and passes control to QueryShop for the remote call. Failure
 * reasons come back as strings, and an empty string means success. Each level writes the reason
 * into the config's error info only if no earlier step recorded one, so a more detailed message is
 * kept. A successful query also stores the returned shop id on the config.
 */
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using ShopSync;
using ShopConfiguration;
using ShopAccountContracts;
using Resources2;
using App.ShopChecking;
using App.Session;
using ShopSaving;

namespace QuaveZaShopCheck
{
    /// <summary>
    /// 有赞店铺检验服务
    /// </summary>
    class QuaveZaShopChecker : ShopSyncService, IShopSaveService, IAccountCheck, Renrafen.ToolBox.Common.IServiceBase
    {

        /// <summary>
        /// 有赞请求客户端
        /// </summary>
        private static ObdeBex.DefaultClient client;

        static QuaveZaShopChecker()
        {
            // Builds the single client shared by all instances, from a text-table entry and the
            // current session's token and user; it runs once, before the type is first used.
            client = new ObdeBex.DefaultClient(StringTable.GetText2(38688), SessionState.GetSessionToken(), SessionState.GetSessionUser());
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="o">店铺数据访问对象</param>
        public QuaveZaShopChecker(IShopDao o)
            : base(o)
        {
            //仅用于静态类，触发静态构造函数
            ObjectMonitor.InitThisClassVariable(typeof(QuaveZaShopChecker));
        }

        /// <summary>
        /// Returns an empty string on success, and a reason text otherwise.
        /// </summary>
        private string QueryShop(ShopConfig con)
        {
            //0、判空
            string fail_reason = string.Empty;
            // A missing auth code is recorded with a detail text and returned without making any
            // remote call.
            if (string.IsNullOrEmpty(con.AuthCode)) {
                fail_reason = StringTable.GetText2(37520);
                con.SetErrInfo(fail_reason, StringTable.GetText2(37320));
                return fail_reason;
            }
            
            //1、获取商户
            ObdeBex.Request.Shop.GetShopRequest request = new ObdeBex.Request.Shop.GetShopRequest();
            // The request carries no parameters of its own; the shop is identified only by the
            // auth code passed alongside it.
            ObdeBex.Response.Shop.GetShopResponse response = client.Execute< ObdeBex.Response.Shop.GetShopResponse>( request, con.AuthCode);

            //2、分析响应结果
            if (response == null || response.IsError) {
                // A null response and an error response map to the same generic reason, and no
                // error info is written here; the callers write it.
                fail_reason = StringTable.GetText2(37550);
            }
            else {
                //在授权信息的扩展部分记录下店铺ID
                if (response != null && response.Response != null && !string.IsNullOrEmpty( response.Response.Id)) {
                    // The shop id is saved only when present; a successful response without an id
                    // still counts as success.
                    con.SetCategory(response.Response.Id);
                }
            }

            return fail_reason;
        }


        /// <summary>
        /// 检验店铺状态——有赞
        /// </summary>
        /// <param name="con">店铺配置</param>
        /// <returns>失败原因，成功时为空</returns>
        public string CheckShop(ShopConfig con)
        {

            //1、检验店铺
            string fail_reason = this.ValidateShop(con);
            if (!string.IsNullOrEmpty(fail_reason))
            {
                return fail_reason;
            }

            //2、检验商户状态
            fail_reason = this.CheckQuavezaShopAddItem(con);
            //未记录错误时写入失败原因
            object msg;
            // Writes the reason only when no earlier step set an error, so a more specific message
            // already on the config is not overwritten.
            if (!string.IsNullOrEmpty(fail_reason) && string.IsNullOrEmpty(con.GetError(out msg)))
            {
                con.SetErrInfo(fail_reason, null);
            }

            return fail_reason;
        }

        /// <summary>
        /// 检验商户状态
        /// </summary>
        /// <param name="con">店铺配置</param>
        /// <returns>失败原因，成功时为空</returns>
        private string CheckQuavezaShopAddItem(ShopConfig con)
        {
            //0 判空 
            string fail_reason = string.Empty;
            // Same check as in QueryShop; returning here means QueryShop is never reached with an
            // empty code.
            if (string.IsNullOrEmpty(con.AuthCode))
            {
                fail_reason = StringTable.GetText2(37520);
                con.SetErrInfo(fail_reason, StringTable.GetText2(37320));
                return fail_reason;
            }

            //1、获取商户
            fail_reason = this.QueryShop(con);

            //未记录错误时写入失败原因
            object msg;
            // Covers the generic reason from QueryShop, which records no error info itself.
            if (!string.IsNullOrEmpty(fail_reason) && string.IsNullOrEmpty(con.GetError(out msg)))
            {
                con.SetErrInfo(fail_reason, null);
            }

            return fail_reason;
        }



    }
}
