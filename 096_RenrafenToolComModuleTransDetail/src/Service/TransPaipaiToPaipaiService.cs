/*
 * Copies an in-transit product record from one shop into another as a new item, then runs an
 * integrity check and saves the result back onto the transfer record. TransDetail drives the flow.
 * If the record has no target item yet, it loads the source item and builds a
 * TransDetailProViewEntity from copy helpers (basic info, pictures, content) and conversion
 * helpers (shop categories, system sort, properties). It then inserts everything through the DAO.
 * The same DAO instance is shared by the base class and every helper. CopyProductBasicInfo must
 * run before TransProductShopCategory, because the latter fills in the Shopsortids and
 * Shopsortnames fields on the item the former builds.
 */
using System;
using System.Collections.Generic;
using Renrafen.Tool.ComModule.Batch;
using Renrafen.Tool.ComModule.Commom;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.ItemCheck.IService;
using Renrafen.Tool.ComModule.TransDetail.IDao;
using Renrafen.Tool.ComModule.TransDetail.IService;
using Renrafen.Tool.ComModule.TransDetail.ViewEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;
using DbEntityProduct = Renrafen.Tool.ComModule.DbEntity.Sp_item;
using System.Text;

namespace Renrafen.Tool.ComModule.TransDetail.Service
{
    /// <summary>
    /// Handles one transfer at a time through ICommonTransDetailService, using the DAO passed to
    /// the constructor plus static lookups on ToolServer.
    /// </summary>
    class TransPaipaiToPaipaiService : TransBaseService ,ICommonTransDetailService
    {
        /// <summary>
        /// Reads the source item data, inserts the new item and updates the transfer record. It is
        /// also handed to the base class.
        /// </summary>
        private ICommonTransDetailDao _transDetailDao;

        private IItemCheckService _itemCheckService;
        public IItemCheckService ItemCheckService
        {
            get
            {
                // With no service assigned, it resolves one by the CommonItemCheckServiceKey name
                // and stamps the current ToolCode on it. The resolved instance is returned without
                // being stored in the field, so the lookup repeats on every read until a value is
                // set through the setter.
                if (_itemCheckService == null)
                {
                    IItemCheckService itemCheckService = ObjectGetter.GetServiceByName<IItemCheckService>(ToolProgram.CommonItemCheckServiceKey.ToString());
                    itemCheckService.ToolCode = ToolCode;
                    return itemCheckService;
                }
                return _itemCheckService;
            }
            set
            {
                _itemCheckService = value;
            }
        }

        /// <summary>
        /// The same DAO is given to the base constructor and to RegisterDao, so inherited helpers
        /// and this class work against one data source.
        /// </summary>
        public TransPaipaiToPaipaiService(ICommonTransDetailDao transDetailDao)
            : base(transDetailDao)
        {
            _transDetailDao = transDetailDao;
            this.RegisterDao(_transDetailDao);
        }

        /// <summary>
        /// Only the first entry of TransferRecordList is processed. Any exception is logged and
        /// swallowed, so callers never see a failure. In that case the record is left unchanged in
        /// storage unless the failure happens after UpdateTransforeRecord.
        /// </summary>
        public void TransDetail(TransDetailInfo transDetailInfo)
        {
            Sp_transferRecord transRecord = null;
            try
            {
                // A null info object, a null list or an empty list ends the call silently, without
                // touching any record.
                if (transDetailInfo == null || transDetailInfo.TransferRecordList == null || transDetailInfo.TransferRecordList.Count <= 0)
                {
                    return;
                }
                transRecord = transDetailInfo.TransferRecordList[0];
                int productId = 0;
                if (transRecord == null)
                {
                    return;
                }
                string modifyInfo = string.Empty;
                Dictionary<int, int> dicAutoMatchIds = transDetailInfo.DicAutoMatchIds;
                Dictionary<int, string> dicTargetIdAndName = transDetailInfo.DicTargetIdAndName;

                TransDetailProViewEntity newProInfo = new TransDetailProViewEntity();

                // A Targetitemid of 0 means no target item exists yet, so one is built and
                // inserted. Any other value is reused as the item to check.
                if (transRecord.Targetitemid == 0)
                {
                    #region 新的逻辑，没有获取到实体商品的在途宝贝需要继续匹配类目、匹配属性、插入库内

                    // Without a target system sort there is nothing to map properties onto. The
                    // method returns before the integrity check, so the record is not updated.
                    if (transRecord.Targetsortid == 0)
                    {
                        return;
                    }

                    //源商品id
                    int fromProductId = transRecord.Sourceitemid;
                    //商品主表信息
                    DbEntityProduct product = _transDetailDao.GetItem(fromProductId);
                    // A missing source item also ends the call with the record unchanged.
                    if (product == null)
                    {
                        return;
                    }

                    // Despite its name, fromSysId holds the record's target system id. It is
                    // passed to TransProductProperty as the system id stamped on converted
                    // properties.
                    int fromSysId = transRecord.Targetsysid;
                    int fromShopId = product.Shopid;
                    int toShopId = transRecord.Targetshopid;

                    //商品当前关联的软件类目信息
                    Sp_sysSort productSysSort = _transDetailDao.GetItemSysSort(fromProductId);
                    // Stays 0 when the source item has no system sort. It then matches the target
                    // only if Targetsortid were 0, which the earlier check already rules out, so
                    // such items always take the conversion branch.
                    int productCurrentSysSortId = 0;
                    if (productSysSort != null)
                    {
                        productCurrentSysSortId = productSysSort.Syssortid;
                    }

                    //商品要转入的软件类目Id
                    int toSysSortId = transRecord.Targetsortid;

                    //基本信息
                    newProInfo.SpItem = CopyProductBasicInfo(product, toShopId);
                    //图片信息
                    newProInfo.SpPicturesList = CopyProductPictures(fromProductId, toShopId);
                    //描述信息
                    newProInfo.SpItemContent = CopyProductContentInfo(fromProductId);

                    #region 商铺类目重新匹配

                    //获取上次匹配的类目id和类目名称
                    //当外部没有数据传入时，需要重新获取
                    if (dicAutoMatchIds == null || dicTargetIdAndName == null)
                    {
                        // Category match tables are built here only when the caller supplied
                        // neither or only one of them. Callers transferring many items can pass
                        // them in to avoid rebuilding the tables for every item.
                        GetAutoMatchDic(fromShopId, toShopId, out dicAutoMatchIds, out dicTargetIdAndName);
                    }

                    //商品原始店铺类目信息
                    newProInfo.SpShopSortList = TransProductShopCategory(fromProductId, fromShopId, toShopId, newProInfo.SpItem, dicAutoMatchIds, dicTargetIdAndName);

                    #endregion

                    // When the sort is unchanged, the source sort, properties, sale properties and
                    // custom properties are copied as they are. When it differs, only the sort and
                    // the properties are converted, and sale and custom properties are left unset
                    // on the entity.
                    if (productCurrentSysSortId == toSysSortId)//软件类目匹配
                    {
                        newProInfo.SpSysSort = CopyProductSort(productSysSort, fromProductId, toSysSortId, toShopId);

                        newProInfo.SpPropertyList = CopyProductProperty(fromProductId, toShopId);
                        // Sale properties are taken straight from the DAO and only have their
                        // Shopid rewritten in place, so they keep all other source values.
                        newProInfo.SpSellPropertyList = _transDetailDao.GetItemSellProperties(fromProductId);//销售属性
                        foreach (Sp_sellProperty sp in newProInfo.SpSellPropertyList)
                        {
                            sp.Shopid = toShopId;
                        }

                        //自定义属性
                        newProInfo.SpCustomPropertyList = _transDetailDao.GetItemCustomProperty(fromProductId);
                        //自定义属性值
                        newProInfo.SpCustomPropertyValueList = _transDetailDao.GetItemCustomPropertyValue(fromProductId);
                    }
                    else //软件类目不匹配
                    {
                        // Returns null if the target sort id is unknown to ToolServer.ProductData.
                        newProInfo.SpSysSort = TransProductSort(toSysSortId, toShopId);

                        // Properties are remapped onto the target sort's property set, not copied.
                        newProInfo.SpPropertyList = TransProductProperty(fromProductId, fromSysId, toShopId, toSysSortId);
                    }

                    //写入数据库
                    productId = _transDetailDao.InsertTransDetail(newProInfo, Sp_transferRecord.TransDetailTypeEnum.料花花商品, fromProductId, null, null);
                    transRecord.Targetitemid = productId;
                    #endregion
                }
                else
                {
                    // The target item already exists, so only the integrity check below runs for
                    // it.
                    productId = transRecord.Targetitemid;
                }


                // The check runs only for records whose Integrity is 0. A record already marked 1
                // gets an empty message, which keeps it at 1.
                modifyInfo = transRecord.Integrity == 0 ? ItemCheckService.CheckItem(productId) : string.Empty;
                modifyInfo = modifyInfo.Trim();
                transRecord.Modifyinfo = modifyInfo;
                // An empty message after trimming means the item passed, so Integrity becomes 1.
                // Any text leaves it at 0 and is stored in Modifyinfo for display.
                if (String.IsNullOrEmpty(modifyInfo))
                {
                    transRecord.Integrity = 1;
                }
                else
                {
                    transRecord.Integrity = 0;
                }
                // Persists Integrity, Modifyinfo and, on the insert path, the new Targetitemid in
                // a single update.
                _transDetailDao.UpdateTransforeRecord(transRecord);
            }
            catch (Exception ex)
            {
                // The exception is only logged. Nothing is rethrown and the record keeps whatever
                // state it had before the failure.
                Log.WriteLog(ex);
            }
        }

        #region 商品属性转换
        /// <summary>
        /// 匹配商品属性
        /// </summary>
        /// <param name="fromProductId"></param>
        /// <param name="toSysId"></param>
        /// <param name="toShopId"></param>
        /// <returns></returns>
        private IList<Sp_property> TransProductProperty(int fromProductId, int toSysId, int toShopId, int toSortId)
        {
            // 属性匹配字典<属性Id, 软件属性实体>
            Dictionary<int, Sys_sysProperty> dicAutoSysProperty = new Dictionary<int, Sys_sysProperty>();
            // Collects the converted properties. On an exception, whatever was converted up to
            // that point is returned.
            IList<Sp_property> sourceProductProList = new List<Sp_property>();

            try
            {
                // No source properties gives an empty list here, whereas CopyProductProperty
                // returns null in the same case.
                IList<Sp_property> productProList = _transDetailDao.GetItemProperties(fromProductId);
                if (productProList == null || productProList.Count <= 0)
                {
                    return new List<Sp_property>();
                }

                IList<Sys_sysProperty> targetSysPropertyList = null;
                IList<Sys_sysPropertyValue> converedSysPropertyValue = null;
                Sys_sysProperty spProSysProperty = null;
                Sp_property converedSpPropertyItem = null;
                Sys_productDefaultValue spDefaultValue = null;

                Dictionary<int, Sp_property> parentAutoSpPropertyDict = new Dictionary<int, Sp_property>();
                string propertyValue = null;

                IList<string> propertyValuesOfOnePertyName = null;
                // Groups every value name by property id, so each conversion call sees all values
                // chosen for that property. For example, two rows with Propertyid 5 and names
                // "Red" and "Blue" give 5 → ["Red", "Blue"]. Rows with an id below 1 or an empty
                // name are left out.
                Dictionary<int, IList<string>> dicPertyNameValues = new Dictionary<int, IList<string>>();
                foreach (Sp_property temp in productProList)
                {
                    if (temp.Propertyid < 1 || string.IsNullOrEmpty(temp.Name)) continue;
                    if (!dicPertyNameValues.ContainsKey(temp.Propertyid))
                    {
                        propertyValuesOfOnePertyName = new List<string>();
                        dicPertyNameValues[temp.Propertyid] = propertyValuesOfOnePertyName;
                    }
                    dicPertyNameValues[temp.Propertyid].Add(temp.Name);
                }

                // Source properties are handled in list order. A child property can only use its
                // parent's converted result if the parent appears earlier in the list.
                foreach (Sp_property productPro in productProList)
                {
                    propertyValuesOfOnePertyName = new List<string>();
                    if (dicPertyNameValues.ContainsKey(productPro.Propertyid))
                    {
                        propertyValuesOfOnePertyName = dicPertyNameValues[productPro.Propertyid];
                    }
                    // Properties unknown to ToolServer.ProductData are dropped from the result.
                    spProSysProperty = ToolServer.ProductData.GetPropertyById(productPro.Propertyid);
                    if (spProSysProperty != null)
                    {
                        propertyValue = string.Empty;
                        // For a sale property whose system value type is 1, the code searches for
                        // another row whose system property has value type 2 and a name equal to
                        // this row's Name. That row's Value becomes the name used for matching.
                        if (productPro.Issellpro == 1 && spProSysProperty.Valuetype == 1) // 销售属性
                        {
                            foreach (Sp_property spProperty in productProList)
                            {
                                if (spProperty.SysProperty != null &&
                                    spProperty.SysProperty.Valuetype == 2 &&
                                    spProperty.SysProperty.Name.Equals(productPro.Name))
                                {
                                    propertyValue = spProperty.Value;
                                    break;
                                }
                            }
                        }

                        // With no such name, conversion goes by the source property id. Otherwise
                        // it goes by the found name. Either way, a parent already converted in
                        // this call is passed along as extra context.
                        if (string.IsNullOrEmpty(propertyValue))
                        {
                            // parentAutoSpPropertyDict is keyed by the source system property id.
                            // A match on Parentid means the parent was converted earlier, so its
                            // new property id and value are supplied.
                            if (productPro.SysProperty != null && parentAutoSpPropertyDict.ContainsKey(productPro.SysProperty.Parentid))
                            {
                                Sp_property temp = parentAutoSpPropertyDict[productPro.SysProperty.Parentid];
                                targetSysPropertyList = ToolServer.ProductData.ConvertPropertyToOtherSort(spProSysProperty.Id, propertyValuesOfOnePertyName, toSortId, temp.Propertyid, temp.Value);
                            }
                            else
                            {
                                targetSysPropertyList = ToolServer.ProductData.ConvertPropertyToOtherSort(spProSysProperty.Id, propertyValuesOfOnePertyName, toSortId);
                            }
                        }
                        else
                        {
                            if (productPro.SysProperty != null && parentAutoSpPropertyDict.ContainsKey(productPro.SysProperty.Parentid))
                            {
                                Sp_property temp = parentAutoSpPropertyDict[productPro.SysProperty.Parentid];
                                targetSysPropertyList = ToolServer.ProductData.ConvertPropertyToOtherSortByProName(propertyValue, propertyValuesOfOnePertyName, toSortId, temp.Propertyid, temp.Value);
                            }
                            else
                            {
                                targetSysPropertyList = ToolServer.ProductData.ConvertPropertyToOtherSortByProName(propertyValue, propertyValuesOfOnePertyName, toSortId);
                            }
                        }

                        // An empty or null candidate list means no target property fits, and the
                        // source property is skipped.
                        if (targetSysPropertyList != null && targetSysPropertyList.Count > 0)
                        {
                            Sys_sysProperty targetSysProperty = null;
                            foreach (Sys_sysProperty tempProperty in targetSysPropertyList)
                            {
                                // Takes the first candidate whose value type is 1. Otherwise it
                                // takes the first candidate not yet assigned in this call, so two
                                // source properties never land on the same target property of
                                // another value type.
                                if (tempProperty.Valuetype == 1 || (!dicAutoSysProperty.ContainsKey(tempProperty.Id) && tempProperty.Valuetype != 1))
                                {
                                    targetSysProperty = tempProperty;
                                    break;
                                }
                            }
                            if (targetSysProperty != null)
                            {
                                // Records the chosen target so later source properties skip it
                                // under the rule above.
                                if (!dicAutoSysProperty.ContainsKey(targetSysProperty.Id))
                                {
                                    dicAutoSysProperty[targetSysProperty.Id] = targetSysProperty;
                                }
                                converedSpPropertyItem = new Sp_property();
                                // The target property's bool Issellpro is stored as 1 or 0 on the
                                // entity.
                                converedSpPropertyItem.Issellpro = targetSysProperty.Issellpro == true ? 1 : 0;
                                converedSpPropertyItem.Modifytime = DateTime.Now;
                                converedSpPropertyItem.Name = targetSysProperty.Name;
                                converedSpPropertyItem.Propertyid = targetSysProperty.Id;
                                converedSpPropertyItem.Propertykeys = targetSysProperty.Keys;
                                converedSpPropertyItem.Shopid = toShopId;
                                converedSpPropertyItem.Sysid = toSysId;
                                converedSpPropertyItem.SysProperty = targetSysProperty;

                                // Maps the source value onto the target property. The first
                                // converted value is used, and the value stays unset if none comes
                                // back. spDefaultValue is received but not used here.
                                converedSysPropertyValue = ToolServer.ProductData.ConvertPropertyValueToOtherProperty(productPro.Name, productPro.Value, targetSysProperty.Id, out spDefaultValue);
                                if (converedSysPropertyValue.Count > 0)
                                {
                                    converedSpPropertyItem.Value = converedSysPropertyValue[0].Value;
                                }

                                // Stored under the source property id so later child properties
                                // can find their converted parent.
                                parentAutoSpPropertyDict[spProSysProperty.Id] = converedSpPropertyItem;
                                sourceProductProList.Add(converedSpPropertyItem);
                            }
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }

            // Returned even when partly filled after a logged exception.
            return sourceProductProList;
        }
        #endregion
        #region 商品类目转换

        /// <summary>
        /// 完全替换软件类目
        /// </summary>
        /// <param name="toSortId"></param>
        /// <param name="toShopId"></param>
        /// <returns></returns>
        private Sp_sysSort TransProductSort(int toSortId, int toShopId)
        {
            // The sort's system id, name and path come from the target sort, while the shop id
            // comes from the caller.
            Sys_sysSort newSysSort = ToolServer.ProductData.GetSortById(toSortId);
            if (newSysSort == null)
            {
                return null;
            }
            return new Sp_sysSort()
            {
                Shopid = toShopId,
                Sysid = newSysSort.Sysid,
                Syssortid = toSortId,
                Syssortname = newSysSort.Name,
                Syssortpath = newSysSort.Path,
                Modifytime = DateTime.Now
            };
        }

        /// <summary>
        /// 复制商品软件类目
        /// </summary>
        /// <param name="sourceSort"></param>
        /// <param name="fromProductId"></param>
        /// <param name="toSortId"></param>
        /// <param name="toShopId"></param>
        /// <returns></returns>
        private Sp_sysSort CopyProductSort(Sp_sysSort sourceSort, int fromProductId, int toSortId, int toShopId)
        {
            // Only the shop id and modify time change. The other fields are taken from the source
            // sort, so fromProductId and toSortId do not affect the result.
            if (sourceSort == null)
            {
                return null;
            }
            return new Sp_sysSort()
            {
                Shopid = toShopId,
                Sysid = sourceSort.Sysid,
                Syssortid = sourceSort.Syssortid,
                Syssortname = sourceSort.Syssortname,
                Syssortpath = sourceSort.Syssortpath,
                Modifytime = DateTime.Now
            };
        }

        /// <summary>
        /// 复制商品属性信息
        /// </summary>
        /// <param name="fromProductId"></param>
        /// <param name="toShopId"></param>
        /// <returns></returns>
        private IList<Sp_property> CopyProductProperty(int fromProductId, int toShopId)
        {
            // Each source property is copied into a new entity with the target shop id and a fresh
            // modify time. SysProperty is assigned by reference.
            IList<Sp_property> targetSpPropertyList = new List<Sp_property>();
            IList<Sp_property> sourceSpPropertyList = _transDetailDao.GetItemProperties(fromProductId);
            if (sourceSpPropertyList == null || sourceSpPropertyList.Count <= 0)
            {
                // Returns null rather than an empty list when the source has no properties.
                return null;
            }
            Sp_property item;

            foreach (Sp_property spp in sourceSpPropertyList)
            {
                item = new Sp_property();

                item.Shopid = toShopId;
                item.Issellpro = spp.Issellpro;
                item.Name = spp.Name;
                item.Propertyid = spp.Propertyid;
                item.Propertykeys = spp.Propertykeys;
                item.Sysid = spp.Sysid;
                item.SysProperty = spp.SysProperty;
                item.Value = spp.Value;
                item.Modifytime = DateTime.Now;
                item.Aliasname = spp.Aliasname;

                targetSpPropertyList.Add(item);
            }
            return targetSpPropertyList;
        }

        #endregion
        #region 商品描述、图片信息转移

        /// <summary>
        /// 复制商品内容信息
        /// </summary>
        /// <param name="fromProductId"></param>
        /// <returns></returns>
        private Sp_itemContent CopyProductContentInfo(int fromProductId)
        {
            Sp_itemContent sourceProductContentInfo = _transDetailDao.GetItemContent(fromProductId);
            // A missing content row is treated as empty text, so a content entity is always
            // returned and TransContentFunction always receives a non-null string.
            string sourceProContent = sourceProductContentInfo == null ? string.Empty : sourceProductContentInfo.Content;
            // Upload failure and fault fields start empty, since the new item has not been
            // uploaded yet.
            return new Sp_itemContent()
            {
                Content = TransContent.TransContentFunction(sourceProContent),
                Uploadfailmsg = string.Empty,
                Faultreason = string.Empty,
                Modifydate = DateTime.Now
            };
        }
        /// <summary>
        /// 复制商品图片信息
        /// </summary>
        /// <param name="fromProductId"></param>
        /// <param name="toShopId"></param>
        /// <returns></returns>
        private IList<Sp_pictures> CopyProductPictures(int fromProductId, int toShopId)
        {
            IList<Sp_pictures> transPicturesList = new List<Sp_pictures>();
            IList<Sp_pictures> sourcePicturesList = _transDetailDao.GetItemPictures(fromProductId);
            // Returns null when the source has no pictures. Otherwise only Localpath and Picindex
            // are copied, so picture order is kept and all other picture fields start at their
            // defaults.
            if (sourcePicturesList == null || sourcePicturesList.Count <= 0)
            {
                return null;
            }

            Sp_pictures item = null;
            Sp_pictures picItem = null;
            for (int i = 0; i < sourcePicturesList.Count; i++)
            {
                picItem = sourcePicturesList[i];
                item = new Sp_pictures();
                item.Shopid = toShopId;
                item.Localpath = picItem.Localpath;
                item.Picindex = picItem.Picindex;
                transPicturesList.Add(item);
            }
            return transPicturesList;
        }
        #endregion
        #region 商品基本信息

        /// <summary>
        /// 重新设定商品属性
        /// </summary>
        /// <param name="product"></param>
        /// <param name="toShopId"></param>
        private DbEntityProduct CopyProductBasicInfo(DbEntityProduct product, int toShopId)
        {
            // Builds a new item for the target shop rather than changing the source entity.
            DbEntityProduct basicInfo = new DbEntityProduct();
            basicInfo.Shopid = toShopId;
            // The name goes through the inherited FilterPaipaiName before it is stored.
            basicInfo.Name = FilterPaipaiName(product.Name);
            basicInfo.Sysid = product.Sysid;
            basicInfo.Neworold = product.Neworold;
            // Location is copied only when all four fields are non-empty. A source with a province
            // name but an empty city id, for example, falls through to the configured default.
            if (!string.IsNullOrEmpty(product.Provincename) && !string.IsNullOrEmpty(product.Cityname) && !string.IsNullOrEmpty(product.Province) && !string.IsNullOrEmpty(product.City))
            {
                basicInfo.Province = product.Province;
                basicInfo.Provincename = product.Provincename;
                basicInfo.City = product.City;
                basicInfo.Cityname = product.Cityname;

            }
            else
            {
                //获取配置
                string ischeckProCiyt = ToolServer.ConfigData.GetUserConfig("AppConfig", "DefaultExprotMethods", "ischeckProCiyt", "");//是否检查省市
                // The default location is used only when the config flag equals "1". It is then
                // applied only if both the province name and the city name are non-empty. The ids
                // are taken even if they are empty.
                if (ischeckProCiyt == "1")
                {
                    string proId = ToolServer.ConfigData.GetUserConfig("AppConfig", "DefaultExprotMethods2", "Province", "");
                    string proName = ToolServer.ConfigData.GetUserConfig("AppConfig", "DefaultExprotMethods2", "ProvinceName", "");
                    string cityId = ToolServer.ConfigData.GetUserConfig("AppConfig", "DefaultExprotMethods2", "City", "");
                    string cityName = ToolServer.ConfigData.GetUserConfig("AppConfig", "DefaultExprotMethods2", "CityName", "");
                    if (!string.IsNullOrEmpty(proName) && !string.IsNullOrEmpty(cityName))
                    {
                        basicInfo.Province = proId;
                        basicInfo.Provincename = proName;
                        basicInfo.City = cityId;
                        basicInfo.Cityname = cityName;
                    }
                }

            }
            basicInfo.Photo = product.Photo;
            basicInfo.Selltype = product.Selltype;
            basicInfo.Selltypename = product.Selltypename;
            basicInfo.Price = product.Price;
            basicInfo.Pricerise = product.Pricerise;
            basicInfo.Nums = product.Nums;
            basicInfo.Limitnums = product.Limitnums;
            basicInfo.Validdate = product.Validdate;
            basicInfo.Shipway = product.Shipway;

            basicInfo.Shipwayname = product.Shipwayname;
            basicInfo.Useshiptpl = product.Useshiptpl;
            basicInfo.Shipslow = product.Shipslow;
            basicInfo.Shipfast = product.Shipfast;
            basicInfo.Shipems = product.Shipems;
            // Called after every shipping field has been set, with the item's system id, so the
            // DAO sees the complete shipping data of the new item.
            _transDetailDao.AddShipWay(basicInfo, basicInfo.Sysid);

            basicInfo.Onsell = product.Onsell;
            basicInfo.Onselldate = product.Onselldate;
            basicInfo.Onsellhour = product.Onsellhour;
            basicInfo.Onsellmin = product.Onsellmin;
            basicInfo.Paytype = product.Paytype;
            basicInfo.Isrmd = product.Isrmd;
            basicInfo.Isreturn = product.Isreturn;
            basicInfo.Isticket = product.Isticket;
            basicInfo.Ticketname = product.Ticketname;
            basicInfo.Isrepair = product.Isrepair;
            basicInfo.Repairname = product.Repairname;
            basicInfo.Code = product.Code;
            basicInfo.Del = product.Del;
            basicInfo.Sszgusername = product.Sszgusername;
            // These fields are reset instead of copied: template id 0, State 2, no online key, and
            // Photomodified 1. As a result, the new item does not carry over the source item's
            // online identity.
            basicInfo.Shiptplid = 0;
            basicInfo.Discount = product.Discount;
            basicInfo.Isautopub = product.Isautopub;
            basicInfo.State = 2;
            basicInfo.Onlinekey = string.Empty;
            basicInfo.Photomodified = 1;
            basicInfo.Detailurl = product.Detailurl;
            basicInfo.Showurl = product.Showurl;
            // Cleared here and later filled by TransProductShopCategory when at least one category
            // matches.
            basicInfo.Shopsortids = string.Empty;
            basicInfo.Shopsortnames = string.Empty;

            //拍拍货源库存Id要传过去不能为0
            basicInfo.Kcitemid = product.Kcitemid;
            basicInfo.Kcitemname = product.Kcitemname;

            // Creation and modification times are both set to now. Synchstate is set to 1.
            basicInfo.Crtdate = DateTime.Now;
            basicInfo.Modifydate = DateTime.Now;
            basicInfo.Synchstate = 1;
            basicInfo.Ispaipainewstock = product.Ispaipainewstock;
            return basicInfo;
        }
        #endregion

        #region 商铺类目重新匹配
        /// <summary>
        /// 店铺分类转换
        /// </summary>
        /// <param name="fromItemId"></param>
        /// <param name="fromShopId"></param>
        /// <param name="toShopId"></param>
        /// <param name="spItem"></param>
        /// <param name="dicAutoMatchIds"></param>
        /// <param name="dicTargetIdAndName"></param>
        /// <returns></returns>
        private IList<Sp_shopSort> TransProductShopCategory(int fromItemId, int fromShopId, int toShopId,
            Sp_item spItem, Dictionary<int, int> dicAutoMatchIds, Dictionary<int, string> dicTargetIdAndName)
        {
            // Returns null, leaving the item's category fields empty, when the source item has no
            // categories or either match table is null or empty.
            IList<Sp_shopSort> fromShopSortList = _transDetailDao.GetItemShopSorts(fromItemId);
            if (fromShopSortList == null || fromShopSortList.Count <= 0
                || dicAutoMatchIds == null || dicAutoMatchIds.Count <= 0
                || dicTargetIdAndName == null || dicTargetIdAndName.Count <= 0)
            {
                return null;
            }
            IList<Sp_shopSort> oshopSortList = new List<Sp_shopSort>();

            Sp_shopSort ospShopSort = null;
            StringBuilder strShopIdIds = new StringBuilder();
            StringBuilder strOldShopSortNames = new StringBuilder();
            int newShopSortId = 0;
            string newShopSortName = string.Empty;
            //匹配字典里的分类
            foreach (Sp_shopSort sh in fromShopSortList)
            {
                // Only source categories with a real match are carried over. Missing keys and the
                // -1 marker for no match are skipped, so the result can be an empty list.
                if (dicAutoMatchIds.ContainsKey(sh.Shopsortid) && dicAutoMatchIds[sh.Shopsortid] != -1)
                {
                    ospShopSort = new Sp_shopSort();
                    newShopSortId = dicAutoMatchIds[sh.Shopsortid];
                    newShopSortName = dicTargetIdAndName[newShopSortId];
                    ospShopSort.Shopid = toShopId;
                    ospShopSort.Shopsort = newShopSortName;
                    ospShopSort.Shopsortid = newShopSortId;

                    oshopSortList.Add(ospShopSort);
                    // Ids are written with a leading comma and names with a comma before each. For
                    // example, matches 12 "Shoes" and 34 "Bags" give ",12,34" and ",Shoes,Bags" at
                    // this point.
                    strShopIdIds.Append(",").Append(newShopSortId);
                    strOldShopSortNames.Append("," + newShopSortName);
                }
            }
            // A trailing comma is added only when at least one id was written, so the example
            // becomes ",12,34," and no matches leave an empty string.
            if (!string.IsNullOrEmpty(strShopIdIds.ToString()))
            {
                strShopIdIds.Append(",");
            }
            spItem.Shopsortids = strShopIdIds.ToString();
            // Names are trimmed of outer commas, so the example is stored as "Shoes,Bags".
            spItem.Shopsortnames = strOldShopSortNames.ToString().Trim(',');
            return oshopSortList;
        }

        //商铺分类匹配
        private void GetAutoMatchDic(int fromShopId, int toShopId, out Dictionary<int, int> dicAutoMatchIds, out Dictionary<int, string> dicTargetIdAndName)
        {
            // Both tables are always created, so callers get empty dictionaries rather than null
            // even when the method returns early.
            dicAutoMatchIds = new Dictionary<int, int>(); // Key:匹配分类Id，Value:target分类Id
            dicTargetIdAndName = new Dictionary<int, string>();//target分类Id，Value:分类名称
            // Non-positive shop ids produce empty tables, and TransProductShopCategory then
            // returns null.
            if (fromShopId <= 0 || toShopId <= 0)
            {
                return;
            }
            IList<Sys_shopSort> oldShopSortList = Renrafen.ToolBox.Tool.ToolServer.ShopData.GetShopSortsByShopId(fromShopId);
            IList<Sys_shopSort> newShopSortList = Renrafen.ToolBox.Tool.ToolServer.ShopData.GetShopSortsByShopId(toShopId);

            // Maps source category id to name. Each source id appears once, so the Add calls below
            // cannot hit a duplicate key.
            Dictionary<int, string> tmpDicFromSortNameId = new Dictionary<int, string>();

            //源商铺分类Id和分类名称
            foreach (Sys_shopSort oldShopSort in oldShopSortList)
            {
                tmpDicFromSortNameId[oldShopSort.Id] = oldShopSort.Sortname;
            }
            //目标商铺分类类目Id和分类名称
            foreach (Sys_shopSort shopSort in newShopSortList)
            {
                dicTargetIdAndName[shopSort.Id] = shopSort.Sortname;
            }

            // Each source category first looks for an exact, trimmed name match among all target
            // categories. Only if none is found does it look for a substring match. If both fail,
            // it is recorded with -1. When several targets qualify, the first in dictionary
            // enumeration order wins.
            bool isCompelte = false;
            {
                foreach (var item in tmpDicFromSortNameId)
                {
                    isCompelte = false;
                    foreach (var newShopSort in dicTargetIdAndName)
                    {
                        isCompelte = IsSame(item.Value, newShopSort.Value);
                        if (isCompelte)
                        {
                            // An exact name match takes priority, even when another target would
                            // also match as a substring.
                            dicAutoMatchIds.Add(item.Key, newShopSort.Key);
                            break;
                        }
                    }
                    if (!isCompelte)
                    {
                        // A looser pass: "Shoes" and "Men Shoes" match because one contains the
                        // other. The first such target found is used.
                        foreach (var newShopSort in dicTargetIdAndName)
                        {
                            isCompelte = IsMatch(item.Value, newShopSort.Value);
                            if (isCompelte)
                            {
                                dicAutoMatchIds.Add(item.Key, newShopSort.Key);
                                break;
                            }
                        }
                        if (!isCompelte)
                        {
                            // -1 marks a source category with no target, and
                            // TransProductShopCategory skips it.
                            dicAutoMatchIds.Add(item.Key, -1);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 源类目可以完全匹配目标类目
        /// </summary>
        /// <param name="sourceName"></param>
        /// <param name="targetName"></param>
        /// <returns></returns>
        private bool IsSame(string sourceName, string targetName)
        {
            // Surrounding whitespace is ignored but case is not, so "Shoes " matches "Shoes" but
            // not "shoes".
            if (sourceName.Trim() == targetName.Trim())
            {
                return true;
            }
            return false;
        }

        private bool IsMatch(string sourceName, string targetName)
        {
            // Matches in either direction and is case-sensitive. An empty name is contained in
            // every string, so it matches the first target checked.
            if (sourceName.IndexOf(targetName) >= 0 || targetName.IndexOf(sourceName) >= 0)
            {
                return true;
            }
            return false;
        }

        #endregion
    }
}
