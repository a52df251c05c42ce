/*
 * Builds one 41-cell export row per product for the Paipai package, in the column order of the
 * single tab-joined header from GetTitleLines. ConvertProductToDic first resolves the category key
 * and the province and city names. It then fills the shipping fields, encodes the properties, and
 * writes three kinds of side files into photoPath: a stock XML file, resized photo copies and an
 * .htm description. The name of each side file, not its content, is stored on the ProductItem, and
 * PaipaiPrepareCSVData copies those fields into fixed slots. HandleProperty and HandleSellProperty
 * flatten property rows into pipe-separated strings, and ExportNewStock is the JSON shape of one
 * stock entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Renrafen.Tool.ComModule.Commom;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Export.ViewEntity;
using Renrafen.CommonUtil;
using System.IO;
using System.Xml;
using Renrafen.Tool.ComModule.Export.IDao;
using Renrafen.Tool.ComModule.Export.IService;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.ComModule.Export.Service
{
    /// <summary>
    /// 从拍拍的商品表中 读出待导入的 包
    /// </summary>
    internal class ExportParsePaipaiService : CommonBaseService, IExportParseService
    {
        #region - 构造函数 -
        private IExportPackageDao _exportPackageDao;
        /// <summary>
        /// The DAO serves category, photo and property lookups and is also passed to the
        /// CommonBaseService base through RegisterDao.
        /// </summary>
        public ExportParsePaipaiService(IExportPackageDao exportPackageDao)
        {
            _exportPackageDao = exportPackageDao;
            RegisterDao(_exportPackageDao);
        }
        #endregion

        #region - 接口方法 -
        /// <summary>
        /// 拍拍包的列名行，与ConvertProductToDic生成的单元格一一对应
        /// </summary>
        public string[] GetTitleLines()
        {
            // The one header line has 41 names joined by tabs, and they line up with the slots
            // data[0] to data[40] in PaipaiPrepareCSVData.
            return new string[]
            {
                string.Join("\t", new string[]
                {
                    "商品编号", "商品名称", "出售方式", "类目", "店铺类目", "数量", "库存计数方式", "有效期", "上架时间",
                    "新旧程度", "价格", "加价幅度", "省份", "城市", "运费方式", "平邮", "快递", "EMS", "限购件数",
                    "支付方式", "是否门票", "是否保修", "是否显示", "是否自动重发", "备用", "图片1", "图片2", "图片3",
                    "图片4", "图片5", "描述文件", "上架方式", "是否推荐", "商品属性", "是否包退换", "是否促销",
                    "是否橱窗推荐", "库存属性文件", "是否拍拍到家", "商家编码", "来源"
                })
            };
        }

        /// <summary>
        /// 将内存中的 商品记录 转成csv、xls 等包中的数据
        /// </summary>
        /// <param name="productItem"></param>
        /// <param name="photoPath"></param>
        public string[] ConvertProductToDic(ProductItem productItem, string photoPath)
        {
            var itemId = DataConvert.ToString(productItem.Id);
            var sortId = DataConvert.ToString(productItem.SysSortId);
            var sellType =  DataConvert.ToString(productItem.SellType);
            // The enum value picks the category key, the address entries and the location names
            // for this platform.
            int sysId = DataConvert.ToInt(SysEnum.Paipai);

            // The key is stored on the item and later becomes the category column, data[3].
            productItem.ProductSortKeys = _exportPackageDao.GetSortKeyBySortId(sysId, productItem.SysSortId);  //分类Key值

            //省市
            string _province = productItem.Province;
            Sys_sysAddress spAddress = new Sys_sysAddress();
            // Province and City hold codes; a code with no matching address gives an empty name
            // instead of failing.
            spAddress = ToolServer.BaseData.GetAddressBySysIdAndCode(sysId, _province);
            productItem.ProvinceName = spAddress != null ? spAddress.Address : string.Empty;

            string _city = productItem.City;
            spAddress = ToolServer.BaseData.GetAddressBySysIdAndCode(sysId, _city);
            productItem.CityName = spAddress != null ? spAddress.Address : string.Empty;

            //主处理
            HandleShipWay(productItem);         //运费
            productItem.PropertyValue = HandleProperty(productItem.Id);               //商品属性
            // photoPath is joined to the generated file names by plain concatenation in
            // HandleNewSellProperty and HandleDesc, so it needs a trailing separator.
            productItem.SellProperty = HandleNewSellProperty(photoPath, productItem.Id); //处理多属性
            HandlePhoto(productItem, photoPath);                //图片
            // From here on, Content holds the .htm file name rather than the text. A second call
            // on the same item would write that name out as the description.
            productItem.Content = HandleDesc(photoPath, productItem.Content);  //编辑器的描述

            return PaipaiPrepareCSVData(productItem); //拍拍csv包数据数组
        }
        #endregion

        #region - 私有方法 -

        /// <summary>
        /// 生成多属性库存的XML文件 并返回文件名
        /// </summary>
        private string HandleNewSellProperty(string photoPath, int itemId)
        {
            if (!Directory.Exists(photoPath))
            {
                Directory.CreateDirectory(photoPath);
            }
            // Each call makes a fresh name of the form "{GUID}.xml" with the GUID in upper case,
            // so repeated exports never overwrite each other's files.
            string name = "{" + Guid.NewGuid().ToString().ToUpper() + "}.xml";
            string absPath = photoPath + name;

            string stockPicPath = string.Empty ,stockJsonProp = string.Empty;
            string stockProp = HandleSellProperty(itemId, out stockPicPath, out stockJsonProp);
            // Without any sell-property rows that carry Sellproinfos, no XML file is written and
            // the stock column stays empty.
            if (string.IsNullOrEmpty(stockProp) || string.IsNullOrEmpty(stockJsonProp)) return string.Empty;

            XmlDocument xmlDoc = new XmlDocument();
            // 加入XML的声明段落,<?xml version="1.0" encoding="utf-8"?>
            XmlDeclaration xmldecl;
            xmldecl = xmlDoc.CreateXmlDeclaration("1.0", "UTF-8", null);
            xmlDoc.AppendChild(xmldecl);
            XmlElement stockRoot = xmlDoc.CreateElement("Stock");
            stockRoot.SetAttribute("StockPicPath", string.Empty);
            stockRoot.SetAttribute("StockJsonProp", stockJsonProp);
            // The root element carries everything as attributes: the JSON list of stock entries
            // and the "#"/"~" coded stock string from HandleSellProperty.
            stockRoot.SetAttribute("StockProp", stockProp);
 
            xmlDoc.AppendChild(stockRoot);
            xmlDoc.Save(absPath);

            return name;
        }

        /// <summary>
        /// 拍拍的模板
        /// </summary>
        /// <param name="productItem"></param>
        private string[] PaipaiPrepareCSVData(ProductItem productItem)
        {
            // The slot numbers follow the header order. Fixed values such as the shop category,
            // the stock-count mode and the display flag are written as constants.
            var data = new string[41];
            data[0] = productItem.OnlineKey;
            data[1] = productItem.Name;
            data[2] = productItem.SellType;
            data[3] = productItem.ProductSortKeys;
            data[4] = "0010000000";
            data[5] = DataConvert.ToString(productItem.Nums);
            data[6] = "0";
            data[7] = productItem.validDate;

            string startTime = "";
            string testOnSellDate = DataConvert.ToString(productItem.OnSellDate);
            string hour = productItem.OnSellHour;
            string min = productItem.OnSellMin;
            // The date part of OnSellDate is joined with the hour and minute strings and seconds
            // of "00". The result is then parsed again and printed with the current culture's
            // defaults.
            startTime = DataConvert.ToDateTime(testOnSellDate).ToShortDateString() + " " + hour + ":" + min + ":00";
            // Slashes become dashes, so a culture whose short date uses "/" yields a value such as
            // "Y-M-D H:M:S". Other cultures keep their own separators.
            startTime = DataConvert.ToDateTime(startTime).ToString().Replace("/", "-");
            data[8] = startTime;

            data[9] = productItem.NewOrOld;
            data[10] = DataConvert.ToString(productItem.Price);
            data[11] = DataConvert.ToString(productItem.PriceRise);
            data[12] = productItem.ProvinceName;
            data[13] = productItem.CityName;
            data[14] = productItem.ActualShipWay;
            data[15] = productItem.ActualShipSlow;
            data[16] = productItem.ActualShipFast;
            data[17] = productItem.ActualShipEMS;
            data[18] = DataConvert.ToString(productItem.LimitNums);
            // The pay-type, auto-repost, return and recommend flags follow one rule: empty gives
            // "0", and anything else is lower-cased, converted to a boolean and written as an int.
            // For example, "True" becomes "1".
            if (string.IsNullOrEmpty(productItem.PayType))
            {
                data[19] = "0";
            }
            else
            {
                data[19] = DataConvert.ToInt(DataConvert.ToBoolean(productItem.PayType.ToLower())).ToString();
            }
            // The ticket and repair flags are copied as they are, without the boolean conversion
            // used for the other flags.
            data[20] = productItem.IsTicket;
            data[21] = productItem.IsRepair;
            data[22] = "1";
            if (string.IsNullOrEmpty(productItem.IsAutoPub))
            {
                data[23] = "0";
            }
            else
            {
                data[23] = DataConvert.ToInt(DataConvert.ToBoolean(productItem.IsAutoPub.ToLower())).ToString();
            }
            data[24] = string.Empty;
            data[25] = productItem.Photo1;
            data[26] = productItem.Photo2;
            data[27] = productItem.Photo3;
            data[28] = productItem.Photo4;
            data[29] = productItem.Photo5;
            data[30] = productItem.Content;
            data[31] = productItem.OnSell;
            data[32] = "0";
            data[33] = productItem.PropertyValue;
            //拍拍到家
            if (string.IsNullOrEmpty(productItem.IsReturn))
            {
                data[34] = "0";
            }
            else
            {
                data[34] = DataConvert.ToInt(DataConvert.ToBoolean(productItem.IsReturn.ToLower())).ToString();
            }
            data[35] = "0";
            if (string.IsNullOrEmpty(productItem.IsRmd))
            {
                data[36] = "0";
            }
            else
            {
                data[36] = DataConvert.ToInt(DataConvert.ToBoolean(productItem.IsRmd.ToLower())).ToString();
            }
            data[37] = productItem.SellProperty;
            data[38] = "0";
            data[39] = productItem.Code;
            // Every row carries this fixed text as its source column.
            data[40] = "拍拍助理-商品管理 4.0 [54]";

            return data;
        }

        /// <summary>
        /// 生成出HTM文件 并返回文件名
        /// </summary>
        /// <param name="photoPath"></param>
        /// <param name="desc"></param>
        private string HandleDesc(string photoPath, string desc)
        {
            if (!Directory.Exists(photoPath))
            {
                Directory.CreateDirectory(photoPath);
            }
            // The description file also gets a fresh "{GUID}.htm" name.
            string name = "{" + Guid.NewGuid().ToString().ToUpper() + "}.htm";

            // The description is rewritten in place by reference before it is saved, so the saved
            // text can differ from the text that came in.
            Renrafen.Tool.ComModule.Commom.DownloadContentPic.DecodeLocalImgPath(ref desc);

            // The file is overwritten, not appended, and encoded with code page 936 (GBK) rather
            // than UTF-8.
            var sw = new StreamWriter(photoPath + name, false, Encoding.GetEncoding(936));
            using (sw)
            {
                sw.Write(desc);
                sw.Flush();
            }

            return name;
        }

        /// <summary>
        /// 处理图片
        /// </summary>
        private void HandlePhoto(ProductItem productItem, string photoPath)
        {
            if (!Directory.Exists(photoPath))
            {
                Directory.CreateDirectory(photoPath);
            }
            IList<Sp_pictures> photos = new List<Sp_pictures>();
            photos = _exportPackageDao.GetPhotos(productItem.Id);
            // i counts only photos whose path contains a separator. The first five of these fill
            // Photo1 to Photo5; later ones are still copied but are not referenced in the row.
            int i = 1;
            foreach (var photo in photos)
            {
                var path = photo.Localpath;
                var index = path.LastIndexOf(Path.DirectorySeparatorChar);
                if (index != -1)
                {
                    var fileName = path.Substring(index + 1);
                    var extendName = Path.GetExtension(fileName);
                    // The local file name must contain a dot. The part before the last dot is
                    // upper-cased and wrapped in braces, so "ab12.jpg" becomes "{AB12}.jpg", and
                    // the copy is written under that same name.
                    fileName = "{" + fileName.Substring(0, fileName.LastIndexOf(".")).ToUpper() + "}";

                    switch (i)
                    {
                        case 1:
                            productItem.Photo1 = fileName + extendName;
                            break;
                        case 2:
                            productItem.Photo2 = fileName + extendName;
                            break;
                        case 3:
                            productItem.Photo3 = fileName + extendName;
                            break;
                        case 4:
                            productItem.Photo4 = fileName + extendName;
                            break;
                        case 5:
                            productItem.Photo5 = fileName + extendName;
                            break;
                        default:
                            break;
                    }
                    string newpath = Path.Combine(photoPath, fileName + extendName);
                    // The source path is the application directory concatenated with Localpath. A
                    // missing source leaves the Photo field set but writes no copy.
                    if (File.Exists(AppConfig.CurrentDomainDirectory + path))
                    {
                        // The size is computed as a double and passed on as a long through
                        // DataConvert.ToLong.
                        double imgsize = 512 * 1024;
                        ImageCompress.ChangeImageNotChange(AppConfig.CurrentDomainDirectory + path, DataConvert.ToLong(imgsize), newpath);
                    }
                    i++;
                }
            }
        }


        /// <summary>
        /// 处理运费问题
        /// </summary>
        /// <param name="productItem"></param>
        private void HandleShipWay(ProductItem productItem)
        {
            // The ship way picks which charges are kept. Way "1" keeps all three at "0". Way "2"
            // without a template copies the slow, fast and EMS charges. Way "2" with UseShipTpl
            // "1" turns the template into a numeric way. Any other way passes through with zero
            // charges.
            string shipSlow = DataConvert.ToString(productItem.ShipSlow);
            string shipFast = DataConvert.ToString(productItem.ShipFast);
            string shipEms = DataConvert.ToString(productItem.ShipEMS);
            string shipWay = productItem.ShipWay;
            string useShipTpl = productItem.UseShipTpl;
            string shipTplId = DataConvert.ToString(productItem.ShipTplId);

            string _slowShip = "0";
            string _fastShip = "0";
            string _emsShip = "0";
            string _shipTplId = "0";
            // An empty ship way returns before the Actual fields are assigned, so they keep
            // whatever values they already had.
            if (string.IsNullOrEmpty(shipWay))
            {
                return;
            }

            switch (shipWay.Trim())
            {
                case "1":
                    break;
                case "2":
                    // UseShipTpl has to be non-null whenever ShipWay is "2".
                    switch (useShipTpl.Trim())
                    {
                        default:
                            _slowShip = shipSlow;
                            _fastShip = shipFast;
                            _emsShip = shipEms;
                            break;
                        case "1":
                            var tplObj = ToolServer.ShopData.GetShopShipById(DataConvert.ToInt(shipTplId));
                            // The template's Keys value replaces the stored id. A missing template
                            // gives an empty string, which then fails the parse below.
                            shipTplId = tplObj != null ? tplObj.Keys : string.Empty;

                            short _shipTplId2 = 0;
                            // A key that parses as a short becomes both the ship way and the
                            // template id. Otherwise both fall back to "3"; for example, a key of
                            // "12" gives ShipWay "12".
                            if (!short.TryParse(shipTplId, out _shipTplId2))
                            {
                                _shipTplId = "3";
                                shipWay = "3";
                            }
                            else
                            {
                                _shipTplId = shipTplId;
                                shipWay = shipTplId;
                            }

                            break;
                    }
                    break;
                default:

                    break;
            }

            productItem.ActualShipWay = shipWay;
            productItem.ActualShipTpl = _shipTplId;
            productItem.ActualShipSlow = _slowShip;
            productItem.ActualShipFast = _fastShip;
            productItem.ActualShipEMS = _emsShip;
        }

        /// <summary>
        /// 处理属性的格式 : 692:5780718|39:6984196|905:27160321|412:1
        /// </summary>
        /// <param name="itemId"></param>
        private string HandleProperty(int itemId)
        {
            // Two strings are built. pchValue holds hex-coded "key:value" pairs, and propertyValue
            // holds raw "key:value" pairs. They are finally joined as pchValue^propertyValue.
            var sysId = 2; 
            IList<Sp_property> pptyList = _exportPackageDao.GetPropertyByPrdIdAndSysId(itemId, sysId);
            string pchValue = "";
            string propertyValue = "";
            List<string> strList = new List<string>();

            if (pptyList == null)
            {
                return string.Empty;
            }

            foreach (var ppty in pptyList)
            {
                bool hasProrety = false;
                int _propertyid = ppty.Propertyid;
                // Multi-select ids are recorded in strList once all of their values have been
                // summed, so later rows with the same property id are skipped.
                foreach (string str in strList)
                {
                    if (strList.Contains(DataConvert.ToString(_propertyid)))
                    {
                        hasProrety = true;
                        break;
                    }
                }
                if (hasProrety)
                {
                    continue;
                }
                string pptyName = DataConvert.ToString(ppty.Name).Trim();
                string pptyVal = ppty.Value;
                var sysppty = new Sys_sysProperty();
                sysppty = ToolServer.ProductData.GetPropertyById(_propertyid);
                // Rows whose property id has no system entry add nothing to either string.
                if (sysppty != null)
                {
                    string mySysName = DataConvert.ToString(sysppty.Name).Trim();
                    string mySysKey = sysppty.Keys;
                    string myVtp = DataConvert.ToString(sysppty.Valuetype);
                    bool isZP = false; //是否是子属性
                    isZP = !string.IsNullOrEmpty(sysppty.Parentname);
                    string _pchValue = "";//属性属性名
                    if (!string.IsNullOrEmpty(mySysKey))
                    {
                        //原属性名要顺延
                        _pchValue = Convert.ToString(Convert.ToInt32(mySysKey), 16);
                    }

                    string _propertyValue = "";//属性值
                    if (isZP)
                    {
                        // Only for an input-type sub-property with an empty name, or a system name
                        // meaning "other", is the raw value written to propertyValue. Other input
                        // rows go on to the type checks below and end in the text branch.
                        if (myVtp == DataConvert.ToInt(EnumValueType.Input).ToString())
                        {
                            //输入
                            if (pptyName == "" || mySysName == "其他" || mySysName == "其它")
                            {
                                propertyValue += _pchValue + ":" + pptyVal + "|";
                                // Numeric input values also go into the coded part in hex, unless
                                // the value type is Number. A decimal such as "1.5" passes this
                                // regex but is left out of the coded part.
                                if (System.Text.RegularExpressions.Regex.IsMatch(pptyVal, @"^\d+(?:\.\d+){0,1}$"))
                                {
                                    //除文本以外需要注意电压和功率
                                    if (myVtp == DataConvert.ToInt(EnumValueType.Number).ToString()) continue;
                                    int _inputValue = 0;
                                    // Example: "12" adds "key:c" to the coded part, while "1.5"
                                    // fails int parsing and adds nothing there.
                                    if (int.TryParse(pptyVal, out _inputValue))
                                        pchValue += _pchValue + ":" + Convert.ToString(_inputValue, 16) + "|";
                                }
                                continue;
                            }
                        }
                    }
                    if (
                         myVtp == DataConvert.ToInt(EnumValueType.Options).ToString()
                        )
                    {
                        //下拉列表
                        propertyValue += _pchValue + ":" + pptyVal + "|";
                        // For a list option, only one "key:1" entry goes into the coded part,
                        // however many rows share that key; every row's raw value still goes into
                        // propertyValue.
                        if (pchValue.IndexOf(_pchValue + ":") == -1)
                        {
                            pchValue += _pchValue + ":1|";
                        }

                    }
                    else if (myVtp == DataConvert.ToInt(EnumValueType.Select).ToString()
                            )
                    {

                        //多选 &&获取该属性的查找此产品的所有属性值
                        strList.Add(DataConvert.ToString(_propertyid));//加入防止重复处理多选属性

                        long pptyValSum_10 = 0;
                        var pptys = _exportPackageDao.GetPropertyByItemIdAndPropertyId(itemId, _propertyid);
                        foreach (var pptyv in pptys)
                        {
                            int _pptyvalue = DataConvert.ToInt(pptyv.Value);
                            // Each chosen option n sets bit n-1. For example, values 1 and 3 give
                            // 1 + 4 = 5, or "5" in hex, and values 1 to 5 give 31, or "1f".
                            long _pptyvalueforSum = DataConvert.ToInt(Math.Pow(2, (_pptyvalue - 1)));

                            pptyValSum_10 += _pptyvalueforSum; //10进制数的和
                        }

                        _propertyValue = Convert.ToString(pptyValSum_10, 16); //16进制数的和
                        pchValue += _pchValue + ":" + _propertyValue + "|";
                    }
                    else
                    {
                        //文本
                        var reg = System.Text.RegularExpressions.Regex.Match(pptyVal, @"\d+");
                        // A text value that has digits and at least one character outside
                        // U+FF00–U+FFFF is reduced to its first run of digits, in hex; for
                        // example, "220V" becomes "dc". A run too large for an int keeps the whole
                        // raw value.
                        if (reg.Length > 0 && System.Text.RegularExpressions.Regex.IsMatch(pptyVal, @"[^\uff00-\uffff]"))
                        {
                            //取出阿拉伯数字
                            _propertyValue = reg.Groups[0].ToString();
                            int _tempValue = 0;
                            if (int.TryParse(_propertyValue, out _tempValue))
                            {
                                _propertyValue = Convert.ToString(Convert.ToInt32(_propertyValue), 16);
                            }
                            else
                            {
                                _propertyValue = pptyVal;
                            }
                        }
                        else
                        {
                            _propertyValue = pptyVal;
                        }
                        pchValue += _pchValue + ":" + _propertyValue + "|";
                    }
                }

            }
            // The raw part always ends with the "9999:9999" entry, so it is never empty. With no
            // coded pairs the result is that raw part alone; otherwise the result is, for example,
            // "2b4:1^2b4:abc|9999:9999".
            propertyValue += "9999:9999|";
            propertyValue = propertyValue.Trim(new char[] { '|' });
            pchValue = pchValue.Trim(new char[] { '|' });
            if (string.IsNullOrEmpty(pchValue))
            {
                pchValue = propertyValue;
            }
            else if (!string.IsNullOrEmpty(propertyValue))
            {
                pchValue = pchValue + "^" + propertyValue;
            }
            // Right single quotation marks become plain apostrophes in the returned string.
            pchValue = pchValue.Replace("’", "'");
            return pchValue;
        }

        /// <summary>
        /// Each sell-property row that has Sellproinfos adds "index#attrs~code,price,nums,remark"
        /// to the returned string, with entries joined by ";". The row also adds one ExportNewStock
        /// to the JSON out-value. Custom property pictures go into stockPicPath as
        /// "name:value|path" entries.
        /// </summary>
        private string HandleSellProperty(int itemId, out string stockPicPath, out string stockJsonProp)
        {
            stockPicPath = string.Empty;
            stockJsonProp = string.Empty;
            int sysId = 2;
            IList<Sp_sellProperty> pptyList = _exportPackageDao.GetSellProperty(itemId, sysId);

            string propertyValue = "";
            int i = 0;

            List<ExportNewStock> stockList = new List<ExportNewStock>();

            foreach (var ppty in pptyList)
            {
                if (!string.IsNullOrEmpty(ppty.Sellproinfos))
                {
                    // The index counts only the rows that are kept, so the entries are numbered 0,
                    // 1, 2 with no gaps.
                    propertyValue += (i++).ToString() + "#";
                    
                    var _sellproinfos = ppty.Sellproinfos;
                    var _pprice = DataConvert.ToString(ppty.Price);

                    var _pnum = DataConvert.ToString(ppty.Nums);

                    var _outercode = DataConvert.ToString(ppty.Code);
                    var _detail = ppty.Remark;
                    double price_before_360 = Convert.ToDouble(_pprice);
                    // The price in the coded string has six decimals; for example, 12.5 becomes
                    // "12.500000".
                    string price = price_before_360.ToString("f6");
                    _pprice = price;
                    string _new_sellproinfos = "";

                    if (!string.IsNullOrEmpty(_sellproinfos))
                    {
                        foreach (var sellProItem in _sellproinfos.Split('|'))
                        {
                            var sellType = sellProItem.Split(':');
                            // Only parts with exactly four ":"-separated fields are kept, and only
                            // their third and fourth fields. For example, "a:b:c:d|e:f" becomes
                            // "c:d".
                            if (sellType.Length == 4)
                            {
                                _new_sellproinfos += sellType[2] + ":" + sellType[3] + "|";
                            }
                        }
                        _new_sellproinfos = _new_sellproinfos.Trim(new char[] { '|' });
                    }
                    propertyValue += _new_sellproinfos + "~" + _outercode + "," + _pprice + "," + _pnum + "," + _detail + ";";

                    ExportNewStock stock = new ExportNewStock();
                    stock.attr = _new_sellproinfos;
                    stock.desc = ppty.Remark;
                    stock.num= DataConvert.ToString(ppty.Nums);
                    // The JSON price is multiplied by 100, so a price of 12.5 is written as
                    // "1250".
                    stock.price = Convert.ToDouble(ppty.Price * 100).ToString();
                    stock.saleAttr = ppty.Saleattr;
                    stock.skuId = ppty.Skuid;
                    stock.specAttr = "";
                    stock.stockId = ppty.Code;

                    stockList.Add(stock);
                }
            }

            if (stockList.Count > 0)
            {
                // The JSON is only produced when at least one stock entry exists; otherwise
                // stockJsonProp stays empty, and HandleNewSellProperty skips the XML file.
                stockJsonProp = Newtonsoft.Json.JsonConvert.SerializeObject(stockList);
            } 

            propertyValue = propertyValue.Trim(new char[] { ';' });


            //处理多属性附加图片
            var customs = _exportPackageDao.GetSpCustomPropertyValueList(itemId, sysId);
            foreach (var custom in customs)
            {
                if (!string.IsNullOrEmpty(custom.PicFile))
                {
                    // Custom picture entries are "name:value|absolute path;".
                    var tempstr = custom.Custompropertyname + ":" + custom.Custompropertyvalue + "|" + Path.Combine(AppConfig.CurrentDomainDirectory, custom.PicFile) + ";";
                    stockPicPath += tempstr;
                }
            }

            if (!string.IsNullOrEmpty(stockPicPath))
            {
                // Only the trailing ";" is removed, so entries stay separated by ";".
                stockPicPath = stockPicPath.TrimEnd(';');
            }

            return propertyValue;
        }
        #endregion

        #region - 新接口stock协议 -
        /// <summary>
        /// Newtonsoft serializes these properties under their exact names, so their lower-case
        /// spelling is also the key spelling in the StockJsonProp attribute.
        /// </summary>
        class ExportNewStock
        {
            public string saleAttr { get; set; }
            public string stockId { get; set; }
            public string price { get; set; }
            public string num { get; set; }
            public string desc { get; set; }
            public string attr { get; set; }
            public string specAttr { get; set; }
            public string skuId { get; set; }
        }
        #endregion
    }
}
