/*
 * Maps one row of an Alibaba export, a dictionary keyed by column title, onto the product tables
 * through the import DAO. A row is first built into a ProductItem. Once the product has an id, its
 * picture tokens are resolved to local .tbi or .ali files, converted once into the temp folder and
 * stored as picture rows. The category text is then matched and saved, and the property step reads
 * that saved category back to choose which attributes and SKU entries to keep, so the category
 * must be saved before properties. Two pieces of state span calls: the caller's
 * source-to-converted image map and this instance's dicCustomPhotos.
 */
using System;
using System.Collections.Generic;
using Renrafen.Tool.ComModule.Import.ViewEntity;
using Renrafen.Tool.ComModule.Import.IDao;
using System.IO;
using Renrafen.Tool.ComModule.Import.AppCode;
using Renrafen.CommonUtil;
using System.Text.RegularExpressions;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.DbEntity;
using Renrafen.Tool.ComModule.Commom;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Import.Service
{
    //我的阿里巴巴
    class ImportParseAlibabaService : CommonBaseService, Renrafen.Tool.ComModule.Import.IService.IImportParseService
    {
        Renrafen.Tool.ComModule.Import.IDao.IImportPackageDao _importPackageDao;
        /// <summary>
        /// Maps custom picture indexes to converted image paths relative to
        /// AppConfig.CurrentDomainDirectory; it lives on the service instance, so its contents
        /// carry over between rows until the next Clear.
        /// </summary>
        Dictionary<string, string> dicCustomPhotos = new Dictionary<string, string>();

        #region 构造函数
        public ImportParseAlibabaService(
            Renrafen.Tool.ComModule.Import.IDao.IImportPackageDao importPackageDao
            )
        {
            _importPackageDao = importPackageDao;
            RegisterDao(_importPackageDao);
        }
        #endregion
        /// <summary>
        /// Missing text columns become empty strings and missing counts become 0. The seven yes/no
        /// flag columns are read by direct indexing, so a row lacking any of them throws
        /// KeyNotFoundException. A flag is true only for the exact text "1".
        /// </summary>
        public Renrafen.Tool.ComModule.Import.ViewEntity.ProductItem ConvertDicToProduct(ViewEntity.SysEnum sysEnum, Dictionary<string, string> item, string sourcePhotoFolder)
        {
            ProductItem productItem = new ProductItem();
            productItem.Name = item.ContainsKey("标题") ? item["标题"] : string.Empty;
            productItem.ShopId = 0;
            productItem.SysId = DataConvert.ToInt((int)sysEnum);
            // The product ID column feeds OnlineKey, Code and, when non-empty, DetailUrl.
            productItem.OnlineKey = item.ContainsKey("产品ID") ? item["产品ID"] : string.Empty;
            productItem.Code = item.ContainsKey("产品ID") ? item["产品ID"] : string.Empty;
            productItem.SortKey = item.ContainsKey("类目") ? item["类目"] : string.Empty;
            productItem.validDate = item.ContainsKey("有效期") ? item["有效期"] : string.Empty;
            productItem.Content = item.ContainsKey("产品详情") ? item["产品详情"] : string.Empty;
            //处理产品重量
            productItem.ItemWeight = item.ContainsKey("单位重量") ? item["单位重量"] : string.Empty;
            //(1)处理"阿里巴巴产品库存"和"库存"字段
            productItem.Amount = item.ContainsKey("供货总量") ?DataConvert.ToInt(item["供货总量"]) : 0;
            productItem.AmountOnSale = item.ContainsKey("可售数量") ? DataConvert.ToInt(item["可售数量"]) : 0;
            // Nums starts equal to AmountOnSale and is then capped: 12000 becomes 9998, while 9999
            // itself is kept.
            productItem.Nums = item.ContainsKey("可售数量") ? DataConvert.ToInt(item["可售数量"]) : 0;
            //如果可售数量大于9999，那么库存设置为9998
            if (productItem.Nums > 9999 && productItem.Nums.HasValue)
                productItem.Nums = 9998;
            //(2)处理"阿里巴巴产品价格"和"价格"字段
            string strPriceRanges = item.ContainsKey("价格区间") ? item["价格区间"] : "0:0";
            // Price is the text after the last colon, so "10:12.50" gives 12.50 and the
            // missing-column default "0:0" gives 0. Text with no colon leaves Price at its
            // default, while PriceRanges still keeps the raw text.
            if (strPriceRanges.Contains(":"))
            {
                string[] arrPrice = strPriceRanges.Split(':');
                productItem.Price = DataConvert.ToDecimal(arrPrice[arrPrice.Length - 1]);
            }
            productItem.PriceRanges = item.ContainsKey("价格区间") ? item["价格区间"] : "0:0";
            //是否支持网上交易
            productItem.IsSupportOnlineTrade = (item["是否支持网上交易"] == "1") ? true : false;
            //是否支持混批
            productItem.IsSupportMix = (item["是否支持混批"] == "1") ? true : false;
            //是否SKU信息
            productItem.IsSkuOffer = (item["是否SKU信息"] == "1") ? true : false;
            //是否规格报价
            productItem.IsSkuTradeSupported = (item["是否规格报价"] == "1") ? true : false;
            //是否加工定制
            productItem.IsProcessingOffer = (item["是否加工定制"] == "1") ? true : false;
            //是否价格授权
            productItem.IsPriceAuthOffer = (item["是否价格授权"] == "1") ? true : false;
            //是否图片授权
            productItem.IsPicAuthOffer = (item["是否图片授权"] == "1") ? true : false;
            productItem.RenrafenUserName = CurrentLoginUser.UserName;
            // DetailUrl is filled from the product ID only when that ID is non-empty; otherwise it
            // stays unset.
            if (!string.IsNullOrEmpty(productItem.OnlineKey))
                productItem.DetailUrl = string.Format("http://detail.1688.com/offer/{0}.html", productItem.OnlineKey);
            return productItem;
        }
        /// <summary>
        /// Resolves picture tokens in the "产品图片" column to local files and converts each file once
        /// per shared cache. It then replaces the product's picture rows with the ordinary
        /// (non-custom) images in token order; custom images go only to dicCustomPhotos.
        /// </summary>
        public void ConvertAndSavePhoto(Dictionary<string, string> dicItem, int productId, string sourcePhotoFolder, string tempPhotoFolder, Dictionary<string, string> dicSourceAndNewPic)
        {
            
            // File names are appended by string concatenation, so both folders must end in a
            // separator. Neither folder may be null, because EndsWith is called before any check.
            sourcePhotoFolder=sourcePhotoFolder.EndsWith(Path.DirectorySeparatorChar.ToString())?sourcePhotoFolder:sourcePhotoFolder+Path.DirectorySeparatorChar;
            tempPhotoFolder=tempPhotoFolder.EndsWith(Path.DirectorySeparatorChar.ToString())?tempPhotoFolder:tempPhotoFolder+Path.DirectorySeparatorChar;

            
            string htmlPhotos = dicItem.ContainsKey("产品图片") ? dicItem["产品图片"] : string.Empty;

           
            
            if (string.IsNullOrEmpty(sourcePhotoFolder))
            {
                return;
            }

            // A row without picture text returns before anything is cleared or deleted, so the
            // product's stored pictures and the previous contents of dicCustomPhotos stay as they
            // were.
            if (string.IsNullOrEmpty(htmlPhotos))
            {
                return;
            }                

            // The clear comes after both early returns, so it runs only for rows that have picture
            // text.
            dicCustomPhotos.Clear();

            // Each match is one picture token. It is a name of word characters, spaces, '-', '!',
            // '.' or brackets, then ":digit:digit:", then either two more numbers ending in '|' or
            // an optional '|' and ';'.
            MatchCollection mceColletion = Regex.Matches(htmlPhotos, @"((\w|\s|-|!|\.|\[|\])*?:\d:\d\:\d+:(-?)\d+\|)|((\w|\s|-|!|\.|\[|\])*?:\d:\d:\|?;?)");

            List<string> listCommonPhoto = new List<string>();
            // If the source folder does not exist, no token is processed, the list stays empty and
            // stored pictures are kept.
            if (Directory.Exists(sourcePhotoFolder))
            {
                foreach (Match match in mceColletion)
                {
                    // A token is custom when it has the two trailing numbers and the '|'; the
                    // second alternative also allows a minus sign, so "pic:2:0:3:-1|" counts.
                    bool isCustomPics = Regex.IsMatch(match.Value, @"((\w|\s|-|!|\.|\[|\])*?:\d:\d\:\d+:\d+\|)|((\w|\s|-|!|\.|\[|\])*?:\d:\d\:\d+:(-?)\d+\|)");
                    string fileName = match.Value;
                    // A token holding an http(s) image URL has the URL removed and leading ';'
                    // trimmed before the name is cut out.
                    if (Regex.IsMatch(match.Value,@"http[s]?://[^<>\s&\u0022]+\.(?:jpg|gif|bmp|png|jpeg)"))
                    {
                        fileName = Regex.Replace(match.Value, @"http[s]?://[^<>\s&\u0022]+\.(?:jpg|gif|bmp|png|jpeg)", "");
                        fileName = fileName.TrimStart(';');
                    }
                    // The local name is the text before the first colon plus ".tbi", so
                    // "pic:1:0:|" looks for "pic.tbi" in the source folder.
                    fileName = fileName.Split(':')[0]+".tbi";
                    string sourceFile = sourcePhotoFolder + fileName;
                   
                    string custIndex="";

                    if (isCustomPics)
                    {
                        // For "pic:2:0:5:12|" the prefix "pic:2:0:" and the '|' are removed,
                        // leaving index "5:12". If the digits after the name are not "2:0", the
                        // whole token minus '|' becomes the index. A custom token that ends up
                        // with an empty index is skipped before any file work.
                        custIndex = match.Value.Replace(match.Value.Split(':')[0] + ":2:0:", "").Replace("|", "");
                        if (string.IsNullOrEmpty(custIndex))
                        {
                            continue;
                        }
                    }

                    // When no .tbi file exists, the same name with ".ali" is tried; tokens whose
                    // file exists under neither name are dropped without any record.
                    if(!File.Exists(sourceFile))
                    {
                        fileName = fileName.Replace(".tbi", ".ali");
                        sourceFile = sourcePhotoFolder + fileName;
                    }
                    if (File.Exists(sourceFile))
                    {
                        string newImage = string.Empty;

                        // dicSourceAndNewPic belongs to the caller and maps a source path to its
                        // converted temp path, so a file shared by several tokens or rows is
                        // converted once and all of them reuse the same path.
                        if (!dicSourceAndNewPic.ContainsKey(sourceFile))
                        {
                            // Each new conversion gets a GUID file name with a .jpg extension in
                            // the temp folder.
                            newImage = tempPhotoFolder +Guid.NewGuid().ToString()+".jpg";
                            string imageFolderPath = Path.GetDirectoryName(newImage);
                            if (!Directory.Exists(imageFolderPath))
                            {
                                Directory.CreateDirectory(imageFolderPath);
                            }
                            // The mapping is recorded only after ChangeImage returns, so if the
                            // conversion throws, no cache entry is left for that source.
                            ImageCompress.ChangeImage(sourceFile, 1048576, newImage);
                            dicSourceAndNewPic[sourceFile] = newImage;
                        }
                        else
                        {
                            newImage = dicSourceAndNewPic[sourceFile];
                        }

                        if (isCustomPics)
                        {
                          // Stored paths drop every occurrence of
                          // AppConfig.CurrentDomainDirectory, since string.Replace is not limited
                          // to the prefix. A later token with the same custom index overwrites the
                          // earlier one.
                          dicCustomPhotos[custIndex] = newImage.Replace(AppConfig.CurrentDomainDirectory, string.Empty);
                        }
                        else
                        {
                            listCommonPhoto.Add(newImage.Replace(AppConfig.CurrentDomainDirectory, string.Empty));
                        }
                    }
                }
            }

            string[] photoArray = listCommonPhoto.ToArray();

            //首先删除所有图片数据
            if (photoArray != null && photoArray.Length > 0)
            {
                // One Sp_pictures instance is refilled and passed to SavePhoto for each picture.
                Sp_pictures photo = new Sp_pictures();

               
                // Old pictures are deleted only when at least one ordinary picture was found, so a
                // row whose files are all missing keeps its previous pictures.
                _importPackageDao.DeletePicture(productId);
                
                for (int i = 0; i < photoArray.Length; i++)
                {
                    photo.Itemid = productId;
                    photo.Localpath = photoArray[i];
                    // Picindex follows token order from 0, and the picture at index 0 also becomes
                    // the product's main photo through UpdateSpItemPhoto.
                    photo.Picindex = i;
                    _importPackageDao.SavePhoto(photo);

                    //保存第一张图片
                    if (i == 0)
                        _importPackageDao.UpdateSpItemPhoto(productId, photoArray[i]);

                }
            }
        }
        /// <summary>
        /// Saves exactly one Sp_sysSort row per call: the matched category's id, name and path, or
        /// id 0 with empty name and path when nothing matches. ConvertAndSaveProperty later reads
        /// this row back.
        /// </summary>
        public void ConvertAndSaveSort(int productId, Dictionary<string, string> dicItem, Renrafen.Tool.ComModule.Import.ViewEntity.SysEnum sysEnum)
        {
            string sortKeys = dicItem.ContainsKey("类目") ? dicItem["类目"] : string.Empty;
            // The lookup uses system id 7, the value of SysEnum.Alibaba, whatever sysEnum is
            // passed, while the saved Sysid comes from the sysEnum argument.
            Sys_sysSort sortItem = ToolBox.Tool.ToolServer.ProductData.GetSortBySysIdAndKeys(7, sortKeys);
            if (sortItem != null)
            {
                Sp_sysSort sp_Sort = new Sp_sysSort();
                sp_Sort.Itemid = productId;
                sp_Sort.Sysid = DataConvert.ToInt(sysEnum);
                sp_Sort.Syssortid = sortItem.Id;
                sp_Sort.Syssortname = sortItem.Name;
                sp_Sort.Syssortpath = sortItem.Path;
                sp_Sort.Modifytime = DateTime.Now;
                _importPackageDao.SaveSysSort(sp_Sort);
            }
            else
            {
                Sp_sysSort sp_Sort = new Sp_sysSort();
                sp_Sort.Itemid = productId;
                sp_Sort.Sysid = DataConvert.ToInt(sysEnum);
                sp_Sort.Syssortid = 0;
                sp_Sort.Syssortname = string.Empty;
                sp_Sort.Syssortpath = string.Empty;
                sp_Sort.Modifytime = DateTime.Now;
               _importPackageDao.SaveSysSort(sp_Sort);
            }
        }
        /// <summary>
        /// Does nothing unless GetItemSysSort finds a category record for the product. Ordinary
        /// attributes are saved first, then sale properties from the SKU column.
        /// </summary>
        public void ConvertAndSaveProperty(Renrafen.Tool.ComModule.Import.ViewEntity.SysEnum sysEnum, Dictionary<string, string> dicItem, int productId, string sourcePhotoFolder)
        {
            //先处理商品属性
            Sp_sysSort sortTemp = _importPackageDao.GetItemSysSort(productId);
            if (sortTemp != null)
            {
                int sortId = sortTemp.Id;

                //转换阿里巴巴的属性值并且保存
                TransAlibabaSpProperty(dicItem, productId);

                //产品SKU属性
                string skuArray = dicItem["SKU属性"];
                // The "SKU属性" column is indexed directly, so a row lacking it throws
                // KeyNotFoundException; an empty value only skips sale properties.
                if (!string.IsNullOrEmpty(skuArray))
                {
                    //转换阿里巴巴的销售属性并且保存
                    TransAlibabaSpSellProperty(skuArray, productId);

                }
            }
        }

        #region 处理阿里巴巴属性
        
        /// <summary>
        /// 处理阿里商品属性
        /// </summary>
        private void TransAlibabaSpProperty(Dictionary<string, string> dicItem, int productId)
        {
            //阿里的产品属性
            string strPro = dicItem["产品属性"];
            // "产品属性" is indexed directly and throws when missing; empty text saves nothing.
            if (string.IsNullOrEmpty(strPro))
            {
                return;
            }

            // The category is read again here, and its Syssortid, which is 0 when
            // ConvertAndSaveSort found no match, selects the system properties.
            Sp_sysSort sortTemp = _importPackageDao.GetItemSysSort(productId);
            //获取系统属性值
            Dictionary<string, Sys_sysProperty> dicSysProperty = GetDicProKeyAndSysSysProperty(sortTemp.Syssortid);
            // When the category has no system properties, no attribute is saved.
            if (dicSysProperty == null || dicSysProperty.Count <= 0)
            {
                return;
            }

            #region 处理阿里的属性转换
            // The text is handled as a flat {"key":"value",...} object: braces trimmed, split on
            // ',', then each entry split on ':'. For {"Color":"Red|Blue","Size":"M"} this yields
            // Color→Red|Blue and Size→M. Values containing ',' or ':' are cut at that character.
            string[] arrPropertyArray = strPro.TrimStart('{').TrimEnd('}').Split(',');
            string[] arrPropertyName = null;
            IList<Sp_property> ilSpPro = new List<Sp_property>();
            Sp_property spPro = null;
            Sys_sysProperty sysSysPro = null;
            string[] arrPropertyValues = null;

            foreach (string strPropertyArray in arrPropertyArray)
            {
                arrPropertyName = strPropertyArray.Split(':');
                // Entries without a colon are skipped; parts after a second colon are ignored.
                if (arrPropertyName != null && arrPropertyName.Length >= 2)
                {
                    string strFirst = arrPropertyName[0].TrimStart('"').TrimEnd('"');
                    string strTwo = arrPropertyName[1].TrimStart('"').TrimEnd('"');
                    // Keys not found in the category's system properties are dropped.
                    if (!string.IsNullOrEmpty(strFirst) && dicSysProperty.ContainsKey(strFirst))
                    {
                        sysSysPro = dicSysProperty[strFirst];
                        if (sysSysPro.Issellpro)
                        {
                            // A sale property splits its value on "、" or "|" and gets one row per
                            // value, so Color→Red|Blue saves Red and Blue with Issellpro 1. Other
                            // properties keep the whole value in one row with Issellpro 0.
                            arrPropertyValues = strTwo.Split(new string[] { "、", "|" }, StringSplitOptions.RemoveEmptyEntries);
                            foreach (string strPropertyValue in arrPropertyValues)
                            {
                                spPro = new Sp_property();
                                spPro.Itemid = productId;
                                spPro.Issellpro = 1;
                                spPro.Propertyid = sysSysPro.Id;
                                spPro.Name = strPropertyValue;
                                spPro.Propertykeys = strFirst;
                                // Sysid is fixed to SysEnum.Alibaba here, regardless of the row.
                                spPro.Sysid = (int)SysEnum.Alibaba;
                                spPro.Modifytime = DateTime.Now;
                                ilSpPro.Add(spPro);
                            }
                        }
                        else
                        {
                            spPro = new Sp_property();
                            spPro.Issellpro = 0;
                            spPro.Itemid = productId;
                            spPro.Propertyid = sysSysPro.Id;
                            spPro.Name = strTwo;
                            spPro.Propertykeys = strFirst;
                            spPro.Sysid = (int)SysEnum.Alibaba;
                            spPro.Modifytime = DateTime.Now;
                            ilSpPro.Add(spPro);
                        }
                    }
                }
            }
            #endregion

            if (ilSpPro == null && ilSpPro.Count <= 0)
            {
                return;
            }

            //依次保存属性
            foreach (Sp_property spProItem in ilSpPro)
            {
               // Each property is saved separately; this method deletes no earlier rows before
               // saving.
               _importPackageDao.SaveAlibabaProperty(spProItem);
            }

        }
        /// <summary>
        /// 返回一个以propertykeys为key的系统属性字典
        /// </summary>
        private Dictionary<string, Sys_sysProperty> GetDicProKeyAndSysSysProperty(int sortId)
        {
            IList<Sys_sysProperty> lstRe = ToolServer.ProductData.GetPropertyBySortId(sortId);

            if (lstRe == null || lstRe.Count <= 0)
            {
                return null;
            }

            Dictionary<string, Sys_sysProperty> dicResult = new Dictionary<string, Sys_sysProperty>();

            //在处理"品牌"的时候，可能有重复的属性。取其中一个，显示。
            foreach (Sys_sysProperty sysPro in lstRe)
            {
                if (dicResult.ContainsKey(sysPro.Keys))
                {
                    if (dicResult[sysPro.Keys].Valuetype > sysPro.Valuetype)
                    {
                        dicResult[sysPro.Keys] = sysPro;
                    }
                }
                else
                {
                    dicResult[sysPro.Keys] = sysPro;
                }
            }
            return dicResult;
        }

        /// <summary>
        /// 转换SKU属性
        /// </summary>
        private void TransAlibabaSpSellProperty(string skuArray, int productId)
        {
            try
            {
                // One Sp_sellProperty is reused for every SKU; each save gets freshly overwritten
                // Sellproinfos, Price and Nums.
                Sp_sellProperty spSellPro = new Sp_sellProperty();

                decimal productNums = 0;

                // All square brackets are removed, including any inside values, so the SKU array
                // reads as one flat string for the regex.
                string skuArrayTemp = skuArray.Replace("[", string.Empty).Replace("]", string.Empty);

                string patternSku = string.Empty;                                                                                                                                                                                                                                                                                                    

                #region 形如"specAttributes":{"黄金纯度":"万足金","黄金颜色":"足金"},"price":"12.00","amountOnSale":"1506"
                #region 形如"specAttributes":{"黄金纯度":"万足金","黄金颜色":"足金"},"price":"12.00","amountOnSale":"1506"
                // The three alternatives cover three field orders: amountOnSale before price,
                // price before amountOnSale (both quoted), and specId, price, retailPrice,
                // amountOnSale with unquoted numbers that end at the next comma. Each captures the
                // spec attributes as skuList. (?is) makes matching case-insensitive and lets '.'
                // cross line breaks.
                patternSku = @"(?is)""specAttributes"":\{(?<skuList>.*?)\},""amountOnSale"":""(?<amountOnSaleValue>.*?)"",""price"":""(?<priceValue>.*?)""|""specAttributes"":\{(?<skuList>.*?)\},""price"":""(?<priceValue>.*?)"",""amountOnSale"":""(?<amountOnSaleValue>.*?)""|""specAttributes"":\{(?<skuList>.*?)\},""specId"":"".*?"",""price"":(?<priceValue>.*?),""retailPrice"":.*?,""amountOnSale"":(?<amountOnSaleValue>.*?),";
                #endregion

                Regex reSku = new Regex(patternSku);

                MatchCollection mcSku = reSku.Matches(skuArrayTemp);
                //解析每个SKU
                if (mcSku != null && mcSku.Count > 0)
                {
                    string sellProInfo = string.Empty;
                    string propertyArray = string.Empty;
                    string num = string.Empty;
                    string price = string.Empty;

                    string[] arrPrice = null;
                    foreach (Match m in mcSku)
                    {
                        sellProInfo = string.Empty;
                        propertyArray = string.Empty;
                        num = string.Empty;
                        price = string.Empty;

                        propertyArray = m.Groups["skuList"].Value;
                        num = m.Groups["amountOnSaleValue"].Value;
                        price = m.Groups["priceValue"].Value;
                        // A price with exactly one colon keeps the part after it, so "1:12.00"
                        // becomes "12.00"; with more colons the price is left unchanged.
                        if (price.Contains(":"))
                        {
                            arrPrice = price.Split(':');
                            if (arrPrice.Length == 2)
                            {
                                price = arrPrice[1];
                            }
                        }

                        // SKUs with an empty attribute list are neither saved nor counted in the
                        // total.
                        if (!string.IsNullOrEmpty(propertyArray))
                        {
                            spSellPro.Itemid = productId;
                            spSellPro.Sysid = (int)SysEnum.Alibaba;
                            if (propertyArray.Contains(","))
                            {
                                string[] arrPropertyArray = propertyArray.Split(',');
                                for (int i = 0; i < arrPropertyArray.Length; i++)
                                {
                                    string strProAlian = string.Empty;
                                    string strProVal = string.Empty;
                                    string proStr = string.Empty;
                                    // A pair without a colon makes arrKV[1] throw, which the outer
                                    // catch logs, ending the whole SKU pass; a value containing
                                    // ':' is cut there.
                                    string[] arrKV = arrPropertyArray[i].Split(':');
                                    strProAlian = arrKV[0].Replace("\"", string.Empty);
                                    strProVal = arrKV[1].Replace("\"", string.Empty);

                                    // Each pair becomes key_value:key:value, and every pair but
                                    // the last is followed by "|". For example:
                                    // Purity_999:Purity:999|Color_Gold:Color:Gold.
                                    proStr = strProAlian + "_" + strProVal + ":" + strProAlian + ":" + strProVal;
                                    if (i < arrPropertyArray.Length - 1)
                                    {
                                        proStr += "|";
                                    }
                                    sellProInfo += proStr;
                                }
                            }
                            else
                            {
                                // A single attribute uses the same form without '|', so
                                // "Color":"Gold" becomes Color_Gold:Color:Gold.
                                string strProAlian = string.Empty;
                                string strProVal = string.Empty;
                                string[] arrKV = propertyArray.Split(':');
                                strProAlian = arrKV[0].Replace("\"", string.Empty);
                                strProVal = arrKV[1].Replace("\"", string.Empty);
                                sellProInfo = strProAlian + "_" + strProVal + ":" + strProAlian + ":" + strProVal;
                            }
                            spSellPro.Sellproinfos = sellProInfo;
                            spSellPro.Price = DataConvert.ToDecimal(price);
                            spSellPro.Nums = DataConvert.ToInt(num);
                            #region 取出总库存
                            // The running total adds each saved SKU's Nums and is written with
                            // UploadItemTotalNums only after every SKU is saved.
                            productNums += spSellPro.Nums;
                            #endregion
                            _importPackageDao.SaveSellProperty(spSellPro);
                        }

                    }
                }

                #endregion

                //取出总库存,并且保存。
                _importPackageDao.UploadItemTotalNums(productId, productNums);
            }
            catch (Exception e)
            {
                // Errors are only logged: the caller sees no exception, SKUs saved before the
                // failure stay, and the total stock update is skipped.
                Log.WriteLog("导入处理阿里销售属性出错！" + e);
            }
        }

        #endregion

        /// <summary>
        /// Passes the same arguments to ConvertAndSavePhoto, so both entry points behave
        /// identically.
        /// </summary>
        public void NewConvertAndSavePhoto(Dictionary<string, string> item, int newPrdId, string sourcePhotoFolder, string tempPhotoFolder, Dictionary<string, string> dicSourceAndNewPic)
        {
            ConvertAndSavePhoto(item, newPrdId, sourcePhotoFolder, tempPhotoFolder, dicSourceAndNewPic);
        }
    }
}
