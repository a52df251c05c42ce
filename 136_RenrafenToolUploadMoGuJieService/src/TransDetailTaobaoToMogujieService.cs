/*
 * Converts a stored source-side item into a Mogujie-side item and saves it. TransDetail sets
 * _shopId and then calls the helpers in a fixed order. TransSpItem rewrites the item's fields.
 * TransSpProperty maps its properties into the target category taken from the transfer record.
 * TransSpItemContent rewrites the description and collects its image paths, which TransSppictures
 * then adds as "desc" pictures. TransSellProperty rebuilds the SKUs from the converted properties.
 * The results are bundled into one TransDetailViewInfo and saved, and UpdatePicture then records
 * property pictures for the new item. Settings in the user config section "MGJDataHandSet" control
 * shelf state, item code and price recalculation.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Drawing;
using Renrafen.Tool.ComModule.Commom;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.UploadMoGuJie.Common;
using Renrafen.Tool.UploadMoGuJie.DbEntity;
using Renrafen.Tool.UploadMoGuJie.IDao;
using Renrafen.Tool.UploadMoGuJie.IService;
using Renrafen.Tool.UploadMoGuJie.ViewEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.CommonUtil;
using ToolServer = Renrafen.ToolBox.Tool.ToolServer;
using HtmlAgilityPack;


namespace Renrafen.Tool.UploadMoGuJie.Service
{
    /// <summary>
    /// 该类实现的是淘宝的宝贝转换为蘑菇街的宝贝的具体功能
    /// </summary>

    public class TransDetailTaobaoToMogujieService :IMogujieTransDetailService,IServiceBase
    {


        private static object _objecLock = new object();
        /// <summary>
        /// Written as Sysid on every item, property and SKU record this class produces.
        /// </summary>
        private int _sysId = 20;
        /// <summary>
        /// Set at the start of each TransDetail call and read by every helper when it stamps
        /// Shopid, so it must be assigned before any helper runs.
        /// </summary>
        private int _shopId;
        private ITransToMogujieService _transToMogujieService;
        private IItemMogujieService _itemMogujieService;

        /// <summary>
        /// Resolved through ObjectGetter on first use and cached in _transToMogujieService for all
        /// later calls on this instance.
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
        /// Returns true only when Save yields an id above zero. Any exception thrown by a helper,
        /// the save or the picture update is logged and turns the result into false instead of
        /// propagating.
        /// </summary>
        public bool TransDetail(Sp_item spItem, int shopId)
        {
            bool isRuccess = false;
            try
            {
                _shopId = shopId;
                // TransSpItem returns the same instance it receives, so spItem itself now carries
                // the converted fields; its Id is left unchanged and is still used below.
                Sp_item newSpItem = TransSpItem(spItem);

                // The converted properties already use target-category names and ids.
                // TransSellProperty builds SKU combinations from them, so this call must come
                // first.
                IList<Sp_property> spProList = TransSpProperty(spItem.Id);
                IList<string> contentPicList = new List<string>();
                // contentPicList receives the image paths found in the rewritten description. It
                // stays empty when the item has no stored description, in which case content is
                // null.
                Sp_itemContent content = TransSpItemContent(spItem,out contentPicList);
                // An item without a description gets an empty one, so that it is still saved.
                if (content == null)
                {
                    content = new Sp_itemContent();
                    content.Content = string.Empty;
                    content.Modifydate = DateTime.Now;
                }
                // Main pictures come first in the list, followed by one "desc" picture for each
                // path taken from the description.
                IList<Sp_pictures> spPicList = TransSppictures(spItem,contentPicList);
                decimal lowerPrice=0;
                int num = 0;
                // lowerPrice is the lowest positive price among matched SKUs, starting from the
                // first rewritten SKU's price, and num is their summed stock. Both stay 0 when no
                // combination was built, so the checks below keep the item's own price and count.
                IList<Sp_sellProperty> spSellProList = TransSellProperty(spItem.Id, spProList, newSpItem, out lowerPrice, out num);
                if (lowerPrice > 0)
                {
                    newSpItem.Price = lowerPrice;
                }
                if (num > 0)
                {
                    newSpItem.Nums = num;
                }
                // All converted parts travel to Save together in this view object, so item,
                // pictures, SKUs, properties and description are persisted in one call.
                TransDetailViewInfo transViewInfo = new TransDetailViewInfo();
                transViewInfo.SpItem = newSpItem;
                transViewInfo.SpPicList = spPicList;
                transViewInfo.SpSellProList = spSellProList;
                transViewInfo.SpPropertyList = spProList;            
                transViewInfo.ItemContent = content;
                
                // The returned id is the new item's key; it is used for the picture update and
                // decides the success flag.
                int newItemId = TransToMogujieService.Save(transViewInfo);
                //将宝贝的商品的属性图片设置为转换后的，刷新结果

                UpdatePicture(newItemId);
                // Success depends only on the id, not on whether UpdatePicture inserted anything.
                isRuccess = newItemId > 0;
            }
            catch (Exception ex)
            {
                isRuccess = false;
                Log.WriteLog(ex);
            }
            return isRuccess;
        }

        /// <summary>
        /// 转换成蘑菇街的宝贝信息
        /// </summary>
        /// <param name="spItem"></param>
        /// <returns></returns>
        private Sp_item TransSpItem(Sp_item spItem)
        {
            // Each setting is read from the user config section "AppConfig"/"MGJDataHandSet" and
            // converted with DataConvert. IsFillCode decides whether the item code is copied from
            // Onlinekey.
            bool isAutoPropertyCode = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "MGJDataHandSet", "IsFillCode", "false"));

            bool isReCalcPrice = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "MGJDataHandSet", "IsPrice", "false"));

            Sp_item newSpItem = new Sp_item();
            // From here newSpItem refers to the caller's object, so every assignment below changes
            // spItem as well.
            newSpItem = spItem;
            newSpItem.Sysid = _sysId;
            newSpItem.Shopid = _shopId;
            // The IsShelf setting is stored directly as the item State.
            int isShelf = DataConvert.ToInt(ToolServer.ConfigData.GetUserConfig("AppConfig", "MGJDataHandSet", "IsShelf", "0"));
            newSpItem.State = isShelf;
            newSpItem.Kcitemid = spItem.Id;
            // The CutInvWay setting is stored as a string in Selltype, and Selltypename is
            // cleared.
            int cutInvWay = DataConvert.ToInt(ToolServer.ConfigData.GetUserConfig("AppConfig", "MGJDataHandSet", "CutInvWay", "0"));
            newSpItem.Selltype = DataConvert.ToString(cutInvWay);
            newSpItem.Selltypename = string.Empty;

            //蘑菇街内部需求，将卖点字段的值给蘑菇街的宝贝标题
            newSpItem.Kcitemname = newSpItem.Name;
            // The title falls back to Name and is replaced by SellPoint when one exists; SellPoint
            // is then emptied so it is not carried over.
            if (!string.IsNullOrEmpty(newSpItem.SellPoint))
            {
                newSpItem.Kcitemname = newSpItem.SellPoint;
            }
            newSpItem.SellPoint =string.Empty ;
            // With IsFillCode on, Code takes Onlinekey; otherwise Code is blanked.
            if (isAutoPropertyCode)
            {
                newSpItem.Code = newSpItem.Onlinekey;
            }
            else
            {
                newSpItem.Code = string.Empty;
            }
            if (isReCalcPrice)
            {
                //重新计算价格
                decimal ride = DataConvert.ToDecimal(ToolServer.ConfigData.GetUserConfig("AppConfig", "MGJDataHandSet", "Ride", "1"));
                decimal add = DataConvert.ToDecimal(ToolServer.ConfigData.GetUserConfig("AppConfig", "MGJDataHandSet", "Add", "0"));
                // Example: price 100 with Ride 1.2 and Add 5 gives 100 × 1.2 + 5 = 125.
                // TransSellProperty applies the same formula to every SKU price, so item and SKU
                // prices stay on the same scale.
                newSpItem.Price = newSpItem.Price * ride + add;
            }

            return newSpItem;
        }

        /// <summary>
        /// 转换以及添加蘑菇街宝贝的图片
        /// </summary>
        /// <param name="spItem"></param>
        /// <param name="contentPicList"></param>
        /// <returns></returns>
        private IList<Sp_pictures> TransSppictures(Sp_item spItem,IList<string> contentPicList)
        {
            // Stays an empty list when there are neither stored pictures nor description images.
            IList<Sp_pictures> picList = new List<Sp_pictures>();
            //把当前图片信息放到蘑菇街的字段里面
            IList<Sp_pictures> tsppPicList= TransToMogujieService.GetSpPicturesList(spItem.Id);
            // Stored pictures become main pictures. Url is cleared so the local file is used, and
            // Localpath is replaced by the resized file that MogujieCommon.Resize returns.
            if (tsppPicList != null && tsppPicList.Count > 0)
            {
                foreach (Sp_pictures pic in tsppPicList)
                {
                    pic.Url = string.Empty;
                    pic.Keys = "main";
                    //转换的时候已经下载了图片了，这里计算已下载的图片大小

                    MogujieCommon.ZoomPicture(pic.Localpath);
                    //修改图片大小
                    pic.Localpath = MogujieCommon.Resize(pic.Localpath);
                }
                // picList now refers to the fetched list itself, so the description pictures below
                // are appended to it.
                picList = tsppPicList;
            }
            //宝贝描述里面的图片转换为蘑菇街宝贝图片
            if (contentPicList != null&&contentPicList.Count>0)
            {
                // Description pictures are numbered from 0 in the order GetContentImgs returned
                // them. This numbering is separate from the indexes of the main pictures.
                Sp_pictures pic = null;
                int index = 0;
                foreach (string picPath in contentPicList)
                {
                    //1、下载图片，2、赋值一个蘑菇街宝贝图片信息
                    pic = new Sp_pictures();
                    pic.Itemid = spItem.Id;
                    pic.Localpath = picPath;
                    // The "desc" key separates description pictures from the "main" ones set
                    // above.
                    pic.Keys = "desc";
                    pic.Picindex = index;
                    picList.Add(pic);
                    index++;
                }
                
            }
            return picList;
        }

        /// <summary>
        /// 转换蘑菇街宝贝SKU属性信息
        /// </summary>
        /// <param name="itemId"></param>
        /// <param name="spProList"></param>
        /// <returns></returns>
        private IList<Sp_sellProperty> TransSellProperty(int itemId, IList<Sp_property> spProList, Sp_item spItem, out decimal lowerPrice, out int num)
        {
            // Both outs start at 0, so callers see 0 on every early return.
            lowerPrice = 0;
            num = 0;
            IList<Sp_sellProperty> mgjSpSellProList = new List<Sp_sellProperty>();
            IList<Sp_sellProperty> spSellProList = TransToMogujieService.GetSellPropertyList(itemId);
            Sp_transferRecord transRecord = TransToMogujieService.GetSptransferRecord(itemId);
            // Returns an empty list when the item has no stored SKUs, no transfer record, no
            // converted properties or no item.
            if (spSellProList == null || spSellProList.Count == 0 || transRecord == null
                || spProList == null || spProList.Count <= 0 || spItem==null)
            {
               return mgjSpSellProList;
            }
            int sourceSortId = transRecord.Sourcesortid;
            int targetSortId = transRecord.Targetsortid;
            // The target category's property table. Rows are filtered by the "name" and
            // "isSellPro" columns when SKU names are rewritten.
            DataTable targetDt = ToolServer.ProductData.GetPropertyDtBySortId(targetSortId);
            // Groups the converted sale properties (Issellpro 1) by target Propertyid, one list of
            // values per property. Example: color {red, blue} and size {S, M, L} give two groups.
            Dictionary<int, IList<Sp_property>> proDic = new Dictionary<int, IList<Sp_property>>();               
            if (spProList != null && spProList.Count > 0)
            {
                foreach (Sp_property pro in spProList)
                {
                    if (pro.Issellpro == 1)
                    {
                        if (proDic.ContainsKey(pro.Propertyid))
                        {
                            proDic[pro.Propertyid].Add(pro);
                        }
                        else
                        {
                            proDic[pro.Propertyid] = new List<Sp_property>();
                            proDic[pro.Propertyid].Add(pro);
                        }
                    }
                }
            }
            List<string> proStrListDic = null;
            if (proDic != null && proDic.Count > 0)
            {
                List<List<string>> totalProStrList = new List<List<string>>();
                List<string> proStrList=new List<string>();
                foreach (KeyValuePair<int, IList<Sp_property>> spProKv in proDic)
                {                 
                    proStrList = new List<string>();
                    foreach (Sp_property pro in spProKv.Value)
                    {                     
                            // Each value becomes "Name:Value", the same format the rewritten SKU
                            // names use, so the two can be compared later.
                            proStrList.Add(pro.Name + ":" + pro.Value);                 
                    }
                    totalProStrList.Add(proStrList);
                }
                // Exchange forms every combination across the groups, joined with ';'. Example: 2
                // colors × 3 sizes gives 6 strings such as "color:red;size:S".
                proStrListDic=Exchange(totalProStrList);
            }
            if (spSellProList != null)
            {
                IList<Sp_sellProperty> resultSpSellProList = new List<Sp_sellProperty>();
                foreach (Sp_sellProperty spSellPro in spSellProList)
                {
                    string newSellPro = string.Empty;
                    // Matches each "name:value" pair in a stored SKU name such as
                    // "color:red;size:M". The name excludes ':' and ';', and the value runs up to
                    // the next ';'.
                    string sellEx = @"(?is)(?<name>[^:;]*):(?<value>[^;]*)";             
                          
                    Regex spSellProRegex = new Regex(sellEx);
                    MatchCollection oldMathCollection = spSellProRegex.Matches(spSellPro.Name);
                    string newPropertyName=string.Empty;
                    if (oldMathCollection != null && oldMathCollection.Count > 0)
                    {
                        foreach (Match oldMatch in oldMathCollection)
                        {
                            // Pairs with an empty name or value are skipped and contribute nothing
                            // to the rewritten name.
                            if (oldMatch != null && oldMatch.Success
                                 && !string.IsNullOrEmpty(DataConvert.ToString(oldMatch.Groups["name"].Value))
                                 && !string.IsNullOrEmpty(DataConvert.ToString(oldMatch.Groups["value"].Value)))
                            {
                                //获取该属性是对应与当前蘑菇街用的哪个属性名称,大概率认为颜色是标准属性,这里需要判断
                                DataRow[] tmpNewPropertyRows = targetDt.Select(@"name like '%" + EscapeFilterValue(oldMatch.Groups["name"].Value) + @"%' and isSellPro=1");
                                // When no target sale property contains the source name, a name
                                // with "颜色" falls back to the target's color sale property. Any
                                // other name falls back to all non-color sale properties, and the
                                // first of those rows is used.
                                if (tmpNewPropertyRows == null || tmpNewPropertyRows.Length == 0)
                                {
                                    if (oldMatch.Groups["name"].Value.Contains("颜色"))
                                    {
                                        tmpNewPropertyRows = targetDt.Select(@"name like '%颜色%' and isSellPro=1");
                                    }
                                    else
                                    {
                                        tmpNewPropertyRows = targetDt.Select(@"name not like '%颜色%' and isSellPro=1");
                                    }
                                }
                                if (tmpNewPropertyRows != null && tmpNewPropertyRows.Length > 0)
                                {
                                    //判断是否是气泡属性值，如果是找到他们对应的属性值
                                    string proValue=DataConvert.ToString(oldMatch.Groups["value"].Value);
                                    //将尺码的UK去掉，或者将US去掉
                                    if (oldMatch.Groups["name"].Value == "尺码")
                                    {
                                        // For "尺码" values the text is upper-cased and "UK", "EUR"
                                        // and "US" are removed in that order. Example: "eur38"
                                        // becomes "EUR38" and then "38".
                                        if (proValue.ToUpper().Contains("UK") || proValue.ToUpper().Contains("EUR") || proValue.ToUpper().Contains("US"))
                                        {
                                            proValue = proValue.ToUpper().Replace("UK", "").Replace("EUR", "").Replace("US", "");
                                        }
                                    }
                                    // Each pair is renamed to the first matching target property
                                    // and appended with a trailing ';'. The trailing ';' is
                                    // trimmed once all pairs are done.
                                    newSellPro = newSellPro + DataConvert.ToString(tmpNewPropertyRows[0]["name"]) + ":" + proValue + ";";                                  
                                        
                                    
                                }
                            }
                        }
                        if (!string.IsNullOrEmpty(newSellPro))
                        {
                            newSellPro = newSellPro.TrimEnd(';');
                        }
                    }

                    // Name and Sellproinfos both take the rewritten string. It is empty when no
                    // pair could be mapped, and such a SKU can never match a combination below.
                    spSellPro.Sellproinfos = newSellPro;
                    spSellPro.Shopid = _shopId;
                    spSellPro.Sysid = _sysId;
                    spSellPro.Name = newSellPro;
                    // The same IsPrice/Ride/Add recalculation as the item price, applied here to
                    // each stored SKU price.
                    bool isReCalcPrice = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "MGJDataHandSet", "IsPrice", "false"));
                    if (isReCalcPrice)
                    {
                        //重新计算价格
                        decimal ride = DataConvert.ToDecimal(ToolServer.ConfigData.GetUserConfig("AppConfig", "MGJDataHandSet", "Ride", "1"));
                        decimal add = DataConvert.ToDecimal(ToolServer.ConfigData.GetUserConfig("AppConfig", "MGJDataHandSet", "Add", "0"));
                        spSellPro.Price = spSellPro.Price * ride + add;

                    }
                    resultSpSellProList.Add(spSellPro);
                }
                // The returned list holds one new SKU per combination. The rewritten stored SKUs
                // are only used to supply price and stock for matching combinations.
                if (proStrListDic != null && proStrListDic.Count > 0 && resultSpSellProList != null && resultSpSellProList.Count > 0)
                {
                    // Starts at the first rewritten SKU's price and is lowered only by smaller
                    // positive prices of matched SKUs.
                    lowerPrice = resultSpSellProList[0].Price;
                    foreach (string proStrTmp in proStrListDic)
                    {
                        // The added ';' lets every "name:value;" segment of a SKU be found as a
                        // whole segment, including the last one.
                        string tmpStr = proStrTmp + ";";
                        Sp_sellProperty newSpPro = new Sp_sellProperty();                       
                        newSpPro.Shopid = _shopId;
                        newSpPro.Sysid = _sysId;
                        newSpPro.Sellproinfos = proStrTmp;
                        newSpPro.Name = proStrTmp;
                        // An unmatched combination keeps the item's (possibly recalculated) price
                        // and a stock of 0.
                        newSpPro.Price = spItem.Price;
                        newSpPro.Nums = 0;
                        foreach (Sp_sellProperty sellProperty in resultSpSellProList)
                        {
                            if (!string.IsNullOrEmpty(sellProperty.Sellproinfos))
                            {
                                // A SKU matches when every ';'-separated segment occurs in the
                                // combination. Example: SKU "color:red;size:S" against
                                // "color:red;size:S;" counts 2 of 2 and matches. The first SKU
                                // that matches supplies price and stock, and the break stops the
                                // search.
                                string[] sellproStr = sellProperty.Sellproinfos.Split(';');
                                if (sellproStr != null && sellproStr.Length > 0)
                                {
                                    int everly = 0;
                                    foreach (string sellpro in sellproStr)
                                    {
                                        if (tmpStr.Contains(sellpro + ";"))
                                        {
                                            everly++;
                                        }
                                    }
                                    if (everly == sellproStr.Length)
                                    {
                                        if (sellProperty.Price > 0)
                                        {
                                            if (lowerPrice > sellProperty.Price)
                                            {
                                                lowerPrice = sellProperty.Price;
                                            }
                                        }
                                        newSpPro.Price = sellProperty.Price;
                                        newSpPro.Nums = sellProperty.Nums;
                                        // num adds up only the stock of matched combinations, and
                                        // it becomes the item's total count in TransDetail.
                                        num = num + newSpPro.Nums;
                                        break;
                                    }
                                }
                            }
                        }
                        mgjSpSellProList.Add(newSpPro);
                    }
                }
               
            }
            return mgjSpSellProList;
        }

        /// <summary>
        /// 蘑菇街属性信息
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        private IList<Sp_property> TransSpProperty(int itemId)
        {

            // Returns an empty list when the item has no transfer record. Otherwise each source
            // property is mapped into the target category, and the shelf-life value is added at
            // the end.
            IList<Sp_property> proList = new List<Sp_property>();

            Sp_transferRecord transRecord = TransToMogujieService.GetSptransferRecord(itemId);

            Dictionary<int, Sp_property> rePropertyDic = new Dictionary<int, Sp_property>();//重复属性的
            IList<Renrafen.ToolBox.DbEntity.Sys_sysProperty> sysProList = null;
            IList<Renrafen.ToolBox.DbEntity.Sys_sysPropertyValue> sysProValueList = null;
            Renrafen.ToolBox.DbEntity.Sys_productDefaultValue defaultValue = null;
            Renrafen.ToolBox.DbEntity.Sys_sysProperty sysPro = null;
            Renrafen.ToolBox.DbEntity.Sys_sysProperty tmpNewProperty = null;

            // For each target property id, the values already added. Properties whose Cssselection
            // starts with a non-zero number are limited to that many values.
            Dictionary<int, IList<string>> xdDic = new Dictionary<int, IList<string>>();

            if (transRecord != null)
            {
                //先要处理下类目转换的问题
                int sourceSortId = transRecord.Sourcesortid;
                int targetSortId = transRecord.Targetsortid;
                // Stays true when the source category cannot be found. It decides which of the two
                // sale-property branches below is used.
                bool isftNewSellPro = true;
                Renrafen.ToolBox.DbEntity.Sys_sysSort ftSort = Renrafen.ToolBox.Tool.ToolServer.ProductData.GetSortById(sourceSortId);
                if (ftSort != null)
                {
                    isftNewSellPro = ftSort.IsNewSellPro;
                }
                DataTable sourceDt = Renrafen.ToolBox.Tool.ToolServer.ProductData.GetPropertyDtBySortId(sourceSortId);
                // Target-category property table, used to find a sale property by name.
                DataTable targetDt = Renrafen.ToolBox.Tool.ToolServer.ProductData.GetPropertyDtBySortId(targetSortId);
                DataTable targetValueDt = Renrafen.ToolBox.Tool.ToolServer.ProductData.GetPropertyValueDtBySortId(targetSortId);

                IList<Sp_property> spPropertyList = TransToMogujieService.GetItemProperties(itemId);//宝贝的属性信息

                IList<string> proValueList = null;//属性名字相同的属性放到这里

                // Collects every Name per Propertyid. Example: two rows with Propertyid 5 named
                // "A" and "B" give {5: ["A", "B"]}, so all entries of one property are converted
                // as one value list.
                Dictionary<int, IList<string>> modifyOldProValueList = new Dictionary<int, IList<string>>();
                Dictionary<string, string> modifyOldProIdValueList = new Dictionary<string, string>();
                foreach (Sp_property spProperty in spPropertyList)
                {
                    if (spProperty.Propertyid > 0 && !string.IsNullOrEmpty(spProperty.Name))
                    {
                        if (!modifyOldProValueList.ContainsKey(spProperty.Propertyid))
                        {
                            IList<string> tempList = new List<string>();
                            modifyOldProValueList[spProperty.Propertyid] = tempList;

                        }
                        modifyOldProValueList[spProperty.Propertyid].Add(spProperty.Name);
                    }
                }
                if (spPropertyList != null && spPropertyList.Count > 0)
                {
                    //根据详情属性的id 找到该属性转换后对应的属性信息

                    Sp_property pro = null;
                    foreach (Sp_property spProperty in spPropertyList)
                    {
                        proValueList = new List<string>();
                        // The list of values for this property id, shared by all rows with that
                        // id.
                        if (modifyOldProValueList.ContainsKey(spProperty.Propertyid))
                        {
                            proValueList = modifyOldProValueList[spProperty.Propertyid];
                        }
                        pro = new Sp_property();
                        // Properties without a system record are skipped and add nothing.
                        sysPro = Renrafen.ToolBox.Tool.ToolServer.ProductData.GetPropertyById(spProperty.Propertyid);
                        if (sysPro != null)
                        {
                            //判断这个属性是否是销售属性
                            if (spProperty.Issellpro == 0)
                            {
                                //非销售类的
                                sysProList = ToolServer.ProductData.ConvertPropertyToOtherSort(sysPro.Id, proValueList, targetSortId, 0, null);
                                // Candidate target properties for a non-sale source property. The
                                // first one with Valuetype 1, or any non-sale one, is chosen.
                                if (sysProList != null && sysProList.Count > 0)

                                {
                                    //查找一个非销售属性的类型属性            
                                    //优先设置成不能多选的                       
                                    tmpNewProperty = null;
                                    foreach (Renrafen.ToolBox.DbEntity.Sys_sysProperty tmpSysPro in sysProList)
                                    {

                                        if (tmpSysPro.Valuetype == 1 || (tmpSysPro.Valuetype != 1 && !tmpSysPro.Issellpro))
                                        {
                                            tmpNewProperty = tmpSysPro;
                                            break;
                                        }
                                    }
                                    if (tmpNewProperty != null)
                                    {
                                        string priValue = string.Empty;
                                        // The first converted value's Name wins. If nothing
                                        // converts, the raw Value is kept only when the target
                                        // Valuetype is 1; otherwise priValue stays empty and the
                                        // property is dropped.
                                        sysProValueList = ToolServer.ProductData.ConvertPropertyValueToOtherProperty(spProperty.Name, spProperty.Value, tmpNewProperty.Id, out defaultValue);
                                        if (sysProValueList != null && sysProValueList.Count > 0)
                                        {
                                            priValue = sysProValueList[0].Name;
                                        }
                                        else
                                        {
                                            if (tmpNewProperty.Valuetype == 1)
                                            {
                                                priValue = spProperty.Value;
                                            }
                                            
                                        }

                                        if (!string.IsNullOrEmpty(priValue))
                                        {
                                            //判断是否是下单的属性
                                            if (xdDic.ContainsKey(tmpNewProperty.Id))
                                            {

                                                // Cssselection is split on '_', and a non-zero first
                                                // part is the value limit. Example: "2_x" with two
                                                // values already stored makes 2 <= 2 true, so
                                                // continue skips this row and adds nothing. A "0"
                                                // first part or a single part means no limit, and no
                                                // value is recorded.
                                                string[] xdInfos = tmpNewProperty.Cssselection.Split('_');
                                                if (xdInfos != null && xdInfos.Length > 1)
                                                {
                                                    if (xdInfos[0] != "0")
                                                    {
                                                        if (DataConvert.ToInt(xdInfos[0]) <= xdDic[tmpNewProperty.Id].Count)
                                                        {
                                                            continue;
                                                        }
                                                        else
                                                        {
                                                            xdDic[tmpNewProperty.Id].Add(priValue);
                                                        }
                                                    }

                                                }

                                            }
                                            else
                                            {
                                                // The first value seen for a target property is
                                                // always recorded and added, without checking the
                                                // limit.
                                                xdDic[tmpNewProperty.Id] = new List<string>();
                                                xdDic[tmpNewProperty.Id].Add(priValue);

                                            }

                                            pro.Name = DataConvert.ToString(tmpNewProperty.Name);
                                            pro.Issellpro = spProperty.Issellpro;

                                            pro.Propertyid = DataConvert.ToInt(tmpNewProperty.Id);
                                            pro.Shopid = _shopId;
                                            pro.Sysid = _sysId;
                                            pro.Modifytime = System.DateTime.Now;
                                            // For "净含量" the unit text is stripped, "kg" before
                                            // "g". Example: "1kg" becomes "1" rather than "1k",
                                            // and "500g" becomes "500".
                                            if (DataConvert.ToString(tmpNewProperty.Name) == "净含量")
                                            {
                                                priValue = priValue.Replace("kg", "").Replace("g", "");
                                            }
                                            pro.Value = priValue;

                                            proList.Add(pro);
                                        }
                                    }
                                }

                            }
                            else if (spProperty.Issellpro == 1)
                            {
                                //销售类属性查找目标属性分类中前的属性，然后修改其属性值
                                if (isftNewSellPro)
                                {
                                    // Set to true for non-color properties, which take the
                                    // value-lookup path below. Color properties take the else
                                    // path, which needs a top-level target row.
                                    bool isXystore = false;//是否获取得到店铺属性
                                    DataRow[] tmpNewPropertyRows = targetDt.Select(@"name like '%" + EscapeFilterValue(sysPro.Name) + @"%' and isSellPro=1");
                                    // Same fallback as the SKU rewrite. A color name maps to a
                                    // target color sale property, and any other name maps to the
                                    // non-color sale properties.
                                    if (tmpNewPropertyRows == null || tmpNewPropertyRows.Length == 0)
                                    {
                                        if (sysPro.Name.Contains("颜色"))
                                         {
                                             tmpNewPropertyRows = targetDt.Select(@"name like '%颜色%' and isSellPro=1");
                                         }
                                        else //能运行到这里这个属性必然是销售属性
                                        {
                                            isXystore = true;
                                            tmpNewPropertyRows = targetDt.Select(@"name not like '%颜色%' and isSellPro=1");
                                        }
                                     }
                                    else if (!sysPro.Name.Contains("颜色"))
                                    {
                                        isXystore = true;
                                    }
                                        // This path needs a matched row and a source Valuetype of
                                        // 1. The value comes from a Valuetype 2 property whose
                                        // system name equals this Name. Any Valuetype 3 property
                                        // with a value supplies PicUrl. Because the loop never
                                        // breaks, the last match wins.
                                        if (isXystore)
                                        {
                                            //获取的属性不是销售属性，而且属性值是气泡类型的
                                            if (tmpNewPropertyRows != null && tmpNewPropertyRows.Length > 0 && sysPro.Valuetype == 1)
                                            {
                                                //获取真实的值
                                                foreach (Sp_property tmpPro in spPropertyList)
                                                {
                                                    if (tmpPro.SysProperty.Valuetype == 2 && tmpPro.SysProperty.Name == spProperty.Name && !string.IsNullOrEmpty(tmpPro.Value))
                                                    {
                                                        pro.Value = tmpPro.Value;
                                                    }
                                                    else if (tmpPro.SysProperty.Valuetype == 3 && !string.IsNullOrEmpty(tmpPro.Value))
                                                    {
                                                        pro.PicUrl = MogujieCommon.Resize(tmpPro.Value);
                                                    }

                                                }
                                                // Without a matched value, the source Name is used.
                                                // For "尺码" the UK/EUR/US text is removed unless
                                                // Value contains ":-1".
                                                if (string.IsNullOrEmpty(pro.Value))
                                                {
                                                    pro.Value = spProperty.Name;
                                                    if (sysPro.Name == "尺码")
                                                    {
                                                        //处理UK尺码
                                                        if (spProperty.Name.ToUpper().Contains("UK") || spProperty.Name.ToUpper().Contains("EUR") || spProperty.Name.ToUpper().Contains("US"))
                                                        {
                                                            if (!spProperty.Value.Contains(":-1"))
                                                            {
                                                                pro.Value = spProperty.Name.ToUpper().Replace("UK", "").Replace("EUR", "").Replace("US", "");
                                                            }
                                                        }
                                                    }
                                                }
                                                // Target name and id come from the first matched
                                                // row.
                                                pro.Name = DataConvert.ToString(tmpNewPropertyRows[0]["name"]);
                                                pro.Issellpro = spProperty.Issellpro;

                                                pro.Propertyid = DataConvert.ToInt(tmpNewPropertyRows[0]["id"]);
                                                pro.Sysid = _sysId;
                                                pro.Modifytime = System.DateTime.Now;
                                                pro.Shopid = _shopId;

                                                proList.Add(pro);
                                            }
                                        }
                                        else
                                        {
                                            // Only a first row with parentId 0 is accepted. Value
                                            // is the source Name after the same size cleanup, and
                                            // PicUrl is the resized source picture.
                                            if (tmpNewPropertyRows != null && tmpNewPropertyRows.Length > 0 && DataConvert.ToInt(tmpNewPropertyRows[0]["parentId"]) == 0)
                                            {
                                                pro.Name = DataConvert.ToString(tmpNewPropertyRows[0]["name"]);
                                                pro.Value = spProperty.Name;
                                                if (sysPro.Name == "尺码")
                                                {
                                                    //处理UK尺码
                                                    if (spProperty.Name.ToUpper().Contains("UK") || spProperty.Name.ToUpper().Contains("EUR") || spProperty.Name.ToUpper().Contains("US"))
                                                    {
                                                        if (!spProperty.Value.Contains(":-1"))
                                                        {
                                                            pro.Value = spProperty.Name.ToUpper().Replace("UK", "").Replace("EUR", "").Replace("US", "");
                                                        }
                                                    }
                                                }
                                                pro.PicUrl = MogujieCommon.Resize(spProperty.PicUrl);
                                                pro.Issellpro = spProperty.Issellpro;

                                                pro.Propertyid = DataConvert.ToInt(tmpNewPropertyRows[0]["id"]);
                                                pro.Sysid = _sysId;
                                                pro.Modifytime = System.DateTime.Now;
                                                pro.Shopid = _shopId;

                                                proList.Add(pro);
                                            }
                                        }
                                    
                                }
                                else
                                {
                                    //获取的属性不是销售属性，而且属性值是气泡类型的
                                    DataRow[] tmpNewPropertyRows = targetDt.Select(@"name like '%" + EscapeFilterValue(sysPro.Name) + @"%' and isSellPro=1");
                                    // Same fallback as above. In this branch a Valuetype 3 picture
                                    // also has to match the property name, and there is no size
                                    // cleanup.
                                    if (tmpNewPropertyRows == null || tmpNewPropertyRows.Length == 0)
                                    {
                                        if (sysPro.Name.Contains("颜色"))
                                        {
                                            tmpNewPropertyRows = targetDt.Select(@"name like '%颜色%' and isSellPro=1");
                                        }
                                        else
                                        {
                                            tmpNewPropertyRows = targetDt.Select(@"name not like '%颜色%' and isSellPro=1");
                                        }
                                    }
                                    if (tmpNewPropertyRows != null && tmpNewPropertyRows.Length > 0 && sysPro.Valuetype == 1)
                                    {
                                        //获取真实的值
                                        foreach (Sp_property tmpPro in spPropertyList)
                                        {
                                            if (tmpPro.SysProperty.Valuetype == 2 && tmpPro.SysProperty.Name == spProperty.Name && !string.IsNullOrEmpty(tmpPro.Value))
                                            {
                                                pro.Value = tmpPro.Value;
                                            }
                                            else if (tmpPro.SysProperty.Valuetype == 3 && tmpPro.SysProperty.Name == spProperty.Name && !string.IsNullOrEmpty(tmpPro.Value))
                                            {
                                                pro.PicUrl = MogujieCommon.Resize(tmpPro.Value);
                                            }

                                        }
                                        // Falls back to the source Name when no Valuetype 2
                                        // property supplied a value.
                                        if (string.IsNullOrEmpty(pro.Value))
                                        {
                                            pro.Value = spProperty.Name;
                                        }
                                        pro.Name = DataConvert.ToString(tmpNewPropertyRows[0]["name"]);
                                        pro.Issellpro = spProperty.Issellpro;

                                        pro.Propertyid = DataConvert.ToInt(tmpNewPropertyRows[0]["id"]);
                                        pro.Sysid = _sysId;
                                        pro.Modifytime = System.DateTime.Now;
                                        pro.Shopid = _shopId;

                                        proList.Add(pro);
                                    }
                                }
                            }
                        }
                    }
                }
                #region 保质期
                // The food-security shelf life is converted by the property name "保质期" into the
                // target category. The first result supplies name and id, the period is copied
                // verbatim, and it is stored as a non-sale property.
                Renrafen.Tool.ComModule.DbEntity.Sp_foodSecurity sourceFood = TransToMogujieService.GetFoodSecurity(itemId);
                if (sourceFood!=null&&!string.IsNullOrEmpty(sourceFood.Period))
                {
                    proValueList = new List<string>();
                    proValueList.Add(sourceFood.Period);
                    sysProList = ToolServer.ProductData.ConvertPropertyToOtherSortByProName("保质期", proValueList, targetSortId, 0, null);
                    if (sysProList != null && sysProList.Count > 0)
                    {
                        Sp_property newSpPro = new Sp_property();
                        newSpPro.Name = DataConvert.ToString(sysProList[0].Name);
                        newSpPro.Issellpro = 0;

                        newSpPro.Propertyid = DataConvert.ToInt(sysProList[0].Id);
                        
                        newSpPro.Sysid =_sysId;
                        newSpPro.Modifytime = System.DateTime.Now;

                        newSpPro.Shopid = _shopId;

                        newSpPro.Value = sourceFood.Period;                      
                        
                        proList.Add(newSpPro);
                    }
                }
                #endregion
            }

            return proList;
        }

        /// <summary>
        /// 处理宝贝的描述字段，主要是将图片替换到服务器的图片
        /// </summary>
        /// <param name="spItem"></param>
        /// <returns></returns>
        private Sp_itemContent TransSpItemContent(Sp_item spItem, out IList<string> contentPicList)
        {
            // Returns null when there is no stored description; TransDetail then substitutes an
            // empty one.
            contentPicList = new List<string>();
            Sp_itemContent newContent = null;
            Sp_itemContent content = TransToMogujieService.GetSpItemContentByItemId(spItem.Id);
            if (content != null)
            {
                bool isTransSuccess = false;//是否处理全部成功了                

                //商品的宝贝描述里面的属性值都等于外部连接的时候，替换成本地地址
                #region 先处理描述里面的图片  
                Dictionary<string, string> fileImgDic = null;

                // Downloaded description images go into pic\UPLOADMOGUJIE\<Onlinekey>\ under the
                // application directory.
                string itemDesFilePath = AppConfig.CurrentDomainDirectory + @"pic\UPLOADMOGUJIE\" + spItem.Onlinekey + @"\";

                // The returned text is the description with its images rewritten to the downloaded
                // copies, and every later step works on it.
                string updateContent = DownloadContentPic.DownloadItemContentPic(spItem.Id, content.Content, itemDesFilePath, false, ref fileImgDic, ref isTransSuccess);

                // Every image URL in the rewritten description is checked for excess height.
                List<string> totalOlPicList = DownloadContentPic.GetAllPicUrlByItemContent(updateContent);

                foreach (string picUrl in totalOlPicList)
                {
                    int maxHeight = 0;
                    int maxSize = 0;
                    // The URL is escaped, so it is matched as literal text inside the img tag.
                    Regex picRegex = new Regex(@"(?is)<img[^>]*?src=""" + Regex.Escape(picUrl) + @"""[^>]*?>");
                    // Finds the first img tag whose src is exactly this URL in double quotes. Only
                    // that tag can be replaced below.
                    Match pMatch = picRegex.Match(updateContent);
                    if (pMatch != null && pMatch.Success)
                    {


                        //当下载下来的图片不符合当前要求的时候将自动修改这个图片，这里需要考虑的宽度问题，宽度绝不能超过640像素
                        //淘宝居中的图片是750像素的，淘宝通过图片空间传上来的时候，如果图片的宽度大于750 ，淘宝都给你透明的变成750
                        //这样图片的高度就会变得特别长1512像素或者2000多像素，这样就是个大图，</p>需要切图片              
                        //首先将图片的大小变小了之后，在对这个图片进行压缩
                        string fileDownPath = DownloadContentPic.GetLocalPath(picUrl);
                        //将原来的图片
                        string middlePath = fileDownPath.Insert(fileDownPath.LastIndexOf('.'), "_dmjbs");

                        // The image is disposed once its size is read, so the file is not kept
                        // locked.
                        Image currImage = Image.FromFile(fileDownPath);
                        // Image.FromFile throws when the file is missing or unreadable. That
                        // exception reaches TransDetail's catch and fails the whole item.
                        int zoomWidth = 640;//默认是640像素
                        int currHeight = 0;
                        if (currImage != null)
                        {
                            try
                            {
                                zoomWidth = currImage.Width;
                                currHeight = currImage.Height;
                            }
                            finally
                            {
                                currImage.Dispose();
                            }
                        }
                        // Only images taller than 4000 pixels are passed to CompressDescJpegBig,
                        // together with the current width, 4000 and 204800. Shorter images are
                        // left as they are.
                        int errorImgHeightPixel = 4000;
                        if (currHeight > errorImgHeightPixel)
                        {
                            //进行图片的压缩
                            List<string> resultList = DownloadContentPic.CompressDescJpegBig(fileDownPath, middlePath,
                                zoomWidth, errorImgHeightPixel, 204800L, out maxSize,
                                    maxHeight);
                            //循环全部的图片URL，拼接URL的路径，替换当前图片为这个图片列表
                            string tmpPicList = string.Empty;
                            foreach (string tmpPic in resultList)
                            {
                                tmpPicList = tmpPicList + "<img src=\"file:///" + tmpPic + "\">";
                            }
                            // An empty result leaves the original tag in place.
                            if (!string.IsNullOrEmpty(tmpPicList))
                            {
                                updateContent = updateContent.Replace(pMatch.Value, tmpPicList);
                            }
                        }

                    }

                }
                
                #endregion
                // The stored content object is updated in place, and its final text is both
                // persisted and scanned for pictures.
                content.Content = updateContent;
                newContent = content;
                //需要对图片进行处理
                //获取内容里面的图片
                contentPicList = MogujieCommon.GetContentImgs(newContent.Content);
                // The rewritten description is written back before TransDetail saves the converted
                // item.
                TransToMogujieService.UpdateItemContent(newContent);
            }
            return newContent;
        }

        /// <summary>
        /// 更行转换后的宝贝对应的每个属性的图片
        /// </summary>
        /// <param name="newItemId"></param>
        private void UpdatePicture(int newItemId)
        {
            //重新获取属性图片，不转换的属性信息
            IList<Sp_property> spNewProList = TransToMogujieService.GetSpProList(newItemId, true);
            // Reloads the saved item's properties and keeps those whose PicUrl passes
            // MogujieCommon.ZoomPicture. They are keyed by property Id, so duplicate ids keep the
            // last picture.
            if (spNewProList != null && spNewProList.Count >0)
            {
                Dictionary<string, string> updatePicPro = new Dictionary<string, string>();
                foreach (Sp_property spPro in spNewProList)
                {
                    if (spPro != null && !string.IsNullOrEmpty(spPro.PicUrl))
                    {
                        if (MogujieCommon.ZoomPicture(spPro.PicUrl))
                        {
                            updatePicPro[DataConvert.ToString(spPro.Id)] =spPro.PicUrl;
                        }
                    }
                }
                
                // Each kept picture's Keys holds the property Id as a string, and Picindex counts
                // from 0.
                IList<Sp_pictures>  spPropertyPic = new List<Sp_pictures>();
                if (updatePicPro != null && updatePicPro.Count > 0)
                {
                    Sp_pictures pic = null;
                    int index = 0;
                    foreach (KeyValuePair<string, string> kv in updatePicPro)
                    {
                        //1、下载图片，2、赋值一个蘑菇街宝贝图片信息
                        pic = new Sp_pictures();
                        pic.Itemid = newItemId;
                        pic.Localpath = kv.Value;
                        pic.Keys = kv.Key;
                        pic.Picindex = index;
                        spPropertyPic.Add(pic);
                        index++;
                    }
                    


                }
                // InsertPicture is called whenever the property list is non-empty, even if no
                // picture qualified and the list is empty.
                TransToMogujieService.InsertPicture(spPropertyPic);
            }

            
        }

        /// <summary>
        /// 转义筛选表达式中的值
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeFilterValue(string value)
        {
            // Escapes a value for a LIKE filter in DataTable.Select. Null or empty input is
            // returned unchanged.
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }
            StringBuilder sb = new StringBuilder();
            foreach (char c in value)
            {
                // A single quote is doubled, and '*', '%', '[' and ']' are wrapped in brackets so
                // they match literally. Example: "a'b%" becomes "a''b[%]".
                if (c == '\'')
                {
                    sb.Append("''");
                }
                else if (c == '*' || c == '%' || c == '[' || c == ']')
                {
                    sb.Append('[').Append(c).Append(']');
                }
                else
                {
                    sb.Append(c);
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// 进行销售属性排列，排列成完整的销售属性组合
        /// </summary>
        /// <param name="strList"></param>
        /// <returns></returns>
        List<string> Exchange(List<List<string>> strList)
        {
            // Builds the Cartesian product recursively. The first two lists are merged into every
            // "a;b" pair, with the first list as the outer loop, and the merged list plus the
            // remaining lists are passed to the next call. Example: [[A, B], [1, 2, 3], [x]] gives
            // 6 pairs and then "A;1;x" through "B;3;x". Any empty inner list makes the result
            // empty.
            if (strList !=null&&strList.Count>0)
            {
                //计算一共有几层循环
                int nBack = strList.Count;
                //当只剩一行时退出递归
                if (nBack >= 2)
                {
                    //得到第一行元素的个数
                    int iHSize = strList[0].Count;
                    //得到第二行元素的个数
                    int iLSize = strList[1].Count;
                    //临时存放最终结果  
                    List<string> tempres = new List<string>();
                    //记录当前存放的个数
                    int iCurr = 0;
                    //第一层循环                   
                    for (int i = 0; i < iHSize; i++)
                    {
                        //第二次循环
                        for (int j = 0; j < iLSize; j++)
                        {
                            //存放结果
                            tempres.Add(strList[0][i] + ";" + strList[1][j]);
                            //移动下标
                            iCurr++;
                        }
                    }
                    //定义一个list<object>用来存放前面两个list 合并的结果，然后在后面加上剩余的list<object>部分
                    List<List<string>> result = new List<List<string>>();
                    // The merged pairs take the place of the first two lists, so each call
                    // shortens the input by one list until one list remains.
                    result.Add(tempres);
                    //用来添加剩余的list<object>部分
                    for (int i = 2; i < strList.Count; i++)
                    {
                        //添加剩余的部分
                        result.Add(strList[i]);
                    }
                    // Ends when a single list remains, and that list is returned itself rather
                    // than a copy.
                    return Exchange(result);
                }
                else
                {
                    //递归的出口,直接返回list<object>的第一行数据
                    return strList[0];
                }
            }
            // Null or empty input returns null, which TransSellProperty checks before use.
            return null;
        } 


   
    }
}
