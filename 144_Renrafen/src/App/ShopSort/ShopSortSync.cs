/*
 * Fetches one shop's category list from the open API and saves it as local shop sort records. The
 * shop's stored auth code is decrypted into the password, and its numeric username serves as both
 * shop and cooperator id. If any step fails, nothing is saved and at most a log line is written: a
 * null shop, empty password, null or error response, or empty list. Otherwise the remaining
 * categories are mapped to records and passed to the DAO in one batch.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QQBuySdk.Domain;
using QQBuySdk.Request;
using QQBuySdk.Response;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.CommonUtil;


namespace App.ShopSort
{
    /// <summary>
    /// Singleton created when the type is first used; its constructor resolves the DAO once, and
    /// every sync shares it.
    /// </summary>
    class ShopSortSync
    {
        private App.ShopDao.IShopBaseDataDao shopDao = null;

        /// <summary>
        /// 无参构造函数
        /// </summary>
        private ShopSortSync()
        {
            shopDao = Renrafen.ToolBox.Common.ObjectGetter.GetDao<App.ShopDao.IShopBaseDataDao>();
        }

        //单例  
        private static ShopSortSync instance = new ShopSortSync();

        /// <summary>
        /// 获取单例对象
        /// </summary>
        /// <returns></returns>
        public static ShopSortSync GetInstance()
        {
            return instance;
        }


        public void SyncShop(Sys_shop shop)
        {
            SyncShopSorts(shop);

        }


        /// <summary>
        /// 同步分类
        /// </summary>
        /// <param name="shop"></param>
        public void SyncShopSorts(Sys_shop shop)
        {
            if (shop == null)
                return;

            string pwd = RijndaelCrypt.DecryptTo(shop.Authcode);
            if (string.IsNullOrEmpty(pwd))
                return;

            // For example, username "12345" gives 12345, which is sent as both ShopId and
            // CooperatorId.
            long qqnumber = DataConvert.ToLong(shop.Username);
                
            //获取QQ510的分类列表
            GetShopCategoryRequest qcr = new GetShopCategoryRequest();
            qcr.ShopId = qqnumber;
            qcr.CooperatorId = qqnumber;
            var api = App.OpenApi.OpenApiClientHolder.GetOpenApiOauth();
            GetShopCategoryResponse qcrp = api.Execute(qcr, qqnumber, pwd);
            if (qcrp == null || qcrp.IsError)
            {
                if (qcrp == null)
                {
                    Log.WriteLog("[SyncShopCategory] " + shop.Name + "(" + shop.Username + ")获取当前店铺所有分类对象为空");
                }
                else
                {
                    Log.WriteLog("[SyncShopCategory] " + shop.Name + "(" + shop.Username + ")同步QQ当前店铺所有分类接口错误；状态码：" + qcrp.ErrorCode + "；详情：" + qcrp.ErrorMessage);
                }
                return;
            }

            List<ShopCategory> scate = qcrp.CategoryList;
            // Returning here means SaveShopSort is not called, so nothing is written for this
            // shop.
            if (scate == null || scate.Count <= 0)
            {
                return;
            }

            List<Sys_shopSort> scats = new List<Sys_shopSort>();
            Sys_shopSort scat = null;
            ShopCategory qcate = null;
            for (int i = 0; i < scate.Count; i++)
            {
                qcate = scate[i];
                // The check below drops negative ids as well as zero.
                long catid = qcate.CategoryId;

                //过滤掉分类为0的分类
                if (catid <= 0)
                    continue;

                //它的父分类ID为0,就代表着它是一个 "顶级分类"
                scat = new Sys_shopSort();
                scat.Apikey = catid.ToString();
                scat.Isdelete = 0;
                scat.Isupload = 1;
                scat.Keyinshop = catid.ToString();
                scat.Modifydate = DateTime.Now;
                scat.Parent = "";//QQ510的分类无父名称，该字段在系统中没作用
                // Hierarchy rests on this field alone, since Sortlevels is fixed at 1 for every
                // record.
                scat.Parentid = DataConvert.ToInt(qcate.PcategoryId);
                scat.Path = "";//QQ510的分类无此属性
                scat.Shopid = shop.Id;//设置平台的商铺id
                scat.Sortlevels = 1;
                scat.Sortname = qcate.CategoryName;
                scat.Synchstate = 1;
                scat.Uploadfailmsg = null;

                scats.Add(scat);
            }
            // The list may be empty if every category was filtered out.
            shopDao.SaveShopSort(scats, shop.Id);
        }
    }
}
