/*
 * Converts one source item, named by the first transfer record, into a new target item held in a
 * TransDetailProViewEntity, saves it, then runs an integrity check and writes the outcome back to
 * the record. TransDetail drives the steps in order: basic info, food-safety data, pictures and
 * content are copied; shop categories are matched by name; the system sort and ordinary properties
 * are converted; and one of two sell-property converters rebuilds the stock-combination rows. Both
 * converters map each source sell-property value to a target value and record it in a dictionary
 * keyed "propertyId:0:value". They then rewrite every '|'-separated combination through that
 * dictionary. The view entity is shared state: later steps read what earlier ones wrote, such as
 * SpItem, SpSysSort and SpPropertyList, so the call order in TransDetail matters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Renrafen.Tool.ComModule.TransDetail.IDao;
using Renrafen.Tool.ComModule.TransDetail.IService;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.TransDetail.ViewEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System.Text.RegularExpressions;
using System.Security.Cryptography;
using Renrafen.Tool.ComModule.ItemCheck.IService;
using Renrafen.Tool.ComModule.Commom;
using Renrafen.Tool.ComModule.ItemFilter.IService;

namespace Renrafen.Tool.ComModule.TransDetail.Service
{
    /// <summary>
    /// 京东转淘宝切分
    /// </summary>
    internal class TransJingdongToTaobaoService : TransBaseService, ICommonTransDetailService
    {
        /// <summary>
        /// The DAO given to the constructor; every read of the source item and the final insert of
        /// the converted item go through it.
        /// </summary>
        private ICommonTransDetailDao _transDetailDao;

        /// <summary>
        /// Backing field for ItemCheckService; only the setter writes it.
        /// </summary>
        private IItemCheckService _itemCheckService;
        /// <summary>
        /// Integrity checker used once per TransDetail call to validate the saved item.
        /// </summary>
        public IItemCheckService ItemCheckService
        {
            get
            {
                // While the field is null, each read resolves a fresh service registered under the
                // TAOBAO name and copies this ToolCode onto it; the result is not stored, so the
                // next read resolves again.
                if (_itemCheckService == null)
                {
                    var service = ObjectGetter.GetServiceByName<IItemCheckService>(TransTargetTypeEnum.TAOBAO.ToString());
                    service.ToolCode = this.ToolCode;
                    return service;
                }
                // An instance assigned through the setter is returned as is; the getter does not
                // set ToolCode on it.
                return _itemCheckService;
            }
            set { _itemCheckService = value; }
        }

        /// <summary>
        /// The DAO is handed to the base class and also kept locally, so base helpers and this
        /// class use the same instance.
        /// </summary>
        public TransJingdongToTaobaoService(ICommonTransDetailDao transDetailDao)
            : base(transDetailDao)
        {
            this._transDetailDao = transDetailDao;
            // Registers the same DAO instance with the base class after the local field is set.
            this.RegisterDao(_transDetailDao);
        }

        /// <summary>
        /// Converts the item of the first transfer record, or reuses the item already recorded as
        /// its target, then re-runs the integrity check and saves the record; any exception is
        /// logged and swallowed.
        /// </summary>
        public void TransDetail(TransDetailInfo transDetailInfo)
        {
            // 切分一个商品  暂时只有 一条转单记录
            Sp_transferRecord transRecord = null;
            try
            {
                // Null input, a null list or an empty list ends the call silently; no record is
                // touched.
                if (transDetailInfo == null
                    || transDetailInfo.TransferRecordList == null
                    || transDetailInfo.TransferRecordList.Count <= 0)
                    return;

                // Only the first record is handled; any further records in the list are ignored.
                transRecord = transDetailInfo.TransferRecordList[0];

                int transItemId = 0;

                // A null first entry also ends the call without an update.
                if (transRecord == null)
                    return;

                // 完整性判定
                string integrityResult = string.Empty;

                // 先获取类目自动对应
                var autoSortMatchs = transDetailInfo.DicAutoMatchIds;
                // Either dictionary may arrive null; they are rebuilt below from the shop sorts
                // only when a new item has to be built.
                var targetShopSortDics = transDetailInfo.DicTargetIdAndName;

                // 转换为切分的中间实体
                TransDetailProViewEntity transViewEntity = new TransDetailProViewEntity();

                //// 空表示新增，有id则表示需要更新
                if (transRecord.Targetitemid == 0)
                {
                    // 没有得到节点id   以及   节点的sysid则终止
                    if (transRecord.Targetsortid == 0
                        || transRecord.Targetsortid == 0)
                        return;

                    #region 切分

                    // The source item id also keys every later DAO read: pictures, content,
                    // properties, sell properties and shop sorts.
                    int fromItemId = transRecord.Sourceitemid;
                    // The config value is read as a string with default "true" and converted; the
                    // flag only changes how GetItem loads the item.
                    bool useOnlineKeyToCode = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "DefaultConfig", "UseOnlinekeyToCode", "true"));
                    Sp_item product = _transDetailDao.GetItem(fromItemId, useOnlineKeyToCode);
                    // A missing source item ends the call before anything is saved, so the record
                    // keeps Targetitemid 0 and the next run tries again.
                    if (product == null) return;

                    // 转淘宝相关参数
                    int toSysId = transRecord.Targetsysid;
                    // The source shop id comes from the loaded item, while the target shop and
                    // sort come from the transfer record.
                    int fromShopId = product.Shopid;
                    int toShopId = transRecord.Targetshopid;
                    Sp_sysSort fromItemSysSort = _transDetailDao.GetItemSysSort(fromItemId);
                    int fromSortId = fromItemSysSort != null ? fromItemSysSort.Syssortid : 0;
                    int toSortId = transRecord.Targetsortid;

                    // 转化商品基本信息
                    transViewEntity.SpItem = CopyProductBasicInfo(product, toShopId);

                    //转换食品安全信息
                    transViewEntity.SpFoodSecurity = CopyProductFoodSecurity(fromItemId);

                    // 转化商品图片
                    transViewEntity.SpPicturesList = CopyProductPictures(fromItemId, toShopId);
                    // Content goes through TransContent before saving; a missing content row
                    // becomes an empty body.
                    transViewEntity.SpItemContent = CopyProductContentInfo(fromItemId);

                    // 转类目
                    // 先统一获取自动匹配的类目
                    if (autoSortMatchs == null || targetShopSortDics == null)
                    {
                        // Recomputed only when either dictionary is missing, and both out values
                        // are replaced together, so a lone non-null input is discarded.
                        GetAutoMatchDic(fromShopId, toShopId, out autoSortMatchs, out targetShopSortDics);
                    }
                    // Returns null when the item has no shop sorts or no usable match data, and in
                    // that case leaves the SpItem category fields untouched.
                    transViewEntity.SpShopSortList = TransProductShopCategory(fromItemId, fromShopId, toShopId, transViewEntity.SpItem, autoSortMatchs, targetShopSortDics);
                    // Set before the sell-property step, because TransNewSellProperty builds its
                    // custom-property lookup key from SpSysSort.
                    transViewEntity.SpSysSort = TransProductSort(toSortId, toShopId);

                    // 转属性
                    transViewEntity.SpPropertyList = TransProductProperty(fromItemId, toSysId, toShopId, toSortId, product.Name);

                    // The target sort decides which sell-property converter runs; the ordinary
                    // property list set just above is read and edited by both.
                    Sys_sysSort sysSort = ToolServer.ProductData.GetSortById(toSortId);

                    bool isNewSellPro = false;
                    // An unknown target sort falls back to the older converter (isNewSellPro stays
                    // false).
                    if (sysSort != null)
                    {
                        isNewSellPro = sysSort.IsNewSellPro;
                    }
                    // 销售属性
                    if (isNewSellPro)
                    {
                        // Converter that requires every segment of a combination to be mapped and
                        // assigns negative custom value ids; see TransNewSellProperty.
                        transViewEntity.SpSellPropertyList = TransNewSellProperty(fromItemId, toSysId, toShopId, toSortId, transViewEntity);
                    }
                    else
                    {
                        // Converter that drops unmapped segments from a combination instead of
                        // dropping the combination; see TransSellProperty.
                        transViewEntity.SpSellPropertyList = TransSellProperty(fromItemId, toSysId, toShopId, toSortId, transViewEntity);
                    }
                    #endregion

                    // 保存中间实体
                    transItemId = _transDetailDao.InsertTransDetail(transViewEntity, Sp_transferRecord.TransDetailTypeEnum.TAOBAO, fromItemId, null, null);

                    // Writing the new id back means a later run for this record takes the else
                    // branch and skips conversion.
                    transRecord.Targetitemid = transItemId;
                }
                else
                {
                    // An existing target item is never rebuilt; only its integrity is checked
                    // again.
                    transItemId = transRecord.Targetitemid;
                }
                // 完整性判定
                integrityResult = transRecord.Integrity == 0 ? this.ItemCheckService.CheckItem(transItemId) : string.Empty;
                // The check runs only while Integrity is 0; a record already at 1 gets an empty
                // result here and so stays at 1.
                integrityResult = integrityResult.Trim();
                // The checker's message is kept on the record so the reason for an incomplete item
                // can be shown later.
                transRecord.Modifyinfo = integrityResult;
                // Empty message means complete: "" gives 1, while a message such as "missing
                // price" gives 0 and is kept in Modifyinfo.
                transRecord.Integrity = (string.IsNullOrEmpty(integrityResult)) ? 1 : 0;
                // Persists the new Targetitemid and the integrity result together in one update.
                _transDetailDao.UpdateTransforeRecord(transRecord);

            }
            catch (Exception ex)
            {
                // Any failure, including one thrown from DAO or conversion helpers, is only
                // logged; the record is then left without this run's update.
                Log.WriteLog(ex);
            }
        }

        #region "转属性"

        /// <summary>
        /// Older sell-property converter: maps each source sell-property value to a target value,
        /// adds matching entries to transViewEntity.SpPropertyList, and rewrites each source
        /// combination, removing segments it could not map.
        /// </summary>
        private IList<Sp_sellProperty> TransSellProperty(int fromProductId, int toSysId, int toShopId, int toSortId, TransDetailProViewEntity transViewEntity)
        {
            IList<Sp_sellProperty> result = new List<Sp_sellProperty>();
            // Source combinations, each holding a '|'-separated Sellproinfos string whose segments
            // are "propertyId:0:value" keys.
            IList<Sp_sellProperty> sellPropertyList = _transDetailDao.GetItemSellProperties(fromProductId);
            IList<Sp_property> propertyList = _transDetailDao.GetItemProperties(fromProductId);
            // This list shrinks as target sell properties get used, so the name-based fallback
            // below cannot pick the same target property twice.
            IList<Sys_sysProperty> allSellPropertyList = ToolServer.ProductData.GetSellPropertyBySortId(toSortId);
            IList<Sys_sysProperty> allPropertyList = ToolServer.ProductData.GetPropertyBySortId(toSortId);
            Dictionary<string, string> dicSellMatch = new Dictionary<string, string>();
            // Returns null rather than an empty list when the item has no combinations or no
            // properties.
            if (sellPropertyList == null || sellPropertyList.Count <= 0 || propertyList == null || propertyList.Count <= 0)
            {
                return null;
            }
            Dictionary<string, string> dicPicUrl = new Dictionary<string, string>();
            //获取颜色分类销售属性图片
            for (int i = propertyList.Count - 1; i >= 0; i--)
            {
                // Iterating from the end keeps indexes of unvisited entries valid while entries
                // are removed.
                var pro = propertyList[i];

                // Non-sell properties are taken out so only sell-property values are converted
                // below.
                if (pro.Issellpro == 0)
                {
                    propertyList.Remove(pro);
                }
                // Entries whose value holds a "pic\" path are kept by name as picture links and
                // removed; they are looked up later by another entry's value.
                if (pro.Value.Contains("pic\\"))
                {
                    dicPicUrl[pro.Name] = pro.Value;
                    propertyList.Remove(pro);
                }
            }
            //移除自动对应好的销售属性
            if (transViewEntity.SpPropertyList != null && transViewEntity.SpPropertyList.Count > 0)
            {
                // Sell entries produced by the ordinary property conversion are removed, so the
                // entries added below are the only sell entries in the list.
                for (int j = transViewEntity.SpPropertyList.Count - 1; j >= 0; j--)
                {
                    var property = transViewEntity.SpPropertyList[j];
                    if (property.Issellpro != 0)
                    {
                        transViewEntity.SpPropertyList.Remove(property);
                    }
                }
            }
            //多选
            Dictionary<int, int> commonParent = new Dictionary<int, int>();
            //单选
            Dictionary<int, int> singleParent = new Dictionary<int, int>();
            //获取父子关系
            foreach (var p in allPropertyList)
            {
                // Value type 2 marks a multi-choice child property; the map goes from its parent
                // value id to the child property id.
                if (p.Valuetype == 2)
                {
                    commonParent[p.Parentprovalueid] = p.Id;
                }
                // Value type 3 marks a single-choice child property, used below for the picture
                // child; mapped the same way.
                if (p.Valuetype == 3)
                {
                    singleParent[p.Parentprovalueid] = p.Id;
                }
            }
            IList<string> propertyValues = new List<string>();
            Dictionary<int, IList<string>> dicPropertyValues = new Dictionary<int, IList<string>>();

            // Groups value names per source property id, e.g. property 12 with "red" and "blue"
            // gives 12 → ["red","blue"], passed whole to the sort conversion.
            foreach (var item in propertyList)
            {
                if (item.Propertyid > 0 && !string.IsNullOrEmpty(item.Name))
                {
                    if (!dicPropertyValues.ContainsKey(item.Propertyid))
                    {
                        propertyValues = new List<string>();
                        dicPropertyValues[item.Propertyid] = propertyValues;
                    }
                    dicPropertyValues[item.Propertyid].Add(item.Name);
                }
            }

            // 开始转换属性
            Sys_sysProperty fromPropertyBySysSort = null;
            Sys_sysProperty toPropertyBySysSort = null;
            IList<Sys_sysProperty> toSortValues = null;
            IList<Sys_sysPropertyValue> convertedValues = null;
            Sys_sysPropertyValue convertedValueBySysSort = null;
            #region
            Sys_productDefaultValue oldParentIdBySysSort = null;
            // 需要避免 属性值一致但属性名称不一致的情况下转换 造成的重复属性名称
            // key 子类目属性id value 子类目属性
            Dictionary<int, Sys_sysProperty> existPropertys = new Dictionary<int, Sys_sysProperty>();
            Dictionary<int, Sys_sysProperty> mapingPropertys = new Dictionary<int, Sys_sysProperty>();
            IList<int> deleteParentProvalueId = new List<int>();
            IList<int> usedPropertyIds = new List<int>();
            IList<int> availablePropertyValueIds = new List<int>();
            #endregion

            // 转换属性值
            foreach (var sysSortProperty in propertyList)
            {
                // Reset each pass so a property with no grouped names converts with an empty list
                // rather than the previous one.
                propertyValues = new List<string>();
                if (dicPropertyValues.ContainsKey(sysSortProperty.Propertyid))
                {
                    propertyValues = dicPropertyValues[sysSortProperty.Propertyid];
                }

                // Source entries whose property id is unknown to the product data are skipped.
                fromPropertyBySysSort = ToolServer.ProductData.GetPropertyById(sysSortProperty.Propertyid);
                if (fromPropertyBySysSort != null)
                {
                    #region "属性值如果是文本的情况不进行转换"
                    // An empty display name is filled from the raw value, so oldPropertyValue
                    // always has text to match on.
                    if (string.IsNullOrEmpty(sysSortProperty.Name))
                    {
                        sysSortProperty.Name = sysSortProperty.Value;
                    }
                    string oldPropertyValue = sysSortProperty.Name;
                    // A source property seen before reuses its earlier target; a single-value
                    // (type 1) target is reused directly, others are converted again.
                    if (mapingPropertys.ContainsKey(fromPropertyBySysSort.Id))
                    {
                        toSortValues = new List<Sys_sysProperty>();
                        toPropertyBySysSort = mapingPropertys[fromPropertyBySysSort.Id];
                        if (toPropertyBySysSort.Valuetype == 1)
                        {
                            toSortValues = new List<Sys_sysProperty>();
                            toSortValues.Add(mapingPropertys[fromPropertyBySysSort.Id]);
                        }
                        else
                        {
                            toSortValues = ToolServer.ProductData.ConvertPropertyToOtherSort(fromPropertyBySysSort.Id, propertyValues, toSortId);
                        }
                    }
                    else
                    {
                        toSortValues = ToolServer.ProductData.ConvertPropertyToOtherSort(fromPropertyBySysSort.Id, propertyValues, toSortId);
                    }
                    // When the sort conversion finds nothing, a single-value source sell property
                    // is matched by name against the still-unused target sell properties.
                    if (toSortValues == null || toSortValues.Count <= 0)
                    {
                        if (sysSortProperty.Issellpro == 1 && fromPropertyBySysSort.Valuetype == 1)
                        {
                            foreach (Sys_sysProperty s in allSellPropertyList)
                            {
                                if (IsSameUseSellPro(fromPropertyBySysSort.Name, s.Name))
                                {
                                    toSortValues = new List<Sys_sysProperty>() { s };
                                    break;
                                }
                            }
                        }
                    }

                    // Without any target candidate, this value gets no dicSellMatch entry, so its
                    // segment is later stripped from combinations.
                    if (toSortValues == null || toSortValues.Count <= 0)
                    {
                        deleteParentProvalueId.Add(sysSortProperty.Propertyid);
                    }
                    else
                    {
                        // 取当前没有被应用的属性
                        toPropertyBySysSort = null;
                        #region "自动转是否被应用过"
                        // Picks the first candidate that is a sell property and passes the
                        // existPropertys check; non-sell candidates are never chosen.
                        foreach (Sys_sysProperty s in toSortValues)
                        {
                            if (s.Issellpro)
                            {
                                if (s.Valuetype == 1 || (!existPropertys.ContainsKey(s.Id) && s.Valuetype != 1))
                                {
                                    toPropertyBySysSort = s;
                                    break;
                                }
                            }
                        }
                        #endregion"

                        if (toPropertyBySysSort != null)
                        {
                            // The chosen candidate is taken out of the candidate list.
                            toSortValues.Remove(toPropertyBySysSort);

                            // Remembers the target chosen for this source property so its next
                            // values take the reuse branch above.
                            mapingPropertys[fromPropertyBySysSort.Id] = toPropertyBySysSort;
                            if (toPropertyBySysSort.Issellpro)
                            {
                                convertedValueBySysSort = null;
                                // The full value list of the target property also serves as the
                                // last-resort pool below.
                                IList<Sys_sysPropertyValue> propertyValueList = ToolServer.ProductData.GetPropertyValuesByPropertyId(toPropertyBySysSort.Id);
                                // 需要特殊处理颜色属性值转换（颜色不支持文本）
                                var sellpropertyvalue = GetMatchSellProValue(propertyValueList, oldPropertyValue, fromPropertyBySysSort.Name.IndexOf("颜") >= 0, toSysId);
                                // The color flag is set when the source property name contains
                                // "颜".
                                if (sellpropertyvalue != null)
                                {
                                    convertedValues = new List<Sys_sysPropertyValue>() { sellpropertyvalue };
                                }
                                else
                                {
                                    // Text-based conversion is tried only when the direct match
                                    // fails; a null result is replaced by an empty list so the
                                    // count check below is enough.
                                    convertedValues = ToolServer.ProductData.ConvertPropertyValueToOtherProperty(oldPropertyValue, sysSortProperty.Value, toPropertyBySysSort.Id, out oldParentIdBySysSort);
                                    if (convertedValues == null)
                                    {
                                        convertedValues = new List<Sys_sysPropertyValue>();
                                    }
                               }
                                if (convertedValues != null && convertedValues.Count > 0)
                                {
                                    // There is no break here, so when several candidates are
                                    // unused the last one in the list is taken.
                                    foreach (var convertedValue in convertedValues)
                                    {
                                        if (!availablePropertyValueIds.Contains(convertedValue.Id))
                                        {
                                            convertedValueBySysSort = convertedValue;
                                        }
                                    }
                                }
                                // Falls back to the first value of the target property not yet
                                // given to another source value, so two source values never share
                                // one target value.
                                if (convertedValueBySysSort == null)
                                {
                                    foreach (var convertedValue in propertyValueList)
                                    {
                                        if (!availablePropertyValueIds.Contains(convertedValue.Id))
                                        {
                                            convertedValueBySysSort = convertedValue;
                                            break;
                                        }
                                    }
                                }
                                if (convertedValueBySysSort != null)
                                {
                                    // The first time a target property is used it is removed from
                                    // allSellPropertyList, closing it to the name-based fallback.
                                    if (!usedPropertyIds.Contains(convertedValueBySysSort.Propertyid))
                                    {
                                        usedPropertyIds.Add(convertedValueBySysSort.Propertyid);
                                        if (allSellPropertyList != null && allSellPropertyList.Count > 0)
                                        {
                                            for (int i = allSellPropertyList.Count - 1; i >= 0; i--)
                                            {
                                                if (allSellPropertyList[i].Id == convertedValueBySysSort.Propertyid)
                                                {
                                                    allSellPropertyList.RemoveAt(i);
                                                }
                                            }
                                        }
                                    }
                                    int convertedPropertyValueId = convertedValueBySysSort.Id;
                                    // Marks this target value id as taken for the rest of this
                                    // call.
                                    availablePropertyValueIds.Add(convertedPropertyValueId);

                                    string convertedKey = convertedValueBySysSort.Name;

                                    // The standard-value entry for the target property; its name
                                    // is trimmed while newValue keeps the untrimmed name.
                                    Sp_property p = new Sp_property();
                                    p.Issellpro = toPropertyBySysSort.Issellpro ? 1 : 0;
                                    p.Modifytime = DateTime.Now;
                                    p.Name = convertedValueBySysSort.Name.Trim();
                                    p.Propertyid = convertedValueBySysSort.Propertyid;
                                    p.Propertykeys = toPropertyBySysSort.Keys;
                                    p.Shopid = toShopId;
                                    p.Sysid = toSysId;
                                    p.SysProperty = toPropertyBySysSort;
                                    p.Value = convertedValueBySysSort.Value;
                                    string newValue = convertedValueBySysSort.Name;
                                    transViewEntity.SpPropertyList.Add(p);
                                    // Only values that own child properties can get extra child
                                    // entries below.
                                    if (convertedValueBySysSort.Haschildproperty)
                                    {
                                        // 多选子属性
                                        if (commonParent.ContainsKey(convertedPropertyValueId) && convertedKey != sysSortProperty.Value)
                                        {
                                            p = new Sp_property();
                                            p.Issellpro = 1;
                                            p.Modifytime = DateTime.Now;
                                            p.Name = sysSortProperty.Name;
                                            p.Propertyid = commonParent[convertedPropertyValueId];
                                            p.Shopid = toShopId;
                                            p.Sysid = toSysId;
                                            p.Value = sysSortProperty.Value;
                                            transViewEntity.SpPropertyList.Add(p);
                                            newValue = sysSortProperty.Value;
                                        }
                                        // 单选子属性（图片）
                                        if (singleParent.ContainsKey(convertedPropertyValueId) && dicPicUrl.ContainsKey(sysSortProperty.Value))
                                        {
                                            p = new Sp_property();
                                            p.Issellpro = 1;
                                            p.Modifytime = DateTime.Now;
                                            p.Name = sysSortProperty.Name;
                                            p.Propertyid = singleParent[convertedPropertyValueId];
                                            p.Shopid = toShopId;
                                            p.Sysid = toSysId;
                                            p.Value = dicPicUrl[sysSortProperty.Value];
                                            transViewEntity.SpPropertyList.Add(p);
                                        }
                                    }
                                    // Records the mapping used on combinations, e.g. source
                                    // property 12 value "red" mapped to target property 30 value
                                    // 501 gives "12:0:red" → "30:501:red".
                                    dicSellMatch[sysSortProperty.Propertyid + ":0:" + sysSortProperty.Value] = convertedValueBySysSort.Propertyid + ":" + convertedPropertyValueId + ":" + newValue;
                                    // Must follow the line above, since it copies the entry just
                                    // written under a second key format.
                                    AddTaobaoSellProMatch(dicSellMatch, sysSortProperty, fromPropertyBySysSort);
                                }
                            }
                        }
                    }
                    #endregion
                }
            }
            //如果销售属性可以转换,先添加属性，然后去除属性相同的销售属性
            Dictionary<int, List<string>> temp = new Dictionary<int, List<string>>();
            // Collects, per segment position, each distinct segment that has no mapping.
            foreach (var item in sellPropertyList)
            {
                string[] seprolist = item.Sellproinfos.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                if (seprolist != null && seprolist.Length > 0)
                {
                    for (int i = 0; i < seprolist.Length; i++)
                    {
                        if (!temp.ContainsKey(i))
                        {
                            temp[i] = new List<string>();
                        }
                        if (!temp[i].Contains(seprolist[i]) && !dicSellMatch.ContainsKey(seprolist[i]))
                        {
                            temp[i].Add(seprolist[i]);
                        }
                    }
                }
            }
            // Flattens those per-position lists into one list of unmapped segments, keeping the
            // first seen order.
            List<string> keys = new List<string>();
            if (temp != null && temp.Count > 0)
            {
                foreach (var kv in temp)
                {
                    if (kv.Value != null && kv.Value.Count > 0)
                    {
                        foreach (string v in kv.Value)
                        {
                            if (!keys.Contains(v))
                            {
                                keys.Add(v);
                            }
                        }
                    }
                }
            }

            Sp_sellProperty resultPro = null;
            string newItem = string.Empty;
            string oldItem = string.Empty;
            // Rebuilds each combination with every mapped segment replaced by its target form.
            foreach (var item in sellPropertyList)
            {
                bool flag;
                newItem = item.Sellproinfos;
                oldItem = item.Sellproinfos;
                string[] seprolist = item.Sellproinfos.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                if (seprolist != null && seprolist.Length > 0)
                {
                    flag = true;
                    foreach (string s in seprolist)
                    {
                        // Unmapped segments were all gathered into keys from this same list above,
                        // so they are cut out of the combination rather than rejecting it.
                        if (!dicSellMatch.ContainsKey(s))
                        {
                            if (!keys.Contains(s))
                            {
                                flag = false;
                                break;
                            }
                            else
                            {
                                // Removes the segment with its leading separator when present,
                                // e.g. "12:0:red|13:0:L" minus "13:0:L" leaves "12:0:red".
                                if (newItem.Contains("|" + s))
                                {
                                    newItem = newItem.Replace("|" + s, string.Empty);
                                }
                                else if (newItem.Contains(s))
                                {
                                    newItem = newItem.Replace(s, string.Empty);
                                }
                            }
                        }
                        else
                        {
                            // Replace is plain substring replacement of the segment text inside
                            // the combination string.
                            newItem = newItem.Replace(s, dicSellMatch[s]);
                        }
                    }
                    if (flag)
                    {
                        resultPro = new Sp_sellProperty();
                        resultPro.Shopid = toShopId;
                        resultPro.Sysid = toSysId;
                        // Trimming clears a separator left at either end, e.g. "|30:501:red"
                        // becomes "30:501:red".
                        resultPro.Sellproinfos = newItem.Trim('|');
                        // Price, stock, code and sale dates are copied unchanged from the source
                        // combination.
                        resultPro.Price = item.Price;
                        resultPro.Nums = item.Nums;
                        resultPro.Code = item.Code;
                        resultPro.Remark = item.Remark;
                        resultPro.Modifytime = DateTime.Now;
                        resultPro.Saleprice = item.Saleprice;
                        resultPro.Salepricebegindate = item.Salepricebegindate;
                        resultPro.Salepriceenddate = item.Salepriceenddate;
                        resultPro.Standardproductid = item.Standardproductid;
                        resultPro.State = item.State;
                        resultPro.Productidtype = item.Productidtype;
                        result.Add(resultPro);
                    }
                }
            }
            // May be empty when no combination has segments; null is only returned by the early
            // exit.
            return result;
        }

        /// <summary>
        /// Newer sell-property converter: same mapping flow as TransSellProperty, but it can create
        /// custom target values with negative ids, handles size and height properties specially,
        /// and keeps a combination only when every segment maps.
        /// </summary>
        private IList<Sp_sellProperty> TransNewSellProperty(int fromProductId, int toSysId, int toShopId, int toSortId, TransDetailProViewEntity transViewEntity)
        {
            IList<Sp_sellProperty> result = new List<Sp_sellProperty>();
            IList<Sp_sellProperty> sellPropertyList = _transDetailDao.GetItemSellProperties(fromProductId);
            IList<Sp_property> propertyList = _transDetailDao.GetItemProperties(fromProductId);
            IList<Sys_sysProperty> allSellPropertyList = ToolServer.ProductData.GetSellPropertyBySortId(toSortId);
            IList<Sys_sysProperty> allPropertyList = ToolServer.ProductData.GetPropertyBySortId(toSortId);
            Dictionary<string, string> dicSellMatch = new Dictionary<string, string>();
            // Read from system config and used to decide whether a height or size property may
            // take a custom value.
            Dictionary<string, string> dicCustomProperty = GetDicCustomProperty();
            string sortAllName = string.Empty;
            // Builds the lookup key from the target sort set earlier, e.g. path "A>>B" and name
            // "C" give "A>>B>>C"; it stays empty if SpSysSort is null.
            if (transViewEntity != null && transViewEntity.SpSysSort != null && string.IsNullOrEmpty(sortAllName))
            {
                sortAllName = transViewEntity.SpSysSort.Syssortpath + ">>" + transViewEntity.SpSysSort.Syssortname;
            }

            // Returns null when there are no combinations or no properties, as in the older
            // converter.
            if (sellPropertyList == null || sellPropertyList.Count <= 0 || propertyList == null || propertyList.Count <= 0)
            {
                return null;
            }
            Dictionary<string, string> dicPicUrl = new Dictionary<string, string>();
            //移除颜色分类属性，销售属性,获取颜色分类属性的图片url
            for (int i = propertyList.Count - 1; i >= 0; i--)
            {
                var pro = propertyList[i];
                // Same filtering as the older converter: non-sell entries and picture-path entries
                // are removed, walking from the end.
                if (pro.Issellpro == 0) propertyList.Remove(pro);
                if (pro.Value.Contains("pic\\"))
                {
                    dicPicUrl[pro.Name] = pro.Value;
                    propertyList.Remove(pro);
                }
            }
            //移除自动对应好的销售属性
            if (transViewEntity.SpPropertyList != null && transViewEntity.SpPropertyList.Count > 0)
            {
                // Sell entries from the ordinary property conversion are removed so only the
                // entries added below remain.
                for (int j = transViewEntity.SpPropertyList.Count - 1; j >= 0; j--)
                {
                    var property = transViewEntity.SpPropertyList[j];
                    if (property.Issellpro != 0)
                    {
                        transViewEntity.SpPropertyList.Remove(property);
                    }
                }
            }
            //多选
            Dictionary<int, int> commonParent = new Dictionary<int, int>();
            //单选
            Dictionary<int, int> singleParent = new Dictionary<int, int>();
            //获取父子关系
            foreach (Sys_sysProperty p in allPropertyList)
            {
                // Parent value id → child property id for multi-choice children, used below to
                // attach the original text under a size or height value.
                if (p.Valuetype == 2)
                {
                    commonParent[p.Parentprovalueid] = p.Id;
                }
                if (p.Valuetype == 3)
                {
                    singleParent[p.Parentprovalueid] = p.Id;
                }
            }
            IList<string> propertyValues = new List<string>();
            Dictionary<int, IList<string>> dicPropertyValues = new Dictionary<int, IList<string>>();
            // Value names grouped per source property id for the sort conversion.
            foreach (Sp_property item in propertyList)
            {
                if (item.Propertyid > 0 && !string.IsNullOrEmpty(item.Name))
                {
                    if (!dicPropertyValues.ContainsKey(item.Propertyid))
                    {
                        propertyValues = new List<string>();
                        dicPropertyValues[item.Propertyid] = propertyValues;
                    }
                    dicPropertyValues[item.Propertyid].Add(item.Name);
                }
            }

            // 开始转换属性
            Sys_sysProperty fromPropertyBySysSort = null;
            Sys_sysProperty toPropertyBySysSort = null;
            IList<Sys_sysProperty> toSortValues = null;
            IList<Sys_sysPropertyValue> convertedValues = null;
            Sys_sysPropertyValue convertedValueBySysSort = null;
            Sys_productDefaultValue oldParentIdBySysSort = null;
            // 需要避免 属性值一致但属性名称不一致的情况下转换 造成的重复属性名称
            // key 子类目属性id value 子类目属性
            Dictionary<int, Sys_sysProperty> existPropertys = new Dictionary<int, Sys_sysProperty>();
            Dictionary<int, Sys_sysProperty> mapingPropertys = new Dictionary<int, Sys_sysProperty>();
            IList<int> deleteParentProvalueId = new List<int>();
            IList<int> usedPropertyIds = new List<int>();
            IList<int> availablePropertyValueIds = new List<int>();
            // 自定义属性值的序号
            Dictionary<string, int> dicPropertyIndex = new Dictionary<string, int>();
            // 转换属性值
            foreach (Sp_property sysSortProperty in propertyList)
            {
                // Reset each pass so properties without grouped names convert with an empty list.
                propertyValues = new List<string>();
                if (dicPropertyValues.ContainsKey(sysSortProperty.Propertyid))
                {
                    propertyValues = dicPropertyValues[sysSortProperty.Propertyid];
                }
                fromPropertyBySysSort = ToolServer.ProductData.GetPropertyById(sysSortProperty.Propertyid);
                if (fromPropertyBySysSort != null)
                {
                    #region "属性值如果是文本的情况不进行转换"
                    if (string.IsNullOrEmpty(sysSortProperty.Name))
                    {
                        sysSortProperty.Name = sysSortProperty.Value;
                    }
                    string oldPropertyValue = sysSortProperty.Name;
                    // A source property converted earlier reuses its target; single-value targets
                    // skip a second sort conversion.
                    if (mapingPropertys.ContainsKey(fromPropertyBySysSort.Id))
                    {
                        toSortValues = new List<Sys_sysProperty>();
                        toPropertyBySysSort = mapingPropertys[fromPropertyBySysSort.Id];
                        if (toPropertyBySysSort.Valuetype == 1)
                        {
                            toSortValues = new List<Sys_sysProperty>();
                            toSortValues.Add(mapingPropertys[fromPropertyBySysSort.Id]);
                        }
                        else
                        {
                            toSortValues = ToolServer.ProductData.ConvertPropertyToOtherSort(fromPropertyBySysSort.Id, propertyValues, toSortId);
                        }
                    }
                    else
                    {
                        toSortValues = ToolServer.ProductData.ConvertPropertyToOtherSort(fromPropertyBySysSort.Id, propertyValues, toSortId);
                    }
                    // Name-based fallback against the still-unused target sell properties when the
                    // sort conversion finds nothing.
                    if (toSortValues == null || toSortValues.Count <= 0)
                    {
                        if (sysSortProperty.Issellpro == 1 && fromPropertyBySysSort.Valuetype == 1)
                        {
                            foreach (Sys_sysProperty s in allSellPropertyList)
                            {
                                if (IsSameUseSellPro(fromPropertyBySysSort.Name, s.Name))
                                {
                                    toSortValues = new List<Sys_sysProperty>() { s };
                                    break;
                                }
                            }
                        }
                    }

                    // No target candidate means no mapping entry, so every combination using this
                    // value is dropped below.
                    if (toSortValues == null || toSortValues.Count <= 0)
                    {
                        deleteParentProvalueId.Add(sysSortProperty.Propertyid);
                    }
                    else
                    {
                        // 取当前没有被应用的属性
                        toPropertyBySysSort = null;
                        #region "自动转是否被应用过"
                        // First sell-property candidate passing the existPropertys check is
                        // chosen.
                        foreach (Sys_sysProperty s in toSortValues)
                        {
                            if (s.Issellpro)
                            {
                                if (s.Valuetype == 1 || (!existPropertys.ContainsKey(s.Id) && s.Valuetype != 1))
                                {
                                    toPropertyBySysSort = s;
                                    break;
                                }
                            }
                        }
                        #endregion"

                        if (toPropertyBySysSort != null)
                        {
                            toSortValues.Remove(toPropertyBySysSort);

                            // Cached so later values of the same source property map to the same
                            // target property.
                            mapingPropertys[fromPropertyBySysSort.Id] = toPropertyBySysSort;
                            if (toPropertyBySysSort.Issellpro)
                            {

                                convertedValueBySysSort = null;
                                IList<Sys_sysPropertyValue> propertyValueList = ToolServer.ProductData.GetPropertyValuesByPropertyId(toPropertyBySysSort.Id);

                                // 需要特殊处理颜色属性值转换（颜色不支持文本）
                                var sellpropertyvalue = GetMatchSellProValue(propertyValueList, oldPropertyValue, fromPropertyBySysSort.Name.IndexOf("颜") >= 0, toSysId);
                                // A direct match from GetMatchSellProValue wins; the text
                                // conversion below is tried only when it returns null.
                                if (sellpropertyvalue != null)
                                {
                                    convertedValues = new List<Sys_sysPropertyValue>() { sellpropertyvalue };
                                }
                                else
                                {
                                    convertedValues = ToolServer.ProductData.ConvertPropertyValueToOtherProperty(oldPropertyValue, sysSortProperty.Value, toPropertyBySysSort.Id, out oldParentIdBySysSort);
                                    if (convertedValues == null)
                                    {
                                        convertedValues = new List<Sys_sysPropertyValue>();
                                    }
                                }
                                if (convertedValues != null && convertedValues.Count > 0)
                                {
                                    // No break: the last still-unused candidate is chosen when
                                    // several qualify.
                                    foreach (Sys_sysPropertyValue convertedValue in convertedValues)
                                    {
                                        if (!availablePropertyValueIds.Contains(convertedValue.Id))
                                        {
                                            convertedValueBySysSort = convertedValue;
                                        }
                                    }
                                }
                                // Last resort: the first value of the target property not yet
                                // assigned in this call.
                                if (convertedValueBySysSort == null)
                                {
                                    foreach (Sys_sysPropertyValue convertedValue in propertyValueList)
                                    {
                                        if (!availablePropertyValueIds.Contains(convertedValue.Id))
                                        {
                                            convertedValueBySysSort = convertedValue;
                                            break;
                                        }
                                    }
                                }
                                if (convertedValueBySysSort != null)
                                {
                                    // Removes a target property from the name-fallback pool the
                                    // first time one of its values is used.
                                    if (!usedPropertyIds.Contains(convertedValueBySysSort.Propertyid))
                                    {
                                        usedPropertyIds.Add(convertedValueBySysSort.Propertyid);
                                        if (allSellPropertyList != null && allSellPropertyList.Count > 0)
                                        {
                                            for (int i = allSellPropertyList.Count - 1; i >= 0; i--)
                                            {
                                                if (allSellPropertyList[i].Id == convertedValueBySysSort.Propertyid)
                                                {
                                                    allSellPropertyList.RemoveAt(i);
                                                }
                                            }
                                        }
                                    }
                                    int convertedPropertyValueId = convertedValueBySysSort.Id;
                                    // The real value id is recorded as used even if a branch below
                                    // replaces convertedPropertyValueId with a custom negative id.
                                    availablePropertyValueIds.Add(convertedPropertyValueId);

                                    string convertedKey = convertedValueBySysSort.Name;

                                    Sp_property p = new Sp_property();
                                    p.Issellpro = toPropertyBySysSort.Issellpro ? 1 : 0;
                                    p.Modifytime = DateTime.Now;
                                    p.Propertyid = convertedValueBySysSort.Propertyid;
                                    p.Propertykeys = toPropertyBySysSort.Keys;
                                    p.Shopid = toShopId;
                                    p.Sysid = toSysId;
                                    p.SysProperty = toPropertyBySysSort;
                                    // Starts empty; each branch below sets the name that ends up
                                    // in the mapping entry.
                                    string newValue = string.Empty;
                                    // When the converted name differs from the source value, the
                                    // branches below decide between the standard value, a custom
                                    // value, or a child value. When they are equal, or the source
                                    // value is that standard value (pid:vid, as a Taobao package
                                    // item keeps it), the standard value is used directly.
                                    if (!string.Equals(convertedKey, sysSortProperty.Value) && !string.Equals(convertedValueBySysSort.Value, sysSortProperty.Value))
                                    {
                                        // Size property whose standard name ends with the source
                                        // text, e.g. source "XL" and standard "170/XL", keeps the
                                        // standard value.
                                        if (toPropertyBySysSort.Name.Contains("尺") && convertedValueBySysSort.Name.EndsWith(sysSortProperty.Value))
                                        {
                                            p.Name = convertedValueBySysSort.Name.Trim();
                                            p.Value = convertedValueBySysSort.Value;
                                            newValue = convertedValueBySysSort.Name;
                                        }//天猫老尺码不能修改
                                        else if (toPropertyBySysSort != null && toPropertyBySysSort.Name.Contains("身高")) //是身高 不是 老尺码
                                        {
                                            // Height on a sort listed in the custom-property
                                            // config gets a custom value instead of the standard
                                            // one.
                                            if (IsOldSizeAndNewTaobao(dicCustomProperty, sortAllName, "身高"))
                                            {
                                                // A new entry replaces the prepared one, so the
                                                // standard value is not added for this source value.
                                                p = new Sp_property();
                                                p.Issellpro = 1;      //为了匹配淘宝修改销售属性那块逻辑，转传成销售属性处理
                                                p.Propertyid = convertedValueBySysSort.Propertyid;
                                                p.Sysid = toSysId;
                                                p.Shopid = toShopId;
                                                p.Modifytime = DateTime.Now;
                                                p.Name = sysSortProperty.Value;
                                                // Custom value ids count down per target property
                                                // Keys: the first is -1001, the next -1002, so with
                                                // Keys "K" the values become "K:-1001", "K:-1002".
                                                string key = toPropertyBySysSort.Keys;
                                                if (dicPropertyIndex.ContainsKey(key))
                                                {
                                                    dicPropertyIndex[key]--;
                                                }
                                                else
                                                    dicPropertyIndex.Add(key, -1001);
                                                p.Value = key + ":" + dicPropertyIndex[key];
                                                p.Propertykeys = key;

                                                newValue = sysSortProperty.Value;
                                                // The mapping entry then carries the negative id,
                                                // e.g. "30:-1001:150cm" for source text "150cm".
                                                convertedPropertyValueId = dicPropertyIndex[key];
                                            }
                                            else
                                            {
                                                // Otherwise the standard height value is added at
                                                // once, and a child entry is prepared when the
                                                // loaded name differs from the standard name.
                                                p.Name = convertedValueBySysSort.Name.Trim();
                                                p.Value = convertedValueBySysSort.Value;
                                                transViewEntity.SpPropertyList.Add(p);  //自动转换属性值
                                                if (!oldPropertyValue.Equals(convertedValueBySysSort.Name))  //加载后又变了的属性
                                                {
                                                    p = new Sp_property();
                                                    p.Issellpro = 1;      //为了匹配淘宝修改销售属性那块逻辑，转传成销售属性处理
                                                    p.Modifytime = DateTime.Now;
                                                    p.Name = sysSortProperty.Value;
                                                    // The child property id is set only when the
                                                    // standard value has a multi-choice child; otherwise
                                                    // Propertyid keeps its default.
                                                    if (commonParent.ContainsKey(convertedValueBySysSort.Id))
                                                        p.Propertyid = commonParent[convertedValueBySysSort.Id];
                                                    p.Sysid = toSysId;
                                                    p.Shopid = toShopId;
                                                    p.Value = oldPropertyValue;
                                                    newValue = sysSortProperty.Value;
                                                }
                                            }
                                        }
                                        else if (toPropertyBySysSort != null && toPropertyBySysSort.Name.IndexOf("尺") >= 0 && !IsOldSizeAndNewTaobao(dicCustomProperty, sortAllName, toPropertyBySysSort.Name))
                                        {
                                            p.Name = convertedValueBySysSort.Name.Trim();
                                            p.Value = convertedValueBySysSort.Value;
                                            transViewEntity.SpPropertyList.Add(p);  //自动转换属性值

                                            //明细里面修改属性：订购分类>>订购尺码>>风衣美国尺码:【2 XL】,要改成:【2 XL<澳规>非标准】
                                            if (!oldPropertyValue.Equals(convertedValueBySysSort.Name))  //加载后又变了的属性
                                            {
                                                // The child entry holds the source text as its name
                                                // and the loaded name as its value, with the
                                                // property id taken from the multi-choice map when
                                                // present.
                                                p = new Sp_property();
                                                p.Issellpro = 1;      //为了匹配淘宝修改销售属性那块逻辑，转传成销售属性处理
                                                p.Modifytime = DateTime.Now;
                                                p.Name = sysSortProperty.Value;
                                                if (commonParent != null && commonParent.Count > 0)
                                                {
                                                    if (commonParent.ContainsKey(convertedValueBySysSort.Id))
                                                        p.Propertyid = commonParent[convertedValueBySysSort.Id];
                                                }
                                                p.Sysid = toSysId;
                                                p.Shopid = toShopId;
                                                p.Value = oldPropertyValue;
                                                newValue = sysSortProperty.Value;
                                            }
                                        }
                                        else
                                        {
                                            // Every other differing value becomes a custom value
                                            // named by the source text.
                                            p.Name = sysSortProperty.Value;
                                            if (toPropertyBySysSort != null && toPropertyBySysSort.Name.IndexOf("尺") >= 0)
                                            {
                                                // For size properties a purely numeric name gets the
                                                // "码" suffix: "38" and "38.5" become "38码" and
                                                // "38.5码", while "L" stays "L".
                                                Regex rg = new Regex(@"^\d+(\.\d+)?$");
                                                if (rg.Match(p.Name).Success)
                                                {
                                                    p.Name = p.Name + "码";
                                                }
                                                else
                                                {
                                                    p.Name = p.Name;
                                                }
                                            }

                                            // Same per-Keys countdown as in the height branch,
                                            // shared across both branches through
                                            // dicPropertyIndex.
                                            string key = toPropertyBySysSort.Keys;
                                            if (dicPropertyIndex.ContainsKey(key))
                                            {
                                                dicPropertyIndex[key]--;
                                            }
                                            else
                                                dicPropertyIndex.Add(key, -1001);
                                            p.Value = key + ":" + dicPropertyIndex[key];
                                            newValue = sysSortProperty.Value;
                                            convertedPropertyValueId = dicPropertyIndex[key];
                                        }
                                    }
                                    else
                                    {
                                        // Names already equal, or the source value is the standard
                                        // pid:vid itself: the standard value is used as is.
                                        p.Name = convertedValueBySysSort.Name.Trim();
                                        p.Value = convertedValueBySysSort.Value;
                                        newValue = convertedValueBySysSort.Name;
                                    }

                                    // A picture path collected from the source is attached when
                                    // one is keyed by this source value.
                                    if (dicPicUrl.ContainsKey(sysSortProperty.Value))
                                    {
                                        p.PicUrl = dicPicUrl[sysSortProperty.Value];
                                    }
                                    // Adds whichever entry the branches left in p, so a child or
                                    // custom entry replaces the prepared standard entry here.
                                    transViewEntity.SpPropertyList.Add(p);
                                    // Mapping used to rewrite combinations; its id part may be a
                                    // real value id or a negative custom id.
                                    dicSellMatch[sysSortProperty.Propertyid + ":0:" + sysSortProperty.Value] = convertedValueBySysSort.Propertyid + ":" + convertedPropertyValueId + ":" + newValue;
                                    // Must follow the line above, since it copies that entry under
                                    // the package-style key.
                                    AddTaobaoSellProMatch(dicSellMatch, sysSortProperty, fromPropertyBySysSort);
                                }
                            }
                        }
                    }
                    #endregion
                }
            }

            //如果销售属性可以转换,先添加属性，然后去除属性相同的销售属性
            Sp_sellProperty resultPro = null;
            // Strict rebuild: a combination is kept only when every one of its segments has a
            // mapping.
            foreach (Sp_sellProperty item in sellPropertyList)
            {
                string oldItem = item.Sellproinfos;
                string[] seprolist = item.Sellproinfos.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                if (seprolist != null && seprolist.Length > 0)
                {
                    bool flag = true;
                    foreach (string s in seprolist)
                    {
                        if (!dicSellMatch.ContainsKey(s))
                        {
                            flag = false;
                            break;
                        }
                        else
                        {
                            // Each segment is replaced in place, e.g. "12:0:red|13:0:L" becomes
                            // "30:501:red|31:-1001:L".
                            oldItem = oldItem.Replace(s, dicSellMatch[s]);
                        }
                    }
                    if (flag)
                    {
                        resultPro = new Sp_sellProperty();
                        resultPro.Shopid = toShopId;
                        resultPro.Sysid = toSysId;
                        // Trimming removes separators left at either end of the rewritten
                        // combination.
                        resultPro.Sellproinfos = oldItem.Trim('|');
                        resultPro.Price = item.Price;
                        resultPro.Nums = item.Nums;
                        resultPro.Code = item.Code;
                        resultPro.Remark = item.Remark;
                        resultPro.Modifytime = DateTime.Now;
                        resultPro.Saleprice = item.Saleprice;
                        resultPro.Salepricebegindate = item.Salepricebegindate;
                        resultPro.Salepriceenddate = item.Salepriceenddate;
                        resultPro.Standardproductid = item.Standardproductid;
                        resultPro.State = item.State;
                        resultPro.Productidtype = item.Productidtype;
                        result.Add(resultPro);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 淘宝商品（淘宝助理数据包导入）的库存组合按“属性ID:属性值ID:属性名:属性值名（有别名时为别名）”保存，
        /// 销售属性值保存为标准属性值（pid:vid）：这样的一段与“属性ID:0:属性值”一样转换
        /// </summary>
        private void AddTaobaoSellProMatch(Dictionary<string, string> dicSellMatch, Sp_property sourceProperty, Sys_sysProperty sourceSysProperty)
        {
            // Looks up the standard values of the source property to find the one whose Value
            // equals the source value.
            IList<Sys_sysPropertyValue> values = ToolServer.ProductData.GetPropertyValuesByPropertyId(sourceProperty.Propertyid);
            Sys_sysPropertyValue value = values == null ? null : values.FirstOrDefault(v => v.Value == sourceProperty.Value);
            // Without a matching standard value, only the "propertyId:0:value" key exists for this
            // value.
            if (value != null)
            {
                // The alias, when set, replaces the value name in the key, matching how such
                // combinations name values.
                string name = string.IsNullOrEmpty(sourceProperty.Aliasname) ? sourceProperty.Name : sourceProperty.Aliasname;
                // Copies the target of the "propertyId:0:value" key written just before this call,
                // so the caller must write that key first.
                dicSellMatch[sourceProperty.Propertyid + ":" + value.Id + ":" + sourceSysProperty.Name + ":" + name] = dicSellMatch[sourceProperty.Propertyid + ":0:" + sourceProperty.Value];
            }
        }

        /// <summary>
        /// Converts the ordinary properties through the base class; the out dictionaries it fills
        /// are discarded here.
        /// </summary>
        private IList<Sp_property> TransProductProperty(int fromProductId, int toSysId, int toShopId, int toSortId, string itemName)
        {
            // The source property list comes from the base helper, not straight from the DAO as in
            // the sell-property converters.
            IList<Sp_property> propertyList = GetItemSpPropertyList(fromProductId);

            Dictionary<string, string> oldExistAutoMatchPropertyValues = new Dictionary<string, string>();
            Dictionary<string, string> oldExistAutoMatchPropertys = new Dictionary<string, string>();
            Dictionary<string, string> newExistAutoMatchPropertys = new Dictionary<string, string>();
            Dictionary<string, Sys_sysProperty> propertyBySysSorts = new Dictionary<string, Sys_sysProperty>();
            // The list returned here becomes SpPropertyList; both sell-property converters later
            // remove its sell entries and append their own.
            return base.BaseTransProductProperty(propertyList, fromProductId, toSysId, toShopId, toSortId, itemName, out oldExistAutoMatchPropertyValues, out oldExistAutoMatchPropertys, out newExistAutoMatchPropertys, out propertyBySysSorts);
        }

        #endregion

        #region "转分类"
        /// <summary>
        /// Copies the target system sort's id, name and path into a new row for the target shop; an
        /// unknown sort id yields null.
        /// </summary>
        private Sp_sysSort TransProductSort(int toSortId, int toShopId)
        {
            Sys_sysSort sysSort = ToolServer.ProductData.GetSortById(toSortId);
            if (sysSort == null) return null;
            Sp_sysSort newSort = new Sp_sysSort();
            //新属性
            newSort.Shopid = toShopId;
            newSort.Sysid = sysSort.Sysid;
            newSort.Syssortid = toSortId;
            newSort.Syssortname = sysSort.Name;
            newSort.Syssortpath = sysSort.Path;
            newSort.Modifytime = DateTime.Now;
            return newSort;
        }

        /// <summary>
        /// Maps each source shop category to its matched target category and writes the joined ids
        /// and names onto spItem.
        /// </summary>
        private IList<Sp_shopSort> TransProductShopCategory(int fromItemId, int fromShopId, int toShopId, Sp_item spItem, Dictionary<int, int> dicAutoMatchIds, Dictionary<int, string> dicTargetIdAndName)
        {
            IList<Sp_shopSort> shopSortList = _transDetailDao.GetItemShopSorts(fromItemId);
            // Any empty or null input returns null and leaves the item's category fields as they
            // were.
            if (shopSortList == null || shopSortList.Count <= 0 || dicAutoMatchIds == null ||
                dicAutoMatchIds.Count <= 0 || dicTargetIdAndName == null || dicTargetIdAndName.Count <= 0)
            {
                return null;
            }
            IList<Sp_shopSort> result = new List<Sp_shopSort>();
            Sp_shopSort newSort = null;

            StringBuilder ids = new StringBuilder();
            StringBuilder names = new StringBuilder();
            int targetId = 0;
            string targetName = string.Empty;
            foreach (Sp_shopSort sort in shopSortList)
            {
                // A match value of -1 marks a source category with no target, so it is skipped.
                if (dicAutoMatchIds.ContainsKey(sort.Shopsortid) && dicAutoMatchIds[sort.Shopsortid] != -1)
                {
                    newSort = new Sp_shopSort();
                    targetId = dicAutoMatchIds[sort.Shopsortid];
                    // The matched id is looked up in the target name dictionary, so it must be one
                    // of that dictionary's keys.
                    targetName = dicTargetIdAndName[targetId];
                    newSort.Shopid = toShopId;
                    newSort.Shopsort = targetName;
                    newSort.Shopsortid = targetId;
                    result.Add(newSort);
                    ids.Append("," + targetId);
                    names.Append("," + targetName);
                }
            }
            // Ids are wrapped in commas on both sides: targets 5 and 8 give ",5,8,", while names
            // become "A,B" after trimming.
            if (!string.IsNullOrEmpty(ids.ToString())) ids.Append(",");
            spItem.Shopsortids = ids.ToString();
            spItem.Shopsortnames = names.ToString().Trim(new char[] { ',' });
            return result;
        }
        /// <summary>
        ///  取类目自动对应的结果  目标类目对应 源类目  起始类目信息
        /// </summary>
        /// <param name="fromShopId"></param>
        /// <param name="toShopId"></param>
        /// <param name="dicAutoMatchIds"></param>
        /// <param name="dicTargetIdAndName"></param>
        private void GetAutoMatchDic(int fromShopId, int toShopId, out Dictionary<int, int> dicAutoMatchIds, out Dictionary<int, string> dicTargetIdAndName)
        {
            // Both outputs start empty, so a call with a missing shop id still returns usable
            // empty dictionaries.
            dicAutoMatchIds = new Dictionary<int, int>();
            dicTargetIdAndName = new Dictionary<int, string>();

            // 没有店铺目标也不用自动匹配 因为没有明确目标
            if (fromShopId <= 0 || toShopId <= 0)
                return;

            // Category lists of the source shop and of the target shop.
            IList<Sys_shopSort> shopSortList = ToolServer.ShopData.GetShopSortsByShopId(fromShopId);
            IList<Sys_shopSort> shopTbSortList = ToolServer.ShopData.GetShopSortsByShopId(toShopId);
            Dictionary<int, string> dicProductIdAndName = new Dictionary<int, string>();
            //key ID  Name
            foreach (Sys_shopSort sort in shopSortList)
            {
                // A later category with the same id overwrites the earlier name.
                dicProductIdAndName[sort.Id] = sort.Sortname;
            }

            //key ID  Name
            foreach (Sys_shopSort sort in shopTbSortList)
            {
                dicTargetIdAndName[sort.Id] = sort.Sortname;
            }
            #region "开始根据类目名称匹配"
            bool isMatch = false;
            // Each source category is matched in two passes: exact name first, then containment;
            // the first target in enumeration order wins.
            foreach (var kvSource in dicProductIdAndName)
            {
                isMatch = false;
                foreach (var kvTarget in dicTargetIdAndName)
                {
                    //完全相同
                    isMatch = IsSame(kvSource.Value, kvTarget.Value);
                    if (isMatch)
                    {
                        // Adding cannot clash because each source id is visited once.
                        dicAutoMatchIds.Add(kvSource.Key, kvTarget.Key);   //匹配上就跳出
                        break;
                    }
                }
                //没有匹配上的情况下查找是否包含当前类目
                if (!isMatch)
                {
                    foreach (var kvTarget in dicTargetIdAndName)
                    {
                        isMatch = IsMatch(kvSource.Value, kvTarget.Value);
                        if (isMatch)
                        {
                            dicAutoMatchIds.Add(kvSource.Key, kvTarget.Key);   //匹配上就跳出
                            break;
                        }
                    }
                    // Unmatched source categories get -1, which TransProductShopCategory skips.
                    if (!isMatch)
                        dicAutoMatchIds.Add(kvSource.Key, -1);
                }
            }
            #endregion
        }

        /// <summary>
        /// Trimmed, case-insensitive equality, e.g. " Shirts" matches "shirts"; empty or null never
        /// matches.
        /// </summary>
        private bool IsSame(string sourceName, string targetName)
        {
            if (string.IsNullOrEmpty(sourceName) || string.IsNullOrEmpty(targetName))
            {
                return false;
            }
            if (sourceName.Trim().ToLower() == targetName.Trim().ToLower())
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Containment in either direction ignoring case, e.g. "Men Shirts" matches "shirts"; empty
        /// or null never matches.
        /// </summary>
        private bool IsMatch(string sourceName, string targetName)
        {
            if (string.IsNullOrEmpty(sourceName) || string.IsNullOrEmpty(targetName))
            {
                return false;
            }
            if (sourceName.IndexOf(targetName, StringComparison.OrdinalIgnoreCase) >= 0 || targetName.IndexOf(sourceName, StringComparison.OrdinalIgnoreCase) >= 0)
            {
                return true;
            }

            return false;
        }
        #endregion

        #region "转内容"
        /// <summary>
        /// Builds a new content row from the source text, with upload error fields cleared and the
        /// date set to now.
        /// </summary>
        private Sp_itemContent CopyProductContentInfo(int fromProductId)
        {
            Sp_itemContent newItemContent = _transDetailDao.GetItemContent(fromProductId);
            string content = newItemContent == null ? string.Empty : newItemContent.Content;
            return new Sp_itemContent() 
            { 
                Content = TransContent.TransContentFunction(content), 
                Uploadfailmsg = string.Empty, 
                Faultreason = string.Empty,
                Modifydate = DateTime.Now 
            };
        }
        #endregion

        #region "转图片"
        /// <summary>
        /// Copies only local picture paths, renumbering Picindex 0, 1, 2 in list order; no pictures
        /// returns null.
        /// </summary>
        private IList<Sp_pictures> CopyProductPictures(int fromProductId, int toShopId)
        {
            IList<Sp_pictures> result = new List<Sp_pictures>();

            IList<Sp_pictures> pictures = _transDetailDao.GetItemPictures(fromProductId);

            if (pictures == null || pictures.Count <= 0)
            {
                return null;
            }
            Sp_pictures newPictures = null;
            Sp_pictures oldPictures = null;
            for (int i = 0; i < pictures.Count; i++)
            {
                oldPictures = pictures[i];
                newPictures = new Sp_pictures();
                newPictures.Shopid = toShopId;
                newPictures.Localpath = oldPictures.Localpath;
                newPictures.Picindex = i;
                result.Add(newPictures);
            }
            return result;
        }
        #endregion

        #region "转商品基本信息"
        /// <summary>
        /// Builds the target item from the source item, copying most fields but forcing platform,
        /// shipping template and state values.
        /// </summary>
        private Sp_item CopyProductBasicInfo(Sp_item product, int toShopId)
        {
            Sp_item newProduct = new Sp_item();
            newProduct.Shopid = toShopId;
            newProduct.Name = product.Name;
            // The target system id is fixed at 1 here, while the record's Targetsysid is used for
            // properties.
            newProduct.Sysid = 1;
            newProduct.Neworold = product.Neworold;
            // Location is copied only when all four province and city fields are filled.
            if (!string.IsNullOrEmpty(product.Provincename) && !string.IsNullOrEmpty(product.Cityname) && !string.IsNullOrEmpty(product.Province) && !string.IsNullOrEmpty(product.City))
            {
                newProduct.Province = product.Province;
                newProduct.Provincename = product.Provincename;
                newProduct.City = product.City;
                newProduct.Cityname = product.Cityname;
            }
            else
            {
                // Otherwise the configured default location is used, but only when the check flag
                // is "1" and both names are set.
                string isCheck = ToolServer.ConfigData.GetUserConfig("AppConfig", "DefaultExprotMethods", "ischeckProCiyt", "");
                if (isCheck == "1")
                {
                    string Province = ToolServer.ConfigData.GetUserConfig("AppConfig", "DefaultExprotMethods1", "Province", "");
                    string ProvinceName = ToolServer.ConfigData.GetUserConfig("AppConfig", "DefaultExprotMethods1", "ProvinceName", "");
                    string City = ToolServer.ConfigData.GetUserConfig("AppConfig", "DefaultExprotMethods1", "City", "");
                    string CityName = ToolServer.ConfigData.GetUserConfig("AppConfig", "DefaultExprotMethods1", "CityName", "");
                    if (!string.IsNullOrEmpty(ProvinceName) && !string.IsNullOrEmpty(CityName))
                    {
                        newProduct.Province = Province;
                        newProduct.Provincename = ProvinceName;
                        newProduct.City = City;
                        newProduct.Cityname = CityName;
                    }
                }
            }
            newProduct.Photo = product.Photo;
            newProduct.Selltype = product.Selltype;
            newProduct.Selltypename = product.Selltypename;
            newProduct.Price = product.Price;
            newProduct.Pricerise = product.Pricerise;
            newProduct.Nums = product.Nums;
            newProduct.Limitnums = product.Limitnums;
            newProduct.Validdate = product.Validdate;
            // Shipping is forced to the template mode; the source shipping fees are still copied
            // below.
            newProduct.Shipway = 1 + "";
            newProduct.Shipwayname = "运费模板";
            newProduct.Useshiptpl = "true";
            newProduct.Shipslow = product.Shipslow;
            newProduct.Shipfast = product.Shipfast;
            newProduct.Shipems = product.Shipems;

            // Called after Sysid and the shipping fields are set, since it receives the new item
            // and its system id.
            _transDetailDao.AddShipWay(newProduct, newProduct.Sysid);

            newProduct.Onsell = product.Onsell;
            newProduct.Onselldate = product.Onselldate;
            newProduct.Onsellhour = product.Onsellhour;
            newProduct.Onsellmin = product.Onsellmin;
            newProduct.Paytype = product.Paytype;
            newProduct.Isrmd = product.Isrmd;

            newProduct.Isreturn = product.Isreturn;

            newProduct.Isticket = product.Isticket;
            newProduct.Ticketname = product.Ticketname;
            newProduct.Isrepair = product.Isrepair;
            newProduct.Repairname = product.Repairname;

            newProduct.Code = product.Code;
            // A fresh item is written with Del 0, template id 0, Photomodified 1 and State 2,
            // whatever the source held.
            newProduct.Del = 0;
            newProduct.Sszgusername = product.Sszgusername;
            newProduct.Shiptplid = 0;
            newProduct.Discount = product.Discount;
            newProduct.Isautopub = product.Isautopub;
            newProduct.Photomodified = 1;

            newProduct.State = 2;
            newProduct.Detailurl = product.Detailurl;
            newProduct.Showurl = product.Showurl;
            newProduct.Kcitemid = product.Kcitemid;
            newProduct.Kcitemname = product.Kcitemname;
            newProduct.Crtdate = DateTime.Now;
            newProduct.Modifydate = DateTime.Now;
            newProduct.Weight = product.Weight;
            newProduct.Substock = product.Substock;
            newProduct.Size = product.Size;

            newProduct.Aftersaleid = product.Aftersaleid;
            return newProduct;
        }
        #endregion

        #region 食品安全
        /// <summary>
        /// 转换食品安全信息
        /// </summary>
        /// <param name="itemId"></param>
        private Sp_foodSecurity CopyProductFoodSecurity(int itemId)
        {
            // No food-safety row on the source gives null; otherwise the fields are copied into a
            // new object.
            Sp_foodSecurity fromSecurity = _transDetailDao.GetSpFoodSecurity(itemId);
            if (fromSecurity == null) return null;

            Sp_foodSecurity toSecurity = new Sp_foodSecurity()
            {
                Contact = fromSecurity.Contact,
                Designcode = fromSecurity.Designcode,
                Factory = fromSecurity.Factory,
                Factorysite = fromSecurity.Factorysite,
                Foodadditive = fromSecurity.Foodadditive,
                Mix = fromSecurity.Mix,
                Period = fromSecurity.Period,
                Planstorage = fromSecurity.Planstorage,
                Prdlicenseno = fromSecurity.Prdlicenseno,
                Productdateend = fromSecurity.Productdateend,
                Productdatestart = fromSecurity.Productdatestart,
                Stockdateend = fromSecurity.Stockdateend,
                Stockdatestart = fromSecurity.Stockdatestart,
                Supplier = fromSecurity.Supplier
            };
            return toSecurity;
        }
        #endregion

        #region 天猫当前版本切分到天猫都不支持新身高属性

        /// <summary>
        /// 获取天猫自定义的销售属性
        /// </summary>
        /// <returns></returns>
        private Dictionary<string, string> GetDicCustomProperty()
        {
            // Parses the two config entries joined together: '|' separates pairs and ',' splits
            // each pair into sort name and property names.
            Dictionary<string, string> dic = new Dictionary<string, string>();
            string customListNew = ToolServer.ConfigData.GetSysConfig("AppConfig", "Taobao",
                         "CustomSellProperty", "");
            string customListNew1 = ToolServer.ConfigData.GetSysConfig("AppConfig", "Taobao",
                         "CustomSellProperty2", "");
            string customList = customListNew + customListNew1;
            if (!string.IsNullOrEmpty(customList))
            {
                // Dropping the trailing '|' keeps the split from producing a final empty entry.
                customList = customList.TrimEnd('|');
                string[] strKvs = customList.Split('|');
                if (strKvs != null && strKvs.Length > 0)
                {
                    foreach (string kvStr in strKvs)
                    {
                        if (!string.IsNullOrEmpty(kvStr))
                        {
                            string[] strKv = kvStr.Split(',');
                            // Entries without exactly one comma are ignored, e.g. "A>>B>>C,身高"
                            // becomes key "A>>B>>C" with value "身高".
                            if (strKv != null && strKv.Length == 2)
                            {
                                dic[strKv[0]] = strKv[1];
                            }
                        }

                    }
                }
            }
            return dic;
        }

        /// <summary>
        /// 判断是否是老天猫尺码
        /// </summary>
        /// <returns></returns>
        private bool IsOldSizeAndNewTaobao(Dictionary<string, string> dicCustomProperty, string sortAllName, string propertyName)
        {
            // True only when the sort's full name is configured and its entry contains the
            // property name, e.g. "身高" inside "身高,尺码".
            bool flag = false;
            if (dicCustomProperty != null && dicCustomProperty.Count > 0 && !string.IsNullOrEmpty(sortAllName)
                && !string.IsNullOrEmpty(propertyName) && dicCustomProperty.ContainsKey(sortAllName) && dicCustomProperty[sortAllName].Contains(propertyName))
            {
                flag = true;
            }
            return flag;
        }
        #endregion
    }
}
