/*
 * Converts one Jingdong import row, a dictionary keyed by column titles, into a ProductItem, then
 * saves that product's category, pictures and properties through the import package DAO.
 * ConvertDicToProduct only builds the item. ConvertAndSaveSort, ConvertAndSavePhoto and
 * ConvertAndSaveProperty each take the saved product id. The category is looked up from the "宝贝类目"
 * column, and only a found category leads to saved properties. Pictures and properties share
 * instance state: ConvertAndSavePhoto fills dicCustomPhotos with pictures tagged to sales property
 * values, and the property step reads them when it attaches pictures. So for one item the photo
 * step has to run before the property step, and one instance handles one item at a time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.Import.IService;
using Renrafen.Tool.ComModule.Import.IDao;
using Renrafen.ToolBox.DbEntity;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Tool;
using Renrafen.Tool.ComModule.Import.ViewEntity;
using System.IO;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.Commom;
using System.Text.RegularExpressions;
using System.Data;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace Renrafen.Tool.ComModule.Import
{
    /// <summary>
    /// Jingdong implementation of IImportParseService; its fields carry state from one step of an
    /// item's import to the next, so calls for different items must not interleave on one instance.
    /// </summary>
    class ImportParseJingdongService:Service.CommonBaseService,IImportParseService
    {
        /// <summary>
        /// Every save, delete and lookup in this class goes through this DAO; the constructor also
        /// registers it with the base service.
        /// </summary>
        private IImportPackageDao _importPackageDao;
        /// <summary>
        /// 实体类型属性编码集合
        /// </summary>
        private Dictionary<string, string> dicCustomPhotos = new Dictionary<string, string>();
        /// <summary>
        /// 存储商品属性 键=属性名称:属性值 值 ="属性名称:属性值"
        /// </summary>
        private Dictionary<string, string> _dicCustomProperty = new Dictionary<string, string>();
        /// <summary>
        /// /key="属性名称:属性值" VALUE = "属性名称:属性值"的存库编码
        /// </summary>
        private Dictionary<string, string> _dicNewCustomProperty = new Dictionary<string, string>();
        public ImportParseJingdongService(IImportPackageDao importPackageDao)
        {
            this._importPackageDao = importPackageDao;
            // Registers the DAO with the base service, which is how the base class learns about
            // it.
            base.RegisterDao(_importPackageDao);
        }
        /// <summary>
        /// 基本资料-转化
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public ProductItem ConvertDicToProduct(SysEnum sysEnum, Dictionary<string, string> dicItem, string sourcePhotoFolder)
        {
            // Columns read with a direct index ("商品名称", "京东分类", "sku编号", "sku信息", the three "[包装]"
            // sizes and "市场价") must exist, or a KeyNotFoundException ends the conversion; every
            // other column falls back to an empty string or the property default.
            ProductItem product = new ProductItem();
            product.ShopId = 0; //京东暂时无该字段
            // The enum's number is stored as the system id, so products from different platforms
            // can be told apart.
            int sysId = DataConvert.ToInt(sysEnum);
            product.SysId = sysId;
            // "商品编号" also names the picture download folder in ConvertAndSavePhoto, so both steps
            // must see the same value.
            product.OnlineKey = dicItem.ContainsKey("商品编号") ? dicItem["商品编号"] : string.Empty;
            product.Name = dicItem["商品名称"];
            product.JDSortId = DataConvert.ToInt(dicItem["京东分类"]);
            //款号(暂时以商品条目作为款号
            product.SkuCode = dicItem["sku编号"];
            //属性(作为商品SKU)
            product.SkuInfo = dicItem["sku信息"];
            //款号(暂时以商品条目作为款号
            product.Code = dicItem.ContainsKey("货号") ? dicItem["货号"] : string.Empty;
            // Package length, width and height come from the "[包装]" columns and are converted to
            // double.
            product.Length = DataConvert.ToDouble(dicItem["[包装]长"]);
            product.Width = DataConvert.ToDouble(dicItem["[包装]宽"]);
            product.Height = DataConvert.ToDouble(dicItem["[包装]高"]);

            // When the cost column is absent, CostPrice keeps its default instead of being set to
            // zero here.
            if(dicItem.ContainsKey("成本价"))
            {
                product.CostPrice = DataConvert.ToDecimal(dicItem["成本价"]);
            }
            //商品属性
            product.GoodsProperty = dicItem.ContainsKey("商品属性") ? dicItem["商品属性"] : string.Empty;
            //包装列表
            product.PackingList = dicItem.ContainsKey("包装清单") ? dicItem["包装清单"] : string.Empty;
            //京东价
            if(dicItem.ContainsKey("京东价"))
            {
                // Price is set only when the "京东价" column is present.
                product.Price = DataConvert.ToDecimal(dicItem["京东价"]);
            }
            //店内分类 
            product.SysSortName = dicItem.ContainsKey("店内分类") ? dicItem["店内分类"] : string.Empty;
            //售后服务
            product.AfterService = dicItem.ContainsKey("售后服务") ? dicItem["售后服务"] : string.Empty;

            // Unlike cost and Jingdong price, market price is required: a missing "市场价" column
            // throws here.
            product.MarketPrice = DataConvert.ToDecimal(dicItem["市场价"]);
            product.ItemWeight = dicItem.ContainsKey("毛重") ? dicItem["毛重"] : string.Empty;
            product.UPCCode = dicItem.ContainsKey("UPC编码") ? dicItem["UPC编码"] : string.Empty;
            product.Alias = dicItem.ContainsKey("销售属性别名") ? dicItem["销售属性别名"] : string.Empty;
            product.Content = dicItem.ContainsKey("商品描述") ? dicItem["商品描述"] : string.Empty;
            product.SpecialProperties = dicItem.ContainsKey("特殊属性") ? dicItem["特殊属性"] : string.Empty;
            product.OutId = dicItem.ContainsKey("外部ID") ? dicItem["外部ID"] : string.Empty;
            product.Photo = dicItem.ContainsKey("统一主图") ? dicItem["统一主图"] : string.Empty;
            // Nums is parsed only when the stock column exists; SubStock below keeps the same
            // column as raw text.
            if (dicItem.ContainsKey("库存"))
            {
                product.Nums = DataConvert.ToInt(dicItem["库存"]);
            }
            product.SubStock = dicItem.ContainsKey("库存") ? dicItem["库存"] : string.Empty;
            product.ProductImage = dicItem.ContainsKey("商品图片") ? dicItem["商品图片"] : string.Empty;
            //用户操作
            product.RenrafenUserName = CurrentLoginUser.UserName;
            // Nothing is saved here; the caller persists the item and passes its id to the other
            // Convert methods.
            return product;
        }
        /// <summary>
        /// 属性分类转换并保存
        /// </summary>
        /// <param name="productId"></param>
        /// <param name="dicItem"></param>
        /// <returns></returns>
        public void ConvertAndSaveSort(int productId, Dictionary<string, string> dicItem, SysEnum sysEnum)
        {
            // The category path comes from "宝贝类目"; a missing column gives an empty path to look
            // up.
            string sysSortPath = dicItem.ContainsKey("宝贝类目")?dicItem["宝贝类目"]:string.Empty;
            // The lookup uses system id 1 with the path, not the sysEnum passed in.
            Sys_sysSort sortModel = ToolServer.ProductData.GetSortBySysIdAndKeys(1, sysSortPath);
            // A found category supplies the stored id, name and path.
            if (sortModel != null)
            {
                Sp_sysSort model = new Sp_sysSort();
                model.Itemid = productId;
                model.Sysid = DataConvert.ToInt(sysEnum);
                model.Syssortid = sortModel.Id;
                model.Syssortname = sortModel.Name;
                model.Syssortpath = sortModel.Path;
                model.Modifytime = DateTime.Now;
                // The sort row links the product id to the found category.
                this._importPackageDao.SaveSysSort(model); 
            }
            else
            {
                // With no match, a row is still saved with category id 0 and empty name and path,
                // so every call writes exactly one sort row.
                Sp_sysSort model = new Sp_sysSort();
                model.Itemid = productId;
                model.Sysid = DataConvert.ToInt(sysEnum);
                model.Syssortid = 0;
                model.Syssortname = string.Empty;
                model.Syssortpath = string.Empty;
                model.Modifytime = DateTime.Now;
                this._importPackageDao.SaveSysSort(model); 
            }
        }
        /// <summary>
        /// 属性转换并保存
        /// </summary>
        /// <param name="productId"></param>
        /// <param name="dicItem"></param>
        /// <returns></returns>
        public void ConvertAndSaveProperty(SysEnum sysEnum, Dictionary<string, string> dicItem, int productId, string sourcePhotoFolder)
        {
            // Same category lookup as ConvertAndSaveSort; the two steps stay consistent only while
            // both use system id 1 and "宝贝类目".
            string sysSortPath = dicItem.ContainsKey("宝贝类目") ? dicItem["宝贝类目"] : string.Empty;
            Sys_sysSort sortModel = ToolServer.ProductData.GetSortBySysIdAndKeys(1, sysSortPath);
            // Without a matching category no property of any kind is saved for the item, and no
            // property picture is attached.
            if (sortModel != null)
            {
                //SAVE 京东新属性存入
                this.ConvertAndSaveNewProperty(sysEnum, dicItem, productId, sourcePhotoFolder, sortModel);
            }
        }
        /// <summary>
        /// //照片转化
        /// </summary>
        /// <param name="productId"></param>
        /// <param name="item"></param>
        public void ConvertAndSavePhoto(Dictionary<string, string> dicItem, int productId, string sourcePhotoFolder
            , string tempPhotoFolder, Dictionary<string, string> dicSourceAndNewPic)
        {
            // A trailing backslash is appended to both folders so that later concatenation yields
            // a valid path.
            sourcePhotoFolder = sourcePhotoFolder.EndsWith("\\") ? sourcePhotoFolder : sourcePhotoFolder + "\\";
            tempPhotoFolder = tempPhotoFolder.EndsWith("\\") ? tempPhotoFolder : tempPhotoFolder + "\\";

            // The picture column holds a list of URLs, some of them prefixed by a sales property
            // tag.
            string photosUrl = dicItem.ContainsKey("商品图片") ? dicItem["商品图片"] : string.Empty;
            // Cleared before the early returns, so an item without pictures keeps none of the previous item's.
            this.dicCustomPhotos.Clear();
            if (string.IsNullOrEmpty(sourcePhotoFolder))
            {
                return;
            }
            if (string.IsNullOrEmpty(photosUrl))
            {
                return;
            }
            //导入网络图片 ，转换路径 
            int index = 0;
            MatchCollection photoUrl = System.Text.RegularExpressions.Regex.Matches(photosUrl, @"(?is)http://.*?\.jpg");
            List<string> newPhotoUrls = new List<string>();//用于记录保存在服务器上的新图片
            Dictionary<string, string> dicOldAndNewProductPic = new Dictionary<string, string>();
            // The product key names a per-product subfolder under the program's "pic\TRANSPACKAGE"
            // folder, created when missing.
            string onlineKey = dicItem.ContainsKey("商品编号") ? dicItem["商品编号"] : string.Empty;
            string sFolder = Path.Combine(Application.StartupPath, "pic", "TRANSPACKAGE", onlineKey);
            if (!Directory.Exists(sFolder))
            {
                System.IO.Directory.CreateDirectory(sFolder);
            }
            //原链接保快照文件夹
            foreach (Match item2 in photoUrl)
            {
                // Outputs of the download call; only tempFilePath is used afterwards.
                string tempFilePath = string.Empty;
                bool hadFullForOtherUser = false;
                string oldPath = string.Empty;
                // The file name is the text after the last "/" of the URL.
                string fileName = item2.Value.Substring(item2.Value.LastIndexOf("/") + 1);
                // An entry "name:2:0:pid:vid|url" is the picture of that sales property value, kept
                // under "pid:vid" for the property step instead of among the product's pictures.
                string custIndex = Regex.Match(photosUrl.Substring(0, item2.Index), @":2:0:([^:;|]+:[^:;|]+)\|$").Groups[1].Value;
                // A failed download is skipped silently: that picture is neither stored as a
                // product picture nor attached to a property.
                bool success = DownloadContentPic.DownLoadPicture(item2.Value, sFolder, fileName, out tempFilePath, ref hadFullForOtherUser, out oldPath);
                if (success)
                {
                    // Each successful download's full path is collected here.
                    newPhotoUrls.Add(tempFilePath);
                    // The stored path starts at the last "pic" in the full path, e.g.
                    // "D:\app\pic\TRANSPACKAGE\K1\p1.jpg" becomes "pic\TRANSPACKAGE\K1\p1.jpg".
                    string pictureUrl = tempFilePath.Substring(tempFilePath.LastIndexOf("pic"));
                    //成功下载进行本地图路径替换
                    if (!string.IsNullOrEmpty(custIndex))
                    {
                        // A tagged picture goes only to the property map; with the example above
                        // "12:34" maps to p1's path, and a later picture with the same tag
                        // replaces it.
                        this.dicCustomPhotos[custIndex] = pictureUrl;
                    }
                    else
                    {
                        // An untagged picture becomes a product picture keyed by its source URL,
                        // so a repeated URL is stored once.
                        dicOldAndNewProductPic[item2.Value] = pictureUrl;
                    }
                }
            }
            newPhotoUrls.ToArray();
            index = 0;
            // One Sp_pictures instance is reused; its fields are overwritten before each save.
            Sp_pictures photoitem = new Sp_pictures();
            // The product's existing pictures are deleted only once the early returns are passed;
            // an item with no picture column keeps what it had, while one whose downloads all fail
            // is left with none.
            this._importPackageDao.DeletePicture(productId);   
            // Picindex counts up from 0 in the dictionary's enumeration order.
            foreach (var item2 in dicOldAndNewProductPic)
            {
                
                photoitem.Itemid = productId;
                photoitem.Url = item2.Key;
                photoitem.Localpath = item2.Value;
                photoitem.Picindex = index;
                this._importPackageDao.SavePhoto(photoitem);
                //主图
                if(index==0)
                {
                    // The entry with index 0 also becomes the product's main photo.
                    this._importPackageDao.UpdateSpItemPhoto(productId, item2.Value);
                }
                index += 1;
            }
        }

        public void NewConvertAndSavePhoto(Dictionary<string, string> item, int newPrdId, string sourcePhotoFolder, string tempPhotoFolder, Dictionary<string, string> dicSourceAndNewPic)
        {
            // Not supported by the Jingdong parser; any call throws.
            throw new NotSupportedException();
        }
        #region 内部方法
        /// <summary>
        /// 转化并保存
        /// </summary>
        /// <param name="sysEnum"></param>
        /// <param name="productId"></param>
        /// <returns></returns>
        private void ConvertAndSaveNewProperty(SysEnum sysEnum, Dictionary<string, string> dicItem, int productId, string sourcePhotoFolder, Sys_sysSort sysSysSort)
        {
            // The numeric system id is written into every property row saved below.
            int sysid = DataConvert.ToInt(sysEnum);
            //系统级别属性
            if (sysSysSort != null)
            {
                // Cleared for each item so that size-type values from a previous product do not
                // remain.
                this._dicCustomProperty.Clear();
                int sortId = sysSysSort != null ? sysSysSort.Id : 0;
                // Both tables are loaded once per item for the category and passed to every
                // helper, so the helpers never query again.
                DataTable dtProperty = ToolServer.ProductData.GetPropertyDtBySortId(sortId);
                DataTable dtPropertyVlaue = ToolServer.ProductData.GetPropertyValueDtBySortId(sortId);
                //最基础属性
                string propsStr = dicItem.ContainsKey("商品属性")?dicItem["商品属性"]:string.Empty;
                //属性是否销售属性
                Dictionary<int, int> proSellInfo = GetProSellInfo(dtProperty);
                //属性值备注
                string custcpvmemo =string.Empty;
                // The memo column supplies aliases for base property values; see NewBaseProperty
                // for its format.
                custcpvmemo = dicItem.ContainsKey("属性值备注") ? dicItem["属性值备注"] : string.Empty;
                // Base properties come from "商品属性" tokens that match a value row of this category.
                NewBaseProperty(propsStr, dtPropertyVlaue, proSellInfo, sortId, productId, sysid, custcpvmemo);

                //类目属性-"1632:3232484"列表属性 ID:VALUE 集合 形式为121:2323232;1212:23232323 VALUE本身是属性 
                string inputPids = dicItem.ContainsKey("用户输入ID串") ? dicItem["用户输入ID串"].TrimStart(',').TrimEnd(',') : string.Empty;
                // Leading and trailing commas are trimmed before splitting, so ",12,34," becomes
                // ["12","34"] and lines up by position with the values.
                string inputStr = dicItem.ContainsKey("用户输入名-值对") ? dicItem["用户输入名-值对"].TrimStart(',').TrimEnd(',') : string.Empty;
                // An empty column still splits into one empty element, which NewEnterProperty
                // reads as pid 0 with no value and skips.
                string[] arrinputProp = inputPids.Split(',');
                string[] arrinputvalue = inputStr.Split(',');
                // The entered properties are saved before the custom ones, so they are all in
                // place before the picture step reads the sales properties back.
                NewEnterProperty(arrinputProp, arrinputvalue, dtProperty, dtPropertyVlaue, productId, sysid);

                //属性比较特别  
                //属性 值，当类目属性当中有此“属性:属性值”为属性并且欠有属性值的属性存入的地方--自动调整的SKU属性
                string customPropStr = string.Empty;
                // The custom value column is used only when the memo column exists as well;
                // otherwise only the aliases are read.
                if (dicItem.ContainsKey("自定义属性值") && dicItem.ContainsKey("属性值备注"))
                {
                    customPropStr = dicItem.ContainsKey("自定义属性值") ? dicItem["自定义属性值"] : string.Empty;
                }
                //销售属性别名：属性别名集合
                if (dicItem.ContainsKey("销售属性别名"))
                {
                    // With both parts present they are joined by ';', e.g. "1:10:Red" and
                    // "1:11:Blue" give "1:10:Red;1:11:Blue".
                    if (!string.IsNullOrEmpty(customPropStr))
                    {
                        customPropStr = customPropStr + ";";
                    }
                    customPropStr = customPropStr + (dicItem.ContainsKey("销售属性别名") ? dicItem["销售属性别名"] : string.Empty);
                }
                // The custom properties are saved with Issellpro 1, so NewCustomPicture finds them
                // when it reads sales properties back.
                NewCustomProperty(customPropStr, dtProperty, sysSysSort, productId, sysid);
                //属性图片 
                NewCustomPicture(this.dicCustomPhotos, dtProperty, sortId, productId, sysid);
            }

        }

        #region 属性部分
        /// <summary>
        /// Maps property id to 1 for every row flagged isSellPro=1; a property missing from the map
        /// is treated as non-sales by NewBaseProperty.
        /// </summary>
        private Dictionary<int,int> GetProSellInfo(DataTable dtProperty)
        {
            Dictionary<int, int> dicProSell = new Dictionary<int, int>();
            // With no table or no rows, an empty map is returned and every base property is saved
            // as non-sales.
            if (dtProperty == null || dtProperty.Rows.Count <= 0)
            {
                return dicProSell;
            }
            // Only sales property rows are selected, so the values written below come from those
            // rows alone.
            DataRow[] sellPropertyrows = dtProperty.Select("isSellPro=1");
            if(sellPropertyrows.Length<=0)
            {
                return dicProSell;
            }
            int propId = 0;
            foreach (DataRow item in sellPropertyrows)
            {
                propId = DataConvert.ToInt(item["id"]);
                // A repeated id simply overwrites its earlier entry.
                dicProSell[propId] = DataConvert.ToBoolean(item["isSellPro"]) ? 1 : 0;
            }
            return dicProSell;
        }
        /// <summary>
        /// 基础属性导入
        /// </summary>
        /// <param name="item"></param>
        /// <param name="productId"></param>
        /// <param name="dtProperty">属性集合</param>
        /// <param name="dtPropertyValue">属性值集合</param>
        /// <param name="proSellInfo">属性键销售属性信息</param>
        /// <param name="sortId">店内分类ID</param>
        private void NewBaseProperty(string propsStr, DataTable dtPropertyValue, Dictionary<int, int> proSellInfo,  int sortId, int productId, int sysId, string custcpvmemo)
        {
            // Holds aliases keyed "part0:part1" with part 2 as the text; filled from the memo
            // before the property tokens are read.
            Dictionary<string, string> dicExtendStr = new Dictionary<string, string>();
            //属性备注(属性值备注用" 品牌：高树；产地：广东；材质成分：纯棉；箱宽mm：350"表现),只有京东这样做 这里先这样
            if (!string.IsNullOrEmpty(custcpvmemo))
            {
                // The memo is split on ';' and each entry on ':'; "100:200:Cotton" gives key
                // "100:200" with alias "Cotton", an entry with fewer than three parts is ignored,
                // and a fourth part or more is dropped.
                string[] custcpvmemomatch = custcpvmemo.Split(';');
                if (custcpvmemomatch != null && custcpvmemomatch.Length > 0)
                {
                    for (int i = 0; i < custcpvmemomatch.Length; i++)
                    {
                        string item3 = custcpvmemomatch[i];
                        string[] keyvaluearr = item3.Split(':');
                        if (keyvaluearr != null && keyvaluearr.Length >= 3)
                        {
                            //键的格式为 属性名:属性值 京东在属性备注中需要如此处理
                            dicExtendStr[keyvaluearr[0] + ":" + keyvaluearr[1]] = keyvaluearr[2];
                        }
                    }
                }
            }
            // Each ';'-separated token of the property string is matched in full against the value
            // column of this category.
            string[] cspv = propsStr.Split(';');
            for (int i = 0; i < cspv.Length; i++)
            {
                // The filter text is built from the property token with single quotes doubled; a
                // token with no match saves nothing.
                DataRow[] valueRows = dtPropertyValue.Select("sortId=" + sortId + " and value='" + cspv[i].Replace("'", "''") + "'");
                if (valueRows != null && valueRows.Length > 0)
                {
                    Sp_property propInf = new Sp_property();
                    propInf.Itemid = productId;
                    propInf.Sysid = sysId;
                    // When several value rows share the token, the first one supplies name and
                    // property id.
                    propInf.Name = valueRows[0]["name"].ToString();
                    //京东系扩展属性
                    if (dicExtendStr.ContainsKey(cspv[i]))
                    {
                        propInf.Aliasname = dicExtendStr[cspv[i]];
                    }
                    // Value keeps the raw token, so the saved row matches the memo key and the
                    // value table.
                    propInf.Value = cspv[i];
                    propInf.Propertyid = DataConvert.ToInt(valueRows[0]["propertyId"]);
                    // Sales status comes from GetProSellInfo's map and defaults to 0.
                    if (proSellInfo.ContainsKey(propInf.Propertyid))
                    {
                        propInf.Issellpro = proSellInfo[propInf.Propertyid];
                    }
                    else
                    {
                        propInf.Issellpro = 0;
                    }
                    // One property row is saved per matched token; a duplicate token saves a
                    // second row.
                    this._importPackageDao.SaveProperty(propInf);
                }
            }
        }

        /// <summary>
        /// 属性导入
        /// </summary>
        /// <param name="inputProp"></param>
        /// <param name="inputPropValue"></param>
        /// <param name="propertiesDt"></param>
        /// <param name="dtPropValue"></param>
        /// <param name="productId"></param>
        private void NewEnterProperty(string[] arrinputProp, string[] arrInputPropValue, DataTable dtProperty, DataTable dtPropertyValue, int productId,int sysId)
        {
            // Ids and values are paired by index; when there are more ids than values the loop
            // stops at the last value.
            for (int i2 = 0; i2 < arrinputProp.Length; i2++)
            {
                if (i2 >= arrInputPropValue.Length)
                {
                    break;
                }
                // The pid is the number in the id string; it is matched against the property
                // "keys" column, not the id.
                int pid = DataConvert.ToInt(arrinputProp[i2]);
                string value = arrInputPropValue[i2];
                // Empty pieces are dropped; one piece means a free-text value, more pieces mean a
                // value followed by (child name, child value) pairs.
                string[] keys = value.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                //表示非封闭属性
                if (keys.Length == 1)
                {
                    // A single piece is looked up as the free-text (valueType 2) property of this
                    // pid; with no such row nothing is saved.
                    DataRow[] pr = dtProperty.Select("keys='" + pid + "' and valueType=2");
                    if (pr != null && pr.Length > 0)
                    {
                        if (DataConvert.ToBoolean(pr[0]["isSellPro"])) //如果是销售属性 不保存 属性表 因 sku怕生成列表时候 出错(由自动调整过程反写属性)
                        {
                            continue;
                        }
                        // From here pid is the property row's own id rather than the input key.
                        pid = DataConvert.ToInt(pr[0]["id"]);
                        if (pid != 0)
                        {
                            string parentId = pr[0]["parentId"].ToString();
                            Sp_property propInfo = new Sp_property();
                            // For a child property the parent is saved first with its recorded
                            // parent value, and the free text follows as a second row.
                            if (parentId != "0")
                            {
                                string parentValue1 = DataConvert.ToString(pr[0]["parentpropertyvalue"]);
                                propInfo.Itemid = productId;
                                propInfo.Sysid = sysId;
                                propInfo.Name = DataConvert.ToString(pr[0]["name"]);
                                propInfo.Value = parentValue1;
                                propInfo.Propertyid = DataConvert.ToInt(parentId);
                                propInfo.Issellpro = DataConvert.ToInt(pr[0]["isSellPro"]);
                                this._importPackageDao.SaveProperty(propInfo);
                            }
                            propInfo = new Sp_property();
                            propInfo.Itemid = productId;
                            propInfo.Sysid = sysId;
                            // Both name and value are the whole raw input, not the trimmed piece.
                            propInfo.Name = arrInputPropValue[i2];
                            propInfo.Value = arrInputPropValue[i2];
                            propInfo.Propertyid = pid;
                            propInfo.Issellpro = DataConvert.ToInt(pr[0]["isSellPro"]);
                            this._importPackageDao.SaveProperty(propInfo);
                        }
                    }
                }
                else if (keys.Length > 1)
                {
                    // pvalue and ppname hold the current parent property id and value while the
                    // child pairs below are walked.
                    string pvalue = string.Empty, ppname = string.Empty, vname = string.Empty;
                    // The first piece is the name of a value, searched across every property of
                    // the category.
                    string propVStr = keys[0].Trim();
                    DataRow[] dr = dtPropertyValue.Select("name='" + propVStr.Replace("'", "''") + "'");
                    // A single name match that belongs to another property key is discarded, so
                    // the fallback branch below handles it instead.
                    if (dr.Length == 1)
                    {
                        string propid = dr[0]["propertyId"].ToString();
                        DataRow[] ppDr = dtProperty.Select("id=" + propid);
                        if(ppDr.Length>0)
                        {
                            if(ppDr[0]["keys"].ToString()!=arrinputProp[i2])//如果k-v列表中是这样生成A:A1;A有A1;B有槽了，这时候保存会出错同时sku也会出错。
                            {
                                dr = new DataRow[0];
                            }
                        }
                    }
                    // With several name matches the one whose property key equals the input id is
                    // chosen; if none does, pvalue and ppname stay empty and the first row is used
                    // at the first pair.
                    if (dr.Length > 1)
                    {
                        foreach (DataRow itemDr3 in dr)
                        {
                            string propid = itemDr3["propertyId"].ToString();
                            DataRow[] ppDr = dtProperty.Select("id=" + propid);
                            if(ppDr.Length>0)
                            {
                                if(ppDr[0]["keys"].ToString()== arrinputProp[i2])
                                {
                                    pvalue = itemDr3["propertyId"].ToString();
                                    ppname = itemDr3["value"].ToString();
                                    break;
                                }
                            }
                        }
                    }
                    else if (dr.Length == 0)
                    {
                        // With no usable value row, the first piece is treated like a free-text
                        // entry for this pid, saving parent and value rows as in the single-piece
                        // case.
                        dr = dtProperty.Select("keys='" + pid + "' and valueType=2");
                        if (dr != null && dr.Length > 0)
                        {
                            if (DataConvert.ToBoolean(dr[0]["isSellPro"])) //如果是销售属性 不保存 属性表 因 sku怕生成列表时候 出错(由自动调整过程反写属性)
                            {
                                continue;
                            }
                            pid = DataConvert.ToInt(dr[0]["id"]);
                            if (pid == 0)
                            {
                                continue;
                            }
                            // pvalue becomes the parent id; ppname is set only when that parent
                            // exists, otherwise it stays empty.
                            pvalue = dr[0]["parentId"].ToString();
                            Sp_property propInfo = new Sp_property();
                            if (pvalue != "0")
                            {
                                string parentValue = DataConvert.ToString(dr[0]["parentpropertyvalue"]);
                                propInfo.Itemid = productId;
                                propInfo.Sysid = sysId;
                                propInfo.Name = DataConvert.ToString(dr[0]["name"]);
                                propInfo.Value = parentValue;
                                propInfo.Propertyid = DataConvert.ToInt(pvalue);
                                propInfo.Issellpro = DataConvert.ToInt(dr[0]["isSellPro"]);
                                this._importPackageDao.SaveProperty(propInfo);
                                ppname = parentValue;
                            }
                            propInfo = new Sp_property();
                            propInfo.Itemid = productId;
                            propInfo.Sysid = sysId;
                            propInfo.Name = propVStr;
                            propInfo.Value = propVStr;
                            propInfo.Propertyid = pid;
                            propInfo.Issellpro = DataConvert.ToInt(dr[0]["isSellPro"]);
                            this._importPackageDao.SaveProperty(propInfo);
                        }
                        else
                        {
                            // No free-text property for this pid either, so the whole entry is
                            // skipped, child pairs included.
                            continue;
                        }
                    }
                    // Child pairs start at index 1; for ["A","B*","b1","C","c1"] the pairs are
                    // (B*, b1) and (C, c1), and an odd piece left at the end is ignored.
                    for (int i3 = 1; i3 < keys.Length; i3 = i3 + 2)
                    {
                        if (i3 + 1 > (keys.Length - 1))
                        {
                            break;
                        }
                        vname = keys[i3].Trim();
                        propVStr = keys[i3 + 1].Trim();
                        // On the first pair, a single name match from above has not yet set a
                        // parent, so its property id and value become the parent here.
                        if (i3 == 1 && string.IsNullOrEmpty(pvalue) && string.IsNullOrEmpty(ppname))
                        {
                            pvalue = dr[0]["propertyId"].ToString();
                            ppname = dr[0]["value"].ToString().Trim();
                        }
                        // A trailing '*' on the child name is removed before the lookup.
                        vname = vname.TrimEnd('*');
                        // The child property is looked up under the current parent id and parent
                        // value by its name.
                        dr = dtProperty.Select("parentId=" + pvalue + " and parentPropertyValue='" + ppname + "' and name='" + vname.Replace("'", "''") + "'");
                        if (dr.Length > 0)
                        {
                            // The child value is searched by name under that child property.
                            DataRow[] dr2 = dtPropertyValue.Select("propertyId=" + dr[0]["id"].ToString() + " and name='" + propVStr.Replace("'", "''") + "'");
                            if (dr2.Length == 0)
                            {
                                // An unknown child value is saved as free text; one instance is
                                // reused for the "other" row and the text row.
                                Sp_property propInfo2 = new Sp_property();
                                int propid = DataConvert.ToInt(dr[0]["id"]);
                                // When the child property has an "其他"/"其它" value that opens
                                // children, that value is saved first.
                                dr2 = dtPropertyValue.Select("propertyId=" + propid + " and hasChildProperty=1 and (name='其他' or name='其它')");
                                if (dr2.Length > 0)
                                {
                                    propInfo2.Itemid = productId;
                                    propInfo2.Sysid = sysId;
                                    propInfo2.Name = dr2[0]["name"].ToString();
                                    propInfo2.Value = dr2[0]["value"].ToString();
                                    propInfo2.Propertyid = propid;
                                    propInfo2.Issellpro = DataConvert.ToInt(dr[0]["isSellPro"]);
                                    this._importPackageDao.SaveProperty(propInfo2);
                                }
                                // The text goes under a free-text child of that property, or under
                                // the property itself when it is free-text.
                                dr = dtProperty.Select("parentId=" + propid + " and valueType=2");
                                if (dr.Length == 0)
                                {
                                    dr = dtProperty.Select("id=" + propid + " and valueType=2");
                                }
                                if (dr.Length > 0)
                                {
                                    propInfo2.Itemid = productId;
                                    propInfo2.Sysid = sysId;
                                    propInfo2.Name = propVStr;
                                    propInfo2.Value = propVStr;
                                    propInfo2.Propertyid = DataConvert.ToInt(dr[0]["id"]);
                                    propInfo2.Issellpro = DataConvert.ToInt(dr[0]["isSellPro"]);
                                    this._importPackageDao.SaveProperty(propInfo2);
                                }
                            }
                            else
                            {
                                // A known value becomes the parent of the next pair, so the chain
                                // moves one level down; after an unknown value the parent stays as
                                // it was.
                                pvalue = dr2[0]["propertyId"].ToString();
                                ppname = dr2[0]["value"].ToString();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 由于属性自定义属性名称:属性值集合
        /// </summary>
        /// <param name="customProp"></param>
        /// <param name="dtProperty"></param>
        /// <param name="sortId"></param>
        /// <param name="productId"></param>
        private void NewCustomProperty(string customProp, DataTable dtProperty, Sys_sysSort sysSort, int productId, int sysId)
        {
            // No category means no custom property is saved.
            if (sysSort == null)
            {
                return;
            }
            //自动调整过程---京东这边作为这样的方式进行导入的
            var model = sysSort;
            // Counts generated values per first part within this call, starting at 1001.
            Dictionary<string, int> dicPropKey2 = new Dictionary<string, int>();
            // Each ';' entry must split into at least three non-empty ':' parts "a:b:c"; "a:b" is
            // the key and "c" the shown value, and any further part is ignored.
            foreach (string item in customProp.Split(';'))
            {
                bool isProperty = false;
                string[] items = item.Split( new char[]{':'},StringSplitOptions.RemoveEmptyEntries );
                if (items.Length >= 3)
                {
                    string propKeyValue = items[0] + ":" + items[1];
                    string propVaule = items[2];
                    // A free-text row of this category is searched whose keys or parent value
                    // equals "a:b".
                    DataRow[] dr = dtProperty.Select("sortId='" + model.Id + "' and (keys='" + propKeyValue.Replace("'", "''") + "' or parentPropertyValue='" + propKeyValue.Replace("'", "''") + "') and valueType=2");
                    int propId = 0;
                    if (dr == null || dr.Length == 0)
                    {
                        // Failing that, any row whose keys equal "a" alone or whose parent value
                        // is "a:b" supplies the property id; if none matches, the id stays 0.
                        DataRow[] dr2 = dtProperty.Select("sortId='" + model.Id + "' and (keys='" + items[0].Replace("'", "''") + "' or parentPropertyValue='" + propKeyValue.Replace("'", "''") + "')");
                        if (dr2 != null && dr2.Length > 0)
                        {
                            propId = DataConvert.ToInt(dr2[0]["Id"]);
                        }
                    }
                    else
                    {
                        // For a free-text match the saved property id is the row's parent.
                        propId = DataConvert.ToInt(dr[0]["parentId"]);
                        //判断是否新增属性 ，如果是删除
                        if (model.IsNewSellPro && !string.IsNullOrEmpty(model.SizeGroupType))
                        {
                            // A category flagged as a new sales property with a size group type
                            // has the earlier value of this property for "a:b" deleted before the
                            // new one is saved.
                            this._importPackageDao.DeletePropertyByProIdAndProvalue(productId, propId, propKeyValue);
                        }
                        // Without a size group type, a match whose parent name contains "尺" is
                        // stored as a size value under the matched row itself.
                        if (string.IsNullOrEmpty(model.SizeGroupType) && dr[0]["parentName"].ToString().Contains("尺")) //自动关联，机构分类属性(尺寸)
                        {
                            isProperty = true;
                        }
                    }
                    if (!isProperty) //自动添加到自定义属性(这里，可能会出现尺码组属性属性名不存在的问题，自动添加：只是解决加载添加列表问题)
                    {
                        Sp_property propModel = new Sp_property();
                        propModel.Itemid = productId;
                        propModel.Sysid = sysId;
                        propModel.Name = propVaule;

                        // Each further entry with the same first part gets the next number:
                        // "1:10:Red;1:11:Blue" yields "1:-1001" then "1:-1002".
                        if (dicPropKey2.ContainsKey(DataConvert.ToString(items[0])))
                        {
                            int i3 = dicPropKey2[DataConvert.ToString(items[0])];
                            i3++;
                            propKeyValue = DataConvert.ToString(items[0]) + ":-" + i3;
                            dicPropKey2[DataConvert.ToString(items[0])] = i3;
                            // The original key is remembered against its generated value, e.g.
                            // "1:11" to "1:-1002", so the picture step can link them.
                            this._dicNewCustomProperty[DataConvert.ToString(items[0] + ":" + items[1])] = propKeyValue;

                        }
                        else
                        {
                            dicPropKey2[DataConvert.ToString(items[0])] = 1001;
                            propKeyValue = items[0] + ":-1001";
                            this._dicNewCustomProperty[DataConvert.ToString(items[0] + ":" + items[1])] = propKeyValue;
                        }

                        propModel.Value = propKeyValue;
                        // Custom values are always saved as sales properties.
                        propModel.Issellpro = 1;
                        propModel.Propertyid = propId;
                        this._importPackageDao.SaveProperty(propModel);
                    }
                    else
                    {
                        Sp_property propModel = new Sp_property();
                        propModel.Itemid = productId;
                        propModel.Sysid = sysId;
                        propModel.Name = propVaule;
                        propModel.Value = propVaule;
                        //记录属性值
                        _dicCustomProperty[DataConvert.ToString(dr[0]["name"])] = propVaule;
                        propModel.Issellpro = 1;
                        propModel.Propertyid = DataConvert.ToInt(dr[0]["id"]);
                        // Here name and value are the shown text, and the property id is the
                        // matched row's own id.
                        this._importPackageDao.SaveProperty(propModel);

                    }
                }
            }
        }
        /// <summary>
        /// 自群归属属性(生成Sku时的属性) 图片属性
        /// </summary>
        /// <param name="dicCustomPhotos"></param>
        /// <param name="dtProperty"></param>
        /// <param name="sortId"></param>
        /// <param name="productId"></param>
        private void NewCustomPicture(Dictionary<string, string> dicCustomPhotos, DataTable dtProperty, int sortId, int productId, int sysId)
        {
            //获取到所有的销售属性
            IList<Sp_property> listProperty = this._importPackageDao.GetSppropertyListByItemidAndIsSellpro(productId, 1);
            // Only sales properties already saved for the product are read back, so this must run
            // after the other property steps.
            if (listProperty != null && listProperty.Count > 0)
            {
                foreach (var item in listProperty)
                {
                    // A property whose value is a tagged "pid:vid" gets that picture directly.
                    if (dicCustomPhotos.ContainsKey(DataConvert.ToString(item.Value)))
                    {
                        item.PicUrl = dicCustomPhotos[DataConvert.ToString(item.Value)];
                        this._importPackageDao.UpdateSpropertyByKey(item);
                    }
                    else if (this._dicNewCustomProperty.ContainsValue(item.Value))
                    {
                        foreach (var item2 in this._dicNewCustomProperty)
                        {
                            // For "1:-1001" coming from "1:10", the picture stored under "1:10" is
                            // used; when several keys match, each updates the row and the last one
                            // decides.
                            if (item2.Value == item.Value && dicCustomPhotos.ContainsKey(item2.Key))
                            {
                                item.PicUrl = dicCustomPhotos[item2.Key];
                                this._importPackageDao.UpdateSpropertyByKey(item);
                            }
                        }
                    }
                }
            }

        }
        #endregion

        #endregion
    }
}
