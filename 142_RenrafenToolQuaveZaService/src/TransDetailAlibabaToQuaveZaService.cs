/*
 * Converts one stored source item into a new item for the shop passed to TransDetail, along with
 * its description content, up to five pictures and its sell-property variants, and saves them
 * together. TransDetail first records the shop id in _shopId, then calls the Trans* helpers, which
 * read the source rows through ITransOtherToQuaveZaServer and stamp each new record with _shopId
 * (and _sysId for the item and variants). The four results go into one TransDetailViewInfo, which
 * is saved, and then the new item is passed to an integrity check. User settings under
 * "AppConfig"/"YouZataHandSet" control name filtering, price scaling and code filling, and a
 * system setting supplies the target sell-property names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.QuaveZa.IService;
using Renrafen.Tool.QuaveZa.ViewEntity;
using Renrafen.ToolBox.Common;
using Renrafen.CommonUtil;
using Renrafen.Tool.QuaveZa.Common;
using Renrafen.Tool.ComModule.Commom;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.DbEntity;
namespace Renrafen.Tool.QuaveZa.Service
{
    public class TransDetailAlibabaToQuaveZaService : IQuaveZaTransDetailService
    {
        /// <summary>
        /// System id written to the new item and to every new sell property; pictures and content
        /// do not get it.
        /// </summary>
        private int _sysId = 22;
        /// <summary>
        /// Set at the start of each TransDetail call and read by the helpers, so they must run
        /// after it is assigned.
        /// </summary>
        private int _shopId = 0;

        private ITransOtherToQuaveZaServer _transOtherToQuaveZaServer;

        /// <summary>
        /// Resolved through ObjectGetter on first use and cached on this instance for later calls.
        /// </summary>
        private ITransOtherToQuaveZaServer TransOtherToQuaveZaServer
        {
            get
            {
                if (_transOtherToQuaveZaServer == null)
                {
                    _transOtherToQuaveZaServer = ObjectGetter.GetService<ITransOtherToQuaveZaServer>();
                }
                return _transOtherToQuaveZaServer;
            }
        }

        private ICommonCheckService _commonCheckService;
        /// <summary>
        /// Same lazy, cached lookup as TransOtherToQuaveZaServer.
        /// </summary>
        private ICommonCheckService CommonCheckService
        {
            get
            {
                if (_commonCheckService == null)
                {
                    _commonCheckService = ObjectGetter.GetService<ICommonCheckService>();
                }
                return _commonCheckService;
            }
        }

        /// <summary>
        /// Returns true only if the save and the integrity check both finish; any exception along
        /// the way is logged and turns into false, so a partial failure gives no other signal.
        /// </summary>
        public bool TransDetail(Sp_item spItem, int shopId)
        {
            bool success = false;
            try
            {
                this._shopId = shopId;

                Sp_item transSpItem = this.TransSpItem(spItem);
                Sp_itemContent transItemContent = this.TransSpItemContent(spItem);
                // If the item has no content, TransSpItemContent returns null and an empty
                // content is saved in its place.
                if (transItemContent == null)
                {
                    transItemContent = new Sp_itemContent();
                    transItemContent.Content = string.Empty;
                    transItemContent.Modifydate = DateTime.Now;
                }
                // The content transform also runs on the empty fallback, so content always goes
                // through it before saving.
                transItemContent.Content = Renrafen.Tool.QuaveZa.Common.QuaveZaTransContent.TransContentFunction(transItemContent.Content);


                
                IList<Sp_pictures> transspPictrues = this.TransSppictures(spItem);
                List<Sp_property> transSpPro = new List<Sp_property>();
                IList<Sp_sellProperty> stansSellProList = this.TransSellProperty(spItem.Id, spItem);
                TransDetailViewInfo  transDetailViewInfo = new  TransDetailViewInfo ();
                transDetailViewInfo.SpItem = transSpItem;
                transDetailViewInfo.SpPicList = transspPictrues;
                transDetailViewInfo.ItemContent = transItemContent;
                transDetailViewInfo.SpSellProList = stansSellProList;
                // All four converted parts go to the server in a single Save call.
                this.TransOtherToQuaveZaServer.Save(transDetailViewInfo);

                IList<Sp_item> spItemList = new List<Sp_item>();
                spItemList.Add(transSpItem);
                // The integrity check runs after the save, on a one-item list holding only the new
                // item.
                this.CommonCheckService.CheckIntegrity(spItemList);


                success = true;
            }
            catch (Exception ex)
            {
                success = false;
                Log.WriteLog(ex);
            }

            return success;
        }

        private Sp_item TransSpItem(Sp_item spItem)
        {
            Sp_item retSpItem = new Sp_item();
            retSpItem.Sysid = this._sysId;
            retSpItem.Shopid = this._shopId;

            // With AutoFilter on, the characters ~ @ # $ % ^ & \ [ ] ! / * are stripped from the
            // name, e.g. "A#B*C" becomes "ABC".
            bool isLogic = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "YouZataHandSet", "AutoFilter", "false"));
            if (isLogic)
            {
                Regex reg = new Regex("~|@|#|\\$|%|\\^|&|\\\\|\\[|\\]|!|/|\\*");
                retSpItem.Name = reg.Replace(spItem.Name, "");
            }
            else
            {
                retSpItem.Name = spItem.Name;
            }
           

            // Keeps the original price, because the Ride branch below overwrites spItem.Price and
            // the market price must be computed from the unscaled value.
            Decimal price = 0;
            price = spItem.Price;
            // Price scaling applies only when IsPrice is on and Ride is non-empty. For example,
            // with Ride 1.5, Add 10 and price 20, the new price is 20 × 1.5 + 10 = 40. This
            // changes the caller's spItem.Price as well as the returned item.
            if (DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "YouZataHandSet", "IsPrice", "false")))
            {
                string strRide = ToolServer.ConfigData.GetUserConfig("AppConfig", "YouZataHandSet", "Ride", "");
                if (!string.IsNullOrEmpty(strRide))
                {
                    double dbRide = DataConvert.ToDouble(ToolServer.ConfigData.GetUserConfig("AppConfig", "YouZataHandSet", "Ride", ""));
                    double dbAdd = DataConvert.ToDouble(ToolServer.ConfigData.GetUserConfig("AppConfig", "YouZataHandSet", "Add", ""));
                    spItem.Price = DataConvert.ToDecimal(DataConvert.ToDouble(spItem.Price) * dbRide + dbAdd);
                }
                // The market price uses its own multiplier and addend on the original price. For
                // example, TaoPriRide 2 and TaoPriAdd 5 on price 20 give 45, stored on the
                // source's Paytype and written to the new item's Paytype with a fixed label
                // prefix.
                string strMarketRide = ToolServer.ConfigData.GetUserConfig("AppConfig", "YouZataHandSet", "TaoPriRide", "");
                if (!string.IsNullOrEmpty(strMarketRide))
                {
                    double dbMarketRide = DataConvert.ToDouble(ToolServer.ConfigData.GetUserConfig("AppConfig", "YouZataHandSet", "TaoPriRide", ""));
                    double dbMarketAdd = DataConvert.ToDouble(ToolServer.ConfigData.GetUserConfig("AppConfig", "YouZataHandSet", "TaoPriAdd", ""));
                    decimal tempAdd = DataConvert.ToDecimal(DataConvert.ToDouble(price) * dbMarketRide + dbMarketAdd);
                    tempAdd = decimal.Round(tempAdd, 2);
                    spItem.Paytype = DataConvert.ToString(tempAdd);
                    retSpItem.Paytype = "市场价：￥" + spItem.Paytype;
                }
            }
            retSpItem.Price = spItem.Price;
            // The price is rounded to two decimals whether or not it was scaled.
            retSpItem.Price = decimal.Round(retSpItem.Price, 2);
            retSpItem.Photo = spItem.Photo;
            retSpItem.Shipfast = 12;
            retSpItem.Onsell = "1";
            retSpItem.Nums = spItem.Nums;
            retSpItem.Substock = 0;
            retSpItem.Detailurl = string.Empty;
            retSpItem.Showurl = spItem.Showurl;
            retSpItem.Isvirtual = "0";
            retSpItem.Discount = "1";
            retSpItem.Detailurl = string.Empty;
            retSpItem.Sszgusername = spItem.Sszgusername;

            // With IsFillCode on, an empty Code falls back to Onlinekey, and that value is also
            // written back to the source item. With it off, the new item's Code is never set.
            if (DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "YouZataHandSet", "IsFillCode", "false")))
            {
                if (string.IsNullOrEmpty(spItem.Code))
                {
                    spItem.Code = spItem.Onlinekey;
                }
                retSpItem.Code = spItem.Code;
            }
            // Links the new item back to the id of the source item it was built from.
            retSpItem.Kcitemid = spItem.Id;

            return retSpItem;
        }

        /// <summary>
        /// Returns null when no content is stored for the item, which TransDetail replaces with an
        /// empty content. Otherwise it copies Content and Wirelessdesc and stamps the current time
        /// as Modifydate.
        /// </summary>
        private Sp_itemContent TransSpItemContent(Sp_item spItem)
        {
            Sp_itemContent transSpItemContent = null;
            Sp_itemContent tempSpItemContent = this.TransOtherToQuaveZaServer.GetSpItemContentByItemId(spItem.Id);
            if (tempSpItemContent != null)
            {
                transSpItemContent = new Sp_itemContent();
                transSpItemContent.Content = tempSpItemContent.Content;
                transSpItemContent.Wirelessdesc = tempSpItemContent.Wirelessdesc;
                transSpItemContent.Modifydate = DateTime.Now;
            }
            return transSpItemContent;
        }

        /// <summary>
        /// Returns null rather than an empty list when the source has no pictures. Otherwise it
        /// returns at most five pictures whose Picindex runs 0, 1, 2… with no gaps.
        /// </summary>
        private IList<Sp_pictures> TransSppictures(Sp_item spItem)
        {
            IList<Sp_pictures> transSppicList = null;
            IList<Sp_pictures> tempSppicList = this.TransOtherToQuaveZaServer.GetSpPicturesList(spItem.Id);

            Sp_pictures transSppictures = null;
            int index = 0;
            
            // The size threshold in bytes: 0.4 × 1024 × 1024 = 419430.4, about 409.6 KB.
            double MaxSizeOfLimitOfOpenTao = 419430.4;
            if (tempSppicList != null && tempSppicList.Count > 0)
            {
                transSppicList = new List<Sp_pictures>();
                List<string> AddPicPathList = null;
                string SrcImagePath = string.Empty;
                int result = 0;

                for (int i = 0; i < tempSppicList.Count; i++)
                {
                    // The cap is checked here and again inside the compressed-output loop, because
                    // one source picture can produce several output files.
                    if (index >= 5)
                    {
                        break;
                    }

                    AddPicPathList = new List<string>();

                    if (System.IO.File.Exists(tempSppicList[i].Localpath))
                    {
                        SrcImagePath = tempSppicList[i].Localpath;
                    }
                    else if (System.IO.File.Exists(System.IO.Path.Combine(Application.StartupPath, tempSppicList[i].Localpath)))
                    {
                        SrcImagePath = System.IO.Path.Combine(Application.StartupPath, tempSppicList[i].Localpath);
                    }

                    // If neither path exists, SrcImagePath keeps the previous picture's value, or
                    // stays empty on the first picture. On an empty path, or one with no '.',
                    // "_dmjbs" is appended at the end instead.
                    int dotIndex = SrcImagePath.LastIndexOf('.');
                    string DestImagePath = dotIndex >= 0 ? SrcImagePath.Insert(dotIndex, "_dmjbs") : SrcImagePath + "_dmjbs";
                    // The size is measured from the stored Localpath, resolved again in
                    // GetImageSize. A file that cannot be found reports 0, so it is kept
                    // uncompressed with its stored path.
                    long sizeImage = this.GetImageSize(tempSppicList[i].Localpath);
                    if (sizeImage > MaxSizeOfLimitOfOpenTao)
                    {
                        // The compressed output goes next to the source with "_dmjbs" before the
                        // extension, e.g. "img/a.jpg" becomes "img/a_dmjbs.jpg". Every returned
                        // path becomes its own picture, until five are held.
                        AddPicPathList = DownloadContentPic.CompressDescJpeg(SrcImagePath, DestImagePath, 750, 960, 100 * 1024, out result);
                        // If compression returns no paths, this source picture is dropped and
                        // index does not advance.
                        if (AddPicPathList != null && AddPicPathList.Count > 0)
                        {
                            foreach (string item in AddPicPathList)
                            {
                                if (index >= 5)
                                {
                                    break;
                                }

                                transSppictures = new Sp_pictures();
                                transSppictures.Shopid = this._shopId;
                                transSppictures.Localpath = item;
                                transSppictures.Picindex = index;
                                transSppicList.Add(transSppictures);
                                index++;
                            }

                        }
                    }
                    else
                    {
                        transSppictures = new Sp_pictures();
                        transSppictures.Shopid = this._shopId;
                        transSppictures.Localpath = tempSppicList[i].Localpath;
                        transSppictures.Picindex = index;
                        transSppicList.Add(transSppictures);
                        index++;
                    }
                }
            }
            return transSppicList;
        }

        static object _objecLock = new object();

        /// <summary>
        /// Always returns a list, which is empty when the source has no variants. Each variant
        /// keeps its stock, code and, unless price scaling is on, its price. Its name is rebuilt
        /// from the source Sellproinfos using the mapping from TransSellProName, and its
        /// Sellproinfos is regenerated from that new name.
        /// </summary>
        private IList<Sp_sellProperty> TransSellProperty(int itemId,Sp_item spItem)
        {
            IList<Sp_sellProperty> stansSellProList = new List<Sp_sellProperty>();
            IList<Sp_sellProperty> sourceSellProList = this.TransOtherToQuaveZaServer.GetSellPropertyList(itemId);
            Dictionary<string, string> dicKeySoureNameValueTargertName = this.TransSellProName(itemId);

            Sp_sellProperty transSellProperty = null;

            //价格调换
            bool isChangePrice = false;

            // This is the same condition as the item price scaling in TransSpItem, so variants are
            // scaled by the same formula whenever the item is.
            if (DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "YouZataHandSet", "IsPrice", "false")))
            {
                string strRide = ToolServer.ConfigData.GetUserConfig("AppConfig", "YouZataHandSet", "Ride", "");
                if(!string.IsNullOrEmpty(strRide))
                {
                    isChangePrice = true;
                }
            }

            if (sourceSellProList != null && sourceSellProList.Count > 0)
            {
                for (int i = 0; i < sourceSellProList.Count; i++)
                {
                    transSellProperty = new Sp_sellProperty();
                    transSellProperty.Sysid = this._sysId;
                    transSellProperty.Shopid = this._shopId;
                    transSellProperty.Nums = sourceSellProList[i].Nums;
                    transSellProperty.Price = sourceSellProList[i].Price;
                    if (isChangePrice)
                    {
                        double dbRide = DataConvert.ToDouble(ToolServer.ConfigData.GetUserConfig("AppConfig", "YouZataHandSet", "Ride", ""));
                        double dbAdd = DataConvert.ToDouble(ToolServer.ConfigData.GetUserConfig("AppConfig", "YouZataHandSet", "Add", ""));
                        // Ride and Add are read again for each variant. For example, with Ride 1.5
                        // and Add 10, a variant priced 30 becomes 30 × 1.5 + 10 = 55.00 after
                        // rounding.
                        transSellProperty.Price = DataConvert.ToDecimal(DataConvert.ToDouble(sourceSellProList[i].Price) * dbRide + dbAdd);
                        transSellProperty.Price = decimal.Round(transSellProperty.Price,2);
                    }
                    transSellProperty.Code = sourceSellProList[i].Code;
                    transSellProperty.Name = this.ReplaceSellProName(sourceSellProList[i].Sellproinfos, dicKeySoureNameValueTargertName);
                    transSellProperty.Sellproinfos = this.GetSellProinfos(transSellProperty.Name);
                    stansSellProList.Add(transSellProperty);
                }
            }
            return stansSellProList;
        }

        /// <summary>
        /// Takes "|"-separated segments, keeps the text after the first ':' in each and joins them
        /// with ';'. Segments with no ':' or a leading ':' are skipped. With an empty mapping
        /// nothing is built and the result is an empty string.
        /// </summary>
        private string ReplaceSellProName(string sellProName, Dictionary<string, string> dicKeySoureNameValueTargertName)
        {
            string strName = string.Empty;
            int index = 0;
            if (dicKeySoureNameValueTargertName != null && dicKeySoureNameValueTargertName.Count > 0)
            {
                string[] sellProNameArr = sellProName.Split('|');
                if (sellProNameArr != null && sellProNameArr.Length > 0)
                {
                    for (int i = 0; i < sellProNameArr.Length; i++)
                    {
                        index = sellProNameArr[i].IndexOf(':');
                        if (index > 0)
                        {
                            strName += sellProNameArr[i].Substring(index + 1)+";";
                            // Replacement is by plain substring over the whole accumulated string,
                            // so earlier segments are scanned again on each pass and a key found
                            // inside a value is replaced too. For example, with Color→Colour,
                            // "p1:Color:Red|p2:Size:XL" becomes "Colour:Red;Size:XL".
                            foreach (var item in dicKeySoureNameValueTargertName)
                            {
                                if (strName.Contains(item.Key))
                                {
                                    strName = strName.Replace(item.Key, item.Value);
                                }
                            }
                        }
                    }
                }
				
				if (!string.IsNullOrEmpty(strName))
                {
                    strName = strName.TrimEnd(';');
				}
            }
            return strName;
        }

        /// <summary>
        /// Maps each sell property of the item's category to a configured name from the
        /// comma-separated "GetSellType" setting, keyed by the property's Keys. The map is empty
        /// when the item has no category or the setting is empty.
        /// </summary>
        private Dictionary<string, string> TransSellProName(int itemId)
        {
            Dictionary<string, string> dicKeySoureNameValueTargertName = new Dictionary<string, string>();
            Sp_sysSort spsysSort = this.TransOtherToQuaveZaServer.GetSysSortByItemId(itemId);
            if (spsysSort == null)
            {
                return dicKeySoureNameValueTargertName;
            }
            IList<Sys_sysProperty> sellpropertyList = ToolServer.ProductData.GetSellPropertyBySortId(spsysSort.Syssortid);

            string sellTypeStr = ToolServer.ConfigData.GetSysConfig("AppConfig", "QuaveZa", "GetSellType", "");
            if (!string.IsNullOrEmpty(sellTypeStr))
            {
                string[] sellTypeArr = sellTypeStr.Split(',');
                if (sellTypeArr != null && sellTypeArr.Length > 0)
                {
                    if (sellpropertyList != null && sellpropertyList.Count > 0)
                    {
                        // The three loops try matches in decreasing strictness: exact name, then a
                        // configured name containing the property name, then the property name
                        // containing a configured name. A mapped key is never overwritten. For
                        // example, with "Main Color,Size", a property named "Color" fails the
                        // exact match and maps to "Main Color" in the second loop.
                        foreach (Sys_sysProperty item in sellpropertyList)
                        {
                            for (int i = 0; i < sellTypeArr.Length; i++)
                            {
                                if (sellTypeArr[i] == item.Name && !dicKeySoureNameValueTargertName.ContainsKey(item.Keys))
                                {
                                    dicKeySoureNameValueTargertName[item.Keys] = sellTypeArr[i];
                                    break;
                                }
                            }
                            for (int i = 0; i < sellTypeArr.Length; i++)
                            {
                                if (sellTypeArr[i].Contains(item.Name) && !dicKeySoureNameValueTargertName.ContainsKey(item.Keys))
                                {
                                    dicKeySoureNameValueTargertName[item.Keys] = sellTypeArr[i];
                                    break;
                                }
                            }
                            for (int i = 0; i < sellTypeArr.Length; i++)
                            {
                                if (item.Name.Contains(sellTypeArr[i]) && !dicKeySoureNameValueTargertName.ContainsKey(item.Keys))
                                {
                                    dicKeySoureNameValueTargertName[item.Keys] = sellTypeArr[i];
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            return dicKeySoureNameValueTargertName;
        }

        /// <summary>
        /// Turns "Size:XL;Color:Red" into "\"Size\":\"XL\",\"Color\":\"Red\"". Parts with no ':' or
        /// a leading ':' are dropped, and an empty name gives an empty string.
        /// </summary>
        private string GetSellProinfos(string name)
        {
            string strSellproinfos = string.Empty;
            int index = 0;
            if (!string.IsNullOrEmpty(name))
            {
                string[] sellProNameArr = name.Split(';');
                if (sellProNameArr != null && sellProNameArr.Length > 0)
                {
                    for (int i = 0; i < sellProNameArr.Length; i++)
                    {
                        index = sellProNameArr[i].IndexOf(':');
                        if (index > 0)
                        {
                            // The inserts go right to left around the colon so earlier offsets
                            // stay valid. For "Size:XL", index 4 gives Size:"XL, then Size":"XL,
                            // then "Size":"XL, and finally a quote at the original length 7 + 3 =
                            // 10 closes the value.
                            strSellproinfos +=sellProNameArr[i].Insert(index + 1,"\"").Insert(index, "\"").Insert(0,"\"").Insert(sellProNameArr[i].Length+3,"\"") + ",";
                        }
                    }
                    strSellproinfos = strSellproinfos.TrimEnd(',');
                }
            }
           
            return strSellproinfos;
        }

        /// <summary>
        /// Resolves the path first as given, then relative to Application.StartupPath, the same
        /// order TransSppictures uses. It reads the whole file to get its byte length and returns 0
        /// when neither path exists.
        /// </summary>
        private long GetImageSize(string imagePath)
        {
            string softwareDrectoryPath = string.Empty;
            if (System.IO.File.Exists(imagePath))
            {
                softwareDrectoryPath = imagePath;
            }
            else if (System.IO.File.Exists(System.IO.Path.Combine(Application.StartupPath, imagePath)))
            {
                softwareDrectoryPath = System.IO.Path.Combine(Application.StartupPath, imagePath);
            }

            long imageFileLength = 0;

            if (!string.IsNullOrEmpty(softwareDrectoryPath) && System.IO.File.Exists(softwareDrectoryPath))
            {
                byte[] imageFileByte = System.IO.File.ReadAllBytes(softwareDrectoryPath);
                imageFileLength = imageFileByte.Length;
            }

            return imageFileLength;
        }
    }
}
