/*
 * Reads and rewrites the Alibaba listing data for batches of items: their Sp_item rows, their
 * Sp_alibabaItem rows joined on Itemid, and their Sp_sellProperty rows. Each Save method takes
 * view entities and builds a comma-separated id list. It loads the matching rows with an "in
 * (...)" filter, changes fields and upserts each row by key, and reports failure as a false return
 * with an errorInfo message. Price edits rewrite the price tiers, shift the SKU prices held in
 * JSON text by one offset, and copy the first tier price to Sp_item. Stock edits update sell
 * properties and then rebuild the item's SKU JSON, total stock and price from them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Commom;
using Renrafen.Tool.ComModule.Batch.IDao;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Newtonsoft.Json;

namespace Renrafen.Tool.ComModule.Batch.Dao
{
    /// <summary>
    /// 是否发布阿里巴巴Dao类
    /// </summary>
    internal class IsAlibabaDao : CommonBaseDao, IIsAlibabaDao
    {
        #region 方法
        /// <summary>
        /// 表数据获取 - Sp_item
        /// </summary>
        /// <param name="itemIdList"></param>
        /// <returns></returns>
        public IList<Sp_item> GetSpItemList(IList<int> itemIdList)
        {
            // Null or empty input returns an empty list without using the session.
            IList<Sp_item> result = new List<Sp_item>();
            if (itemIdList == null || itemIdList.Count <= 0)
            {
                return result;
            }
            var ss = this.Session;
            string itemIDs = ValuesConnectUtil.ConnectValuesWithComma(itemIdList);
            // Sp_item rows are matched on Id. The Sp_alibabaItem and Sp_sellProperty queries in
            // this class match on Itemid instead.
            return ss.GetEntityListByWhere<Sp_item>(string.Format("Id in ({0})", itemIDs), null);
        }

        /// <summary>
        /// 表数据获取 - Sp_alibabaItem
        /// </summary>
        /// <param name="itemIdList"></param>
        /// <returns></returns>
        public IList<Sp_alibabaItem> GetSpAlibabaItemList(IList<int> itemIdList)
        {
            IList<Sp_alibabaItem> result = new List<Sp_alibabaItem>();
            if (itemIdList == null || itemIdList.Count <= 0)
            {
                return result;
            }
            var ss = this.Session;
            string itemIDs = ValuesConnectUtil.ConnectValuesWithComma(itemIdList);
            return ss.GetEntityListByWhere<Sp_alibabaItem>(string.Format("Itemid in ({0})", itemIDs), null);
        }

        /// <summary>
        /// 保存数据 是否支持混批
        /// </summary>
        /// <param name="sourceViewEntityList"></param>
        /// <param name="isSupport"></param>
        /// <param name="errorInfo"></param>
        /// <returns></returns>
        public bool SaveSupportResult(IList<BatchItemViewEntity> sourceViewEntityList, bool isSupport, out string errorInfo)
        {
            // errorInfo is cleared first, and in this method every false return comes with a
            // message.
            errorInfo = string.Empty;
            if (sourceViewEntityList == null || sourceViewEntityList.Count <= 0)
            {
                errorInfo = "保存数据出错，源商品列表为空。";
                return false;
            }
            string idStr = string.Empty;
            foreach (BatchItemViewEntity model in sourceViewEntityList)
            {
                // Ids of zero or less are left out. For items 3 and 7 the loop builds "3,7,", and
                // TrimEnd drops the final comma to give "3,7".
                if (model.ItemId > 0)
                {
                    idStr = idStr + model.ItemId.ToString() + ",";
                }
            }
            idStr = idStr.TrimEnd(',');
            IList<Sp_alibabaItem> sp_alibabaItemList = this.Session.GetEntityListByWhere<Sp_alibabaItem>(string.Format("Itemid in ({0})", idStr), null);
            if (sp_alibabaItemList != null && sp_alibabaItemList.Count > 0)
            {
                foreach (Sp_alibabaItem modItem in sp_alibabaItemList)
                {
                    // Every Sp_alibabaItem found gets the same flag and is upserted by key. Items
                    // with no such row are skipped, and the call still returns true if at least
                    // one row matched.
                    modItem.Issupportmix = isSupport;
                    this.Session.InsertOrUpdateByKey<Sp_alibabaItem>(modItem);
                }
                return true;
            }
            else
            {
                errorInfo = "未找到sp_alibabaItem表数据";
                return false;
            }
        }

        /// <summary>
        /// 保存数据 图片授权、价格授权
        /// </summary>
        /// <param name="sourceViewEntityList"></param>
        /// <param name="isPicAuthOffer"></param>
        /// <param name="isPriceAuthOffer"></param>
        /// <param name="errorInfo"></param>
        /// <returns></returns>
        public bool SaveAuthOfferResult(IList<BatchItemViewEntity> sourceViewEntityList, bool isPicAuthOffer, bool isPriceAuthOffer, out string errorInfo)
        {
            errorInfo = string.Empty;
            if (sourceViewEntityList == null || sourceViewEntityList.Count <= 0)
            {
                errorInfo = "保存数据出错，源商品列表为空。";
                return false;
            }
            string idStr = string.Empty;
            foreach (BatchItemViewEntity model in sourceViewEntityList)
            {
                if (model.ItemId > 0)
                {
                    idStr = idStr + model.ItemId.ToString() + ",";
                }
            }
            idStr = idStr.TrimEnd(',');
            IList<Sp_alibabaItem> sp_alibabaItemList = this.Session.GetEntityListByWhere<Sp_alibabaItem>(string.Format("Itemid in ({0})", idStr), null);
            if (sp_alibabaItemList != null && sp_alibabaItemList.Count > 0)
            {
                foreach (Sp_alibabaItem modItem in sp_alibabaItemList)
                {
                    // Both authorisation flags are overwritten together, so a caller that changes
                    // one must pass the current value of the other.
                    modItem.Ispicauthoffer = isPicAuthOffer;
                    modItem.Ispriceauthoffer = isPriceAuthOffer;
                    this.Session.InsertOrUpdateByKey<Sp_alibabaItem>(modItem);
                }
                return true;
            }
            else
            {
                errorInfo = "未找到sp_alibabaItem表数据";
                return false;
            }
        }

        /// <summary>
        /// Sp_sellProperty数据
        /// </summary>
        /// <param name="itemIdList"></param>
        /// <returns></returns>
        public IList<Sp_sellProperty> GetSp_sellPropertyList(IList<int> itemIdList)
        {
            IList<Sp_sellProperty> result = new List<Sp_sellProperty>();
            if (itemIdList == null || itemIdList.Count <= 0)
            {
                return result;
            }
            var ss = this.Session;
            string itemIDs = ValuesConnectUtil.ConnectValuesWithComma(itemIdList);
            // Matches on Itemid, so the result holds every sell-property row of each listed item.
            return ss.GetEntityListByWhere<Sp_sellProperty>(string.Format("Itemid in ({0})", itemIDs), null);
        }

        /// <summary>
        /// 保存数据 库存
        /// </summary>
        /// <param name="targetViewEntityList"></param>
        public bool SaveNumsResult(IList<AlibabaViewEntity> targetViewEntityList, out string errorInfo)
        {
            errorInfo = string.Empty;
            if (targetViewEntityList == null || targetViewEntityList.Count <= 0)
            {
                errorInfo = "保存数据出错，源商品列表为空。";
                return false;
            }
            // dicList maps a Sp_sellProperty id to its new stock text. It only gets entries whose
            // EditedValue differs from CurrentValue, and a repeated KeyId keeps the last edit.
            Dictionary<int, string> dicList = new Dictionary<int, string>();
            string idStr = string.Empty;
            foreach (AlibabaViewEntity viewEntity in targetViewEntityList)
            {
                if (viewEntity.NeedEditEntityList != null && viewEntity.NeedEditEntityList.Count > 0)
                {
                    foreach (NeedEditEntity editEntity in viewEntity.NeedEditEntityList)
                    {
                        // Every KeyId goes into the query list, changed or not, but only the
                        // changed ones are written later.
                        idStr = idStr + editEntity.KeyId.ToString() + ",";
                        if (editEntity.CurrentValue != editEntity.EditedValue)
                        {
                            dicList[editEntity.KeyId] = editEntity.EditedValue;
                        }
                    }
                }
            }
            idStr = idStr.TrimEnd(',');
            if (string.IsNullOrEmpty(idStr))
            {
                // No edit entities at all gives false, with errorInfo left empty.
                return false;
            }
            // Here KeyId is matched against the Sp_sellProperty id, not its Itemid.
            IList<Sp_sellProperty> sp_sellPropertyList = this.Session.GetEntityListByWhere<Sp_sellProperty>(string.Format("id in ({0})", idStr), null);
            if (sp_sellPropertyList != null && sp_sellPropertyList.Count > 0)
            {
               
                foreach (Sp_sellProperty modItem in sp_sellPropertyList)
                {
                    if (dicList.ContainsKey(modItem.Id))
                    {
                        // The stock text is converted with DataConvert.ToInt before saving.
                        modItem.Nums = CommonUtil.DataConvert.ToInt(dicList[modItem.Id]);
                        this.Session.InsertOrUpdateByKey<Sp_sellProperty>(modItem);
                        // The item's SKU JSON, total stock and price are rebuilt after each
                        // changed row, so an item with two changed rows is rebuilt twice.
                        UpdateAlibabaSkuArray(modItem.Itemid);
                    }
                }
                // True is returned once rows were found, even when none of them had a changed
                // value.
                return true;
            }
            else
            {
                errorInfo = "未找到Sp_sellProperty表数据";
                return false;
            }
        }

        /// <summary>
        /// 保存数据 价格
        /// </summary>
        /// <param name="targetViewEntityList"></param>
        public bool SavePriceResult(IList<AlibabaViewEntity> targetViewEntityList, out string errorInfo)
        {
            errorInfo = string.Empty;
            if (targetViewEntityList == null || targetViewEntityList.Count <= 0)
            {
                errorInfo = "保存数据出错，源商品列表为空。";
                return false;
            }
            // dicList maps an ItemId to its rebuilt price-range text, with tiers joined by a
            // backtick. Tiers "10~50" at 5.00 and "≥50" at 4.50 become "10:5.00`50:4.50".
            Dictionary<int, string> dicList = new Dictionary<int, string>();
            string idStr = string.Empty;
            foreach (AlibabaViewEntity viewEntity in targetViewEntityList)
            {
                string valueStr = string.Empty;
                if (viewEntity.ItemId > 0)
                {
                    idStr = idStr + viewEntity.ItemId.ToString() + ",";
                }
                if (viewEntity.NeedEditEntityList != null && viewEntity.NeedEditEntityList.Count > 0)
                {
                    foreach (NeedEditEntity editEntity in viewEntity.NeedEditEntityList)
                    {
                        // The tier's quantity is taken from ShowName before "~" or after "≥", e.g.
                        // "10~50" gives "10" and "≥50" gives "50". With neither sign it stays empty.
                        string shuliang= string.Empty;
                        if(editEntity.ShowName.IndexOf("~")>-1){
                            shuliang= editEntity.ShowName.Substring(0, editEntity.ShowName.IndexOf("~"));
                        }else if(editEntity.ShowName.IndexOf("≥")>-1){
                            shuliang= editEntity.ShowName.Substring(editEntity.ShowName.IndexOf("≥")+1);
                        }
                        valueStr = valueStr + shuliang + ":" + editEntity.EditedValue + "`";
                    }
                    valueStr = valueStr.TrimEnd('`');
                    // Only view entities with edits get an entry, so the Sp_alibabaItem rows of
                    // the others are left unchanged below.
                    dicList[viewEntity.ItemId] = valueStr;
                }
            }
            idStr = idStr.TrimEnd(',');
            IList<Sp_alibabaItem> sp_alibabaItemList = this.Session.GetEntityListByWhere<Sp_alibabaItem>(string.Format("Itemid in ({0})", idStr), null);
            if (sp_alibabaItemList != null && sp_alibabaItemList.Count > 0)
            {
                foreach (Sp_alibabaItem modItem in sp_alibabaItemList)
                {
                    if (dicList.ContainsKey(modItem.Itemid))
                    {
                        modItem.Priceranges = dicList[modItem.Itemid];
                        // The first tier's price is the reference. "10:5.00`50:4.50" gives
                        // "10:5.00", and the text after its colon gives 5.00.
                        string m01PriceStr = modItem.Priceranges.Split('`')[0];
                        m01PriceStr = m01PriceStr.Substring(m01PriceStr.IndexOf(":")+1);
                        decimal m01Price = CommonUtil.DataConvert.ToDecimal(m01PriceStr);
                        string skuStr = modItem.Skuarray;
                        if (!string.IsNullOrEmpty(skuStr))
                        {
                            bool isCompute = false;
                            decimal t1 = 0;
                            List<string> prices = new List<string>();
                            // Walks the SKU JSON text marker by marker on each "price":". The 9
                            // added below is the marker's length, so skuStr then starts at the
                            // price value.
                            while (skuStr.IndexOf("\"price\":\"") > -1)
                            {
                                skuStr = skuStr.Substring(skuStr.IndexOf("\"price\":\"") + 9);

                                string t1Str ="";
                                decimal t2 = 0;                               
                                if (skuStr.IndexOf("\"") > -1)
                                {
                                    t1Str = skuStr.Substring(0, skuStr.IndexOf("\""));
                                    t2 = CommonUtil.DataConvert.ToDecimal(t1Str);
                                    if (!isCompute)
                                    {
                                        // The offset comes from the first SKU price only. A first
                                        // tier of 5.00 and a first SKU price of 4.00 give t1 =
                                        // 1.00, which is later applied to every recorded price.
                                        t1 = m01Price - t2;
                                        isCompute = true;
                                    }
                                }
                                // Each price text is recorded. Afterwards every SKU with that
                                // price text, and matching retailPrice values, is shifted once,
                                // working from the original text.
                                prices.Add(t1Str);
                            }
                            // Shifting works on the stored Skuarray text, not on the shortened
                            // skuStr used for scanning.
                            modItem.Skuarray = ShiftSkuPrices(modItem.Skuarray, prices, t1);
                        }
                        decimal alibabaPirce = 0;                      
                        this.Session.InsertOrUpdateByKey<Sp_alibabaItem>(modItem);

                        // The first tier price is read again from Priceranges and copied to
                        // Sp_item.Price. "10:5.00`50:4.50" gives 5.00, and a first tier without a
                        // colon leaves 0.
                        string s1 = modItem.Priceranges;
                        string[] s2 = s1.Split('`');
                        if (s2 != null && s2.Length > 0)
                        {
                            string s3 = s2[0];
                            string[] s4 = s3.Split(':');
                            if (s4 != null && s4.Length > 1)
                            {
                                alibabaPirce = CommonUtil.DataConvert.ToDecimal(s4[1]);
                            }
                        }
                        // Sp_item is updated only when a row with this key exists.
                        Sp_item item = this.Session.GetEntityByKey<Sp_item>(modItem.Itemid);
                        if (item != null)
                        {
                            item.Price = alibabaPirce;
                            this.Session.InsertOrUpdateByKey<Sp_item>(item);
                        }
                    }

                }

                return true;
            }
            else
            {
                errorInfo = "未找到sp_alibabaItem表数据";
                return false;
            }
        }

        #endregion
        #region 私有方法
        /// <summary>
        /// Copies sku, replacing the value after each "price":" or "retailPrice":" marker with that
        /// value plus offset when its text is in prices; other values are kept. With prices
        /// ["4.00"] and offset 1.00, {"price":"4.00","retailPrice":"4.00"} becomes
        /// {"price":"5.00","retailPrice":"5.00"}, while a retailPrice of "6.00" stays as it is.
        /// </summary>
        private static string ShiftSkuPrices(string sku, IList<string> prices, decimal offset)
        {
            StringBuilder sb = new StringBuilder();
            int pos = 0;
            while (pos < sku.Length)
            {
                int p1 = sku.IndexOf("\"price\":\"", pos);
                int p2 = sku.IndexOf("\"retailPrice\":\"", pos);
                if (p1 < 0 && p2 < 0)
                {
                    break;
                }
                // Whichever marker comes first is handled next, so values are rewritten in text
                // order. 9 and 15 are the lengths of the two markers.
                int vStart = (p1 > -1 && (p2 < 0 || p1 < p2)) ? p1 + 9 : p2 + 15;
                int vEnd = sku.IndexOf("\"", vStart);
                if (vEnd < 0)
                {
                    // A value with no closing quote ends the scan, and the rest is copied
                    // unchanged.
                    break;
                }
                string v = sku.Substring(vStart, vEnd - vStart);
                sb.Append(sku, pos, vStart - pos);
                sb.Append(prices.Contains(v) ? (CommonUtil.DataConvert.ToDecimal(v) + offset).ToString() : v);
                // pos stops at the closing quote, so that quote is copied with the next chunk.
                pos = vEnd;
            }
            // Text after the last handled value is appended as it is.
            sb.Append(sku.Substring(pos));
            return sb.ToString();
        }

        /// <summary>
        /// Rebuilds one item's listing from all its Sp_sellProperty rows: the SKU JSON and total
        /// stock on the Sp_alibabaItem row, and the stock and price on Sp_item.
        /// </summary>
        private void UpdateAlibabaSkuArray(int itemId)
        {
            IList<Sp_sellProperty> sp_sellPropertyList = this.Session.GetEntityListByWhere<Sp_sellProperty>("itemId={0}", itemId);
            List<AlibabaSku> alibabaSkuList = new List<AlibabaSku>();
            int nums = 0;
            decimal price=0;
            foreach (Sp_sellProperty model in sp_sellPropertyList)
            {
                AlibabaSku sku = new AlibabaSku();
                Dictionary<string, string> specAttributes = new Dictionary<string, string>();
                // Sellproinfos holds '|'-separated parts. Each part drops its text up to the first
                // ':', and the rest splits on ':' into name and value, so "a:Color:Red" gives
                // Color = Red. Parts with fewer pieces are skipped, and a repeated name keeps the
                // last value.
                string[] infos = model.Sellproinfos.Split('|');
                foreach (string infosStr in infos)
                {
                    string v1=string.Empty;
                    v1=infosStr.Substring(infosStr.IndexOf(':') + 1);
                    string[] v =v1.Split(':');
                    if (v != null && v.Length > 1)
                    {
                        specAttributes[v[0]] = v[1];
                    }
                }
                sku.specAttributes = specAttributes;
                sku.price = CommonUtil.DataConvert.ToString(model.Price);
                sku.retailPrice = CommonUtil.DataConvert.ToString(model.Saleprice);
                sku.amountOnSale = CommonUtil.DataConvert.ToString(model.Nums);
                alibabaSkuList.Add(sku);
                nums += model.Nums;
                // price tracks the lowest row price, with 0 treated as unset. Rows priced 5 and
                // then 3 give 3.
                if (price == 0)
                {
                    price = model.Price;
                }
                else if (model.Price < price)
                {
                    price = model.Price;
                }
            }
            Sp_alibabaItem model2 = this.Session.GetFristEntityByWhere<Sp_alibabaItem>("Itemid={0}", itemId);
            // Amountonsale becomes the sum of Nums over all rows; 4 and 6 give 10.
            model2.Amountonsale = nums;            
            model2.Skuarray = JsonConvert.SerializeObject(alibabaSkuList);
            this.Session.InsertOrUpdateByKey<Sp_alibabaItem>(model2);
            // With no rows, or a 0 result, the price falls back to the first tier in Priceranges;
            // "10:5.00`50:4.50" gives 5.00.
            if (price == 0)
            {
                string pirceRanges = model2.Priceranges;
                string[] infos = pirceRanges.Split('`');
                if (infos != null && infos.Length > 0)
                {
                    string s3 = infos[0];
                    string[] s4 = s3.Split(':');
                    if (s4 != null && s4.Length > 1)
                    {
                        price = CommonUtil.DataConvert.ToDecimal(s4[1]);
                    }
                }
            }
            
            // Sp_item gets the same stock and price, but only when its row exists.
            Sp_item model3 = this.Session.GetEntityByKey<Sp_item>(itemId);
            if (model3 != null)
            {
                model3.Price = price;
                model3.Nums = nums;
                this.Session.InsertOrUpdateByKey<Sp_item>(model3);
            }
        }
        #endregion
    }
}
