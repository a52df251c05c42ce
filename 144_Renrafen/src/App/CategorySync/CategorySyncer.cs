/*
 * Pulls a shop's category list from the Vdian service and saves it through the shop DAO as flat
 * shop sort records. A single instance and a single DefaultClient are built in the static
 * constructor. Instance hands out that object, and SyncCategories simply calls SyncShopCategories.
 * That method takes the shop's auth code from VDTokenGetter and runs the category request. It logs
 * a missing reply or an error reply that has a status; otherwise it maps each returned category to
 * a Sys_shopSort and saves the whole list under the shop id.
 */
namespace App.CategorySync
{
    using Renrafen.CommonUtil;
    using Renrafen.ToolBox.Common;
    using Renrafen.ToolBox.DbEntity;
    using static Renrafen.ToolBox.Tool.ToolServer;
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using VdianSdk;
    using VdianSdk.Request.Category;
    using App.ShopDao;

    internal class CategorySyncer
    {
        private static CategorySyncer instance;
        private IShopBaseDataDao shopDao;
        private static DefaultClient client;

        [MethodImpl(MethodImplOptions.NoInlining)]
        private CategorySyncer()
        {
            this.shopDao = null;
            this.shopDao = ObjectGetter.GetDao<IShopBaseDataDao>();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static CategorySyncer()
        {
            instance = new CategorySyncer();
            // The time token is computed once, at type initialization, so every request through
            // this shared client carries the same value.
            client = new DefaultClient(Resources2.StringTable.GetText2(38604), App.Endpoints.EndpointSelector.GetHostName(), App.Endpoints.EndpointSelector.GetHostPath(), BuildTimeToken());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CategorySyncer Instance()
        {
            return instance;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SyncCategories(Sys_shop shop)
        {
            this.SyncShopCategories(shop);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SyncShopCategories(Sys_shop shop)
        {
            VGetCategorysRequest request = new VGetCategorysRequest();
            request.ApiVersion = Resources2.StringTable.GetText2(38512);
            // This is string.Empty when the shop is missing or has another Sysid, and the request
            // is still sent with it.
            string authcode = Renrafen.ToolBox.Business.Service.ToolServer.VDian.VDTokenGetter.GetAuthcode(shop.Id);
            var response = client.Execute<VdianSdk.Response.Category.VGetCategorysResponse>(request, authcode);
            if (response != null)
            {
                if (response.IsError)
                {
                    // An error reply with no status is neither logged nor saved.
                    if (response.status != null)
                    {
                        Renrafen.CommonUtil.Log.WriteLog(Resources2.StringTable.GetText2(38998) + shop.Name + Resources2.StringTable.GetText2(1622) + shop.Username + Resources2.StringTable.GetText2(39012) + response.status.ErrCode + Resources2.StringTable.GetText2(1628) + response.status.ErrMsg);
                    }
                }
                else
                {
                    IList<Sys_shopSort> lss = new List<Sys_shopSort>();
                    Sys_shopSort sss = null;
                    // If Cates is null the list stays empty and is still handed to SaveShopSort.
                    if ((response != null) && ((response.Cates != null) && (response.Cates.Count >= 0)))
                    {
                        for (int i = 0; i < response.Cates.Count; i++)
                        {
                            // Categories are stored flat: empty Parent and Path, Sortlevels 1, and
                            // the CateId in both Apikey and Keyinshop, so three returned
                            // categories become three top-level rows.
                            sss = new Sys_shopSort();
                            sss.Apikey = response.Cates[i].CateId;
                            sss.Isdelete = 0;
                            sss.Isupload = 1;
                            sss.Keyinshop = response.Cates[i].CateId;
                            sss.Modifydate = new DateTime?(DateTime.Now);
                            sss.Parent = "";
                            sss.Path = "";
                            sss.Shopid = shop.Id;
                            sss.Sortlevels = 1;
                            sss.Sortname = response.Cates[i].CateName;
                            sss.Synchstate = 1;
                            sss.Uploadfailmsg = null;
                            lss.Add(sss);
                        }
                    }
                    this.shopDao.SaveShopSort(lss, shop.Id);
                }
            }
            else
            {
                Renrafen.CommonUtil.Log.WriteLog(Resources2.StringTable.GetText2(38998) + shop.Name + Resources2.StringTable.GetText2(1622) + shop.Username + Resources2.StringTable.GetText2(39044));
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string BuildTimeToken()
        {
            // Returns a string-table prefix followed by the minutes between TaobaoTime and a
            // DateTime parsed from TaobaoTime formatted with a string-table format plus a suffix;
            // the double is appended in the current culture, so 90.5 minutes becomes 90.5 under a
            // dot-decimal culture.
            string str = Resources2.StringTable.GetText2(30408);
            string dts = Taobao.TaobaoTime.ToString(Resources2.StringTable.GetText2(30444)) + Resources2.StringTable.GetText2(30468);
            DateTime dt = DateTime.Parse(dts);
            TimeSpan ts = Taobao.TaobaoTime.Subtract(dt);
            return (str + ts.TotalMinutes);
        }
    }
}
