/*
 * Pushes an item's prices and stock counts to Paipai, with one stock entry per request.
 * HandleSellProperty flattens the stored data into comma-separated strings: one per sell property,
 * or a single price-and-count string for an item that has none. UpdatePrice turns each string into
 * a stock DTO that carries the seller number, taken from the shop's user name, and the item's
 * online key. Upload sends those DTOs in order and stops at the first failure. The shop record is
 * read once in Upload for the final message and again for every DTO in UpdatePrice.
 */
using System;
using System.Collections.Generic;
using Renrafen.Tool.ComModule.Upload.IService;
using Renrafen.Tool.ComModule.Upload.IDao;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Main;
using static Renrafen.ToolBox.Tool.ToolServer;

namespace Renrafen.Tool.ComModule.Upload.Service
{
    class UpdatePricePaipaiService : PaipaiService, IUploadBaseService
    {
        private ISpItemDao _spItemDao;
        private ISpSellPropertyDao _spSellPropertyDao;
        private IUpdatePricePaipaiDao _updatePricePaiPaiDao;
        #region Constructor

        public UpdatePricePaipaiService(ISpItemDao spItemDao, ISpSellPropertyDao spSellPropertyDao, IUpdatePricePaipaiDao updatePricePaipaiDao)
        {
            this._spItemDao = spItemDao;
            this._spSellPropertyDao = spSellPropertyDao;
            this._updatePricePaiPaiDao = updatePricePaipaiDao;

            // Both read DAOs are registered with the base class; the price DAO that calls Paipai
            // is not.
            base.RegisterDao(this._spItemDao);
            base.RegisterDao(this._spSellPropertyDao);
        }

        #endregion

        #region IUploadBaseService Members
        public UploadMessage Upload(Sp_uploadTaskDetail uploadTaskDetail)
        {

            Open.Paipai.Response.UploadEditItemStockResponse response = null;

            IList<Open.Paipai.Request.EditItemStockDTO> requests = new List<Open.Paipai.Request.EditItemStockDTO>();
            if (uploadTaskDetail == null || uploadTaskDetail.Uploadentityid <= 0)
            {
                return new UploadMessage(false, "参数错误");
            }

            var shop = ToolBox.Tool.ToolServer.ShopData.GetShopById(uploadTaskDetail.Shopid);

            var item = _spItemDao.Get(uploadTaskDetail.Uploadentityid);

            requests = UpdatePrice(item);

            // Requests are sent one by one; the first exception or failed response stops the loop
            // and later requests are never sent.
            foreach (var request in requests)
            {
                try
                {
                    var paipaiUpdatePriceRequest = new Open.Paipai.Request.UploadEditItemStockRequest(request);
                    response = this._updatePricePaiPaiDao.UpdateItemPrice(paipaiUpdatePriceRequest, item.Shopid);
                    if (response == null || response.IsError)
                    {
                        break;
                    }
                }
                catch (Exception ex)
                {
                    return this.GetUploadMessage(ex);
                }
                
            }
            // The failed response, or else the last one, is reported; when there were no requests,
            // response is still null.
            return this.GetUploadMessage(response, shop);
        }

        /// <summary>
        /// Builds one stock DTO per string from HandleSellProperty, in the same order. A two-field
        /// string such as "1234,5" gives price 1234 and count 5 with no stock attribute. A
        /// five-field string such as "1234,5,c:d,B1,r" also sets attribute "c:d" and remark "B1",
        /// which is the fourth field; the fifth field is not read.
        /// </summary>
        private IList<Open.Paipai.Request.EditItemStockDTO> UpdatePrice(Sp_item spItem)
        {
            var requests = new List<Open.Paipai.Request.EditItemStockDTO>();
            var strs = this.HandleSellProperty(spItem);
            foreach (var str in strs)
            {
                var request = new Open.Paipai.Request.EditItemStockDTO();
                var shop = ToolBox.Tool.ToolServer.ShopData.GetShopById(spItem.Shopid);
                request.SellerUin = DataConvert.ToLong(shop.Username);
                var itemCode = spItem.Onlinekey;
                if (!string.IsNullOrEmpty(itemCode))
                {
                    request.ItemCode = itemCode;
                }
                var datas = str.Split(',');
                // More than two fields only comes from the sell-property branch, which always
                // emits five, so index 3 exists.
                if (datas.Length > 2)
                {
                    request.StockAttr = datas[2];
                    request.StockRemark = datas[3];
                }
                request.StockPrice = DataConvert.ToInt(datas[0]);
                request.StockCount = DataConvert.ToInt(datas[1]);
                requests.Add(request);
            }
            return requests;
        }
        #region proeprty handle

        /// <summary>
        /// Returns one string per sell property in the form price*100,count,attributes,code,remark.
        /// When the item has no sell properties, it returns the single string price*100,count taken
        /// from the item itself.
        /// </summary>
        private IList<string> HandleSellProperty(Sp_item spItem)
        {
            IList<string> results = new List<string>();
            IList<Sp_sellProperty> spSellProperties = this._spSellPropertyDao.GetListByItemId(spItem.Id);
            string result = "";
            if (spSellProperties.Count > 0)
            {
                for (int i = 0; i < spSellProperties.Count; i++)
                {
                    string str = spSellProperties[i].Sellproinfos;
                    var proInfo = spSellProperties[i].Nums.ToString();
                    string barCode = spSellProperties[i].Code;
                    string remark = spSellProperties[i].Remark;
                    string properties = "";
                    if (!string.IsNullOrEmpty(str))
                    {
                        foreach (string item in str.Split('|'))
                        {
                            // Each '|' segment must have at least four ':' parts, and the third
                            // and fourth are kept as "name:value": "a:b:c:d|e:f:g:h" becomes
                            // "c:d|g:h". Shorter segments are dropped.
                            string[] strs = item.Split(':');
                            if (strs.Length >= 4)
                            {
                                properties += strs[2] + ":" + strs[3] + "|";
                            }
                        }
                        // Removes the trailing '|' left after the last kept segment.
                        properties = properties.Trim(new char[] { '|' });
                    }
                    // Price is scaled by 100 before conversion, so 12.34 becomes 1234.
                    result = DataConvert.ToInt(spSellProperties[i].Price * 100) + "," + proInfo + "," + properties + "," + barCode + "," + remark;
                    results.Add(result);
                }
            }
            else
            {
                result = DataConvert.ToInt(spItem.Price * 100).ToString() + "," + spItem.Nums;
                results.Add(result);
            }
            return results;
        }
        #endregion


        public bool IfNeedAlertMovePhoto()
        {
            return false;
        }

        #endregion
    }
}
