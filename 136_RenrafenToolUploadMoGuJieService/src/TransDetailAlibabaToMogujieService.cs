/*
 * Converts one stored item, with its properties, SKUs, description and pictures, into records for
 * a target shop and saves them through the transfer service. TransDetail is the entry point. It
 * sets the shop id, then maps the base item, the ordinary and sale properties, the description
 * (splitting tall images) and the picture list. It then builds the SKU combinations, hands
 * everything to Save in one view object, and adds SKU pictures to the saved item. Category mapping
 * comes from the item's transfer record: property names are matched between the source and target
 * category tables with DataTable.Select expressions, which two helpers escape. The shop id is kept
 * in a field between the helper calls, so TransDetail sets it before any helper runs. Price
 * adjustment from user config is applied to both item and SKU prices.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Renrafen.CommonUtil;
using System.Data;
using System.Web;

using Renrafen.Tool.UploadMoGuJie.IService;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.UploadMoGuJie.ViewEntity;
using Renrafen.Tool.UploadMoGuJie.DbEntity;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.DbEntity;
using Renrafen.Tool.UploadMoGuJie.Common;
using Renrafen.Tool.ComModule.Commom;
using HtmlAgilityPack;
using System.Text.RegularExpressions;

namespace Renrafen.Tool.UploadMoGuJie.Service
{
    /// <summary>
    /// 1688转蘑菇街
    /// </summary>
    public class TransDetailAlibabaToMogujieService : IMogujieTransDetailService
    {
        /// <summary>
        /// Shop id of the current TransDetail call. It is set at the start of that call and stamped
        /// on every item, property and SKU record built afterwards.
        /// </summary>
        private int _shopId;
        /// <summary>
        /// System id written into Sysid of every record this class builds.
        /// </summary>
        int _sysId = 20;

        private ITransToMogujieService _transToMogujieService = null;
        /// <summary>
        /// Transfer service, resolved through ObjectGetter on first use and cached in the field
        /// above. It supplies the stored item data and performs Save, the content update and the
        /// picture insert.
        /// </summary>
        private ITransToMogujieService TransToMogujieService
        {
            get
            {
                if (_transToMogujieService == null)
                {
                    _transToMogujieService = ObjectGetter.GetService<ITransToMogujieService>();
                }
                return _transToMogujieService;
            }
        }

        private IItemMogujieService _itemMogujieService = null;
        /// <summary>
        /// Resolved lazily through ObjectGetter and cached, the same way as the transfer service.
        /// </summary>
        private IItemMogujieService ItemMogujieService
        {
            get
            {
                if (_itemMogujieService == null)
                {
                    _itemMogujieService = ObjectGetter.GetService<IItemMogujieService>();
                }
                return _itemMogujieService;
            }
        }
        /// <summary>
        /// 处理商品
        /// </summary>
        /// <returns></returns>
        public bool TransDetail(Sp_item spItem, int shopId)
        {
            bool result = false;

            try
            {
                // Must be set before any Trans* helper runs, since they all copy it into the
                // records they build.
                _shopId = shopId;
                Sp_item saveSpItem = TransSpItem(spItem);
                IList<Sp_property> spProList = TransSpProperty(spItem.Id);
                //商品内容数据及图片数据
                IList<string> contentPicList = new List<string>();
                // This call also rewrites and stores the description. The returned paths are read
                // from the final content, so split pieces of tall images appear instead of the
                // originals.
                Sp_itemContent spItemContent = TransSpItemContent(spItem, out contentPicList);
                // An item without a description gets an empty one, so that it is still saved.
                if (spItemContent == null)
                {
                    spItemContent = new Sp_itemContent();
                    spItemContent.Content = string.Empty;
                    spItemContent.Modifydate = DateTime.Now;
                }
                //商品图片
                IList<Sp_pictures> saveSpPictureList = TransSppictures(spItem, contentPicList);
                //商品sku
                decimal lowerPrice = 0;
                int num = 0;
                IList<Sp_sellProperty> saveSpSellProList = TransSellProperty(spItem.Id, spProList, saveSpItem, out lowerPrice, out num);
                // SKU results override the item only when positive; otherwise the item keeps the
                // price set in TransSpItem. Example: matched SKUs at 59 and 49 with stock 3 and 7
                // give an item price of 49 and Nums 10.
                if (lowerPrice > 0)
                {
                    saveSpItem.Price = lowerPrice;
                }
                if (num > 0)
                {
                    saveSpItem.Nums = num;
                }
                TransDetailViewInfo viewInfo = new TransDetailViewInfo();
                viewInfo.SpItem = saveSpItem;
                viewInfo.SpPicList = saveSpPictureList;
                viewInfo.SpSellProList = saveSpSellProList;
                viewInfo.SpPropertyList = spProList;
                viewInfo.ItemContent = spItemContent;
                // Save persists all parts together and returns the new item id. UpdatePicture
                // below runs with that id even when it is not positive.
                int newItemId = TransToMogujieService.Save(viewInfo);
                // SKU pictures are added only after saving, because they are read back by the new
                // item id.
                UpdatePicture(newItemId);
                result = newItemId > 0;
            }
            catch (Exception e)
            {
                result = false;
                Log.WriteLog(e);
            }
            return result;
        }
        /// <summary>
        /// 转换基础信息
        /// </summary>
        /// <param name="spItem"></param>
        /// <returns></returns>
        private Sp_item TransSpItem(Sp_item spItem)
        {
            //是否自动补全商家编码
            bool IsFillCode = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "MGJDataHandSet", "IsFillCode", "false"));
            //是否自动调价
            bool IsPrice = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "MGJDataHandSet", "IsPrice", "false"));
            Sp_item saveSpItem = new Sp_item();
            saveSpItem = spItem;
            saveSpItem.Sysid = _sysId;
            saveSpItem.Shopid = _shopId;
            // Kcitemid keeps the id of the source item.
            saveSpItem.Kcitemid = spItem.Id;
            int IsShelf = DataConvert.ToInt(ToolServer.ConfigData.GetUserConfig("AppConfig", "MGJDataHandSet", "IsShelf", "0"));
            // Shelf state and stock-deduction mode are taken straight from config. The mode is
            // stored as its number in text form, e.g. 0 becomes "0".
            saveSpItem.State = IsShelf;//架上架下
            int CutInvWay = DataConvert.ToInt(ToolServer.ConfigData.GetUserConfig("AppConfig", "MGJDataHandSet", "CutInvWay", "0"));
            saveSpItem.Selltype = DataConvert.ToString(CutInvWay);//扣库存方式
            saveSpItem.Selltypename = string.Empty;
            // Kcitemname takes the selling point when one exists, otherwise the name. SellPoint
            // itself is then cleared, so it is not carried over.
            saveSpItem.Kcitemname = saveSpItem.Name;
            if (!string.IsNullOrEmpty(saveSpItem.SellPoint)) saveSpItem.Kcitemname = saveSpItem.SellPoint;
            saveSpItem.SellPoint = string.Empty;
            // With IsFillCode the online key becomes the code; otherwise the code is emptied.
            if (IsFillCode)
            {
                saveSpItem.Code = saveSpItem.Onlinekey;
            }
            else
            {
                saveSpItem.Code = string.Empty;
            }
            // Price becomes price × Ride + Add, e.g. 100 × 1.2 + 5 = 125. The defaults 1 and 0
            // leave the price unchanged. TransSellProperty applies the same formula to SKU prices.
            if (IsPrice)
            {
                decimal Ride = DataConvert.ToDecimal(ToolServer.ConfigData.GetUserConfig("AppConfig", "MGJDataHandSet", "Ride", "1"));
                decimal Add = DataConvert.ToDecimal(ToolServer.ConfigData.GetUserConfig("AppConfig", "MGJDataHandSet", "Add", "0"));
                saveSpItem.Price = saveSpItem.Price * Ride + Add;
            }
            return saveSpItem;
        }

        #region 转换图片数据

        /// <summary>
        /// 转换图片数据
        /// </summary>
        /// <param name="spItem"></param>
        /// <param name="contentPicList"></param>
        private IList<Sp_pictures> TransSppictures(Sp_item spItem, IList<string> contentPicList)
        {
            IList<Sp_pictures> saveSpPictureList = new List<Sp_pictures>();

            IList<Sp_pictures> spPictureList = TransToMogujieService.GetSpPicturesList(spItem.Id);
            if (spPictureList != null && spPictureList.Count > 0)
            {
                // Each stored main picture loses its URL and is tagged "main". It is zoomed, and
                // its local path is replaced by the path that Resize returns.
                foreach (Sp_pictures spPicItem in spPictureList)
                {
                    spPicItem.Url = string.Empty;
                    spPicItem.Keys = "main";
                    #region 缩放图片
                    MogujieCommon.ZoomPicture(spPicItem.Localpath);
                    spPicItem.Localpath = MogujieCommon.Resize(spPicItem.Localpath);
                    #endregion
                }
                saveSpPictureList = spPictureList;
            }
            //详情图片
            if (contentPicList != null && contentPicList.Count > 0)
            {
                Sp_pictures spPicItem = null;
                int i = 0;
                foreach (string picUrl in contentPicList)
                {
                    spPicItem = new Sp_pictures();
                    spPicItem.Itemid = spItem.Id;
                    spPicItem.Localpath = picUrl;
                    spPicItem.Keys = "desc";
                    spPicItem.Picindex = i;
                    saveSpPictureList.Add(spPicItem);
                    i++;
                }
            }
            return saveSpPictureList;
        }

        #endregion

        #region 转换属性数据

        /// <summary>
        /// 销售属性数据
        /// </summary>
        /// <returns></returns>
        private IList<Sp_sellProperty> TransSellProperty(int itemId, IList<Sp_property> spProList, Sp_item spItem, out decimal lowerPrice, out int num)
        {
            lowerPrice = 0;
            num = 0;
            IList<Sp_sellProperty> saveSpSellProList = new List<Sp_sellProperty>();

            IList<Sp_sellProperty> spSellProList = TransToMogujieService.GetSellPropertyList(itemId);
            Sp_transferRecord spTransferRecord = TransToMogujieService.GetSptransferRecord(itemId);
            if (spSellProList != null && spSellProList.Count > 0 && spTransferRecord != null && spProList != null && spProList.Count > 0 && spItem != null)
            {
                // The source and target category ids come from the transfer record. Their property
                // tables are used to rename the SKU property names.
                int sourceSortId = spTransferRecord.Sourcesortid;
                int targetSortId = spTransferRecord.Targetsortid;
                DataTable sourcePropTable = ToolServer.ProductData.GetPropertyDtBySortId(sourceSortId);
                DataTable targetPropTable = ToolServer.ProductData.GetPropertyDtBySortId(targetSortId);
                string sellProInfo = string.Empty;
                string sellProVid = string.Empty;
                string sellProValue = string.Empty;
                string[] aInfo = null;
                string[] sInfo = null;
                string itmes = string.Empty;
                //属性转成字符串
                Dictionary<int, IList<Sp_property>> spPropertyInfoList = new Dictionary<int, IList<Sp_property>>();
                if (spProList != null && spProList.Count > 0)
                {
                    foreach (Sp_property spProtItem in spProList)
                    {
                        if (spProtItem.Issellpro == 1)
                        {
                            if (spPropertyInfoList.ContainsKey(spProtItem.Propertyid))
                            {
                                spPropertyInfoList[spProtItem.Propertyid].Add(spProtItem);
                            }
                            else
                            {
                                spPropertyInfoList[spProtItem.Propertyid] = new List<Sp_property>();
                                spPropertyInfoList[spProtItem.Propertyid].Add(spProtItem);
                            }
                        }
                    }
                }
                List<string> exchangedSellProInfo = null;
                if (spPropertyInfoList != null && spPropertyInfoList.Count > 0)
                {
                    // Each group becomes a list of "Name:Value" strings, and Exchange combines
                    // them. For example, {A:1, A:2} and {B:x, B:y} give "A:1;B:x", "A:1;B:y",
                    // "A:2;B:x" and "A:2;B:y".
                    List<List<string>> pList = new List<List<string>>();
                    foreach (KeyValuePair<int, IList<Sp_property>> pair in spPropertyInfoList)
                    {
                        List<string> vList = new List<string>();
                        foreach (Sp_property spProp in pair.Value)
                        {
                            vList.Add(spProp.Name + ":" + spProp.Value);
                        }
                        pList.Add(vList);
                    }
                    exchangedSellProInfo = Exchange(pList);
                }
                IList<Sp_sellProperty> sellInfoList = new List<Sp_sellProperty>();
                // Each stored SKU's Sellproinfos is rewritten from '|'-separated source entries
                // into ';'-separated "targetName:value" pairs. SKUs with empty Sellproinfos are
                // left out.
                foreach (Sp_sellProperty spSellItem in spSellProList)
                {
                    if (!string.IsNullOrEmpty(spSellItem.Sellproinfos))
                    {
                        sellProInfo = string.Empty;
                        sellProValue = spSellItem.Sellproinfos;
                        sInfo = sellProValue.Split('|');
                        if (sInfo != null && sInfo.Length > 0)
                        {
                            for (int i = 0; i < sInfo.Length; i++)
                            {
                                itmes = sInfo[i];
                                // An entry needs at least three ':' fields: the second is looked
                                // up in the source keys, and the third is kept as the value. The
                                // first shorter entry ends the loop, so later entries of that SKU
                                // are dropped. Example: "x:v1:Red" gives key v1 and value Red.
                                aInfo = itmes.Split(':');
                                if (aInfo.Length <= 2)
                                {
                                    break;
                                }
                                sellProVid = aInfo[1];
                                sellProValue = aInfo[2];
                                DataRow[] sourceValues = sourcePropTable.Select("keys='" + EscapeFilterValue(sellProVid) + "'");
                                if (sourceValues != null && sourceValues.Length > 0)
                                {
                                    // The target sale property is the first whose name contains
                                    // the source property's name. If there is none, the choice
                                    // depends on whether the source name contains "颜色": the first
                                    // target sale property that also contains it, or the first
                                    // that does not.
                                    DataRow[] targetValues = targetPropTable.Select("name like '%" + EscapeLikeValue(DataConvert.ToString(sourceValues[0]["name"])) + "%' and isSellPro=1");
                                    if (targetValues == null || targetValues.Length <= 0)
                                    {
                                        if (DataConvert.ToString(sourceValues[0]["name"]).Contains("颜色"))
                                        {
                                            targetValues = targetPropTable.Select("name like '%颜色%' and isSellPro=1");
                                        }
                                        else
                                        {
                                            targetValues = targetPropTable.Select("name not like '%颜色%' and isSellPro=1");
                                        }
                                    }
                                    if (targetValues != null && targetValues.Length > 0)
                                    {
                                        // Only the first target row is used. An entry with no
                                        // source row or no target row adds nothing to the text.
                                        sellProInfo += targetValues[0]["name"] + ":" + sellProValue + ";";
                                    }
                                }
                            }
                            if (!string.IsNullOrEmpty(sellProInfo))
                            {
                                sellProInfo = sellProInfo.TrimEnd(';');
                            }
                            // The stored SKU object itself is changed, and its name becomes the
                            // same mapped text.
                            spSellItem.Sellproinfos = sellProInfo;
                            spSellItem.Shopid = _shopId;
                            spSellItem.Sysid = _sysId;
                            spSellItem.Name = sellProInfo;
                            #region 是否自动调价
                            // Applies the same price formula as TransSpItem, reading the config
                            // again for each SKU. Example: 50 × 1.2 + 5 = 65.
                            bool IsPrice = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "MGJDataHandSet", "IsPrice", "false"));
                            if (IsPrice)
                            {
                                decimal Ride = DataConvert.ToDecimal(ToolServer.ConfigData.GetUserConfig("AppConfig", "MGJDataHandSet", "Ride", "1"));
                                decimal Add = DataConvert.ToDecimal(ToolServer.ConfigData.GetUserConfig("AppConfig", "MGJDataHandSet", "Add", "0"));
                                spSellItem.Price = spSellItem.Price * Ride + Add;
                            }
                            #endregion
                            sellInfoList.Add(spSellItem);
                        }
                    }
                }
                // Combinations are built only when both combinations and mapped SKUs exist.
                // Otherwise the result stays empty, even if stored SKUs were mapped.
                if (exchangedSellProInfo != null && exchangedSellProInfo.Count > 0 && sellInfoList != null && sellInfoList.Count > 0)
                {
                    // lowerPrice starts at the first mapped SKU's price and drops only to a lower
                    // positive price of a matched SKU. Example: first price 60, with matches at 55
                    // and 50, gives 50.
                    lowerPrice = sellInfoList[0].Price;
                    foreach (string sss in exchangedSellProInfo)
                    {
                        // A trailing ';' lets each SKU piece be tested as "piece;". This way
                        // "A:1;" is not found inside "A:10;B:x;".
                        string aaaa = sss + ";";
                        Sp_sellProperty saveSpSellProItem = new Sp_sellProperty();
                        saveSpSellProItem.Shopid = _shopId;
                        saveSpSellProItem.Sysid = _sysId;
                        saveSpSellProItem.Sellproinfos = sss;
                        saveSpSellProItem.Name = sss;
                        // A combination with no matching stored SKU keeps the item's price and
                        // gets zero stock.
                        saveSpSellProItem.Price = spItem.Price;
                        saveSpSellProItem.Nums = 0;
                        foreach (Sp_sellProperty spSellItem in sellInfoList)
                        {
                            if (!string.IsNullOrEmpty(spSellItem.Sellproinfos))
                            {
                                string[] ssss = spSellItem.Sellproinfos.Split(';');
                                if (ssss != null && ssss.Length > 0)
                                {
                                    // A stored SKU matches when every one of its ';' pieces occurs
                                    // in the combination. "A:1;B:x" matches "A:1;B:x" with flag 2,
                                    // equal to its 2 pieces. The first match wins, and its stock
                                    // is added to num.
                                    int flag = 0;
                                    foreach (string aa in ssss)
                                    {
                                        if (aaaa.Contains(aa + ";"))
                                        {
                                            flag = flag + 1;
                                        }
                                    }
                                    if (flag == ssss.Length)
                                    {
                                        if (spSellItem.Price > 0 && lowerPrice > spSellItem.Price)
                                        {
                                            lowerPrice = spSellItem.Price;
                                        }
                                        saveSpSellProItem.Price = spSellItem.Price;
                                        saveSpSellProItem.Nums = spSellItem.Nums;
                                        num = num + saveSpSellProItem.Nums;
                                        break;
                                    }
                                }
                            }
                        }
                        saveSpSellProList.Add(saveSpSellProItem);
                    }
                }
            }
            return saveSpSellProList;
        }
        /// <summary>
        /// 普通属性数据
        /// </summary>
        /// <returns></returns>
        private IList<Sp_property> TransSpProperty(int itemId)
        {
            IList<Sp_property> saveSpProList = new List<Sp_property>();
            Sp_transferRecord spTransferRecord = TransToMogujieService.GetSptransferRecord(itemId);
            IList<Sys_sysProperty> spProtList = null;
            IList<Sys_sysPropertyValue> spProtValueList = null;
            Sys_productDefaultValue proDefValue = null;
            Sys_sysProperty saveSpProt = null;
            Dictionary<int, IList<string>> propertyValueId = new Dictionary<int, IList<string>>();
            //如果转化记录为空，可以不需要记录属性，采集时已记录
            if (spTransferRecord != null)
            {
                int sourceSortId = spTransferRecord.Sourcesortid;
                int targetSortId = spTransferRecord.Targetsortid;
                Sys_sysSort sourceSort = ToolServer.ProductData.GetSortById(sourceSortId);
                bool sourceIsHaveSpt = sourceSort != null ? sourceSort.IsNewSellPro : false;
                DataTable sourcePropTable = ToolServer.ProductData.GetPropertyDtBySortId(sourceSortId);
                DataTable targetPropTable = ToolServer.ProductData.GetPropertyDtBySortId(targetSortId);
                DataTable targetPropValueTable = ToolServer.ProductData.GetPropertyValueDtBySortId(targetSortId);
                IList<Sp_property> spPropertyList = TransToMogujieService.GetItemProperties(itemId);
                IList<string> name = null;
                Dictionary<int, IList<string>> propertyInfo = new Dictionary<int, IList<string>>();
                // Collects all value names for each positive property id, so a multi-valued
                // property is converted with its full name list.
                foreach (Sp_property spProtItem in spPropertyList)
                {
                    if (spProtItem.Propertyid > 0 && !string.IsNullOrEmpty(spProtItem.Name))
                    {
                        if (!propertyInfo.ContainsKey(spProtItem.Propertyid))
                        {
                            List<string> names = new List<string>();
                            propertyInfo[spProtItem.Propertyid] = names;
                        }
                        propertyInfo[spProtItem.Propertyid].Add(spProtItem.Name);
                    }
                }
                if (spPropertyList != null && spPropertyList.Count > 0)
                {
                    Sp_property saveSpProItem = null;
                    foreach (Sp_property spProItem in spPropertyList)
                    {
                        // The name list passed to the conversion holds all names of that property
                        // id. For an id ≤ 0 it holds just the property's Value, and otherwise it
                        // is empty.
                        name = new List<string>();
                        if (propertyInfo.ContainsKey(spProItem.Propertyid))
                        {
                            name = propertyInfo[spProItem.Propertyid];
                        }
                        else if (spProItem.Propertyid <= 0)
                        {
                            name.Add(spProItem.Value);
                        }
                        saveSpProItem = new Sp_property();
                        // Properties whose id is not found are skipped.
                        Sys_sysProperty spropItem = ToolServer.ProductData.GetPropertyById(spProItem.Propertyid);
                        if (spropItem != null)
                        {
                            if (spProItem.Issellpro == 0)
                            {
                                spProtList = ToolServer.ProductData.ConvertPropertyToOtherSort(spropItem.Id, name, targetSortId, 0);
                                if (spProtList != null && spProtList.Count > 0)
                                {
                                    saveSpProt = null;
                                    // The first candidate that has Valuetype 1 or is not a sale
                                    // property is used.
                                    foreach (Sys_sysProperty spProtItemI in spProtList)
                                    {
                                        if (spProtItemI.Valuetype == 1 || (spProtItemI.Valuetype != 1 && !spProtItemI.Issellpro))
                                        {
                                            saveSpProt = spProtItemI;
                                            break;
                                        }
                                    }
                                    if (saveSpProt != null)
                                    {
                                        string saveSpProtInfo = string.Empty;
                                        // The value is the first converted value's name. With no
                                        // converted value, a Valuetype 1 property takes the source
                                        // Name unchanged; any other property is dropped.
                                        spProtValueList = ToolServer.ProductData.ConvertPropertyValueToOtherProperty(spProItem.Name, spProItem.Value, saveSpProt.Id, out proDefValue);
                                        if (spProtValueList != null && spProtValueList.Count > 0)
                                        {
                                            saveSpProtInfo = spProtValueList[0].Name;
                                        }
                                        else if (saveSpProt.Valuetype == 1)
                                        {
                                            saveSpProtInfo = spProItem.Name;
                                        }
                                        if (!string.IsNullOrEmpty(saveSpProtInfo))
                                        {
                                            // propertyValueId counts the values kept per target
                                            // property. When Cssselection looks like "N_…" with N
                                            // not "0", at most N values are kept: with "2_x" the
                                            // third value is skipped. With "0" or no '_', later
                                            // values are still saved but not counted.
                                            if (propertyValueId.ContainsKey(saveSpProt.Id))
                                            {
                                                string[] cssSelection = saveSpProt.Cssselection.Split('_');
                                                if (cssSelection != null && cssSelection.Length > 1 && cssSelection[0] != "0")
                                                {
                                                    if (DataConvert.ToInt(cssSelection[0]) <= propertyValueId[saveSpProt.Id].Count)
                                                    {
                                                        continue;
                                                    }
                                                    else
                                                    {
                                                        propertyValueId[saveSpProt.Id].Add(saveSpProtInfo);
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                propertyValueId[saveSpProt.Id] = new List<string>();
                                                propertyValueId[saveSpProt.Id].Add(saveSpProtInfo);
                                            }
                                            saveSpProItem.Name = DataConvert.ToString(saveSpProt.Name);
                                            saveSpProItem.Issellpro = spProItem.Issellpro;
                                            saveSpProItem.Propertyid = DataConvert.ToInt(saveSpProt.Id);
                                            saveSpProItem.Shopid = _shopId;
                                            saveSpProItem.Sysid = _sysId;
                                            saveSpProItem.Modifytime = DateTime.Now;
                                            // For the property named "净含量", "kg" and "g" are
                                            // removed, so "500g" becomes "500" and "1.5kg" becomes
                                            // "1.5".
                                            if (DataConvert.ToString(saveSpProt.Name) == "净含量")
                                            {
                                                saveSpProtInfo = saveSpProtInfo.Replace("kg", "").Replace("g", "");
                                            }
                                            saveSpProItem.Value = saveSpProtInfo;
                                            saveSpProList.Add(saveSpProItem);
                                        }
                                    }
                                }
                            }
                            else if (spProItem.Issellpro == 1)
                            {
                                // Sale properties use the same target lookup and "颜色" fallback as
                                // TransSellProperty.
                                DataRow[] targets = targetPropTable.Select("name like '%" + EscapeLikeValue(spropItem.Name) + "%' and isSellPro=1");
                                if (targets == null || targets.Length <= 0)
                                {
                                    if (spropItem.Name.Contains("颜色"))
                                    {
                                        targets = targetPropTable.Select("name like '%颜色%' and isSellPro=1");
                                    }
                                    else
                                    {
                                        targets = targetPropTable.Select("name not like '%颜色%' and isSellPro=1");
                                    }
                                }
                                if (targets != null && targets.Length > 0)
                                {
                                    // The picture for this value comes from another stored
                                    // property with the same Name, Propertyid 1234567890 and a
                                    // non-empty Value. That Value is resized and kept as PicUrl,
                                    // which UpdatePicture reads later.
                                    foreach (Sp_property spPtItem in spPropertyList)
                                    {
                                        if (spPtItem.Name == spProItem.Name && spPtItem.Propertyid == 1234567890 && !string.IsNullOrEmpty(spPtItem.Value))
                                        {
                                            saveSpProItem.PicUrl = MogujieCommon.Resize(spPtItem.Value);
                                            break;
                                        }
                                    }
                                    // The source Name becomes Value, and the target property's
                                    // name and id take the place of the source ones. This yields
                                    // the "name:value" text that TransSellProperty combines.
                                    saveSpProItem.Value = spProItem.Name;
                                    saveSpProItem.Name = DataConvert.ToString(targets[0]["name"]);
                                    saveSpProItem.Issellpro = spProItem.Issellpro;
                                    saveSpProItem.Propertyid = DataConvert.ToInt(targets[0]["id"]);
                                    saveSpProItem.Sysid = _sysId;
                                    saveSpProItem.Modifytime = DateTime.Now;
                                    saveSpProItem.Shopid = _shopId;
                                    saveSpProList.Add(saveSpProItem);
                                }
                            }
                        }
                    }
                }
            }
            return saveSpProList;
        }

        /// <summary>
        /// 转义筛选表达式中的字符串值
        /// </summary>
        private static string EscapeFilterValue(string value)
        {
            return value == null ? string.Empty : value.Replace("'", "''");
        }

        /// <summary>
        /// 转义LIKE筛选表达式中的字符串值
        /// </summary>
        private static string EscapeLikeValue(string value)
        {
            if (value == null) return string.Empty;
            StringBuilder sb = new StringBuilder();
            foreach (char c in value)
            {
                if (c == '[' || c == ']' || c == '*' || c == '%')
                {
                    sb.Append('[').Append(c).Append(']');
                }
                else if (c == '\'')
                {
                    sb.Append("''");
                }
                else
                {
                    sb.Append(c);
                }
            }
            return sb.ToString();
        }
        #endregion

        #region 转换内容数据
        /// <summary>
        /// Loads the stored description and returns null with an empty image list when there is
        /// none. Otherwise it downloads the description's images into a per-item folder and splits
        /// images taller than 4000 pixels. It then writes the rewritten content back through
        /// UpdateItemContent and returns it.
        /// </summary>
        private Sp_itemContent TransSpItemContent(Sp_item spItem, out IList<string> contentPicList)
        {
            contentPicList = new List<string>();
            Sp_itemContent spItemContent = null;
            Sp_itemContent saveSpItemContent = TransToMogujieService.GetSpItemContentByItemId(spItem.Id);
            if (saveSpItemContent != null)
            {
                bool isExistVideo = false;
                Dictionary<string, string> newFlashUrl = null;
                // The folder sits under the application directory and is named by the item's
                // online key.
                string tempDirPath = AppConfig.CurrentDomainDirectory + @"pic\UPLOADMOGUJIE\" + spItem.Onlinekey + "\\";
                string downLoadPicContent = DownloadContentPic.DownloadItemContentPic(spItem.Id, saveSpItemContent.Content, tempDirPath, false, ref newFlashUrl, ref isExistVideo);
                List<string> imgUrlList = DownloadContentPic.GetAllPicUrlByItemContent(downLoadPicContent);
                foreach (string pic_url in imgUrlList)
                {
                    int bigPicNumber = 0;
                    int newPicNumber = 0;
                    // The URL is escaped as a whole before it is placed in the pattern.
                    // The match covers the whole <img> tag, so the whole tag is replaced further
                    // down.
                    Regex CharsetRegex = new Regex("(?is)<img[^>]*?src=\"" + Regex.Escape(pic_url) + "\"[^>]*?>");
                    Match CharsetMatch = CharsetRegex.Match(downLoadPicContent);
                    if (CharsetMatch != null && CharsetMatch.Success)
                    {
                        //长图
                        string longPicUrl = DownloadContentPic.GetLocalPath(pic_url);
                        // Split pieces are based on a path with "_dmjbs" inserted before the
                        // extension, e.g. a.jpg becomes a_dmjbs.jpg.
                        string tempUrl = longPicUrl.Insert(longPicUrl.LastIndexOf('.'), "_dmjbs");
                        // Only the width and height are read, and the image is disposed at once so
                        // the file is not held open during splitting.
                        System.Drawing.Image img = System.Drawing.Image.FromFile(longPicUrl);
                        int picWidth = 640;
                        if (img != null)
                        {
                            picWidth = img.Width;
                        }
                        int imgHeight = img.Height;
                        img.Dispose();
                        decimal picHeigh = 4000;
                        // Images taller than 4000 pixels go to CompressDescJpegBig along with
                        // their own width and 4000. Each returned path becomes its own <img> tag.
                        if (imgHeight > picHeigh)
                        {
                            List<string> list = DownloadContentPic.CompressDescJpegBig(longPicUrl, tempUrl, picWidth, 4000, 204800L, out newPicNumber, bigPicNumber);
                            string newPicsContent = string.Empty;
                            foreach (string l in list)
                            {
                                newPicsContent += "<img src=\"file:///" + l + "\">";
                            }
                            if (!string.IsNullOrEmpty(newPicsContent))
                            {
                                // String.Replace swaps every occurrence of this exact tag text for
                                // the piece tags. When no pieces come back, the tag is kept.
                                downLoadPicContent = downLoadPicContent.Replace(CharsetMatch.Value, newPicsContent);
                            }
                        }
                    }
                }
                saveSpItemContent.Content = downLoadPicContent;
                spItemContent = saveSpItemContent;
                // The image list is read after all replacements, so it holds the pieces rather
                // than the tall originals.
                contentPicList = MogujieCommon.GetContentImgs(spItemContent.Content);
                // The stored content is updated here, before TransDetail calls Save.
                TransToMogujieService.UpdateItemContent(spItemContent);
            }
            return spItemContent;
        }
        #endregion
        /// <summary>
        /// 修改蘑菇街主副图
        /// 转SKU图到蘑菇街主副图
        /// </summary>
        /// <param name="newItemId"></param>
        private void UpdatePicture(int newItemId)
        {
            IList<Sp_property> skuInfoList = TransToMogujieService.GetSpProList(newItemId, true);
            if (skuInfoList != null && skuInfoList.Count > 0)
            {
                Dictionary<string, string> skuPicInfo = new Dictionary<string, string>();
                foreach (Sp_property skuInfo in skuInfoList)
                {
                    if (skuInfo != null && !string.IsNullOrEmpty(skuInfo.PicUrl))
                    {
                        if (MogujieCommon.ZoomPicture(skuInfo.PicUrl))
                        {
                            skuPicInfo[DataConvert.ToString(skuInfo.Id)] = skuInfo.PicUrl;
                        }
                    }
                }
                IList<Sp_pictures> PicList = new List<Sp_pictures>();
                if (skuPicInfo != null && skuPicInfo.Count > 0)
                {
                    Sp_pictures spPics = null;

                    int i = 0;
                    foreach (KeyValuePair<string, string> pair in skuPicInfo)
                    {
                        spPics = new Sp_pictures();
                        spPics.Itemid = newItemId;
                        spPics.Localpath = pair.Value;
                        spPics.Keys = pair.Key;
                        spPics.Picindex = i;
                        PicList.Add(spPics);
                        i++;
                    }
                }
                TransToMogujieService.InsertPicture(PicList);
            }
        }
        /// <summary>
        /// 对strList进行排列组合
        /// </summary>
        /// <param name="strList"></param>
        /// <returns></returns>
        private List<string> Exchange(List<List<string>> strList)
        {
            if (strList != null && strList.Count > 0)
            {
                int length = strList.Count;
                if (length >= 2)
                {
                    int len1 = strList[0].Count;
                    int len2 = strList[1].Count;
                    List<string> list = new List<string>();
                    for (int i = 0; i < len1; i++)
                    {
                        for (int j = 0; j < len2; j++)
                        {
                            list.Add(strList[0][i] + ";" + strList[1][j]);
                        }
                    }
                    List<List<string>> newList = new List<List<string>>();
                    newList.Add(list);
                    for (int i = 2; i < strList.Count; i++)
                    {
                        newList.Add(strList[i]);
                    }
                    return Exchange(newList);
                }
                else
                {
                    return strList[0];
                }
            }
            else
            {
                return null;
            }
        }
    }
}
