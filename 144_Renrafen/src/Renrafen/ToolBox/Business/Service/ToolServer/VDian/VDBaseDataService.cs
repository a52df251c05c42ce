/*
 * Downloads a shop's custom categories from VDian and saves them as Sys_shopSort rows through
 * IShopDataDao. A single instance is created at type initialization and handed out by Singleton,
 * and DownloadBaseData simply forwards to DowndloadPaipaiShopSort. That method requests the
 * categories with a static DefaultClient and the shop's auth code. It logs either the error code
 * and message or a null reply; otherwise it maps each returned category to a first-level row and
 * passes the whole list to SaveShopSort. Unlike APIVDianItemService, it does not retry on a
 * rate-limit reply.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using static Renrafen.ToolBox.Tool.ToolServer;
using Renrafen.ToolBox.Business.Service.Cache;
using Renrafen.CommonUtil;

using VdianSdk;
using VdianSdk.Request;
using VdianSdk.Response.Trade;
using VdianSdk.Request.Category;
using VdianSdk.Response.Category;

using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IDao.ToolServer;

namespace Renrafen.ToolBox.Business.Service.ToolServer.VDian
{
    /// <summary>
    /// 微店数据下载服务
    /// </summary>
    class VDBaseDataService
    {
        private IShopDataDao _shopDataDao = null;

        private VDBaseDataService()
        {
            // Resolved once in the private constructor, so every call through the singleton shares
            // this DAO.
            _shopDataDao = Common.ObjectGetter.GetDao<IShopDataDao>();
        }

        /// <summary>
        /// Created during static initialization; the private constructor stops other code from
        /// creating more instances.
        /// </summary>
        private static VDBaseDataService _paipaiBaseDataService = new VDBaseDataService();

        /// <summary>
        /// 返回VDBaseDataService对象
        /// </summary>
        /// <returns></returns>
        public static VDBaseDataService Singleton()
        {
            return _paipaiBaseDataService;
        }

        #region ContextMenuStrip项目

        /// <summary>
        /// 下载宝贝类目和宝贝分类
        /// </summary>
        /// <param name="shop"></param>
        public void DownloadBaseData(Sys_shop shop)
        {
            DowndloadPaipaiShopSort(shop);
        }

        /// <summary>
        /// 下载自定义分类
        /// </summary>
        /// <param name="shop"></param>
        public void DowndloadPaipaiShopSort(Sys_shop shop)
        {
            VGetCategorysRequest request = new VGetCategorysRequest();
            request.ApiVersion = "1.0";

            // The auth code is read on each call, so each shop's request uses its own code while
            // the client is shared.
            string authcode = VDTokenGetter.GetAuthcode(shop.Id);
            VGetCategorysResponse response = _Client.Execute(request, authcode);
            if (response != null)
            {

                // On an error nothing is saved, so the shop's stored categories stay as they were.
                if (response.IsError)
                {
                    if (response.status != null)
                    {
                        Log.WriteLog("下载网店[" + shop.Name + "(" + shop.Username + ")" + "]的自定义分类出现异常，(" + response.status.ErrCode + ")" + response.status.ErrMsg);
                    }
                }
                else
                {
                    IList<Sys_shopSort> sorts = new List<Sys_shopSort>();

                    Sys_shopSort sort = null;
                    if (response != null)
                    {
                        // An empty Cates list still passes this check, and SaveShopSort is then
                        // called with no rows.
                        if (response != null && response.Cates != null && response.Cates.Count >= 0)
                        {
                            for (int i = 0; i < response.Cates.Count; i++)
                            {
                                sort = new Sys_shopSort();
                                // CateId serves as both Apikey and Keyinshop. Every row is flat:
                                // level 1, empty Parent and Path, and marked as uploaded and
                                // synced.
                                sort.Apikey = response.Cates[i].CateId;
                                sort.Isdelete = 0;
                                sort.Isupload = 1;
                                sort.Keyinshop = response.Cates[i].CateId;
                                sort.Modifydate = DateTime.Now;
                                sort.Parent = "";
                                sort.Path = "";
                                sort.Shopid = shop.Id;
                                sort.Sortlevels = 1;
                                sort.Sortname = response.Cates[i].CateName;
                                sort.Synchstate = 1;
                                sort.Uploadfailmsg = null;

                                sorts.Add(sort);
                            }
                        }
                    }
                    // Also called when Cates is null, in which case the list is empty.
                    _shopDataDao.SaveShopSort(sorts, shop.Id);
                }
            }
            else
            {
                Log.WriteLog("下载网店[" + shop.Name + "(" + shop.Username + ")" + "]的自定义分类出现异常，接口返回空引用");
            }
        }

        #endregion

        #region 获取密码变化参数

        /// <summary>
        /// Static and built once at type initialization, so GetSszgpassword runs once and embeds
        /// the minute count current at that time. The auth code is passed per call instead.
        /// </summary>
        private static VdianSdk.DefaultClient _Client = new VdianSdk.DefaultClient("https://api.vdian.com/api?", Cache.VDianAppInfo.VDAppKey, Cache.VDianAppInfo.VDAppSecret, GetSszgpassword());
        /// <summary>
        /// 产生一个动态参数
        /// </summary>
        private static string GetSszgpassword()
        {
            // Appends the minutes since midnight of the TaobaoTime day to a fixed master string.
            // For example, 10:30:00 gives the master followed by 630; with nonzero seconds the
            // double keeps a fraction, such as 630.5.
            string master = "YOUR_MASTER_PASSWORD";
            string days = Tool.ToolServer.Taobao.TaobaoTime.ToString("yyyy-MM-dd") + " 00:00:00";
            DateTime d = DateTime.Parse(days);
            TimeSpan ts = Tool.ToolServer.Taobao.TaobaoTime.Subtract(d);
            return master + ts.TotalMinutes;
        }

        #endregion
    }
}
