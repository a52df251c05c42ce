/*
 * Converts one exported product row into stored records through the injected DAO. The row is a
 * dictionary keyed by Chinese column headers, and the records are the item and its description, a
 * category row, food-safety details, pictures, ordinary and selling properties, and SKU
 * combinations. ConvertDicToProduct builds the entity, and AddProductAndDesc stores it and yields
 * the product id that the other save methods take. The picture methods fill dicCustomPhotos, which
 * the property methods read, so pictures come first. The property helpers also pass values through
 * _dicCustomProperty, _dicNewCustomProperty and _sourceProAndTargetPro, so their call order
 * matters.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Renrafen.Tool.ItemFission.IService;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ItemFission.ViewEntity;
using System.IO;
using System.Data;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.DbEntity;
using System.Text.RegularExpressions;
using Renrafen.ToolBox.DbEntity;
using Renrafen.Tool.ItemFission.IDao;
using Renrafen.Tool.ComModule.Commom;
using Renrafen.Tool.ItemFission.Common;

namespace Renrafen.Tool.ItemFission.Service
{
    /// <summary>
    /// 
    /// 
    /// 淘宝助手导入解析服务
    /// 
    /// </summary>
    public partial class ImportParseTaobao5Service : IImportParseTaobao5Service, IServiceBase
    {
        #region 变量

        /// <summary>
        /// Every record is written through this DAO, and existing pictures and properties are read
        /// or deleted through it; the constructor sets it once.
        /// </summary>
        IImportTaobao5PackgeDao _importPackageDao;

        //新旧程度
        Dictionary<string, string> newOrOldConvert = new Dictionary<string, string>();

        //出售方式
        Dictionary<string, string> sellTypeConvert = new Dictionary<string, string>();

        //发票
        Dictionary<string, string> ticketNameConvert = new Dictionary<string, string>();

        //保修
        Dictionary<string, string> repairNameConvert = new Dictionary<string, string>();

        //会员打折
        Dictionary<string, string> disCountConvert = new Dictionary<string, string>();

        /// <summary>
        /// 自定义属性图片
        /// </summary>
        Dictionary<string, string> dicCustomPhotos = new Dictionary<string, string>();

        /// <summary>
        /// 属性 销售属性 自定义属性键值对
        /// </summary>
        Dictionary<string, string> _dicCustomProperty = new Dictionary<string, string>();

        /// <summary>
        /// Maps an original "propertyId:valueId" key to the generated "propertyId:-N" value that
        /// NewCustomProperty stores for a custom sale value. NewCustomPicture and
        /// GetNewSellProAlias read it to follow a key to its generated value. No method here clears
        /// it, so its entries last for the life of the service.
        /// </summary>
        Dictionary<string, string> _dicNewCustomProperty = new Dictionary<string, string>();
        /// <summary>
        /// 源属性对应到的属性名
        /// </summary>
        Dictionary<string, string> _sourceProAndTargetPro = new Dictionary<string, string>();

        #endregion

        #region 构造函数

        /// <summary>
        /// 
        /// 
        /// 淘宝助手导入解析服务构造函数
        /// 
        /// 
        /// <param name="importPackageDao">淘宝助手导入 包 Dao</param>
        public ImportParseTaobao5Service(IImportTaobao5PackgeDao importPackageDao)
        {
            _importPackageDao = importPackageDao;
            // Fills the code-to-text tables that ConvertDicToProduct reads. It must run only once
            // per instance, because Dictionary.Add throws ArgumentException when a key is added a
            // second time.
            AddDictionary();
        }

        #endregion

        #region 添加Dictionary对应规则

        /// <summary>
        /// 
        /// 
        /// 添加Dictionary对应规则
        /// 
        /// 
        public void AddDictionary()
        {
            // Keys are the codes found in the import columns, and values are the text or flag
            // stored on the product. For codes missing from a table, new-or-old falls back to the
            // text for code "1", invoice and warranty leave their display names unset, and
            // discount keeps the raw column value.
            newOrOldConvert.Add("1", "全新");
            newOrOldConvert.Add("3", "二手");
            newOrOldConvert.Add("2", "个人闲置");

            // ConvertDicToProduct only ever produces "a" or "b", so the sale-type lookup after it
            // finds an entry in every case.
            sellTypeConvert.Add("b", "一口价");
            sellTypeConvert.Add("a", "拍卖");

            ticketNameConvert.Add("0", "无");
            ticketNameConvert.Add("1", "有");

            repairNameConvert.Add("0", "无");
            repairNameConvert.Add("1", "有");

            // The member-discount column is stored as the text "false" or "true" instead of as a
            // code.
            disCountConvert.Add("0", "false");
            disCountConvert.Add("1", "true");
        }

        #endregion

        #region 批量导入淘宝5单品文件

        /// <summary>
        /// 
        /// 
        /// 转换Dictionary到商品
        /// 
        /// <param name="dicItem">Dictionary对象</param>
        /// <returns>
        /// 商品
        /// </returns>
        public ProductItemImport ConvertDicToProduct(SysImportEnum sysEnum, Dictionary<string, string> dicItem
             , string sourcePhotoFolder)
        {
            // A missing 宝贝名称 column makes the dictionary indexer throw KeyNotFoundException. Every
            // other column is optional and is read through ContainsKey with a default. ShopId
            // starts at 0.
            ProductItemImport productItem = new ProductItemImport();
            productItem.Name = dicItem["宝贝名称"];
            productItem.ShopId = 0;
            // The numeric value of sysEnum is stored as the system id and used for the enum and
            // address lookups below.
            int sysId = DataConvert.ToInt(sysEnum);
            productItem.SysId = sysId;

            // The new-or-old code is turned into its display text, then into the value stored for
            // that text in the system's xjcd enum. An absent or unknown code such as "5" is
            // treated as 全新. If the enum has no item with the chosen text, NewOrOld ends up empty.
            string newOldValue = dicItem.ContainsKey("新旧程度") ? dicItem["新旧程度"] : string.Empty;
            if (newOrOldConvert.ContainsKey(newOldValue))
            {
                newOldValue = GetNewOrOld(sysId, "xjcd", newOrOldConvert[newOldValue]);
            }
            else
            {
                newOldValue = GetNewOrOld(sysId, "xjcd", "全新");
            }
            productItem.NewOrOld = newOldValue;

            string SellType = dicItem.ContainsKey("出售方式") ? dicItem["出售方式"] : string.Empty;
            // Only sale type "2" gives auction ("a"). Any other value, including an absent column,
            // gives fixed price ("b").
            if (SellType == "2")
            {
                productItem.SellType = "a";
            }
            else
            {
                productItem.SellType = "b";
            }

            if (sellTypeConvert.ContainsKey(productItem.SellType))
            {
                productItem.SellTypeName = sellTypeConvert[productItem.SellType];
            }

            // Price, price step and quantity stay unset when their columns are missing.
            // AddProductAndDesc later stores unset numbers as 0. Converting the text to a number
            // is left to DataConvert.
            if (dicItem.ContainsKey("宝贝价格"))
            {
                productItem.Price = DataConvert.ToDecimal(dicItem["宝贝价格"]);
            }

            if (dicItem.ContainsKey("加价幅度"))
            {
                productItem.PriceRise = DataConvert.ToDecimal(dicItem["加价幅度"]);
            }

            if (dicItem.ContainsKey("宝贝数量"))
            {
                productItem.Nums = DataConvert.ToInt(dicItem["宝贝数量"]);
            }

            // 有效期 is kept as raw text and is not parsed here.
            productItem.validDate = dicItem.ContainsKey("有效期") ? dicItem["有效期"] : string.Empty;

            //邮费模板ID
            string tplId = dicItem.ContainsKey("邮费模版ID") ? dicItem["邮费模版ID"] : "0";

            //运费承担方式
            string shipWay = dicItem.ContainsKey("运费承担") ? dicItem["运费承担"] : string.Empty;

            // The template id defaults to "0" when its column is absent, and ShipWay reads "0" as
            // no template. productItem is passed by ref, and ShipWay fills the shipping fields on
            // it directly.
            ShipWay(shipWay, tplId, ref productItem, dicItem);

            productItem.IsTicket = dicItem.ContainsKey("发票") ? dicItem["发票"] : string.Empty;
            // IsTicket keeps the raw invoice code. TicketName is set only when the code is "0" or
            // "1" and otherwise stays unset. The same Key variable is reused for warranty and
            // discount below.
            string Key = productItem.IsTicket;
            if (ticketNameConvert.ContainsKey(Key))
            {
                productItem.TicketName = ticketNameConvert[Key];
            }

            productItem.IsRepair = dicItem.ContainsKey("保修") ? dicItem["保修"] : string.Empty;
            Key = productItem.IsRepair;
            if (repairNameConvert.ContainsKey(Key))
            {
                productItem.RepairName = repairNameConvert[Key];
            }

            // Discount first takes the raw code and is then replaced by "false" or "true" when the
            // code is known. An unknown code such as "2" stays as "2".
            productItem.Discount = dicItem.ContainsKey("会员打折") ? dicItem["会员打折"] : string.Empty;
            Key = productItem.Discount;
            if (disCountConvert.ContainsKey(Key))
            {
                productItem.Discount = disCountConvert[Key];
            }

            productItem.IsAutoPub = dicItem.ContainsKey("自动重发") ? dicItem["自动重发"] : string.Empty;

            string onSell = dicItem.ContainsKey("放入仓库") ? dicItem["放入仓库"] : string.Empty;
            // OnSell decides whether the item goes on sale now, is scheduled for the 开始时间 start
            // time, or stays in the warehouse.
            OnSell(onSell, ref productItem, dicItem);

            // 橱窗推荐 is converted to a number, then to a boolean, and stored as the lowercase text
            // of that boolean. Without the column, IsRmd is empty rather than "false".
            if (dicItem.ContainsKey("橱窗推荐"))
            {
                int val = DataConvert.ToInt(dicItem["橱窗推荐"]);
                bool bVal = DataConvert.ToBoolean(val);
                productItem.IsRmd = bVal.ToString().ToLower();
            }
            else
            {
                productItem.IsRmd = string.Empty;
            }

            productItem.Province = dicItem.ContainsKey("省") ? dicItem["省"] : string.Empty;
            // A null or empty province code becomes "" before the address lookup. When no address
            // is found, or its text is empty, the display name falls back to the code itself, so
            // ProvinceName is never null.
            if (string.IsNullOrEmpty(productItem.Province))
            {
                productItem.Province = string.Empty;
            }
            Sys_sysAddress address = ToolServer.BaseData.GetAddressBySysIdAndCode(sysId, productItem.Province);
            string province = address != null ? address.Address : string.Empty;
            productItem.ProvinceName = string.IsNullOrEmpty(province) ? productItem.Province : province;

            // The city uses the same normalisation, lookup and fallback as the province.
            productItem.City = dicItem.ContainsKey("城市") ? dicItem["城市"] : string.Empty;
            if (string.IsNullOrEmpty(productItem.City))
            {
                productItem.City = string.Empty;
            }
            address = ToolServer.BaseData.GetAddressBySysIdAndCode(sysId, productItem.City);
            string city = address != null ? address.Address : string.Empty;
            productItem.CityName = string.IsNullOrEmpty(city) ? productItem.City : city;

            productItem.Content = dicItem.ContainsKey("宝贝描述") ? dicItem["宝贝描述"] : string.Empty;

            // These columns are copied as raw text. Weight and stock stay strings here and become
            // numbers only in AddProductAndDesc.
            productItem.Code = dicItem.ContainsKey("商家编码") ? dicItem["商家编码"] : string.Empty;
            productItem.OnlineKey = dicItem.ContainsKey("数字ID") ? dicItem["数字ID"] : string.Empty;
            productItem.SortKey = dicItem.ContainsKey("宝贝类目") ? dicItem["宝贝类目"] : string.Empty;
            productItem.RenrafenUserName = Renrafen.ToolBox.Common.CurrentLoginUser.UserName;
            productItem.ItemSize = dicItem.ContainsKey("物流体积") ? dicItem["物流体积"] : string.Empty;

            productItem.SubStock = dicItem.ContainsKey("库存计数") ? dicItem["库存计数"] : string.Empty;
            productItem.ItemWeight = dicItem.ContainsKey("物流重量") ? dicItem["物流重量"] : string.Empty;

            productItem.Wirelessdesc = dicItem.ContainsKey("无线详情") ? dicItem["无线详情"] : string.Empty;
            productItem.Barcode = dicItem.ContainsKey("商品条形码") ? dicItem["商品条形码"] : string.Empty;
            productItem.SellPoint = dicItem.ContainsKey("宝贝卖点") ? dicItem["宝贝卖点"] : string.Empty;

            string operateStr = dicItem.ContainsKey("商品资质") ? dicItem["商品资质"] : string.Empty;
            // 商品资质 holds URL-escaped text. It is unescaped and then searched for the
            // var_org_auth_tri_c_code field, and only a non-empty run of digits in its quoted
            // value is copied to OperateTypes. For example,
            // %22var_org_auth_tri_c_code%22%3A%22123%22 unescapes to
            // "var_org_auth_tri_c_code":"123" and gives "123". The values "" or "abc" leave
            // OperateTypes unset.
            if (!string.IsNullOrEmpty(operateStr))
            {
                string operateStrEncode = Uri.UnescapeDataString(operateStr);
                string matchHasWarranty = "(?is)\"var_org_auth_tri_c_code\"\\s*:\\s*\"(?<Number3C>\\d*?)\"";
                Regex operateReg = new Regex(matchHasWarranty);
                Match operateMatch = operateReg.Match(operateStrEncode);
                if (operateMatch != null && operateMatch.Success && !string.IsNullOrEmpty(operateMatch.Groups["Number3C"].Value))
                {
                    productItem.OperateTypes = operateMatch.Groups["Number3C"].Value;
                }
            }
            return productItem;
        }

        /// <summary>
        /// 
        /// 
        /// 轉換并保存类目
        /// </summary>
        /// <param name="productId"></param>
        /// <param name="dicItem"></param>
        /// <param name="sysEnum"></param>
        public void ConvertAndSaveSort(int productId, Dictionary<string, string> dicItem, SysImportEnum sysEnum)
        {
            //食品
            string healthStr = dicItem.ContainsKey("食品专项") ? dicItem["食品专项"] : string.Empty;
            // The food-safety column is a ';'-separated list of key:value pairs, for example
            // "period:365;factory:X". Entries without a colon or with an empty value are skipped.
            // Only the text between the first and second colon is kept, and unknown keys are
            // ignored. The four date keys go through DataConvert.ToDateTime.
            if (!string.IsNullOrEmpty(healthStr))
            {
                string[] healthItems = healthStr.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);

                Sp_foodSecurity foodModel = new Sp_foodSecurity();
                foodModel.Itemid = productId;

                foreach (string item in healthItems)
                {
                    if (string.IsNullOrEmpty(item))
                    {
                        continue;
                    }
                    if (item.IndexOf(':') <= -1)
                    {
                        continue;
                    }
                    string key = item.Split(':')[0];
                    string[] arrstr = item.Split(':');
                    string val = string.Empty;
                    if (arrstr != null && arrstr.Length > 1)
                    {
                        val = arrstr[1];
                    }
                    if (string.IsNullOrEmpty(val))
                    {
                        continue;
                    }
                    switch (key)
                    {
                        case "contact":
                            foodModel.Contact = val;
                            break;
                        case "design_code":
                            foodModel.Designcode = val;
                            break;
                        case "factory":
                            foodModel.Factory = val;
                            break;
                        case "factory_site":
                            foodModel.Factorysite = val;
                            break;
                        case "food_additive":
                            foodModel.Foodadditive = val;
                            break;
                        case "health_product_no":
                            foodModel.HealthProductNo = val;
                            break;
                        case "mix":
                            foodModel.Mix = val;
                            break; ;
                        case "period":
                            foodModel.Period = val;
                            break;
                        case "plan_storage":
                            foodModel.Planstorage = val;
                            break;
                        case "prd_license_no":
                            foodModel.Prdlicenseno = val;
                            break;
                        case "product_date_end":
                            foodModel.Productdateend = DataConvert.ToDateTime(val);
                            break;
                        case "product_date_start":
                            foodModel.Productdatestart = DataConvert.ToDateTime(val);
                            break;
                        case "stock_date_end":
                            foodModel.Stockdateend = DataConvert.ToDateTime(val);
                            break;
                        case "stock_date_start":
                            foodModel.Stockdatestart = DataConvert.ToDateTime(val);
                            break;
                        case "supplier":
                            foodModel.Supplier = val;
                            break;
                        default:
                            break;
                    }
                }

                // One row is saved after every entry has been read, even if no key matched, so for
                // a repeated key the last value wins.
                _importPackageDao.SaveSpFoodSecurity(foodModel);
            }
            // The category is looked up from 宝贝类目 using the fixed system id 1, while the saved row
            // carries sysEnum's value. A category row is written in both cases. When the lookup
            // finds nothing, the row has id 0 and an empty name and path.
            string sortStr = dicItem.ContainsKey("宝贝类目") ? dicItem["宝贝类目"] : string.Empty;
            Sys_sysSort sysSort = ToolServer.ProductData.GetSortBySysIdAndKeys(1, sortStr);
            if (sysSort != null)
            {
                Sp_sysSort item = new Sp_sysSort();
                item.Itemid = productId;
                item.Sysid = DataConvert.ToInt(sysEnum);
                item.Syssortid = sysSort.Id;
                item.Syssortname = sysSort.Name;
                item.Syssortpath = sysSort.Path;
                item.Modifytime = DateTime.Now;
                _importPackageDao.SaveSysSort(item);
            }
            else
            {
                Sp_sysSort emptyItem = new Sp_sysSort();
                emptyItem.Itemid = productId;
                emptyItem.Sysid = DataConvert.ToInt(sysEnum);
                emptyItem.Syssortid = 0;
                emptyItem.Syssortname = string.Empty;
                emptyItem.Syssortpath = string.Empty;
                emptyItem.Modifytime = DateTime.Now;
                _importPackageDao.SaveSysSort(emptyItem);
            }
        }
        /// <summary>
        /// Resolves the 新图片 column into local image files, compresses each one into
        /// tempPhotoFolder, and stores the results. Both folders get a trailing separator so file
        /// names can be appended. The caller owns dicSourceAndNewPic, which maps a source file to
        /// its compressed copy. Across products, a file named by several of them is compressed
        /// once, and every product points at that one copy.
        /// </summary>
        public void ConvertAndSavePhoto(Dictionary<string, string> dicItem, int productId, string sourcePhotoFolder, string tempPhotoFolder, Dictionary<string, string> dicSourceAndNewPic)
        {
            sourcePhotoFolder = (sourcePhotoFolder.EndsWith(Path.DirectorySeparatorChar.ToString()) ? sourcePhotoFolder : sourcePhotoFolder + Path.DirectorySeparatorChar);
            tempPhotoFolder = (tempPhotoFolder.EndsWith(Path.DirectorySeparatorChar.ToString()) ? tempPhotoFolder : tempPhotoFolder + Path.DirectorySeparatorChar);
            string photoName = dicItem.ContainsKey("新图片") ? dicItem["新图片"] : string.Empty;
            // Picture mappings live in an instance field. Pictures must be processed for a product
            // before its properties, and the service is not suited to running two imports at once.
            // Cleared before the early returns, so a product without pictures keeps none of the
            // previous product's.
            dicCustomPhotos.Clear();
            if (string.IsNullOrEmpty(sourcePhotoFolder))
            {
                return;
            }
            if (string.IsNullOrEmpty(photoName))
            {
                return;
            }
            //正则匹配图片
            MatchCollection photoNameVal = Regex.Matches(photoName, @"((\w|\s|-|!|\.|\[|\])*?:\d:\d\:\d+:\d+\|)|((\w|\s|-|!|\.|\[|\])*?:\d:\d:\|?;?)");
            List<string> newPhotoList = new List<string>();
            if (Directory.Exists(sourcePhotoFolder))
            {
                foreach (Match match in photoNameVal)
                {
                    // isCustom applies the first alternative to the match alone, so it is true
                    // only for entries that carry the two extra numbers.
                    bool isCustom = Regex.IsMatch(match.Value, @"((\w|\s|-|!|\.|\[|\])*?:\d:\d\:\d+:\d+\|)");
                    string val = match.Value;
                    // A web address inside the entry is removed and a leading ';' trimmed, so that
                    // the file name is the text before the first colon.
                    if (Regex.IsMatch(match.Value, @"http[s]?://[^<>\s&""]+\.(?:jpg|gif|bmp|png|jpeg)"))
                    {
                        val = Regex.Replace(match.Value, @"http[s]?://[^<>\s&""]+\.(?:jpg|gif|bmp|png|jpeg)", "");
                        val = val.TrimStart(';');
                    }

                    // The source file is the part before the first colon with ".tbi" appended. If
                    // that file does not exist, the same name with ".jpg" is tried, so
                    // "b:2:0:10:20|" looks for b.tbi and then b.jpg.
                    string sourcePhotoName = val.Split(':')[0] + ".tbi";
                    string oldFileName = sourcePhotoFolder + sourcePhotoName;
                    string customVal = "";
                    if (isCustom)
                    {
                        // For a property picture, only a "name:2:0:" prefix and every '|' are
                        // removed, which leaves the property key: "b:2:0:10:20|" gives "10:20". An
                        // empty key skips the entry.
                        customVal = match.Value.Replace(match.Value.Split(':')[0] + ":2:0:", "").Replace("|", "");
                        if (string.IsNullOrEmpty(customVal))
                        {
                            continue;
                        }
                    }
                    if (!File.Exists(oldFileName))
                    {
                        sourcePhotoName = sourcePhotoName.Replace(".tbi", ".jpg");
                        oldFileName = sourcePhotoFolder + sourcePhotoName;
                    }

                    // An entry whose file exists under neither extension is dropped without any
                    // record.
                    if (File.Exists(oldFileName))
                    {
                        string newPhoto = string.Empty;
                        // A new GUID-named .jpg is made only for a source not yet in the shared
                        // map. The temp folder is created first if it is missing, so ImageCompress
                        // can write into it.
                        if (!dicSourceAndNewPic.ContainsKey(oldFileName))
                        {
                            newPhoto = tempPhotoFolder + Guid.NewGuid().ToString() + ".jpg";
                            string photoFolder = Path.GetDirectoryName(newPhoto);
                            if (!Directory.Exists(photoFolder))
                            {
                                Directory.CreateDirectory(photoFolder);
                            }
                            //图片压缩
                            ImageCompress.ChangeImage(oldFileName, 1048576, newPhoto);
                            dicSourceAndNewPic[oldFileName] = newPhoto;
                        }
                        else
                        {
                            newPhoto = dicSourceAndNewPic[oldFileName];
                        }

                        // Removing AppConfig.CurrentDomainDirectory makes the stored path relative
                        // when the file lies under that folder. Property pictures go into
                        // dicCustomPhotos by key, and a later entry with the same key replaces an
                        // earlier one. Ordinary pictures keep their order in the list.
                        if (isCustom)
                        {
                            dicCustomPhotos[customVal] = newPhoto.Replace(AppConfig.CurrentDomainDirectory, string.Empty);
                        }
                        else
                        {
                            newPhotoList.Add(newPhoto.Replace(AppConfig.CurrentDomainDirectory, string.Empty));
                        }


                    }
                }
            }

            // Stored pictures are deleted only when at least one ordinary picture was found, so a
            // row with none leaves them in place. New pictures are saved with Picindex 0, 1, 2 and
            // so on in list order, and the first also becomes the item's main photo.
            string[] photoArray = newPhotoList.ToArray();
            if (photoArray != null && photoArray.Length > 0)
            {
                Sp_pictures photoItem = new Sp_pictures();

                _importPackageDao.DeletePicture(productId);

                for (int i = 0; i < photoArray.Length; i++)
                {
                    photoItem.Itemid = productId;
                    photoItem.Localpath = photoArray[i];
                    photoItem.Picindex = i;

                    _importPackageDao.SavePhoto(photoItem);
                    if (i == 0)
                    {
                        _importPackageDao.UpdateSpItemPhoto(productId, photoArray[i]);
                    }
                }
            }
        }

        /// <summary>
        /// Runs the same steps as ConvertAndSavePhoto, but its pattern and its isCustom test also
        /// accept a negative last number. An entry such as "b:2:0:10:-1001|" therefore counts as a
        /// property picture with key "10:-1001", which has the same form as the generated values
        /// that NewCustomProperty stores and NewCustomPicture matches.
        /// </summary>
        public void NewConvertAndSavePhoto(Dictionary<string, string> dicItem, int productId, string sourcePhotoFolder, string tempPhotoFolder, Dictionary<string, string> dicSourceAndNewPic)
        {
            sourcePhotoFolder = (sourcePhotoFolder.EndsWith(Path.DirectorySeparatorChar.ToString()) ? sourcePhotoFolder : sourcePhotoFolder + Path.DirectorySeparatorChar);
            tempPhotoFolder = (tempPhotoFolder.EndsWith(Path.DirectorySeparatorChar.ToString()) ? tempPhotoFolder : tempPhotoFolder + Path.DirectorySeparatorChar);
            string photoName = dicItem.ContainsKey("新图片") ? dicItem["新图片"] : string.Empty;
            // This is cleared before any early return, for the same reason given in
            // ConvertAndSavePhoto.
            dicCustomPhotos.Clear();
            if (string.IsNullOrEmpty(sourcePhotoFolder))
            {
                return;
            }
            if (string.IsNullOrEmpty(photoName))
            {
                return;
            }
            //正则匹配图片
            MatchCollection photoNameVal = Regex.Matches(photoName, @"((\w|\s|-|!|\.|\[|\])*?:\d:\d\:\d+:(-?)\d+\|)|((\w|\s|-|!|\.|\[|\])*?:\d:\d:\|?;?)");
            List<string> newPhotoList = new List<string>();
            if (Directory.Exists(sourcePhotoFolder))
            {
                foreach (Match match in photoNameVal)
                {
                    // The second alternative covers a negative last number, so both "b:2:0:10:20|"
                    // and "b:2:0:10:-1001|" set isCustom.
                    bool isCustom = Regex.IsMatch(match.Value, @"((\w|\s|-|!|\.|\[|\])*?:\d:\d\:\d+:\d+\|)|((\w|\s|-|!|\.|\[|\])*?:\d:\d\:\d+:(-?)\d+\|)");
                    string val = match.Value;
                    if (Regex.IsMatch(match.Value, @"http[s]?://[^<>\s&""]+\.(?:jpg|gif|bmp|png|jpeg)"))
                    {
                        val = Regex.Replace(match.Value, @"http[s]?://[^<>\s&""]+\.(?:jpg|gif|bmp|png|jpeg)", "");
                        val = val.TrimStart(';');
                    }

                    string sourcePhotoName = val.Split(':')[0] + ".tbi";
                    string oldFileName = sourcePhotoFolder + sourcePhotoName;
                    string customVal = "";
                    if (isCustom)
                    {
                        customVal = match.Value.Replace(match.Value.Split(':')[0] + ":2:0:", "").Replace("|", "");
                        if (string.IsNullOrEmpty(customVal))
                        {
                            continue;
                        }
                    }
                    if (!File.Exists(oldFileName))
                    {
                        sourcePhotoName = sourcePhotoName.Replace(".tbi", ".jpg");
                        oldFileName = sourcePhotoFolder + sourcePhotoName;
                    }

                    if (File.Exists(oldFileName))
                    {
                        string newPhoto = string.Empty;
                        if (!dicSourceAndNewPic.ContainsKey(oldFileName))
                        {
                            newPhoto = tempPhotoFolder + Guid.NewGuid().ToString() + ".jpg";
                            string photoFolder = Path.GetDirectoryName(newPhoto);
                            if (!Directory.Exists(photoFolder))
                            {
                                Directory.CreateDirectory(photoFolder);
                            }
                            //图片压缩
                            ImageCompress.ChangeImage(oldFileName, 1048576, newPhoto);
                            dicSourceAndNewPic[oldFileName] = newPhoto;
                        }
                        else
                        {
                            newPhoto = dicSourceAndNewPic[oldFileName];
                        }

                        if (isCustom)
                        {
                            dicCustomPhotos[customVal] = newPhoto.Replace(AppConfig.CurrentDomainDirectory, string.Empty);
                        }
                        else
                        {
                            newPhotoList.Add(newPhoto.Replace(AppConfig.CurrentDomainDirectory, string.Empty));
                        }


                    }
                }
            }

            string[] photoArray = newPhotoList.ToArray();
            if (photoArray != null && photoArray.Length > 0)
            {
                Sp_pictures photoItem = new Sp_pictures();

                _importPackageDao.DeletePicture(productId);

                for (int i = 0; i < photoArray.Length; i++)
                {
                    photoItem.Itemid = productId;
                    photoItem.Localpath = photoArray[i];
                    photoItem.Picindex = i;

                    _importPackageDao.SavePhoto(photoItem);
                    if (i == 0)
                    {
                        _importPackageDao.UpdateSpItemPhoto(productId, photoArray[i]);
                    }
                }
            }
        }
        #region 私有方法

        /// <summary>
        /// Maps the 放入仓库 code to the stored on-sale state. "2" sets OnSell to "2" and nothing else.
        /// "1" sets "0" and, when 开始时间 exists, the scheduled date, hour and minute. Any other
        /// value, including empty, sets "0" with no schedule.
        /// </summary>
        private void OnSell(string onSell, ref ProductItemImport productItem, Dictionary<string, string> dicItem)
        {
            if (onSell == "2")
            {
                productItem.OnSell = "2";
                return;
            }
            if (onSell == "1")
            {
                productItem.OnSell = "0";
                if (dicItem.ContainsKey("开始时间"))
                {
                    string startTime = dicItem["开始时间"];
                    productItem.OnSellDate = DataConvert.ToDateTime(startTime);
                    productItem.OnSellHour = DataConvert.ToDateTime(startTime).Hour.ToString();
                    string minute = DataConvert.ToDateTime(startTime).Minute.ToString();
                    // Minutes below 55 that do not end in 0 or 5 are rounded to the nearest ten,
                    // and 55 or more becomes 55. For example, 23 becomes 0.23, rounds to 0.2 and
                    // gives "20". Likewise 47 gives "50", 7 gives "10", 35 stays "35" and 58 gives
                    // "55".
                    if (DataConvert.ToInt(minute) < 55)
                    {
                        if (!minute.EndsWith("0") && !minute.EndsWith("5"))
                        {
                            Double val = Math.Round(DataConvert.ToDouble(minute) / 100, 1) * 100; ;
                            minute = val.ToString();
                        }
                    }
                    else
                    {
                        minute = "55";
                    }
                    productItem.OnSellMin = minute;

                }
            }
            else
            {
                productItem.OnSell = "0";
            }
        }

        /// <summary>
        /// 
        /// 邮费处理
        /// </summary>
        /// <param name="shipWay"></param>
        /// <param name="tplId"></param>
        /// <param name="productItem"></param>
        private void ShipWay(string shipWay, string tplId, ref ProductItemImport productItem, Dictionary<string, string> dicItem)
        {
            // Only shipping codes "1" and "2" are handled, and any other code leaves every
            // shipping field as it was. Code "1" means the seller pays: ShipWay becomes "2", and
            // the template and fee fields are cleared to null.
            switch (shipWay)
            {
                case "1":
                    productItem.ShipWayName = "卖家承担";
                    productItem.ShipWay = "2";
                    productItem.UseShipTpl = null;
                    productItem.ShipTplId = null;
                    productItem.ShipSlow = null;
                    productItem.ShipFast = null;
                    productItem.ShipEMS = null;
                    break;
                // Code "2" means the buyer pays and always ends with ShipWay "1". A template id of
                // 0, or one that is not a whole number, gives fixed fees: UseShipTpl is "false"
                // and each fee is 0 unless its 平邮, 快递 or EMS column supplies a value. A positive
                // id switches to the template and clears the fees. A negative id enters neither
                // branch, so only ShipWay changes.
                case "2":
                    int tplIdVal = 0;
                    int.TryParse(tplId, out tplIdVal);
                    if (tplIdVal == 0)
                    {
                        productItem.ShipWayName = "买家承担";
                        productItem.UseShipTpl = "false";
                        productItem.ShipTplId = null;
                        productItem.ShipSlow = 0;
                        productItem.ShipFast = 0;
                        productItem.ShipEMS = 0;

                        if (dicItem.ContainsKey("平邮"))
                        {
                            productItem.ShipSlow = DataConvert.ToDecimal(dicItem["平邮"]);
                        }
                        if (dicItem.ContainsKey("快递"))
                        {
                            productItem.ShipFast = DataConvert.ToDecimal(dicItem["快递"]);
                        }

                        if (dicItem.ContainsKey("EMS"))
                        {
                            productItem.ShipEMS = DataConvert.ToDecimal(dicItem["EMS"]);
                        }
                    }
                    else if (tplIdVal > 0)
                    {
                        int tplId1 = 0;
                        // The template id is kept only when the shop ship data has a template with
                        // that id; otherwise ShipTplId is null and UseShipTpl is "true".
                        Sys_shopShip item = ToolServer.ShopData.GetShopShipById(tplIdVal);
                        if (item != null)
                        {
                            tplId1 = item.Id;
                        }
                        else
                        {
                            tplId1 = 0;
                        }

                        productItem.ShipWayName = "运费模板";
                        productItem.UseShipTpl = "true";
                        productItem.ShipTplId = (tplId1 == 0) ? null : tplId1;
                        productItem.ShipSlow = null;
                        productItem.ShipFast = null;
                        productItem.ShipEMS = null;
                    }
                    productItem.ShipWay = "1";
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        ///获取新旧程度根据name得到value
        /// </summary>
        /// <param name="sysId"></param>
        /// <param name="enumCode"></param>
        /// <param name="enumName"></param>
        /// <returns></returns>
        private string GetNewOrOld(int sysId, string enumCode, string enumName)
        {
            // Returns the Value of the xjcd enum item whose name equals enumName. If several items
            // match, the last one wins; if none match, the result is empty.
            string enumValue = string.Empty;
            enumCode = "xjcd";
            IList<Sys_sysEnumItem> dt = ToolServer.BaseData.GetEnumItemByCode(sysId, enumCode);
            foreach (Sys_sysEnumItem item in dt)
            {
                if (item.Enumitemname == enumName)
                {
                    enumValue = item.Value;
                }
            }
            return enumValue;
        }

        #endregion

        #region 处理属性，类目，自定义属性，图片
        /// <summary>
        ///
        /// 转换处理属性
        /// 
        /// </summary>
        private void ConvertAndSaveOldProperty(SysImportEnum sysEnum, Dictionary<string, string> dicItem, int productId, string sourcePhotoFolder
            , Sys_sysSort sysSysSort)
        {
            // Stores properties for a category whose IsNewSellPro is false. The steps run in a
            // fixed order because each feeds the next: CustomPropertySales fills
            // _sourceProAndTargetPro and _dicCustomProperty, CustomPicture reads
            // _sourceProAndTargetPro along with dicCustomPhotos from the picture step, and
            // SellProperty reads both maps when it builds the SKU text.
            int sysId = DataConvert.ToInt(sysEnum);

            //查询属性，属性值，商品对应属性值

            if (sysSysSort != null)
            {
                // Aliases from an earlier product are dropped here. _sourceProAndTargetPro is not
                // cleared here.
                _dicCustomProperty.Clear();
                int sortId = sysSysSort != null ? sysSysSort.Id : 0;
                // Both tables are loaded once for the category and then queried in memory with
                // DataTable.Select by every helper below.
                DataTable dtProperty = ToolServer.ProductData.GetPropertyDtBySortId(sortId);
                DataTable dtPropertyValue = ToolServer.ProductData.GetPropertyValueDtBySortId(sortId);

                //属性
                string propsStr = dicItem.ContainsKey("宝贝属性") ? dicItem["宝贝属性"] : string.Empty;
                // The selling-property flags let BaseProperty mark each saved value as a selling
                // property or not.
                Dictionary<int, int> proSellInfo = GetProSellInfo(dtProperty);

                BaseProperty(propsStr, dtPropertyValue, proSellInfo, sortId, productId, sysId);

                //用户输入property串
                string inputProps = dicItem.ContainsKey("用户输入ID串") ? dicItem["用户输入ID串"].TrimStart(',').TrimEnd(',') : string.Empty;
                //用户输入property-value对串
                string inputPropValues = dicItem.ContainsKey("用户输入名-值对") ? dicItem["用户输入名-值对"].TrimStart(',').TrimEnd(',') : string.Empty;

                // Leading and trailing commas were trimmed so that splitting leaves no empty ends.
                // EnterProperty then pairs ids and texts by position: ",5,6," with "x,y" pairs 5
                // with "x" and 6 with "y".
                string[] arrinputProp = inputProps.Split(new char[] { ',' });
                string[] arrInputPropValue = inputPropValues.Split(new char[] { ',' });

                EnterProperty(arrinputProp, arrInputPropValue, dtProperty, dtPropertyValue, productId, sysId);
                string customProp = dicItem.ContainsKey("销售属性别名") ? dicItem["销售属性别名"] : string.Empty;
                string customPropSales = dicItem.ContainsKey("自定义属性值") ? dicItem["自定义属性值"] : string.Empty;

                // Entries from 自定义属性值 are saved before 销售属性别名, so CustomProperty passes over any
                // property that IsContainsProperty reports as already on the item.
                CustomPropertySales(customPropSales, dtProperty, sortId, productId, sysId);
                CustomProperty(customProp, dtProperty, sortId, productId, sysId);

                CustomPicture(dicCustomPhotos, dtProperty, sortId, productId, sysId);

                string sellPropStr = dicItem.ContainsKey("销售属性组合") ? dicItem["销售属性组合"] : string.Empty;

                //淘宝助手5，sku 条形码
                string skuBarcodeStr = dicItem.ContainsKey("sku 条形码") ? dicItem["sku 条形码"] : string.Empty;
                // Barcodes are paired with SKUs by position, so the i-th barcode goes to the i-th
                // matched combination; missing ones leave Barcode unset.
                string[] skuBarcodeArr = skuBarcodeStr.Split(';');

                // Without 销售属性组合, no SKU rows are written and the item's total quantity is not
                // updated.
                if (string.IsNullOrEmpty(sellPropStr))
                {
                    return;
                }
                // Each SKU is "price:quantity:code:" followed by one to four "pid:vid;" pairs, and
                // the vid may be negative. For example, "99.5:3:A1:10:20;30:40;" gives price 99.5,
                // quantity 3, code "A1", and the pairs "10:20" and "30:40;".
                string matchPattern = @"(\d+\.?\d*?):(\d*):(.*?):(\d+:-?\d+);(\d+:-?\d+;)?(\d+:-?\d+;)?(\d+:-?\d+;)?";
                MatchCollection mc = Regex.Matches(sellPropStr, matchPattern, RegexOptions.Compiled);
                // The total starts at 0 and is passed by value, so only the callee's own sum
                // reaches the DAO.
                decimal totalNums = 0;

                SellProperty(mc, dtPropertyValue, sortId, productId, sysId, totalNums, dtProperty, skuBarcodeArr);
            }
        }

        private void ConvertAndSaveNewProperty(SysImportEnum sysEnum, Dictionary<string, string> dicItem, int productId, string sourcePhotoFolder
            , Sys_sysSort sysSysSort)
        {
            // Follows the same outline as ConvertAndSaveOldProperty for a category whose
            // IsNewSellPro is true. Here base properties carry aliases from 属性值备注, entered
            // properties skip selling properties, custom sale values get generated negative ids,
            // and the SKU text is built from aliases read back from the stored properties.
            int sysId = DataConvert.ToInt(sysEnum);

            //查询属性，属性值，商品对应属性值

            if (sysSysSort != null)
            {
                // Emptied for this product; NewSellProperty later refills it from the stored
                // properties.
                _dicCustomProperty.Clear();
                int sortId = sysSysSort != null ? sysSysSort.Id : 0;
                DataTable dtProperty = ToolServer.ProductData.GetPropertyDtBySortId(sortId);
                DataTable dtPropertyValue = ToolServer.ProductData.GetPropertyValueDtBySortId(sortId);

                //属性
                string propsStr = dicItem.ContainsKey("宝贝属性") ? dicItem["宝贝属性"] : string.Empty;
                Dictionary<int, int> proSellInfo = GetProSellInfo(dtProperty);
                string custcpvmemo = string.Empty;
                custcpvmemo = dicItem.ContainsKey("属性值备注") ? dicItem["属性值备注"] : string.Empty;
                NewBaseProperty(propsStr, dtPropertyValue, proSellInfo, sortId, productId, sysId, custcpvmemo);

                //用户输入property串
                string inputProps = dicItem.ContainsKey("用户输入ID串") ? dicItem["用户输入ID串"].TrimStart(',').TrimEnd(',') : string.Empty;
                //用户输入property-value对串
                string inputPropValues = dicItem.ContainsKey("用户输入名-值对") ? dicItem["用户输入名-值对"].TrimStart(',').TrimEnd(',') : string.Empty;

                string[] arrinputProp = inputProps.Split(new char[] { ',' });
                string[] arrInputPropValue = inputPropValues.Split(new char[] { ',' });

                NewEnterProperty(arrinputProp, arrInputPropValue, dtProperty, dtPropertyValue, productId, sysId);
                string customProp = string.Empty;

                // 自定义属性值 is used only when 属性值备注 is also present. 销售属性别名 is then appended after a
                // ';' so both lists go through one pass: "1:2:A" and "3:4:B" become "1:2:A;3:4:B".
                if (dicItem.ContainsKey("自定义属性值") && dicItem.ContainsKey("属性值备注"))
                {
                    customProp = dicItem.ContainsKey("自定义属性值") ? dicItem["自定义属性值"] : string.Empty;
                }
                if (dicItem.ContainsKey("销售属性别名"))
                {
                    if (!string.IsNullOrEmpty(customProp))
                    {
                        customProp += ";";
                    }
                    customProp += dicItem.ContainsKey("销售属性别名") ? dicItem["销售属性别名"] : string.Empty;
                }
                NewCustomProperty(customProp, dtProperty, sysSysSort, productId, sysId);

                // This must follow NewCustomProperty, because it needs the generated values in
                // _dicNewCustomProperty and the selling properties just saved.
                NewCustomPicture(dicCustomPhotos, dtProperty, sortId, productId, sysId);

                string sellPropStr = dicItem.ContainsKey("销售属性组合") ? dicItem["销售属性组合"] : string.Empty;

                //淘宝助手5，sku 条形码
                string skuBarcodeStr = dicItem.ContainsKey("sku 条形码") ? dicItem["sku 条形码"] : string.Empty;
                string[] skuBarcodeArr = skuBarcodeStr.Split(';');

                // As in the old path, without 销售属性组合 there are no SKU rows and no total-quantity
                // update.
                if (string.IsNullOrEmpty(sellPropStr))
                {
                    return;
                }
                string matchPattern = @"(\d+\.?\d*?):(\d*):(.*?):(\d+:-?\d+);(\d+:-?\d+;)?(\d+:-?\d+;)?(\d+:-?\d+;)?";
                MatchCollection mc = Regex.Matches(sellPropStr, matchPattern, RegexOptions.Compiled);
                decimal totalNums = 0;
                NewSellProperty(mc, dtPropertyValue, sortId, productId, sysId, totalNums, dtProperty, skuBarcodeArr);
            }
        }

        /// <summary>
        /// Public entry for the property step. The category from 宝贝类目 picks the path: IsNewSellPro
        /// selects ConvertAndSaveNewProperty, and otherwise ConvertAndSaveOldProperty runs. An
        /// unknown category saves no properties. The picture step must already have run for this
        /// product, so that dicCustomPhotos holds its pictures.
        /// </summary>
        public void ConvertAndSaveProperty(SysImportEnum sysEnum, Dictionary<string, string> dicItem, int productId, string sourcePhotoFolder)
        {
            string sortStr = dicItem.ContainsKey("宝贝类目") ? dicItem["宝贝类目"] : string.Empty;
            Sys_sysSort sysSysSort = ToolServer.ProductData.GetSortBySysIdAndKeys(1, sortStr);
            if (sysSysSort != null)
            {
                if (sysSysSort.IsNewSellPro)
                {
                    this.ConvertAndSaveNewProperty(sysEnum, dicItem, productId, sourcePhotoFolder, sysSysSort);
                }
                else
                {
                    this.ConvertAndSaveOldProperty(sysEnum, dicItem, productId, sourcePhotoFolder, sysSysSort);
                }

            }
        }

        /// <summary>
        /// Saves each ';'-separated "pid:vid" value of 宝贝属性 that the value table holds for the
        /// category, taking the property name and id from the matching row. Values not in the table
        /// are skipped. Issellpro comes from proSellInfo and is 0 for properties not in it.
        /// </summary>
        private void BaseProperty(string propsStr, System.Data.DataTable dtPropertyValue, Dictionary<int, int> proSellInfo,
            int sortId, int productId, int sysId)
        {
            foreach (var propItem in propsStr.Split(';'))
            {
                var item = dtPropertyValue.Select("sortId=" + sortId + " and value='" + propItem + "'");
                if (item == null || item.Length == 0)
                    continue;
                Sp_property iproItem = new Sp_property();
                iproItem.Itemid = productId;
                iproItem.Sysid = sysId;
                iproItem.Name = item[0]["name"].ToString();
                iproItem.Value = propItem;
                iproItem.Propertyid = DataConvert.ToInt(item[0]["propertyId"]);

                if (proSellInfo.ContainsKey(iproItem.Propertyid))
                {
                    iproItem.Issellpro = proSellInfo[iproItem.Propertyid];
                }
                else
                {
                    iproItem.Issellpro = 0;
                }
                // One row is saved per matched value, so a value listed twice is saved twice.
                _importPackageDao.SaveProperty( iproItem);
            }
        }

        /// <summary>
        /// Works like BaseProperty but adds aliases. 属性值备注 is a ';' list of "pid:vid:alias"
        /// entries, parsed into a map keyed by "pid:vid", so "10:20:Dark" gives the saved value
        /// "10:20" the Aliasname "Dark". Entries with fewer than three parts are ignored, a later
        /// entry for the same key replaces an earlier one, and text after a third colon is dropped.
        /// </summary>
        private void NewBaseProperty(string propsStr, System.Data.DataTable dtPropertyValue, Dictionary<int, int> proSellInfo,
            int sortId, int productId, int sysId, string custcpvmemo)
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();
            string[] custncpvmemoArray;
            if (!string.IsNullOrEmpty(custcpvmemo))
            {
                custncpvmemoArray = custcpvmemo.Split(';');
                if (custncpvmemoArray != null && custncpvmemoArray.Length > 0)
                {
                    for (int i = 0; i < custncpvmemoArray.Length; i++)
                    {
                        string[] tip = custncpvmemoArray[i].Split(':');
                        if (tip != null && tip.Length >= 3)
                        {
                            dic[tip[0] + ":" + tip[1]] = tip[2];
                        }
                    }
                }
            }
            foreach (var propItem in propsStr.Split(';'))
            {
                var item = dtPropertyValue.Select("sortId=" + sortId + " and value='" + propItem + "'");
                if (item == null || item.Length == 0)
                    continue;
                Sp_property iproItem = new Sp_property();
                iproItem.Itemid = productId;
                iproItem.Sysid = sysId;
                iproItem.Name = item[0]["name"].ToString();
                if (dic.ContainsKey(propItem))
                {
                    iproItem.Aliasname = dic[propItem];
                }
                iproItem.Value = propItem;
                iproItem.Propertyid = DataConvert.ToInt(item[0]["propertyId"]);

                if (proSellInfo.ContainsKey(iproItem.Propertyid))
                {
                    iproItem.Issellpro = proSellInfo[iproItem.Propertyid];
                }
                else
                {
                    iproItem.Issellpro = 0;
                }
                _importPackageDao.SaveProperty(iproItem);
            }
        }
        /// <summary>
        /// 
        /// 上传自由输入的属性
        /// </summary>
        private void EnterProperty(string[] arrinputProp, string[] arrInputPropValue, DataTable dtProperty, DataTable dtPropertyValue, int productId, int sysId)
        {
            // Saves property values typed in by the user. Ids and texts arrive as parallel arrays
            // paired by index, and ids without a text are skipped. A text with one non-empty ';'
            // part is a plain free-input value. A text with several parts is a chain: the first
            // part names a listed value, and the later parts come in name;value pairs that walk
            // down the child properties.
            for (int i = 0; i < arrinputProp.Length; i++)
            {
                if (i < arrInputPropValue.Length)
                {
                    int propId = DataConvert.ToInt(arrinputProp[i]);
                    string inputpropvalue = arrInputPropValue[i];

                    // Empty parts are dropped before counting, so "x;" is a plain value and
                    // "a;;b;c" is a chain with the pair b,c. A plain value is saved as the whole
                    // entry as given, including any ';'.
                    string[] inputpropvalue_Arr = inputpropvalue.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                    //如果 没有 ':'号  则表示 为属性值
                    if (inputpropvalue_Arr.Length == 1)
                    {

                        // The free-input property is the one whose keys equal the entered id and
                        // whose valueType is 2. When it has a parent (parentId not "0"), the
                        // parent value recorded on that row is saved first under the parent id.
                        // The entered text is then saved as both name and value.
                        DataRow[] bottomDr = dtProperty.Select("keys='" + propId + "' and valueType=2 ");

                        if (bottomDr != null && bottomDr.Length > 0)
                        {
                            propId = DataConvert.ToInt(bottomDr[0]["id"]);
                            if (propId != 0)
                            {
                                string parentId = bottomDr[0]["parentId"].ToString();

                                Sp_property iproItem = new Sp_property();
                                if (parentId != "0")
                                {
                                    string parentvalue = DataConvert.ToString(bottomDr[0]["parentpropertyvalue"]);
                                    iproItem.Itemid = productId;
                                    iproItem.Sysid = sysId;
                                    iproItem.Name = DataConvert.ToString(bottomDr[0]["name"]);
                                    iproItem.Value = parentvalue;
                                    iproItem.Propertyid = DataConvert.ToInt(parentId);
                                    iproItem.Issellpro = DataConvert.ToInt(bottomDr[0]["isSellPro"]);
                                    _importPackageDao.SaveProperty(iproItem);
                                }
                                iproItem = new Sp_property();
                                iproItem.Itemid = productId;
                                iproItem.Sysid = sysId;
                                iproItem.Name = arrInputPropValue[i];
                                iproItem.Value = arrInputPropValue[i];
                                iproItem.Propertyid = propId;
                                iproItem.Issellpro = DataConvert.ToInt(bottomDr[0]["isSellPro"]);
                                _importPackageDao.SaveProperty(iproItem);
                            }
                        }
                    }
                    //如果有':'号 则表示为 属性-属性值对
                    else if (inputpropvalue_Arr.Length > 1)
                    {
                        string parentpropId = string.Empty, parentpropvalue = string.Empty, propkey = string.Empty, propvalue = string.Empty;
                        propkey = inputpropvalue_Arr[0].Trim();

                        // The first part is looked up among value names. With exactly one hit, the
                        // hit is discarded if its property's keys differ from the entered id, so a
                        // same-named value of another property is not used. With several hits, the
                        // one whose property keys equal the entered id supplies parentpropId and
                        // parentpropvalue.
                        DataRow[] drs = dtPropertyValue.Select("name='" + propkey + "'");//取的属性值表"名"
                        #region 20140616 相同属性，属性值不一样 解决 如：（名字一样, 镶嵌主石形状不一样对应的propId不一样）
                        if (drs.Length == 1)
                        {
                            string propId1 = drs[0]["propertyId"].ToString();
                            string propKeyList = string.Empty;
                            DataRow[] drs1 = dtProperty.Select("id=" + propId1);
                            if (drs1.Length > 0 && drs1[0]["keys"].ToString() != arrinputProp[i])
                            {
                                //修改成一样的
                                drs = new DataRow[0];
                            }
                        }
                        if (drs.Length > 1)
                        {
                            foreach (DataRow iDr in drs)
                            {
                                string propId1 = iDr["propertyId"].ToString();
                                string propKeyList = string.Empty;
                                DataRow[] drs1 = dtProperty.Select("id=" + propId1);
                                if (drs1.Length > 0 && drs1[0]["keys"].ToString() == arrinputProp[i])
                                {
                                    parentpropId = iDr["propertyId"].ToString();//属性名所在属性表的ID,即属性所对应的属性值表的"属性ID"
                                    parentpropvalue = iDr["value"].ToString();//属性名对应到属性值表的"值"
                                    break;
                                }
                            }
                        }
                        #endregion

                        else if (drs.Length == 0)
                        {
                            //查询到第一个属性-属性值对后，后续的属性-属性值对均不从属性表中查询添加了，而是在同一个parentId下递归查找添加
                            //如果没找到，则在dr数据库里添加一个属性值为“其它”的属性
                            //parentpropId 实际指向的是最底层的父属性所对应的属性ID和属性值，而不是最高层的父属性和属性值

                            drs = dtProperty.Select("keys='" + propId + "' and valueType=2 ");

                            // When no listed value matches, the first part is saved as free input
                            // on the property whose keys equal the entered id, after that
                            // property's parent value when it has one. If no such property exists,
                            // the whole entry is skipped.
                            if (drs == null || drs.Length == 0)
                            {
                                continue;
                            }

                            propId = DataConvert.ToInt(drs[0]["id"]);

                            if (propId == 0)
                            {
                                continue;
                            }

                            parentpropId = drs[0]["parentId"].ToString();

                            Sp_property bottomPropItem = new Sp_property();
                            if (parentpropId != "0")//如果父属性不等于0，说明指向的该属性是自由输入属性值所在的最底层属性节点
                            {
                                string bottomParentpropvalue = DataConvert.ToString(drs[0]["parentpropertyvalue"]);
                                bottomPropItem.Itemid = productId;
                                bottomPropItem.Sysid = sysId;
                                bottomPropItem.Name = DataConvert.ToString(drs[0]["name"]);
                                bottomPropItem.Value = bottomParentpropvalue;
                                bottomPropItem.Propertyid = DataConvert.ToInt(parentpropId);
                                bottomPropItem.Issellpro = DataConvert.ToInt(drs[0]["isSellPro"]);
                                _importPackageDao.SaveProperty(bottomPropItem);
                                parentpropvalue = bottomParentpropvalue;
                            }

                            bottomPropItem = new Sp_property();
                            bottomPropItem.Itemid = productId;
                            bottomPropItem.Sysid = sysId;
                            bottomPropItem.Name = propkey;
                            bottomPropItem.Value = propkey;
                            bottomPropItem.Propertyid = propId;
                            bottomPropItem.Issellpro = DataConvert.ToInt(drs[0]["isSellPro"]);
                            _importPackageDao.SaveProperty(bottomPropItem);
                        }

                        // The remaining parts are read in name/value pairs starting at index 1,
                        // and an unpaired last part is ignored: "A;B;C;D" uses the pair B,C and
                        // drops D. If no parent has been found by the first pair, the first match
                        // in drs supplies it.
                        for (int j = 1; j < inputpropvalue_Arr.Length; j += 2)
                        {
                            if (j + 1 > (inputpropvalue_Arr.Length - 1))
                            {
                                break;
                            }
                            propkey = inputpropvalue_Arr[j].Trim();
                            propvalue = inputpropvalue_Arr[j + 1].Trim();
                            if (j == 1 && string.IsNullOrEmpty(parentpropId) && string.IsNullOrEmpty(parentpropvalue))
                            {
                                parentpropId = drs[0]["propertyId"].ToString();
                                parentpropvalue = drs[0]["value"].ToString().Trim();
                            }
                            // Trailing '*' marks are removed from the child name. The name is then
                            // matched under the current parent id and value, and a name not found
                            // there skips the pair.
                            propkey = propkey.TrimEnd('*');
                            drs = dtProperty.Select("parentId=" + parentpropId + " and parentPropertyValue='" + parentpropvalue + "' and name='" + propkey + "'");
                            // If the child value is listed, the walk moves down to it and the next
                            // pair is looked up under it. Otherwise, the property's 其他/其它 option
                            // that has child properties is saved when present. The text is then
                            // saved on the free-input child of that property, or on the property
                            // itself when it is free-input, and the parent stays the same.
                            if (drs.Length != 0)
                            {
                                DataRow[] bottomDr2 = dtPropertyValue.Select("propertyId=" + drs[0]["id"].ToString() + " and name='" + propvalue + "'");
                                if (bottomDr2.Length == 0)
                                {
                                    Sp_property bottomPropItem = new Sp_property();
                                    int valueId = DataConvert.ToInt(drs[0]["id"]);

                                    bottomDr2 = dtPropertyValue.Select("propertyId=" + valueId + " and hasChildProperty=1 and (name='其他' or name='其它')");
                                    if (bottomDr2.Length != 0)
                                    {
                                        bottomPropItem.Itemid = productId;
                                        bottomPropItem.Sysid = sysId;
                                        bottomPropItem.Name = bottomDr2[0]["name"].ToString();
                                        bottomPropItem.Value = bottomDr2[0]["value"].ToString();
                                        bottomPropItem.Propertyid = valueId;
                                        bottomPropItem.Issellpro = DataConvert.ToInt(drs[0]["isSellPro"]);
                                        _importPackageDao.SaveProperty(bottomPropItem);
                                    }
                                    //如果属性值不存在，则把属性加上;然后自定义属性值
                                    drs = dtProperty.Select("parentId=" + valueId + " and valueType=2");
                                    if (drs.Length == 0)
                                    {
                                        drs = dtProperty.Select("id=" + valueId + " and valueType=2");//如果该属性是2级。
                                    }
                                    if (drs.Length != 0)
                                    {
                                        bottomPropItem.Itemid = productId;
                                        bottomPropItem.Sysid = sysId;
                                        bottomPropItem.Name = propvalue;
                                        bottomPropItem.Value = propvalue;
                                        bottomPropItem.Propertyid = DataConvert.ToInt(drs[0]["id"]);
                                        bottomPropItem.Issellpro = DataConvert.ToInt(drs[0]["isSellPro"]);
                                        _importPackageDao.SaveProperty(bottomPropItem);
                                    }
                                }
                                else
                                {
                                    parentpropId = bottomDr2[0]["propertyId"].ToString();
                                    parentpropvalue = bottomDr2[0]["value"].ToString();
                                }
                            }
                        }
                    }

                }
            }
        }

        /// <summary>
        /// 上传自由输入的属性
        /// </summary>
        private void NewEnterProperty(string[] arrinputProp, string[] arrInputPropValue, DataTable dtProperty,
            DataTable dtPropertyValue, int productId, int sysId)
        {
            // Follows the same walk as EnterProperty, except that a free-input property flagged
            // isSellPro is never used. A plain value aimed at such a property is skipped, and so
            // is a chain whose first part has no listed match and would fall back to one.
            for (int i = 0; i < arrinputProp.Length; i++)
            {
                if (i < arrInputPropValue.Length)
                {
                    int propId = DataConvert.ToInt(arrinputProp[i]);
                    string inputpropvalue = arrInputPropValue[i];

                    string[] inputpropvalue_Arr = inputpropvalue.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                    //如果 没有 ':'号  则表示 为属性值
                    if (inputpropvalue_Arr.Length == 1)
                    {

                        DataRow[] bottomDr = dtProperty.Select("keys='" + propId + "' and valueType=2 ");

                        if (bottomDr != null && bottomDr.Length > 0 && false == DataConvert.ToBoolean(bottomDr[0]["isSellPro"]))
                        {
                            propId = DataConvert.ToInt(bottomDr[0]["id"]);
                            if (propId != 0)
                            {
                                string parentId = bottomDr[0]["parentId"].ToString();

                                Sp_property iproItem = new Sp_property();
                                if (parentId != "0")
                                {
                                    string parentvalue = DataConvert.ToString(bottomDr[0]["parentpropertyvalue"]);
                                    iproItem.Itemid = productId;
                                    iproItem.Sysid = sysId;
                                    iproItem.Name = DataConvert.ToString(bottomDr[0]["name"]);
                                    iproItem.Value = parentvalue;
                                    iproItem.Propertyid = DataConvert.ToInt(parentId);
                                    iproItem.Issellpro = DataConvert.ToInt(bottomDr[0]["isSellPro"]);
                                    _importPackageDao.SaveProperty(iproItem);
                                }
                                iproItem = new Sp_property();
                                iproItem.Itemid = productId;
                                iproItem.Sysid = sysId;
                                iproItem.Name = arrInputPropValue[i];
                                iproItem.Value = arrInputPropValue[i];
                                iproItem.Propertyid = propId;
                                iproItem.Issellpro = DataConvert.ToInt(bottomDr[0]["isSellPro"]);
                                _importPackageDao.SaveProperty(iproItem);
                            }
                        }
                    }
                    //如果有':'号 则表示为 属性-属性值对
                    else if (inputpropvalue_Arr.Length > 1)
                    {
                        string parentpropId = string.Empty, parentpropvalue = string.Empty, propkey = string.Empty, propvalue = string.Empty;
                        propkey = inputpropvalue_Arr[0].Trim();

                        DataRow[] drs = dtPropertyValue.Select("name='" + propkey + "'");//取的属性值表"名"
                        #region 20140616 相同属性，属性值不一样 解决 如：（名字一样, 镶嵌主石形状不一样对应的propId不一样）
                        if (drs.Length == 1)
                        {
                            string propId1 = drs[0]["propertyId"].ToString();
                            string propKeyList = string.Empty;
                            DataRow[] drs1 = dtProperty.Select("id=" + propId1);
                            if (drs1.Length > 0 && drs1[0]["keys"].ToString() != arrinputProp[i])
                            {
                                //修改成一样的
                                drs = new DataRow[0];
                            }
                        }
                        if (drs.Length > 1)
                        {
                            foreach (DataRow iDr in drs)
                            {
                                string propId1 = iDr["propertyId"].ToString();
                                string propKeyList = string.Empty;
                                DataRow[] drs1 = dtProperty.Select("id=" + propId1);
                                if (drs1.Length > 0 && drs1[0]["keys"].ToString() == arrinputProp[i])
                                {
                                    parentpropId = iDr["propertyId"].ToString();//属性名所在属性表的ID,即属性所对应的属性值表的"属性ID"
                                    parentpropvalue = iDr["value"].ToString();//属性名对应到属性值表的"值"
                                    break;
                                }
                            }
                        }
                        #endregion

                        else if (drs.Length == 0)
                        {
                            //查询到第一个属性-属性值对后，后续的属性-属性值对均不从属性表中查询添加了，而是在同一个parentId下递归查找添加
                            //如果没找到，则在dr数据库里添加一个属性值为“其它”的属性
                            //parentpropId 实际指向的是最底层的父属性所对应的属性ID和属性值，而不是最高层的父属性和属性值

                            drs = dtProperty.Select("keys='" + propId + "' and valueType=2 ");

                            if (drs == null || drs.Length == 0 || DataConvert.ToBoolean(drs[0]["isSellPro"]))
                            {
                                continue;
                            }

                            propId = DataConvert.ToInt(drs[0]["id"]);

                            if (propId == 0)
                            {
                                continue;
                            }

                            parentpropId = drs[0]["parentId"].ToString();

                            Sp_property bottomPropItem = new Sp_property();
                            if (parentpropId != "0")//如果父属性不等于0，说明指向的该属性是自由输入属性值所在的最底层属性节点
                            {
                                string bottomParentpropvalue = DataConvert.ToString(drs[0]["parentpropertyvalue"]);
                                bottomPropItem.Itemid = productId;
                                bottomPropItem.Sysid = sysId;
                                bottomPropItem.Name = DataConvert.ToString(drs[0]["name"]);
                                bottomPropItem.Value = bottomParentpropvalue;
                                bottomPropItem.Propertyid = DataConvert.ToInt(parentpropId);
                                bottomPropItem.Issellpro = DataConvert.ToInt(drs[0]["isSellPro"]);
                                _importPackageDao.SaveProperty(bottomPropItem);
                                parentpropvalue = bottomParentpropvalue;
                            }

                            bottomPropItem = new Sp_property();
                            bottomPropItem.Itemid = productId;
                            bottomPropItem.Sysid = sysId;
                            bottomPropItem.Name = propkey;
                            bottomPropItem.Value = propkey;
                            bottomPropItem.Propertyid = propId;
                            bottomPropItem.Issellpro = DataConvert.ToInt(drs[0]["isSellPro"]);
                            _importPackageDao.SaveProperty(bottomPropItem);
                        }

                        for (int j = 1; j < inputpropvalue_Arr.Length; j += 2)
                        {
                            if (j + 1 > (inputpropvalue_Arr.Length - 1))
                            {
                                break;
                            }
                            propkey = inputpropvalue_Arr[j].Trim();
                            propvalue = inputpropvalue_Arr[j + 1].Trim();
                            if (j == 1 && string.IsNullOrEmpty(parentpropId) && string.IsNullOrEmpty(parentpropvalue))
                            {
                                parentpropId = drs[0]["propertyId"].ToString();
                                parentpropvalue = drs[0]["value"].ToString().Trim();
                            }
                            propkey = propkey.TrimEnd('*');
                            drs = dtProperty.Select("parentId=" + parentpropId + " and parentPropertyValue='" + parentpropvalue + "' and name='" + propkey + "'");
                            if (drs.Length != 0)
                            {
                                DataRow[] bottomDr2 = dtPropertyValue.Select("propertyId=" + drs[0]["id"].ToString() + " and name='" + propvalue + "'");
                                if (bottomDr2.Length == 0)
                                {
                                    Sp_property bottomPropItem = new Sp_property();
                                    int valueId = DataConvert.ToInt(drs[0]["id"]);

                                    bottomDr2 = dtPropertyValue.Select("propertyId=" + valueId + " and hasChildProperty=1 and (name='其他' or name='其它')");
                                    if (bottomDr2.Length != 0)
                                    {
                                        bottomPropItem.Itemid = productId;
                                        bottomPropItem.Sysid = sysId;
                                        bottomPropItem.Name = bottomDr2[0]["name"].ToString();
                                        bottomPropItem.Value = bottomDr2[0]["value"].ToString();
                                        bottomPropItem.Propertyid = valueId;
                                        bottomPropItem.Issellpro = DataConvert.ToInt(drs[0]["isSellPro"]);
                                        _importPackageDao.SaveProperty(bottomPropItem);
                                    }
                                    //如果属性值不存在，则把属性加上;然后自定义属性值
                                    drs = dtProperty.Select("parentId=" + valueId + " and valueType=2");
                                    if (drs.Length == 0)
                                    {
                                        drs = dtProperty.Select("id=" + valueId + " and valueType=2");//如果该属性是2级。
                                    }
                                    if (drs.Length != 0)
                                    {
                                        bottomPropItem.Itemid = productId;
                                        bottomPropItem.Sysid = sysId;
                                        bottomPropItem.Name = propvalue;
                                        bottomPropItem.Value = propvalue;
                                        bottomPropItem.Propertyid = DataConvert.ToInt(drs[0]["id"]);
                                        bottomPropItem.Issellpro = DataConvert.ToInt(drs[0]["isSellPro"]);
                                        _importPackageDao.SaveProperty(bottomPropItem);
                                    }
                                }
                                else
                                {
                                    parentpropId = bottomDr2[0]["propertyId"].ToString();
                                    parentpropvalue = bottomDr2[0]["value"].ToString();
                                }
                            }
                        }
                    }

                }
            }
        }

        /// <summary>
        /// 
        /// 自定义销售属性
        /// </summary>
        private void CustomProperty(string customProp, DataTable dtProperty, int sortId, int productId, int sysId)
        {
            // Applies 销售属性别名 entries of the form "pid:vid:text". The target is the free-input
            // property (valueType 2) whose keys or parent value equal "pid:vid". If the item does
            // not have it yet, the text is saved as a selling property under that id and recorded
            // in _dicCustomProperty under the property's name, which SellProperty uses to relabel
            // SKU values. Entries with fewer than three non-empty parts, or with no matching
            // property, are ignored.
            string[] pathArray;
            string match;
            string matchValue;
            DataRow[] drCP;
            foreach (var customPropItem in customProp.Split(';'))
            {
                pathArray = customPropItem.Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
                if (pathArray.Length >= 3)
                {
                    match = pathArray[0] + ":" + pathArray[1];
                    matchValue = pathArray[2];

                    drCP = dtProperty.Select("sortId='" + sortId + "' and (keys='" + match + "' or parentPropertyValue='" + match + "') and valueType=2");
                    if (drCP != null && drCP.Length > 0 && false == _importPackageDao.IsContainsProperty(DataConvert.ToInt(drCP[0]["id"]), productId))
                    {
                        Sp_property cpItem = new Sp_property();
                        cpItem.Itemid = productId;
                        cpItem.Sysid = sysId;
                        cpItem.Name = matchValue;
                        cpItem.Value = matchValue;
                        _dicCustomProperty[DataConvert.ToString(drCP[0]["name"])] = matchValue;
                        cpItem.Issellpro = 1;
                        cpItem.Propertyid = DataConvert.ToInt(drCP[0]["id"]);
                        _importPackageDao.SaveProperty(cpItem);
                    }
                }
            }
        }

        /// <summary>
        /// Applies 自定义属性值 entries "pid:vid:text" the same way as CustomProperty when an exact match
        /// exists. Otherwise it searches for properties whose keys or parent value contain pid and
        /// takes the i-th hit, where i counts the entries already placed this way. For example,
        /// "20:1:A;20:2:B" with no exact match and candidates r0 and r1 places A on r0 and B on r1.
        /// </summary>
        private void CustomPropertySales(string customPropSales, DataTable dtProperty, int sortId, int productId, int sysId)
        {
            int i = 0;
            string[] pathArray;
            string match;
            string matchValue;
            DataRow[] drs;
            foreach (var customPropSalesItem in customPropSales.Split(';'))
            {
                pathArray = customPropSalesItem.Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
                if (pathArray.Length >= 3)
                {
                    match = pathArray[0] + ":" + pathArray[1];
                    matchValue = pathArray[2];

                    drs = dtProperty.Select("sortId='" + sortId + "' and (keys='" + match + "' or parentPropertyValue='" + match + "') and valueType=2");
                    if (drs == null || drs.Length == 0)
                    {
                        drs = dtProperty.Select("sortId='" + sortId + "' and (keys like('%" + pathArray[0] + "%') or parentPropertyValue like('%" + pathArray[0] + "%')) and valueType=2");
                        if (drs.Length > i && !_importPackageDao.IsContainsProperty(DataConvert.ToInt(drs[i]["id"]), productId))
                        {
                            // A fallback saves two rows: first the candidate's parent value under
                            // its parent id, then the entered text under the candidate's own id.
                            // The original "pid:vid" is mapped to that parent value in
                            // _sourceProAndTargetPro, so CustomPicture and SellProperty can reach
                            // the listed value from the original key.
                            Sp_property cpItem = new Sp_property();
                            cpItem.Itemid = productId;
                            cpItem.Sysid = sysId;
                            cpItem.Issellpro = 1;
                            cpItem.Name = DataConvert.ToString(drs[i]["name"]);
                            cpItem.Value = DataConvert.ToString(drs[i]["parentPropertyValue"]);
                            cpItem.Propertyid = DataConvert.ToInt(drs[i]["parentId"]);
                            _sourceProAndTargetPro[match] = cpItem.Value;
                            _importPackageDao.SaveProperty(cpItem);

                            cpItem.Name = matchValue;
                            cpItem.Value = matchValue;
                            _dicCustomProperty[DataConvert.ToString(drs[i]["name"])] = matchValue;
                            cpItem.Propertyid = DataConvert.ToInt(drs[i]["id"]);
                            _importPackageDao.SaveProperty(cpItem);
                            i++;
                        }
                    }
                    else if (!_importPackageDao.IsContainsProperty(DataConvert.ToInt(drs[0]["id"]), productId))
                    {
                        Sp_property cpItem = new Sp_property();
                        cpItem.Itemid = productId;
                        cpItem.Sysid = sysId;
                        cpItem.Name = matchValue;
                        cpItem.Value = matchValue;
                        _dicCustomProperty[DataConvert.ToString(drs[0]["name"])] = matchValue;
                        cpItem.Issellpro = 1;
                        cpItem.Propertyid = DataConvert.ToInt(drs[0]["id"]);
                        _importPackageDao.SaveProperty(cpItem);
                    }
                }
            }
        }
        /// <summary>
        /// Stores custom sale values for the new model. Each "pid:vid:text" entry gets a generated
        /// value "pid:-N", with N starting at 1001 for the first entry of a pid and rising by one
        /// for each further entry: "20:1:Red;20:2:Blue" gives "20:-1001" and "20:-1002". The
        /// original key is mapped to the generated value, and the row is saved with the text as its
        /// name under the parent property id.
        /// </summary>
        private void NewCustomProperty(string customProp, DataTable dtProperty, Sys_sysSort sysSort, int productId, int sysId)
        {
            if (sysSort == null)
            {
                return;
            }
            // The counter only lives for this call, so numbering restarts at 1001 for each
            // product.
            Dictionary<string, int> groups = new Dictionary<string, int>();
            string[] pathArray;
            string match;
            string matchValue;
            DataRow[] drCP;
            foreach (var customPropItem in customProp.Split(';'))
            {
                bool isExistZi = false;
                pathArray = customPropItem.Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
                if (pathArray.Length >= 3)
                {
                    match = pathArray[0] + ":" + pathArray[1];
                    matchValue = pathArray[2];
                    drCP = dtProperty.Select("sortId='" + sysSort.Id + "' and (keys='" + match + "' or parentPropertyValue='" + match + "') and valueType=2");
                    int parentId = 0;
                    // With no exact free-input match, the parent id comes from a property whose
                    // keys equal pid or whose parent value equals the key. If there is none, the
                    // row is saved under property id 0.
                    if (drCP == null || drCP.Length == 0)
                    {
                        DataRow[] parentDrCP = dtProperty.Select("sortId='" + sysSort.Id + "' and (keys='" + pathArray[0] + "' or parentPropertyValue='" + match + "')");
                        if (parentDrCP != null && parentDrCP.Length > 0)
                        {
                            parentId = DataConvert.ToInt(parentDrCP[0]["Id"]);
                        }
                    }
                    else
                    {
                        // With a match, the parent id is the match's parentId. In a category with
                        // a non-empty SizeGroupType on the new model, the item's existing row for
                        // that parent and key is deleted first. In a category without a size
                        // group, a parent whose name contains 尺 takes the other branch: the text
                        // is saved under the match's own id with no generated value, and it is
                        // recorded in _dicCustomProperty.
                        parentId = DataConvert.ToInt(drCP[0]["parentId"]);
                        if (sysSort.IsNewSellPro && !string.IsNullOrEmpty(sysSort.SizeGroupType))
                        {
                            //如果是新销售属性并且为尺码应该直接修改前面的属性
                            _importPackageDao.DeletePropertyByProIdAndProvalue(productId, parentId, match);
                        }
                        if (string.IsNullOrEmpty(sysSort.SizeGroupType) && drCP[0]["parentName"].ToString().Contains("尺"))
                        {
                            //针对非新销售属性的类目下不处理尺码
                            isExistZi = true;
                        }
                    }
                    if (!isExistZi)
                    {
                        Sp_property cpItem = new Sp_property();
                        cpItem.Itemid = productId;
                        cpItem.Sysid = sysId;
                        cpItem.Name = matchValue;
                        if (groups.ContainsKey(DataConvert.ToString(pathArray[0])))
                        {
                            int val = groups[DataConvert.ToString(pathArray[0])];
                            val += 1;
                            match = DataConvert.ToString(pathArray[0]) + ":-" + val;
                            groups[DataConvert.ToString(pathArray[0])] = val;
                            _dicNewCustomProperty[DataConvert.ToString(pathArray[0] + ":" + pathArray[1])] = match;
                        }
                        else
                        {
                            groups[DataConvert.ToString(pathArray[0])] = 1001;
                            match = pathArray[0] + ":-1001";
                            _dicNewCustomProperty[DataConvert.ToString(pathArray[0] + ":" + pathArray[1])] = match;
                        }


                        cpItem.Value = match;
                        cpItem.Issellpro = 1;
                        cpItem.Propertyid = parentId;
                        _importPackageDao.SaveProperty(cpItem);
                    }
                    else
                    {
                        Sp_property cpItem = new Sp_property();
                        cpItem.Itemid = productId;
                        cpItem.Sysid = sysId;
                        cpItem.Name = matchValue;
                        cpItem.Value = matchValue;
                        _dicCustomProperty[DataConvert.ToString(drCP[0]["name"])] = matchValue;
                        cpItem.Issellpro = 1;
                        cpItem.Propertyid = DataConvert.ToInt(drCP[0]["id"]);
                        _importPackageDao.SaveProperty(cpItem);
                    }
                }
            }
        }
        /// <summary>
        /// Attaches property pictures from the picture step to the item's stored selling
        /// properties. A stored value that is itself a picture key gets that picture. A generated
        /// value is followed back through every original key mapped to it, and a picture under any
        /// of those keys is used. Each match updates the stored row.
        /// </summary>
        private void NewCustomPicture(Dictionary<string, string> dicCustomPhotos, DataTable dtProperty,
          int sortId, int productId, int sysId)
        {
            // Reads back the rows saved so far with Issellpro 1, including those from
            // NewCustomProperty.
            IList<Sp_property> propertyList = _importPackageDao.GetSppropertyListByItemidAndIsSellpro(productId, 1);

            if (propertyList != null && propertyList.Count > 0)
            {
                foreach (Sp_property item in propertyList)
                {
                    if (dicCustomPhotos.ContainsKey(DataConvert.ToString(item.Value)))
                    {
                        item.PicUrl = dicCustomPhotos[DataConvert.ToString(item.Value)];
                        _importPackageDao.UpdateSpropertyByKey(item);
                    }
                    else if (_dicNewCustomProperty.ContainsValue(item.Value))
                    {
                        foreach (KeyValuePair<string, string> kp in _dicNewCustomProperty)
                        {
                            if (kp.Value == item.Value)
                            {
                                if (dicCustomPhotos.ContainsKey(kp.Key))
                                {
                                    item.PicUrl = dicCustomPhotos[kp.Key];
                                    _importPackageDao.UpdateSpropertyByKey(item);
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Saves one selling-property row per property picture, with the picture path as both name
        /// and value. The target is the picture-type property (valueType 3) whose keys or parent
        /// value equal the picture's key. Pictures that still find no property after the second
        /// lookup are dropped.
        /// </summary>
        private void CustomPicture(Dictionary<string, string> dicCustomPhotos, DataTable dtProperty,
             int sortId, int productId, int sysId)
        {
            string picUrl;
            string value;
            DataRow[] drCP;
            foreach (var customPhotoItem in this.dicCustomPhotos)
            {
                picUrl = customPhotoItem.Value;
                value = customPhotoItem.Key;
                drCP = dtProperty.Select("sortId='" + sortId + "' and (keys='" + value + "' or parentPropertyValue='" + value + "') and valueType=3");
                if (drCP == null || drCP.Length == 0)
                {
                    if (drCP.Length > 0 || !_sourceProAndTargetPro.ContainsKey(value))
                    {
                        continue;
                    }
                    // Retries the lookup through the custom-to-standard map filled by
                    // CustomPropertySales. This runs only when that map holds the key.
                    drCP = dtProperty.Select("sortId='" + sortId + "' and (keys='" + _sourceProAndTargetPro[value] + "' or parentPropertyValue='" + _sourceProAndTargetPro[value] + "') and valueType=3");
                    if (drCP.Length == 0)
                    {
                        continue;
                    }
                }
                Sp_property cpItem = new Sp_property();
                cpItem.Itemid = productId;
                cpItem.Sysid = sysId;
                cpItem.Name = picUrl;
                cpItem.Value = picUrl;
                cpItem.Issellpro = 1;
                cpItem.Propertyid = DataConvert.ToInt(drCP[0]["id"]);
                _importPackageDao.SaveProperty(cpItem);
            }
        }

        /// <summary>
        /// Writes SKU rows for the new model. It first rebuilds _dicCustomProperty from the item's
        /// stored selling properties, mapping each stored value to its alias, or to its name when
        /// there is no alias, so generated values resolve to the entered text. Each SKU's pairs
        /// become "pid:vid:name:alias" parts joined by '|'. The quantity total is written even when
        /// it is 0.
        /// </summary>
        private void NewSellProperty(MatchCollection mc, DataTable dtPropertyValue, int sortId, int productId, int sysId, decimal totalNums, DataTable dtProperty, string[] skuBarcodeArr)
        {
            IList<Sp_property> propertyList = _importPackageDao.GetSppropertyListByItemidAndIsSellpro(productId, 1);

            if (propertyList != null && propertyList.Count > 0)
            {
                _dicCustomProperty.Clear();
                foreach (Sp_property item in propertyList)
                {
                    if (!string.IsNullOrEmpty(item.Aliasname))
                    {
                        _dicCustomProperty[item.Value] = item.Aliasname;
                    }
                    else
                    {
                        _dicCustomProperty[item.Value] = item.Name;
                    }
                }
            }
            // Matches are handled in text order, and index i also picks the barcode.
            for (int i = 0; i < mc.Count; i++)
            {
                var match = mc[i];
                decimal price = DataConvert.ToDecimal(match.Groups[1].Value);
                int num = DataConvert.ToInt(match.Groups[2].Value);
                string code = match.Groups[3].Value;
                StringBuilder sb = new StringBuilder();
                // Groups 4 to 7 hold the up to four pairs. Empty optional groups are skipped, and
                // the trailing ';' is trimmed before the lookup.
                for (int groupIndex = 4; groupIndex <= 7; groupIndex++)
                {
                    string groupValue = match.Groups[groupIndex].Value;
                    if (string.IsNullOrEmpty(groupValue.Trim()))
                    {
                        continue;
                    }
                    AppendNewSellProInfo(sb, groupValue.TrimEnd(';'), dtPropertyValue, dtProperty, sortId);
                }

                // Every appended part ends with '|', so the last '|' is removed: "1:2:Color:Red|"
                // and "3:4:Size:M|" join as "1:2:Color:Red|3:4:Size:M".
                if (sb.Length > 0)
                {
                    sb.Remove(sb.Length - 1, 1);
                }
                Sp_sellProperty spsp = new Sp_sellProperty();
                spsp.Itemid = productId;
                spsp.Sysid = sysId;
                spsp.Sellproinfos = sb.ToString();
                spsp.Price = price;
                spsp.Nums = num;
                if (skuBarcodeArr != null && skuBarcodeArr.Length > i)
                {
                    spsp.Barcode = skuBarcodeArr[i];
                }
                totalNums += num;
                // A code that is empty or exactly "::" leaves Code unset.
                if (!string.IsNullOrEmpty(code) && code != "::")
                {
                    spsp.Code = code;
                }
                _importPackageDao.SaveSellProperty(spsp);
            }
            _importPackageDao.UploadItemTotalNums(productId, totalNums);
        }

        /// <summary>
        /// 拼接新销售属性的 属性ID:属性值ID:属性名:别名| 信息
        /// </summary>
        private void AppendNewSellProInfo(StringBuilder sb, string propValue, DataTable dtPropertyValue, DataTable dtProperty, int sortId)
        {
            // When the pair is a listed value of the category, the property id, value id and
            // property name come from the tables. Otherwise the pid must be a top-level property
            // (parentId 0) of the category, and the vid is taken from the pair; the SKU pattern
            // guarantees the colon. An unknown pid adds nothing.
            var item = dtPropertyValue.Select("sortId='" + sortId + "' and value='" + propValue + "'");
            if (item != null && item.Length > 0)
            {
                int propId = DataConvert.ToInt(item[0]["propertyId"]);
                string propValueId = DataConvert.ToString(item[0]["id"]);
                DataRow[] propRows = dtProperty.Select("Id='" + propId + "'");
                string propName = propRows[0]["name"] != null ? DataConvert.ToString(propRows[0]["name"]) : string.Empty;
                string value = item[0]["value"] != null ? DataConvert.ToString(item[0]["value"]) : string.Empty;
                string aliasName = GetNewSellProAlias(value, ref propValueId);
                sb.Append(string.Format("{0}:{1}:{2}:{3}|", DataConvert.ToString(propId), DataConvert.ToString(propValueId), propName, aliasName));
            }
            else
            {
                DataRow[] parentRows = dtProperty.Select("sortId='" + sortId + "' and keys='" + propValue.Split(':')[0] + "' and parentId = 0 ");
                if (parentRows.Length == 0)
                {
                    return;
                }
                int parentPropId = DataConvert.ToInt(parentRows[0]["id"]);
                string propValueId = DataConvert.ToString(propValue.Split(':')[1]);
                string parentName = DataConvert.ToString(parentRows[0]["name"]);
                string aliasName = GetNewSellProAlias(propValue, ref propValueId);
                sb.Append(string.Format("{0}:{1}:{2}:{3}|", DataConvert.ToString(parentPropId), DataConvert.ToString(propValueId), parentName, aliasName));
            }
        }

        /// <summary>
        /// 取销售属性值的别名，自定义的新属性值同时替换属性值ID
        /// </summary>
        private string GetNewSellProAlias(string value, ref string propValueId)
        {
            // The alias is first looked up by the value itself. Failing that, the value is
            // followed through _dicNewCustomProperty to its generated value, whose stored alias is
            // used, and propValueId is replaced by the generated id. For example, "20:1" mapped to
            // "20:-1001" with stored name "Red" returns "Red" and sets propValueId to "-1001".
            // With no match, the alias is empty and the id is unchanged.
            string aliasName = string.Empty;
            if (_dicCustomProperty.ContainsKey(value))
            {
                aliasName = _dicCustomProperty[value];
            }
            else if (_dicNewCustomProperty.ContainsKey(value) && _dicCustomProperty.ContainsKey(_dicNewCustomProperty[value]))
            {
                aliasName = _dicCustomProperty[_dicNewCustomProperty[value]];
                string[] newValueArr = _dicNewCustomProperty[value].Split(':');
                if (newValueArr != null && newValueArr.Length > 1)
                {
                    propValueId = DataConvert.ToString(newValueArr[1]);
                }
            }
            return aliasName;
        }

        /// <summary>
        /// Writes SKU rows for the old model, handling the four pair groups one after another. A
        /// pair missing from the value table is retried through _sourceProAndTargetPro, and its
        /// display name is replaced from _dicCustomProperty when an alias was recorded under that
        /// name. Pairs still unmatched add nothing, so a SKU can be saved with empty property text.
        /// </summary>
        private void SellProperty(MatchCollection mc, DataTable dtPropertyValue, int sortId, int productId, int sysId, decimal totalNums, DataTable dtProperty, string[] skuBarcodeArr)
        {
            for (int i = 0; i < mc.Count; i++)
            {
                var match = mc[i];
                decimal price = DataConvert.ToDecimal(match.Groups[1].Value);
                int num = DataConvert.ToInt(match.Groups[2].Value);
                string code = match.Groups[3].Value;
                StringBuilder sb = new StringBuilder();
                // Group 4 is the required first pair and has no trailing ';'. Groups 5 to 7 are
                // optional and end in ';', which is trimmed before their lookups.
                var item = dtPropertyValue.Select("sortId='" + sortId + "' and value='" + match.Groups[4].Value + "'");
                if (item.Length <= 0 && _sourceProAndTargetPro.ContainsKey(match.Groups[4].Value))
                {
                    item = dtPropertyValue.Select("sortId='" + sortId + "' and value='" + _sourceProAndTargetPro[match.Groups[4].Value] + "'");
                }
                if (item != null && item.Length > 0)
                {
                    int propId = DataConvert.ToInt(item[0]["propertyId"]);
                    int propValueId = DataConvert.ToInt(item[0]["id"]);
                    DataRow[] propRows = dtProperty.Select("Id='" + propId + "'");
                    string propName = propRows[0]["name"] != null ? propRows[0]["name"].ToString() : string.Empty;
                    string name = item[0]["name"] != null ? item[0]["name"].ToString() : string.Empty;
                    if (_dicCustomProperty.ContainsKey(name))
                    {
                        name = _dicCustomProperty[name];
                    }
                    sb.Append(string.Format("{0}:{1}:{2}:{3}|", propId.ToString(), propValueId.ToString(), propName, name));
                }
                if (!string.IsNullOrEmpty(match.Groups[5].Value.Trim()))
                {
                    item = dtPropertyValue.Select("sortId='" + sortId + "' and value='" + match.Groups[5].Value.TrimEnd(';') + "'");
                    if (item.Length <= 0 && _sourceProAndTargetPro.ContainsKey(match.Groups[5].Value.TrimEnd(';')))
                    {
                        item = dtPropertyValue.Select("sortId='" + sortId + "' and value='" + _sourceProAndTargetPro[match.Groups[5].Value.TrimEnd(';')] + "'");
                    }
                    if (item != null && item.Length > 0)
                    {
                        int propId = DataConvert.ToInt(item[0]["propertyId"]);
                        int propValueId = DataConvert.ToInt(item[0]["id"]);
                        DataRow[] propRows = dtProperty.Select("Id='" + propId + "'");
                        string propName = propRows[0]["name"] != null ? propRows[0]["name"].ToString() : string.Empty;
                        string name = item[0]["name"] != null ? item[0]["name"].ToString() : string.Empty;
                        if (_dicCustomProperty.ContainsKey(name))
                        {
                            name = _dicCustomProperty[name];
                        }
                        sb.Append(string.Format("{0}:{1}:{2}:{3}|", propId.ToString(), propValueId.ToString(), propName, name));
                    }
                }

                if (!string.IsNullOrEmpty(match.Groups[6].Value.Trim()))
                {
                    item = dtPropertyValue.Select("sortId='" + sortId + "' and value='" + match.Groups[6].Value.TrimEnd(';') + "'");
                    if (item.Length <= 0 && _sourceProAndTargetPro.ContainsKey(match.Groups[6].Value.TrimEnd(';')))
                    {
                        item = dtPropertyValue.Select("sortId='" + sortId + "' and value='" + _sourceProAndTargetPro[match.Groups[6].Value.TrimEnd(';')] + "'");
                    }
                    if (item != null && item.Length > 0)
                    {
                        int propId = DataConvert.ToInt(item[0]["propertyId"]);
                        int propValueId = DataConvert.ToInt(item[0]["id"]);
                        DataRow[] propRows = dtProperty.Select("Id='" + propId + "'");
                        string propName = propRows[0]["name"] != null ? propRows[0]["name"].ToString() : string.Empty;
                        string name = item[0]["name"] != null ? item[0]["name"].ToString() : string.Empty;
                        if (_dicCustomProperty.ContainsKey(name))
                        {
                            name = _dicCustomProperty[name];
                        }
                        sb.Append(string.Format("{0}:{1}:{2}:{3}|", propId.ToString(), propValueId.ToString(), propName, name));
                    }
                }

                if (!string.IsNullOrEmpty(match.Groups[7].Value.Trim()))
                {
                    item = dtPropertyValue.Select("sortId='" + sortId + "' and value='" + match.Groups[7].Value.TrimEnd(';') + "'");
                    if (item.Length <= 0 && _sourceProAndTargetPro.ContainsKey(match.Groups[7].Value.TrimEnd(';')))
                    {
                        item = dtPropertyValue.Select("sortId='" + sortId + "' and value='" + _sourceProAndTargetPro[match.Groups[7].Value.TrimEnd(';')] + "'");
                    }
                    if (item != null && item.Length > 0)
                    {
                        int propId = DataConvert.ToInt(item[0]["propertyId"]);
                        int propValueId = DataConvert.ToInt(item[0]["id"]);
                        DataRow[] propRows = dtProperty.Select("Id='" + propId + "'");
                        string propName = propRows[0]["name"] != null ? propRows[0]["name"].ToString() : string.Empty;
                        string name = item[0]["name"] != null ? item[0]["name"].ToString() : string.Empty;
                        if (_dicCustomProperty.ContainsKey(name))
                        {
                            name = _dicCustomProperty[name];
                        }
                        sb.Append(string.Format("{0}:{1}:{2}:{3}|", propId.ToString(), propValueId.ToString(), propName, name));
                    }
                }

                if (sb.Length > 0)
                {
                    sb.Remove(sb.Length - 1, 1);
                }
                Sp_sellProperty spsp = new Sp_sellProperty();
                spsp.Itemid = productId;
                spsp.Sysid = sysId;
                spsp.Sellproinfos = sb.ToString();
                spsp.Price = price;
                spsp.Nums = num;
                if (skuBarcodeArr != null && skuBarcodeArr.Length > i)
                {
                    spsp.Barcode = skuBarcodeArr[i];
                }
                totalNums += num;
                if (!string.IsNullOrEmpty(code) && code != "::")
                {
                    spsp.Code = code;
                }
                _importPackageDao.SaveSellProperty(spsp);
            }
            // Unlike NewSellProperty, the total is written only when it is not zero.
            if (totalNums != 0)
            {
                _importPackageDao.UploadItemTotalNums(productId, totalNums);
            }
        }
        /// <summary>
        /// Builds the selling-property lookup from the property table. Only rows with isSellPro=1
        /// are included, each id mapped to 1 or 0 by DataConvert.ToBoolean of its flag. A null or
        /// empty table, or one with no selling property, gives an empty map, which callers read as
        /// 0.
        /// </summary>
        private Dictionary<int, int> GetProSellInfo(System.Data.DataTable dtProperty)
        {
            Dictionary<int, int> dicResult = new Dictionary<int, int>();
            if (dtProperty == null || dtProperty.Rows.Count <= 0)
            {
                return dicResult;
            }
            DataRow[] proArray = dtProperty.Select("isSellPro=1");
            if (proArray.Length <= 0)
            {
                return dicResult;
            }
            int id = 0;
            foreach (DataRow item in proArray)
            {
                id = DataConvert.ToInt(item["id"]);
                dicResult[id] = DataConvert.ToBoolean(item["isSellPro"]) ? 1 : 0;
            }
            return dicResult;
        }


        #endregion

        #endregion

        /// <summary>
        /// 
        /// 添加商品与商品描述
        /// 
        /// <param name="product">商品</param>
        /// <param name="productId">out商品ID</param>
        /// <returns>
        /// 是否成功
        /// </returns>
        public bool AddProductAndDesc(ProductItemImport product, out int productId)
        {
            // Copies the entity onto an Sp_item and adds it, then adds the description row for the
            // new id. False is returned when either insert yields id 0. If only the description
            // fails, the item row is already stored and productId is set.
            productId = 0;
            Sp_item item = new Sp_item();
            item.Name = product.Name;
            item.Sysid = product.SysId;
            item.Shopid = product.ShopId;
            item.Neworold = product.NewOrOld;
            item.Province = product.Province;
            item.Provincename = product.ProvinceName;
            item.City = product.City;
            item.Cityname = product.CityName;
            item.Photo = product.Photo;
            item.Selltype = product.SellType;
            item.Selltypename = product.SellTypeName;
            // Unset nullable numbers, including ShipTplId, are stored as 0, so "no template" is
            // saved as 0.
            item.Price = product.Price.HasValue ? product.Price.Value : 0;
            item.Pricerise = product.PriceRise.HasValue ? product.PriceRise.Value : 0;
            item.Nums = product.Nums.HasValue ? product.Nums.Value : 0;
            item.Limitnums = product.LimitNums.HasValue ? product.LimitNums.Value : 0;
            item.Validdate = product.validDate;
            item.Shipway = product.ShipWay;
            item.Shipwayname = product.ShipWayName;
            item.Useshiptpl = product.UseShipTpl;
            item.Shiptplid = product.ShipTplId.HasValue ? product.ShipTplId.Value : 0;
            item.Shipslow = product.ShipSlow.HasValue ? product.ShipSlow.Value : 0;
            item.Shipfast = product.ShipFast.HasValue ? product.ShipFast.Value : 0;
            item.Shipems = product.ShipEMS.HasValue ? product.ShipEMS.Value : 0;
            item.Onsell = product.OnSell;
            // An unset start date becomes whatever DataConvert.ToDateTime returns for null.
            item.Onselldate = product.OnSellDate.HasValue ? product.OnSellDate.Value : DataConvert.ToDateTime(null);
            item.Onsellhour = product.OnSellHour;
            item.Onsellmin = product.OnSellMin;
            item.Paytype = product.PayType;
            item.Isrmd = product.IsRmd;
            item.Isreturn = product.IsReturn;
            item.Isticket = product.IsTicket;
            item.Discount = product.Discount;
            item.Ticketname = product.TicketName;
            item.Isrepair = product.IsRepair;
            item.Repairname = product.RepairName;
            item.Isautopub = product.IsAutoPub;
            item.Sszgusername = product.RenrafenUserName;
            item.Kcitemid = product.KcItemId;
            item.Code = product.Code;
            item.Kcitemname = product.KcItemName;
            item.Onlinekey = product.OnlineKey;
            item.Photomodified = product.PhotoModified;
            item.Detailurl = product.DetailUrl;
            item.Showurl = product.ShowUrl;
            item.Shopsortids = product.ShopSortIds;
            item.Shopsortnames = product.ShopSortNames;
            item.Operatetypes = product.OperateTypes;
            item.Crtdate = DateTime.Now;
            item.Synchstate = product.SynchState;
            // The weight and stock text taken from the import are converted to numbers here.
            item.Weight = DataConvert.ToDecimal(product.ItemWeight);
            item.Size = product.ItemSize;
            item.Substock = DataConvert.ToInt(product.SubStock);
            item.Del = 0;
            item.Barcode = product.Barcode;
            // A sell point of 150 characters or more is cut to its first 149, and any '?' at
            // either end of the cut text is removed. For example, 160 characters become 149, or
            // fewer if the cut leaves a '?' at an end.
            if (!string.IsNullOrEmpty(product.SellPoint) && product.SellPoint.Length >= 150)
            {
                product.SellPoint = product.SellPoint.Substring(0, 149).Trim('?');
            }
            item.SellPoint = product.SellPoint;

            // A non-empty txtCode or txtSellPoint in the user's tool settings replaces the code
            // and sell point on every imported item. The replacement is applied after the length
            // cut, so it is not shortened.
            string txtCode = ToolServer.ConfigData.GetUserConfig("AppConfig", CommonData.ToolCode, "txtCode", "");
            if (!string.IsNullOrEmpty(txtCode))
            {
                item.Code = txtCode;
            }

            string txtSellPoint = ToolServer.ConfigData.GetUserConfig("AppConfig", CommonData.ToolCode, "txtSellPoint", "");
            if (!string.IsNullOrEmpty(txtSellPoint))
            {
                item.SellPoint = txtSellPoint;
            }

            _importPackageDao.AddProduct(item, out productId);
            // A product id of 0 is treated as failure, and no description is written.
            if (productId == 0)
            {
                return false;
            }

            // The description row carries the content and wireless detail, plus any upload-failure
            // and fault texts already on the entity.
            Sp_itemContent iContentItem = new Sp_itemContent();
            iContentItem.Itemid = productId;
            iContentItem.Content = product.Content;
            iContentItem.Uploadfailmsg = product.UploadFailMsg;//上传失败原因
            iContentItem.Faultreason = product.FaultReason;//出错原因
            iContentItem.Wirelessdesc = product.Wirelessdesc;
            iContentItem.Modifydate = DateTime.Now;
            int descriptionId = 0;
            _importPackageDao.AddProductDescription(iContentItem, out descriptionId);
            if (descriptionId == 0)
            {
                return false;
            }
            return true;
        }
    }
}
