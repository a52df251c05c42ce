/*
 * Updates an item's price and stock on Taobao through a single item-update request. Upload loads
 * the item and its sell properties and picks one of two builders. UpdatePrice sets only the
 * item-level id, price and count, while UpdateSKUPrice also fills parallel comma-separated SKU
 * lists from each sell property. GetPropertiesBySellProInfos turns a property's value ids into
 * value text, using a dictionary shared across one item's properties so that each id is looked up
 * once. Any exception from these steps, including incomplete base data, is reported through
 * GetUploadMessage(ex).
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.Tool.ComModule.Upload.IService;
using Renrafen.Tool.ComModule.Upload.IDao;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.DbEntity;
using Renrafen.CommonUtil;
using Top.Api.Request;
using Top.Api.Response;
using System.Text.RegularExpressions;
using static Renrafen.ToolBox.Tool.ToolServer;

namespace Renrafen.Tool.ComModule.Upload.Service
{
    class UpdatePriceTaobaoService : TaobaoService, IUploadBaseService
    {
        
        private IUpdatePriceTaobaoDao _updatePriceTaobaoDao;
        private ISpItemDao _spItemDao;
        public ISpSellPropertyDao _spSellPropertyDao;
        #region Constructor

        public UpdatePriceTaobaoService(IUpdatePriceTaobaoDao updatePriceTaobaoDao, ISpItemDao spItemDao,ISpSellPropertyDao spSellPropertyDao)
        {
            this._updatePriceTaobaoDao = updatePriceTaobaoDao;
            this._spItemDao = spItemDao;
            this._spSellPropertyDao = spSellPropertyDao;
            // Both read DAOs go to the base class; the DAO that calls Taobao does not.
            base.RegisterDao(this._spItemDao);
            base.RegisterDao(this._spSellPropertyDao);
        }

        #endregion

        #region 父类方法
        public UploadMessage Upload(Sp_uploadTaskDetail uploadTaskDetail)
        {
            UploadMessage message=null;
            if(uploadTaskDetail==null||uploadTaskDetail.Uploadentityid<=0)
            {
                return new UploadMessage(false,"参数错误");
            }

            try
            {
                // A missing item makes the property lookup below throw, and the catch reports it
                // as a failure message.
                var item = _spItemDao.Get(uploadTaskDetail.Uploadentityid);

                var proerties = _spSellPropertyDao.GetListByItemId(item.Id);

                var request = new Top.Api.Request.ItemUpdateRequest();

                // A null or empty property list takes the plain-price path; any property switches
                // to the SKU path, which reads the list again itself.
                if (proerties == null || proerties.Count == 0)
                {
                    message = UpdatePrice(item, request);//没有销售属性的情况下
                }
                else
                {
                    message = UpdateSKUPrice(item, request);//有销售属性的情况下
                }
            }
            catch (Exception ex)
            {
                return this.GetUploadMessage(ex);
            }
            
            return message;
        }

        #endregion


        #region 私有方法



        /// <summary>
        /// 没有销售属性的情况下
        /// </summary>
        /// <param name="spItem"></param>
        /// <returns></returns>
        private UploadMessage UpdatePrice(Sp_item spItem, ItemUpdateRequest request)
        {
            ItemUpdateResponse response = null;
            request.NumIid = DataConvert.ToLong(spItem.Onlinekey);
            // decimal.Round rounds to two places using banker's rounding, so 12.345 is sent as
            // 12.34 and 12.355 as 12.36.
            request.Price = decimal.Round(spItem.Price, 2).ToString();
            request.Num = DataConvert.ToLong(spItem.Nums);
            response = _updatePriceTaobaoDao.UpdateItemPrice(request, spItem.Shopid);
            return GetUploadMessage(response);
            
        }
        /// <summary>
        /// 有销售属性的情况下
        /// </summary>
        /// <param name="spItem"></param>
        /// <returns></returns>
        private UploadMessage UpdateSKUPrice(Sp_item spItem, ItemUpdateRequest request)
        {
            ItemUpdateResponse response = null;
            // The four lists stay index-aligned: entry i of each list belongs to the i-th sell
            // property.
            List<string> propertyList = new List<string>();
            List<string> priceList = new List<string>();
            List<string> numList = new List<string>();
            List<string> outerIdList = new List<string>();
            var spSellPropertys = _spSellPropertyDao.GetListByItemId(spItem.Id);

            if(spSellPropertys!=null)
            {
                string valueStr = string.Empty;
                Dictionary<string, string> dicProValueIdAndValue = new Dictionary<string, string>();
                foreach (var spSellProperty in spSellPropertys)
                {
                    propertyList.Add(GetPropertiesBySellProInfos(spSellProperty.Sellproinfos, ref dicProValueIdAndValue));
                    numList.Add(spSellProperty.Nums.ToString());
                    priceList.Add(decimal.Round(spSellProperty.Price, 2).ToString());
                    // A null code becomes an empty string so that the outer-id list keeps one slot
                    // per property.
                    outerIdList.Add(spSellProperty.Code ==null?string.Empty:spSellProperty.Code);
                }
                // Each list is joined with ',', so three properties give three comma-separated
                // values per field; the property values inside one entry are themselves joined
                // with ';'.
                request.SkuProperties = string.Join(",", propertyList.ToArray());
                request.SkuPrices = string.Join(",", priceList.ToArray());
                request.SkuQuantities = string.Join(",", numList.ToArray());
                request.SkuOuterIds = string.Join(",", outerIdList.ToArray());
            }
            // Item-level id, count and price are sent alongside the SKU lists.
            request.NumIid = DataConvert.ToLong(spItem.Onlinekey);
            request.Num = DataConvert.ToLong(spItem.Nums);
            request.Price = decimal.Round(spItem.Price, 2).ToString();
            response = _updatePriceTaobaoDao.UpdateItemPrice(request, spItem.Shopid);
            return GetUploadMessage(response);
            
        }

        /// <summary>
        /// Returns the value text for every value id in the string, joined with ';', or an empty
        /// string for null or empty input.
        /// </summary>
        private string GetPropertiesBySellProInfos(string sellProInfos,ref Dictionary<string, string> dicProValueIdAndValue)
        {
            string ret = string.Empty;
            if (string.IsNullOrEmpty(sellProInfos))
            {
                return ret;
            }
            List<string> allList = new List<string>();
            string valueStr = string.Empty;
            string substr = string.Empty;
            Sys_sysPropertyValue sysPropertyValue = null;
            
            //|119438014:563568;|118048923:32655
            string pattern = @"\|\d*:(?<proValueId>\d*)";
            Regex regex = new Regex(pattern, RegexOptions.IgnoreCase);
            // A '|' is prepended so the first pair also matches. For "1:2|3:4" the pattern
            // captures 2 and 4, and the digits before each ':' are ignored.
            MatchCollection mc = Regex.Matches("|" + sellProInfos, pattern, RegexOptions.IgnoreCase);
            foreach (Match temp in mc)
            {
                if (temp.Success && temp.Groups["proValueId"].Success)
                {
                    substr = temp.Groups["proValueId"].Value;
                    //先从缓存里面取 如果有则不用从数据库中取了。没有则取出来计入缓存
                    if(dicProValueIdAndValue.ContainsKey(substr))
                    {
                        valueStr = dicProValueIdAndValue[substr];
                    }
                    else
                    {
                        sysPropertyValue = ToolBox.Tool.ToolServer.ProductData.GetPropertyValueById(DataConvert.ToInt(substr));
                        if (sysPropertyValue != null)
                        {
                            valueStr = sysPropertyValue.Value;
                            dicProValueIdAndValue[substr] = valueStr;
                        }
                        else
                        {
                            // An unknown value id aborts the whole update, and Upload turns the
                            // exception into a failure message.
                            throw new Exception("该类目的基础数据不完整");
                        }
                        
                    }
                    allList.Add(valueStr);
                }
                
            }
            return string.Join(";", allList.ToArray());
        }
     
        public bool IfNeedAlertMovePhoto()
        {
            return false;
        }

        #endregion
    }
}
