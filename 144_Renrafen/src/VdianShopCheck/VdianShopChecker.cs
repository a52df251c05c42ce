/*
 * Checks whether a shop's stored authorization works by requesting one page of its product list
 * from the remote API with that auth code. CheckShop runs the base ValidateShop and then
 * CheckVdianShopAddItem; a non-empty string is the failure reason. That reason is written into the
 * config's error info only when no earlier step recorded one. The shared client is built once, in
 * the static constructor, and it receives a timestamp string computed by CalcTimeStamp at that
 * moment.
 */
using System;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using VdianSdk.Response.Product;
using ShopSync;
using ShopConfiguration;
using ShopAccountContracts;
using Resources2;
using App.ShopChecking;
using App.Endpoints;
using ShopServiceAccessing;

namespace VdianShopCheck
{
    /// <summary>
    /// 微店店铺检验服务
    /// </summary>
    internal class VdianShopChecker : ShopSyncService, IShopServiceAccess, IAccountCheck, Renrafen.ToolBox.Common.IServiceBase {

        /// <summary>
        /// vdian请求客户端
        /// </summary>
        private static VdianSdk.DefaultClient client;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="o">店铺数据访问对象</param>
        public VdianShopChecker(IShopDao o)
            : base(o) {
            //仅用于静态类，触发静态构造函数
            ObjectMonitor.InitThisClassVariable(typeof(VdianShopChecker));
        }

        /// <summary>
        /// 检验店铺状态——vdian
        /// </summary>
        /// <param name="con">店铺配置</param>
        /// <returns>失败原因，成功时为空</returns>
        public string CheckShop(ShopConfig con) {
            //1、检验店铺
            string fail_reason = this.ValidateShop(con);
            if (!string.IsNullOrEmpty(fail_reason)) {
                return fail_reason;
            }

            //2、检验商户状态
            fail_reason = this.CheckVdianShopAddItem(con);
            //未记录错误时写入失败原因
            object msg;
            // Records the reason only if nothing earlier set an error; CheckVdianShopAddItem
            // writes error info only for an empty auth code.
            if (!string.IsNullOrEmpty(fail_reason) && string.IsNullOrEmpty(con.GetError(out msg))) {
                con.SetErrInfo(fail_reason, null);
            }

            return fail_reason;
        }

        /// <summary>
        /// 检验商户状态
        /// </summary>
        /// <param name="con">店铺配置</param>
        /// <returns>失败原因，成功时为空</returns>
        private string CheckVdianShopAddItem(ShopConfig con) {
            //0 判空 
            string fail_reason = string.Empty;
            if (string.IsNullOrEmpty(con.AuthCode)) {
                fail_reason = StringTable.GetText2(37520);
                // A missing auth code is recorded with a detail text, and no remote call is made.
                con.SetErrInfo(fail_reason, StringTable.GetText2(37320));
                return fail_reason;
            }

            //1、查询商品列表
            VdianSdk.Request.Product.VGetProductItemListRequest request =
                new VdianSdk.Request.Product.VGetProductItemListRequest();
            request.ApiVersion = StringTable.GetText2(38512);
            request.Orderby = 1;
            request.PageNum = StringTable.GetText2(21898);
            // A page size of 1 keeps the probe small; the call only needs to be accepted, not to
            // return data.
            request.PageSize = 1;
            request.Status = 1;

            VdianSdk.Response.Product.VGetProductItemListResponse response =
                client.Execute<VGetProductItemListResponse>(request, con.AuthCode);

            //响应不为空，且返回了错误码表示出错
            if (response != null && response.status != null && response.status.ErrCode != StringTable.GetText2(23594)) {
                // A particular text inside the error message selects a more specific reason; any
                // other error gives the generic one.
                if (response.status.ErrMsg.Contains(StringTable.GetText2(38522))) {
                    fail_reason = StringTable.GetText2(38538);
                } else {
                    fail_reason = StringTable.GetText2(37550);
                }
            }

            return fail_reason;
        }

        static VdianShopChecker() {
            // The timestamp is computed once, when the type is initialized, so the client receives
            // the value from that moment only.
            client = new VdianSdk.DefaultClient(StringTable.GetText2(38604), EndpointSelector.GetHostName(), EndpointSelector.GetHostPath(), VdianShopChecker.CalcTimeStamp());
        }

        /// <summary>
        /// 计算时间戳
        /// </summary>
        private static string CalcTimeStamp() {
            // The result is the prefix followed by the minutes between server time and a date
            // built from that time's formatted text plus a fixed suffix. If the built date is 90
            // seconds earlier than server time, the result is the prefix followed by "1.5".
            string prefix = StringTable.GetText2(30408);
            //取当前时间
            string time_str = Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime.ToString(StringTable.GetText2(30444));
            //补齐时间
            string full_str = time_str + StringTable.GetText2(30468);
            //转换为时间对象
            DateTime full_date_time = DateTime.Parse(full_str);

            //计算时间差
            TimeSpan ts = Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime.Subtract(full_date_time);

            // TotalMinutes is a double, so the appended text can include a fraction.
            return (prefix + ts.TotalMinutes);
        }
    }
}
