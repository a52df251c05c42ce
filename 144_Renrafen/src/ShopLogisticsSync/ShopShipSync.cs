/*
 * Fetches a shop's shipping cost templates from the remote API page by page and saves them as
 * Sys_shopShip rows through the shop data DAO. SyncShop only forwards the shop's Id to
 * SyncShippingTemplates.
 */
using Renrafen.ToolBox.DbEntity;
using System;
using System.Collections.Generic;

namespace ShopLogisticsSync
{
    internal class ShopShipSync
    {
        /// <summary>
        /// Created when the type loads, and the private constructor resolves the DAO once, so every
        /// GetInstance caller shares it.
        /// </summary>
        private static ShopShipSync _instance = new ShopShipSync();

        private App.ShopDao.IShopBaseDataDao _shopSystemDao;

        private ShopShipSync()
        {
            this._shopSystemDao = Renrafen.ToolBox.Common.ObjectGetter.GetDao<App.ShopDao.IShopBaseDataDao>();
        }

        public static ShopShipSync GetInstance()
        {
            return _instance;
        }

        public void SyncShop(Renrafen.ToolBox.DbEntity.Sys_shop o)
        {
            var shopId = o.Id;

            SyncShippingTemplates(shopId);
        }

        /// <summary>
        /// 更新拼多多店铺运费模板
        /// </summary>
        public void SyncShippingTemplates(int shopId)
        {
            IList<Renrafen.ToolBox.DbEntity.Sys_shopShip> list = new List<Renrafen.ToolBox.DbEntity.Sys_shopShip>();
            Renrafen.ToolBox.DbEntity.Sys_shopShip info = null;
            PDDZHULISDK.Request.pddLogisticsTemplateGetRequest request = new PDDZHULISDK.Request.pddLogisticsTemplateGetRequest();
            request.page = 1;
            request.page_size = 20;

            PDDZHULISDK.Response.pddLogisticsTemplateGetResponse result = null;

            // Each pass asks for a page of 20 and stops when a response or its list is missing or
            // a page holds fewer than 20; for example, 45 templates come as 20, 20 and 5, and the
            // loop ends after the third page.
            do
            {
                result = Renrafen.ToolBox.Tool.ToolServer.PDDItem.GetPddTemplate(request, shopId);

                if (result == null || result.UploadResult == null || result.UploadResult.costTemplateList == null)
                {
                    break;
                }

                request.page += 1;

                foreach (var item in result.UploadResult.costTemplateList)
                {
                    info = new Renrafen.ToolBox.DbEntity.Sys_shopShip();
                    info.Name = item.costTemplateName;
                    info.Shopid = shopId;
                    info.Keys = item.costTemplateId.ToString();
                    info.Synchstate = 1;
                    info.Modifydate = DateTime.Now;
                    list.Add(info);
                }
            } while (result != null && result.UploadResult != null && result.UploadResult.costTemplateList != null && result.UploadResult.costTemplateList.Count >= request.page_size);

            // If nothing came back, SaveShopShip is not called, including when the first request
            // fails.
            if (list != null && list.Count > 0)
            {
                _shopSystemDao.SaveShopShip(list, shopId);
            }
        }
    }
}
