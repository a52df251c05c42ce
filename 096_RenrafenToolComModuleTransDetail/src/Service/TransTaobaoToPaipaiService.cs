/*
 * Converts one product from the ShopTypes.Taobao system into a new ShopTypes.PaiPai product.
 * TransDetail reads the first transfer record and builds a view entity from the source item's
 * basic fields, pictures, HTML content, shop categories, system category and properties. It passes
 * that entity to the DAO for insertion, then stores an integrity check result on the record. Sell
 * properties (the variant combinations) take the longest path: when the source category is flagged
 * for them, TransSellProperty inserts the item early to get its id, maps each source sell value to
 * an unused target value, creates custom property rows and rewrites every source combination
 * string into target form. After insertion, CheckSellProperty appends a default "如图" value for
 * each required target sell property the combinations lack. Shop categories are paired by name in
 * GetAutoMatchDic, exact match first, then substring, and most lookups go through ToolServer's
 * data services and the injected ICommonTransDetailDao.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.Commom;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.ItemCheck.IService;
using Renrafen.Tool.ComModule.TransDetail.IDao;
using Renrafen.Tool.ComModule.TransDetail.IService;
using Renrafen.Tool.ComModule.TransDetail.ViewEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.ComModule.TransDetail.Service
{
    /// <summary>
    /// 发转件服务类
    /// </summary>
    internal class TransTaobaoToPaipaiService : TransBaseService, ICommonTransDetailService
    {
        #region 字段
        /// <summary>
        /// 转件Dao
        /// </summary>
        private ICommonTransDetailDao _transDetailDao;

        /// <summary>
        /// 检测服务
        /// </summary>
        private IItemCheckService _itemCheckService;

        /// <summary>
        /// 检测服务
        /// </summary>
        public IItemCheckService ItemCheckService
        {
            // When no service has been assigned, a PaiPai item-check service is looked up by name
            // and given this tool's ToolCode. The result is returned without being stored in
            // _itemCheckService, so every such read performs a fresh lookup; an assigned service
            // is returned as is.
            get
            {
                if (_itemCheckService == null)
                {
                    IItemCheckService currentService = ObjectGetter.GetServiceByName<IItemCheckService>(
                        ShopTypes.PaiPai.ToString());
                    currentService.ToolCode = ToolCode;
                    return currentService;
                }
                return _itemCheckService;
            }

            set
            {
                // Assigning a service skips the lookup and keeps that instance's own ToolCode;
                // assigning null brings back the lookup on each read.
                _itemCheckService = value;
            }
        }

        /// <summary>
        /// 不使用的颜色
        /// </summary>
        private string[] _notUseColor = new string[] { "瓷白色", "粉红", "肤色", "黑白", "混合多色", "酒红", "桔色", "卡其", "裸色", "米色", "小麦色", "自然色", "撞色", "棕色", "其他", "粉色" };

        #endregion

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="transDetailDao">转件Dao</param>
        public TransTaobaoToPaipaiService(ICommonTransDetailDao transDetailDao)
            : base(transDetailDao)
        {
            // The same DAO instance is passed to the base constructor, kept in _transDetailDao for
            // the calls in this class and registered through RegisterDao.
            _transDetailDao = transDetailDao;

            RegisterDao(_transDetailDao);
        }

        /// <summary>
        /// 一条转件记录转件
        /// </summary>
        /// <returns>转件结果</returns>
        public void TransDetail(TransDetailInfo transDetailInfo)
        {
            // Only the first entry of TransferRecordList is processed and any further entries are
            // ignored. With Targetitemid 0 a new target item is built and inserted; otherwise the
            // existing target item id is used only for the integrity check. Exceptions are logged
            // and swallowed, so on failure the record is not saved and the caller sees no error.
            Sp_transferRecord transForeRecord = null;

            try
            {
                // A null info object, a null list or an empty list ends the call without touching
                // the database.
                if (transDetailInfo == null 
                    || transDetailInfo.TransferRecordList == null 
                    || transDetailInfo.TransferRecordList.Count <= 0)
                {
                    return;
                }

                transForeRecord = transDetailInfo.TransferRecordList[0];

                int productId = 0;
                if (transForeRecord == null)
                {
                    return;
                }

                string err = string.Empty;
                Dictionary<int, int> dicAutoMatchIds = transDetailInfo.DicAutoMatchIds;
                Dictionary<int, string> dicTargetIdAndName = transDetailInfo.DicTargetIdAndName;

                TransDetailProViewEntity transViewEntity = new TransDetailProViewEntity();

                // Targetitemid 0 means no target item exists yet. A record that also has
                // Targetsortid 0 is skipped entirely, because the target category drives both
                // property and sell property conversion.
                if (transForeRecord.Targetitemid == 0)
                {
                    if (transForeRecord.Targetsortid == 0)
                    {
                        return;
                    }

                    int fromProductId = transForeRecord.Sourceitemid;
                    // UseOnlinekeyToCode is read from user config with default "true" and passed
                    // to GetItem together with 1. A null item ends the call without updating the
                    // record.
                    bool isUseOnlineKeyCode = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "DefaultConfig", "UseOnlinekeyToCode", "true"));
                    Sp_item fromItem = _transDetailDao.GetItem(fromProductId, isUseOnlineKeyCode, 1);

                    if (fromItem == null)
                    {
                        return;
                    }

                    // Despite its name this holds the record's Targetsysid. It is passed on as the
                    // system id stamped on converted properties and sell properties.
                    int fromSysId = transForeRecord.Targetsysid;//转到的系统ID
                    int fromShopId = fromItem.Shopid;
                    int toShopId = transForeRecord.Targetshopid;
                    // The source item's system category is read only to decide, further down,
                    // whether the new sell property path applies.
                    Sp_sysSort fromSortInfo = _transDetailDao.GetItemSysSort(fromProductId);
                    int toSortId = transForeRecord.Targetsortid;

                    //转化宝贝基本信息
                    transViewEntity.SpItem = TransProductBasicInfo(fromItem, toShopId);

                    //转化宝贝图片信息
                    transViewEntity.SpPicturesList = TransProductPictures(fromProductId, toShopId);

                    // Basic info must be built before the shop category step, because
                    // TransProductShopCategory writes Shopsortids and Shopsortnames back into
                    // transViewEntity.SpItem.
                    transViewEntity.SpItemContent = TransProductContentInfo(fromProductId);

                    // Category mappings supplied in TransDetailInfo are reused. If either one is
                    // missing, both are rebuilt from the two shops' category names, so a supplied
                    // half is never mixed with a rebuilt half.
                    if (dicAutoMatchIds == null || dicTargetIdAndName == null)
                    {
                        GetAutoMatchDic(fromShopId, toShopId, out dicAutoMatchIds, out dicTargetIdAndName);
                    }

                    //转宝贝自定义分类
                    transViewEntity.SpShopSortList = TransProductShopCategory(fromProductId, fromShopId, toShopId, transViewEntity.SpItem, dicAutoMatchIds, dicTargetIdAndName);
                    //系统分类

                    transViewEntity.SpSysSort = TransProductSort(toSortId, toShopId);
                    Dictionary<string, string> dicSourceProNameAndDesProName;
                    Dictionary<string, string> dicDesProNameAndPic;
                    // Returns the converted property rows and fills two name maps. Those maps are
                    // passed unchanged to whichever DAO insert runs below, and the source item
                    // name is forwarded to the base conversion.
                    transViewEntity.SpPropertyList = TransProductProperty(fromProductId, fromSysId, toShopId, toSortId, out dicSourceProNameAndDesProName, out dicDesProNameAndPic, fromItem.Name);

                    // The older path leaves SpSellPropertyList null; only the new path fills it.
                    transViewEntity.SpSellPropertyList = null;
                    // A source item without a system category resolves to sort id 0. If no sort is
                    // found, isNewSellPro stays false and the older insert path is taken.
                    Sys_sysSort sysInfo = ToolServer.ProductData.GetSortById(fromSortInfo == null ? 0 : fromSortInfo.Syssortid);
                    bool isNewSellPro = false;
                    if (sysInfo != null)
                    {
                        isNewSellPro = sysInfo.IsNewSellPro;
                    }
                    if (isNewSellPro)
                    {
                        // TransSellProperty must run after TransProductProperty. It removes sell
                        // entries from SpPropertyList and appends its own, and it inserts SpItem
                        // itself, so InsertTransDetailNewSell receives an item that already
                        // carries an Id.
                        transViewEntity.SpSellPropertyList = TransSellProperty(fromProductId, fromSysId, toShopId, toSortId, transViewEntity);
                        productId = _transDetailDao.InsertTransDetailNewSell(transViewEntity, Sp_transferRecord.TransDetailTypeEnum.New, fromProductId, dicSourceProNameAndDesProName, dicDesProNameAndPic);
                    }
                    else
                    {
                        productId = _transDetailDao.InsertTransDetail(transViewEntity, Sp_transferRecord.TransDetailTypeEnum.New, fromProductId, dicSourceProNameAndDesProName, dicDesProNameAndPic);
                    }

                    // Writing the new id back means a later call with the same record takes the
                    // else branch and does not create a second item.
                    transForeRecord.Targetitemid = productId;

                    // Both follow-up steps act on the stored target item and so depend on the id
                    // returned by the insert.
                    _transDetailDao.OldTransNewStock(toSortId, productId, toShopId);

                    // Adds default "如图" entries for required target sell properties that none of
                    // the inserted combinations cover.
                    CheckSellProperty(toSortId, productId, toShopId);
                }
                else
                {
                    productId = transForeRecord.Targetitemid;
                }

                // The check runs only while Integrity is 0; a record already marked complete gets
                // an empty message. The trimmed message becomes Modifyinfo, and Integrity becomes
                // 1 for an empty message or 0 for any text, so a failing item is checked again
                // next time.
                err = transForeRecord.Integrity == 0 ? ItemCheckService.CheckItem(productId) : string.Empty;
                err = err.Trim();
                transForeRecord.Modifyinfo = err;
                transForeRecord.Integrity = string.IsNullOrEmpty(err) ? 1 : 0;

                // The record is saved in both branches and carries the new Targetitemid when one
                // was created.
                _transDetailDao.UpdateTransforeRecord(transForeRecord);
            }
            catch (Exception ex)
            {
                // Any failure above, including one inside an insert, ends here; the record is not
                // updated.
                Log.WriteLog(ex);
            }
        }

        /// <summary>
        /// 替换特殊的标点符号，只允许一部分特殊符号
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        private string ReplaceSpecialCharForPaipai(string str)
        {
            // Null or empty input is returned unchanged.
            if (string.IsNullOrEmpty(str))
            {
                return str;
            }

            // '|' and '=' are outside the allowed set below. Turning them into '/' leaves a
            // separator where they stood instead of joining the neighbours, e.g. "S=M" becomes
            // "S/M" rather than "SM".
            Regex regex = new Regex(@"[|=]", RegexOptions.IgnoreCase);
            str = regex.Replace(str, "/");
            // Allowed characters are CJK ideographs U+4E00–U+9FA5, word characters, * ( ) space,
            // full-width parentheses, . / \ - % @ +, the full-width comma and ×. Because the
            // quantifier is *, Matches returns each run of allowed characters plus an empty match
            // at every disallowed character.
            string p = @"[\u4e00-\u9fa5\w\*\(\) （）\.\/\\\-%\@\+\，\×]*";
            regex = new Regex(p, RegexOptions.IgnoreCase);
            MatchCollection matchCollection = regex.Matches(str);
            string title = string.Empty;

            // Runs are concatenated, so disallowed characters are simply dropped. Empty matches
            // and runs made only of spaces are skipped, e.g. "A#B C" yields runs "A" and "B C" and
            // gives "AB C".
            for (int i = 0; i < matchCollection.Count; i++)
            {
                if (matchCollection[i].Success && matchCollection[i].Value != null && matchCollection[i].Value.Trim().Length > 0)
                {
                    title += matchCollection[i].Value;
                }
            }

            // The limit is 40 bytes in Encoding.Default, so on a double-byte code page each CJK
            // character counts as two. Spaces are removed first, and the text is cut at byte 40
            // only if it is still too long.
            if (Encoding.Default.GetByteCount(title) > 40)
            {
                title = title.Replace(" ", string.Empty);
                if (Encoding.Default.GetByteCount(title) > 40)
                {
                    byte[] bytes = Encoding.Default.GetBytes(title.ToCharArray());
                    // A cut at a byte boundary can split a multibyte character, which decodes as
                    // '?'. TrimEnd drops those trailing marks, so the result may be a byte or so
                    // shorter than 40.
                    title = Encoding.Default.GetString(bytes, 0, 40).TrimEnd('?');
                }
            }

            return title;
        }

        /// <summary>
        /// 转销售属性
        /// </summary>
        /// <param name="fromProductId">源宝贝ID</param>
        /// <param name="toSysId">转到系统ID</param>
        /// <param name="toShopId">转到店铺ID</param>
        /// <param name="toSortId">转到类目ID</param>
        /// <returns></returns>
        private IList<Sp_sellProperty> TransSellProperty(int fromProductId, int toSysId, int toShopId, int toSortId, TransDetailProViewEntity transViewEntity)
        {
            // A copy of the excluded target value names. A target value whose Name is in this list
            // is never chosen during value matching below.
            List<string> notUseColor = new List<string>(this._notUseColor);
            IList<Sp_sellProperty> listSpSellPro = new List<Sp_sellProperty>();

            //原始销售属性
            IList<Sp_sellProperty> listOriginSellPro = _transDetailDao.GetItemSellProperties(fromProductId);
            // The source item's property rows. This list is pruned in place below until it holds
            // only the sell rows that will be converted.
            IList<Sp_property> listOriginPro = _transDetailDao.GetItemProperties(fromProductId);

            //得到目标类目的销售和属性
            IList<Sys_sysProperty> listToSellProperty = ToolServer.ProductData.GetSellPropertyBySortId(toSortId);
            // listToSellProperty also shrinks as target sell properties get used, so the
            // name-based fallback further down cannot pick the same target property twice.
            IList<Sys_sysProperty> listToPropertys = ToolServer.ProductData.GetPropertyBySortId(toSortId);

            //插入基本信息
            transViewEntity.SpItem = _transDetailDao.InsertItem(transViewEntity.SpItem);
            // The item is inserted first so its Id can be stamped on the custom property rows.
            // This happens before the empty check below, so SpItem is replaced by the stored
            // entity even when the method returns null.
            int itemId = transViewEntity.SpItem.Id;

            // Both maps share one key per converted source value:
            // "sourcePropertyId:valuePart:sourcePropertyName:lastName", built to match the keys
            // read from the source combination strings at the end. This map yields
            // "customPropertyId:customValueId:customPropertyName:display", which becomes the
            // target Sellproinfos.
            Dictionary<string, string> dicSourceAndTargetSellProInfos = new Dictionary<string, string>();
            // Maps the same keys to the target property's "Keys:Value", with "?valueName(alias)"
            // appended when those two names differ; this becomes Saleattr.
            Dictionary<string, string> dicTargetAndSourceSellProInfos = new Dictionary<string, string>();

            // Without source combinations or source properties there are no sell properties to
            // build, so null is returned.
            if (listOriginSellPro == null || listOriginSellPro.Count <= 0 || listOriginPro == null || listOriginPro.Count <= 0)
            {
                return null;
            }

            //源宝贝類目销售属性字典
            Dictionary<string, string> dicSoureProNameOfSellPro = new Dictionary<string, string>();//淘宝销售属性字典

            //目的类目父子属性实体
            Dictionary<int, int> dicFatherIdAndColor = new Dictionary<int, int>();
            Dictionary<int, int> dicFatherIdAndFitCode = new Dictionary<int, int>();
            // Target properties that hang under a parent value are indexed by Parentprovalueid,
            // split by Valuetype 2 and 3. A later entry for the same parent replaces an earlier
            // one.
            foreach (Sys_sysProperty sysPro in listToPropertys)
            {
                if (sysPro.Parentprovalueid != 0)
                {
                    if (sysPro.Valuetype == 2)
                    {
                        dicFatherIdAndColor[sysPro.Parentprovalueid] = sysPro.Id;
                    }

                    if (sysPro.Valuetype == 3)
                    {

                        dicFatherIdAndFitCode[sysPro.Parentprovalueid] = sysPro.Id;
                    }
                }
            }

            //获取一个唯一id
            int k = 0;
            // Source-category properties of Valuetype 2, keyed by their Id and holding
            // Parentpropertyvalue. They identify child rows whose names are folded into the parent
            // value's alias below.
            Dictionary<int, string> dicSourceProductPropertySortIds = new Dictionary<int, string>();//源类目父子属性实体
            Sp_sysSort originSort = _transDetailDao.GetItemSysSort(fromProductId);
            if (originSort != null)
            {
                // k ends up as the source item's system sort id, or 0 when the item has none.
                k = originSort.Syssortid;
            }

            IList<Sys_sysProperty> sourceProductProperties = ToolServer.ProductData.GetPropertyBySortId(k);
            if (sourceProductProperties != null)
            {
                foreach (Sys_sysProperty sysPro in sourceProductProperties)
                {
                    if (sysPro.Valuetype == 2)
                    {
                        dicSourceProductPropertySortIds[sysPro.Id] = sysPro.Parentpropertyvalue;
                    }
                }
            }

            Dictionary<string, string> dicSoureProsWithSameNames = new Dictionary<string, string>();

            // The loop runs backwards so Remove does not shift entries still to be visited. Every
            // row, kept or removed, still feeds the picture map and the child-name map. Non-sell
            // rows are dropped, and sell rows get their Name cleaned so it agrees with the cleaned
            // combination segments used as keys later.
            for (int i = listOriginPro.Count - 1; i >= 0; i--)
            {
                Sp_property sourceSpPro = listOriginPro[i];
                if (sourceSpPro.Issellpro == 0)
                {
                    listOriginPro.Remove(sourceSpPro);
                }
                if (sourceSpPro.Issellpro == 1 && !string.IsNullOrEmpty(sourceSpPro.Name))
                {
                    sourceSpPro.Name = ReplaceSpecialCharForPaipai(sourceSpPro.Name);
                }
                // A row whose Propertyid is one of those child properties is taken out of
                // conversion. Its Name, or its Value when Name is empty, is stored under the
                // parent value it hangs from; a second child under the same parent overwrites the
                // first.
                if (dicSourceProductPropertySortIds.ContainsKey(sourceSpPro.Propertyid))
                {
                    listOriginPro.Remove(sourceSpPro);
                    dicSoureProsWithSameNames[dicSourceProductPropertySortIds[sourceSpPro.Propertyid]] = string.IsNullOrEmpty(sourceSpPro.Name) ? sourceSpPro.Value : sourceSpPro.Name;
                }

                // Pictures are keyed by source Value so that the custom value created for that
                // value can carry the file.
                if (!string.IsNullOrEmpty(sourceSpPro.PicUrl))
                {
                    dicSoureProNameOfSellPro[sourceSpPro.Value] = sourceSpPro.PicUrl;
                }
            }

            // Each remaining row whose Value is a collected parent value takes the child's name as
            // Aliasname. For example, a child row named "浅蓝" under parent value V sets Aliasname
            // "浅蓝" on the kept row whose Value is V.
            for (int i = listOriginPro.Count - 1; i >= 0; i--)
            {
                Sp_property spPro = listOriginPro[i];
                if (dicSoureProsWithSameNames.ContainsKey(spPro.Value))
                {
                    spPro.Aliasname = dicSoureProsWithSameNames[spPro.Value];
                }
            }

            // Sell entries produced by TransProductProperty are removed from the view entity, so
            // only the entries appended by this method stand for sell properties.
            if (transViewEntity.SpPropertyList != null && transViewEntity.SpPropertyList.Count > 0)
            {
                for (int i = transViewEntity.SpPropertyList.Count - 1; i >= 0; i--)
                {
                    Sp_property spPro = transViewEntity.SpPropertyList[i];
                    if (spPro.Issellpro != 0)
                    {
                        transViewEntity.SpPropertyList.Remove(spPro);
                    }
                }
            }

            IList<string> sourceSubPropertyValueName = null;

            //获取每个属性下的子属性
            Dictionary<int, IList<string>> dicOriginSubPropertyValueNames = new Dictionary<int, IList<string>>();
            // Names of the kept sell rows are grouped by Propertyid. Each group is passed to
            // ConvertPropertyToOtherSort together with the property id.
            foreach (Sp_property sourceSpPro in listOriginPro)
            {
                if (sourceSpPro.Propertyid > 0 && !string.IsNullOrEmpty(sourceSpPro.Name))
                {
                    if (!dicOriginSubPropertyValueNames.ContainsKey(sourceSpPro.Propertyid))
                    {
                        sourceSubPropertyValueName = new List<string>();
                        dicOriginSubPropertyValueNames[sourceSpPro.Propertyid] = sourceSubPropertyValueName;
                    }
                    dicOriginSubPropertyValueNames[sourceSpPro.Propertyid].Add(sourceSpPro.Name);
                }
            }

            Sys_sysProperty toSysProperty = null;
            Sys_sysProperty targetProperty = null;
            List<int> exceptProIds = new List<int>();
            IList<Sys_sysProperty> toSubSysProperties = null;
            Dictionary<int, Sys_sysProperty> dicConverts = new Dictionary<int, Sys_sysProperty>();//保持一种属性只有一个target
            // Remembers, per source system property id, the target property last chosen for it. A
            // Valuetype 1 target is then reused directly for later rows of the same source
            // property instead of being converted again.
            Dictionary<int, Sys_sysProperty> dicSourceToTarget = new Dictionary<int, Sys_sysProperty>();//保持一种属性只有一个target
            // Ids of target values already handed out. Each target value goes to at most one
            // source value, so two source colours never end up on the same target colour.
            List<int> valueIds = new List<int>();
            // Target property ids that already have a custom property row, so each target property
            // gets exactly one such row per item.
            List<int> distinctIds = new List<int>();
            Dictionary<int, Sp_customProperty> oldCustomProperties = new Dictionary<int, Sp_customProperty>();
            foreach (Sp_property sourceSpPro in listOriginPro)
            {
                // A row with an empty Name has no group entry, so an empty list is passed for it.
                sourceSubPropertyValueName = new List<string>();
                if (dicOriginSubPropertyValueNames.ContainsKey(sourceSpPro.Propertyid))
                {
                    sourceSubPropertyValueName = dicOriginSubPropertyValueNames[sourceSpPro.Propertyid];
                }
                // The row's Propertyid is resolved to its system property definition. Rows without
                // one are skipped silently and are not recorded in exceptProIds.
                targetProperty = ToolServer.ProductData.GetPropertyById(sourceSpPro.Propertyid);
                if (targetProperty != null)
                {
                    // An empty Name is replaced by the raw Value, so value matching and the custom
                    // value text have something to work with.
                    if (string.IsNullOrEmpty(sourceSpPro.Name))
                    {
                        sourceSpPro.Name = sourceSpPro.Value;
                    }
                    string sourceProName = sourceSpPro.Name;
                    if (dicSourceToTarget.ContainsKey(targetProperty.Id))
                    {
                        toSubSysProperties = new List<Sys_sysProperty>();
                        Sys_sysProperty sourceSubProperty = dicSourceToTarget[targetProperty.Id];
                        if (sourceSubProperty.Valuetype == 1)
                        {
                            toSubSysProperties = new List<Sys_sysProperty>();
                            toSubSysProperties.Add(dicSourceToTarget[targetProperty.Id]);
                        }
                        else
                        {
                            toSubSysProperties = ToolServer.ProductData.ConvertPropertyToOtherSort(targetProperty.Id, sourceSubPropertyValueName, toSortId, 0, null);
                        }
                    }
                    else
                    {
                        toSubSysProperties = ToolServer.ProductData.ConvertPropertyToOtherSort(targetProperty.Id, sourceSubPropertyValueName, toSortId, 0, null);
                    }

                    if (toSubSysProperties == null || toSubSysProperties.Count <= 0)
                    {
                        // Fallback for Valuetype 1 sell properties that got no conversion: the
                        // first remaining target sell property that IsSameUseSellPro accepts by
                        // name is used.
                        if (sourceSpPro.Issellpro == 1 && targetProperty.Valuetype == 1)
                        {
                            foreach (Sys_sysProperty sellpro in listToSellProperty)
                            {
                                if (IsSameUseSellPro(targetProperty.Name, sellpro.Name))
                                {
                                    toSubSysProperties = new List<Sys_sysProperty> { sellpro };
                                    break;
                                }
                            }
                        }
                    }

                    // Rows that still have no candidate are listed in exceptProIds and not
                    // converted. Their values never reach the key maps, so any source combination
                    // that uses them is dropped at the end.
                    if (toSubSysProperties == null || toSubSysProperties.Count <= 0)
                    {
                        exceptProIds.Add(sourceSpPro.Propertyid);//不能转过去的属性放在这里
                        continue;
                    }
                    else
                    {
                        toSysProperty = null;
                        #region 颜色属性
                        foreach (Sys_sysProperty tmpProPro in toSubSysProperties)
                        {
                            if (tmpProPro.Issellpro)
                            {
                                // With dicConverts empty in this method, this takes the first
                                // candidate flagged Issellpro.
                                if (tmpProPro.Valuetype == 1 || (!dicConverts.ContainsKey(tmpProPro.Id) && tmpProPro.Valuetype != 1))
                                {
                                    toSysProperty = tmpProPro;
                                    break;
                                }
                            }
                        }
                        #endregion

                        if (toSysProperty != null)
                        {
                            // The chosen candidate is removed from the list, and the mapping is
                            // remembered for later rows of the same source property.
                            toSubSysProperties.Remove(toSysProperty);
                            dicSourceToTarget[targetProperty.Id] = toSysProperty;

                            if (toSysProperty.Issellpro)
                            {
                                #region 转销售属性
                                Sp_customPropertyValue customizedProValue = null;
                                Sp_property spPro = null;
                                Sp_customProperty customPro = null;
                                IList<Sys_sysPropertyValue> toSubProValues = ToolServer.ProductData.GetPropertyValuesByPropertyId(toSysProperty.Id);

                                Sys_productDefaultValue defaultValue = null;

                                Sys_sysPropertyValue toSysProperyValue = null;
                                // GetMatchSellProValue is asked first, and is told whether the
                                // source property name contains "颜". If it finds nothing,
                                // ConvertPropertyValueToOtherProperty proposes candidates from the
                                // source name and value.
                                Sys_sysPropertyValue matchValue = GetMatchSellProValue(toSubProValues, sourceProName, targetProperty.Name.IndexOf("颜") >= 0, toSysId);
                                IList<Sys_sysPropertyValue> toSubProValueList;
                                if (matchValue != null)
                                {
                                    toSubProValueList = new List<Sys_sysPropertyValue> { matchValue };
                                }
                                else
                                {
                                    toSubProValueList = ToolServer.ProductData.ConvertPropertyValueToOtherProperty(sourceProName, sourceSpPro.Value, toSysProperty.Id, out defaultValue);
                                }

                                // The first proposed value that is neither used nor excluded wins.
                                // If none qualifies, the first unused allowed value of the whole
                                // target property is taken; e.g. two source colours both proposing
                                // 红色 give 红色 to the first and the target's first free allowed
                                // value to the second.
                                if (toSubProValueList != null && toSubProValueList.Count > 0)
                                {
                                    foreach (Sys_sysPropertyValue tmpValue in toSubProValueList)
                                    {
                                        if (!valueIds.Contains(tmpValue.Id) && !notUseColor.Contains(tmpValue.Name))
                                        {
                                            toSysProperyValue = tmpValue;
                                            break;
                                        }
                                    }
                                }

                                if (toSysProperyValue == null)
                                {
                                    foreach (Sys_sysPropertyValue tempToSubProValue in toSubProValues)
                                    {
                                        if (!valueIds.Contains(tempToSubProValue.Id) && !notUseColor.Contains(tempToSubProValue.Name))
                                        {
                                            toSysProperyValue = tempToSubProValue;
                                            break;
                                        }
                                    }
                                }

                                // When every target value is used or excluded, nothing is created
                                // for this row, and the combinations containing it are dropped
                                // later.
                                if (toSysProperyValue != null)
                                {
                                    // The first value mapped onto a target property creates that
                                    // property's custom property row for the item and removes the
                                    // property from listToSellProperty.
                                    if (!distinctIds.Contains(toSysProperyValue.Propertyid))
                                    {
                                        customPro = new Sp_customProperty();
                                        customPro.Modifytime = DateTime.Now;
                                        customPro.Sysid = toSysId;
                                        customPro.Custompropertyname = toSysProperty.Name;
                                        customPro.Itemid = itemId;

                                        customPro = _transDetailDao.InsertCustomProperty(customPro);

                                        oldCustomProperties[toSysProperyValue.Propertyid] = customPro;

                                        distinctIds.Add(toSysProperyValue.Propertyid);

                                        if (listToSellProperty != null && listToSellProperty.Count > 0)
                                        {
                                            for (int temp = listToSellProperty.Count - 1; temp >= 0; temp--)
                                            {
                                                if (listToSellProperty[temp].Id == toSysProperyValue.Propertyid)
                                                {
                                                    listToSellProperty.RemoveAt(temp);//剔除已使用的目标销售属性
                                                }
                                            }
                                        }
                                    }

                                    int value = toSysProperyValue.Id;
                                    valueIds.Add(value);

                                    #region 商品属性实体转换
                                    // A property row for the chosen target value is appended to
                                    // SpPropertyList. Its Aliasname keeps the source alias, or the
                                    // source name, so the seller's wording survives the value
                                    // mapping.
                                    spPro = new Sp_property();
                                    spPro.Issellpro = toSysProperty.Issellpro ? 1 : 0;
                                    spPro.Modifytime = DateTime.Now;
                                    spPro.Name = toSysProperyValue.Name.Trim();
                                    spPro.Propertyid = toSysProperyValue.Propertyid;
                                    spPro.Propertykeys = toSysProperty.Keys;
                                    spPro.Shopid = toShopId;
                                    spPro.Sysid = toSysId;
                                    spPro.SysProperty = toSysProperty;
                                    spPro.Value = toSysProperyValue.Value;
                                    spPro.Aliasname = !string.IsNullOrEmpty(sourceSpPro.Aliasname) ? sourceSpPro.Aliasname : sourceSpPro.Name;
                                    transViewEntity.SpPropertyList.Add(spPro);
                                    #endregion

                                    #region 商品自定义属性实体转换
                                    if (oldCustomProperties.ContainsKey(toSysProperyValue.Propertyid))
                                    {
                                        customizedProValue = new Sp_customPropertyValue();
                                        customizedProValue.Sysid = toSysId;
                                        customizedProValue.Modifytime = DateTime.Now;
                                        customizedProValue.Itemid = itemId;
                                        customizedProValue.Custompropertyid = oldCustomProperties[toSysProperyValue.Propertyid].Id;
                                        customizedProValue.Custompropertyname = oldCustomProperties[toSysProperyValue.Propertyid].Custompropertyname;
                                        customizedProValue.Custompropertyvalueid = toSysProperyValue.Value;
                                        customizedProValue.Custompropertyvaluename = toSysProperyValue.Name;
                                        // The custom value text is "Name(Alias)" when an alias
                                        // exists and plain Name otherwise, e.g. Name "红色" with
                                        // alias "浅蓝" gives "红色(浅蓝)".
                                        if (!string.IsNullOrEmpty(sourceSpPro.Aliasname))
                                        {
                                            customizedProValue.Custompropertyvalue = sourceSpPro.Name + "(" + sourceSpPro.Aliasname + ")";
                                            customizedProValue.Custompropertyaliasname = sourceSpPro.Name + "(" + sourceSpPro.Aliasname + ")";
                                        }
                                        else
                                        {
                                            customizedProValue.Custompropertyvalue = sourceSpPro.Name;
                                            customizedProValue.Custompropertyaliasname = sourceSpPro.Name;
                                        }

                                        // The picture recorded for this source Value, if any, is
                                        // attached to the custom value.
                                        if (dicSoureProNameOfSellPro.ContainsKey(sourceSpPro.Value))
                                        {
                                            customizedProValue.PicFile = dicSoureProNameOfSellPro[sourceSpPro.Value];
                                        }

                                        customizedProValue = _transDetailDao.InsertCustomPropertyValue(customizedProValue);
                                        // The key maps are filled only when the custom value
                                        // insert returned an entity.
                                        if (customizedProValue != null)
                                        {
                                            // valuePart of the key: a Value with '-' after its
                                            // first character contributes the substring from the
                                            // dash onwards, e.g. "x-12" gives "-12". Otherwise the
                                            // Id of the source property's system value whose Value
                                            // equals the row's Value is used, and no key is added
                                            // when no such value exists.
                                            if (sourceSpPro.Value.IndexOf('-') > 0)
                                            {
                                                int tempIndex = sourceSpPro.Value.IndexOf('-');
                                                if (!string.IsNullOrEmpty(sourceSpPro.Aliasname))
                                                {
                                                    dicSourceAndTargetSellProInfos[sourceSpPro.Propertyid + ":" + sourceSpPro.Value.Substring(tempIndex) + ":" + sourceSpPro.SysProperty.Name + ":" + sourceSpPro.Name]
                                                        = oldCustomProperties[toSysProperyValue.Propertyid].Id + ":" + customizedProValue.Id + ":" + oldCustomProperties[toSysProperyValue.Propertyid].Custompropertyname + ":" + sourceSpPro.Name + "(" + sourceSpPro.Aliasname + ")";
                                                }
                                                else
                                                {
                                                    dicSourceAndTargetSellProInfos[sourceSpPro.Propertyid + ":" + sourceSpPro.Value.Substring(tempIndex) + ":" + sourceSpPro.SysProperty.Name + ":" + sourceSpPro.Name]
                                                        = oldCustomProperties[toSysProperyValue.Propertyid].Id + ":" + customizedProValue.Id + ":" + oldCustomProperties[toSysProperyValue.Propertyid].Custompropertyname + ":" + sourceSpPro.Name;
                                                }
                                            }
                                            else
                                            {
                                                IList<Sys_sysPropertyValue> sourceProSubValues = ToolServer.ProductData.GetPropertyValuesByPropertyId(sourceSpPro.Propertyid);
                                                Sys_sysPropertyValue sourceProValue = null;
                                                foreach (Sys_sysPropertyValue temp in sourceProSubValues)
                                                {
                                                    if (temp.Value == sourceSpPro.Value)
                                                    {
                                                        sourceProValue = temp;
                                                        break;
                                                    }
                                                }
                                                if (sourceProValue != null)
                                                {
                                                    // In this branch the last key part is the alias when
                                                    // one exists and the name otherwise. In the dash
                                                    // branch above it is always the name.
                                                    if (!string.IsNullOrEmpty(sourceSpPro.Aliasname))
                                                    {
                                                        dicSourceAndTargetSellProInfos[sourceSpPro.Propertyid + ":" + sourceProValue.Id + ":" + sourceSpPro.SysProperty.Name + ":" + sourceSpPro.Aliasname]
                                                            = oldCustomProperties[toSysProperyValue.Propertyid].Id + ":" + customizedProValue.Id + ":" + oldCustomProperties[toSysProperyValue.Propertyid].Custompropertyname + ":" + sourceSpPro.Name + "(" + sourceSpPro.Aliasname + ")";
                                                    }
                                                    else
                                                    {
                                                        dicSourceAndTargetSellProInfos[sourceSpPro.Propertyid + ":" + sourceProValue.Id + ":" + sourceSpPro.SysProperty.Name + ":" + sourceSpPro.Name]
                                                            = oldCustomProperties[toSysProperyValue.Propertyid].Id + ":" + customizedProValue.Id + ":" + oldCustomProperties[toSysProperyValue.Propertyid].Custompropertyname + ":" + sourceSpPro.Name;
                                                    }
                                                }
                                            }

                                            // formatPic is set only when the target value name
                                            // differs from the custom alias text, e.g. value name
                                            // "红色" and alias "酒红" give "?红色(酒红)", appended after
                                            // "Keys:Value".
                                            string formatPic = string.Empty;
                                            if (!customizedProValue.Custompropertyvaluename.Equals(customizedProValue.Custompropertyaliasname))
                                            {
                                                formatPic = "?" + customizedProValue.Custompropertyvaluename + "(" + customizedProValue.Custompropertyaliasname + ")";
                                            }
                                            // This map is filled under exactly the same conditions
                                            // and keys as dicSourceAndTargetSellProInfos, so the
                                            // pair of lookups at the end either both find a key or
                                            // both miss.
                                            if (sourceSpPro.Value.IndexOf('-') > 0)
                                            {
                                                int tempIndex = sourceSpPro.Value.IndexOf('-');
                                                if (!string.IsNullOrEmpty(sourceSpPro.Aliasname))
                                                {
                                                    dicTargetAndSourceSellProInfos[sourceSpPro.Propertyid + ":" + sourceSpPro.Value.Substring(tempIndex) + ":" + sourceSpPro.SysProperty.Name + ":" + sourceSpPro.Name]
                                                        = string.IsNullOrEmpty(formatPic) ? toSysProperty.Keys + ":" + toSysProperyValue.Value : toSysProperty.Keys + ":" + toSysProperyValue.Value + formatPic;
                                                }
                                                else
                                                {
                                                    dicTargetAndSourceSellProInfos[sourceSpPro.Propertyid + ":" + sourceSpPro.Value.Substring(tempIndex) + ":" + sourceSpPro.SysProperty.Name + ":" + sourceSpPro.Name]
                                                       = string.IsNullOrEmpty(formatPic) ? toSysProperty.Keys + ":" + toSysProperyValue.Value : toSysProperty.Keys + ":" + toSysProperyValue.Value + formatPic;
                                                }
                                            }
                                            else
                                            {
                                                IList<Sys_sysPropertyValue> sourceProSubValues = ToolServer.ProductData.GetPropertyValuesByPropertyId(sourceSpPro.Propertyid);
                                                Sys_sysPropertyValue sourceProValue = null;
                                                foreach (Sys_sysPropertyValue temp in sourceProSubValues)
                                                {
                                                    if (temp.Value == sourceSpPro.Value)
                                                    {
                                                        sourceProValue = temp;
                                                        break;
                                                    }
                                                }
                                                if (sourceProValue != null)
                                                {
                                                    if (!string.IsNullOrEmpty(sourceSpPro.Aliasname))
                                                    {
                                                        dicTargetAndSourceSellProInfos[sourceSpPro.Propertyid + ":" + sourceProValue.Id + ":" + sourceSpPro.SysProperty.Name + ":" + sourceSpPro.Aliasname]
                                                            = string.IsNullOrEmpty(formatPic) ? toSysProperty.Keys + ":" + toSysProperyValue.Value : toSysProperty.Keys + ":" + toSysProperyValue.Value + formatPic;
                                                    }
                                                    else
                                                    {
                                                        dicTargetAndSourceSellProInfos[sourceSpPro.Propertyid + ":" + sourceProValue.Id + ":" + sourceSpPro.SysProperty.Name + ":" + sourceSpPro.Name]
                                                            = string.IsNullOrEmpty(formatPic) ? toSysProperty.Keys + ":" + toSysProperyValue.Value : toSysProperty.Keys + ":" + toSysProperyValue.Value + formatPic;
                                                    }
                                                }
                                            }


                                        }
                                    }
                                    #endregion
                                }
                                #endregion
                            }
                        }
                    }
                }
            }

            Sp_sellProperty sellPro = null;
            // Each source combination is rewritten part by part. A combination is kept only if
            // every part's key is known; otherwise it is dropped as a whole.
            foreach (Sp_sellProperty originSellPro in listOriginSellPro)
            {
                string tempOriginSellPro = originSellPro.Sellproinfos;
                string tempToSellPro = originSellPro.Sellproinfos;
                // Sellproinfos is a '|'-separated list of parts, and each part is a ':'-separated
                // tuple. Every segment is cleaned with ReplaceSpecialCharForPaipai before being
                // rejoined, mirroring the cleaned names used when the keys were built.
                string[] proSellProInfos = (originSellPro.Sellproinfos).Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                if (proSellProInfos != null && proSellProInfos.Length > 0)
                {
                    bool isMatch = true;
                    foreach (string sellPropInfo in proSellProInfos)
                    {
                        string[] sellProps = sellPropInfo.Split(':');
                        string key = string.Empty;

                        if (sellProps != null)
                        {
                            string lastName = ReplaceSpecialCharForPaipai(sellProps[sellProps.Length - 1]);
                            for (int i = 0; i < sellProps.Length; i++)
                            {
                                if (i == sellProps.Length - 1)
                                {
                                    key += lastName;
                                }
                                else
                                {
                                    key = key + ReplaceSpecialCharForPaipai(sellProps[i]) + ":";
                                }
                            }
                        }

                        // One unknown part rejects the whole combination, since a partly rewritten
                        // string would mix source and target ids.
                        if (!dicSourceAndTargetSellProInfos.ContainsKey(key))
                        {
                            isMatch = false;
                            break;
                        }

                        // Two copies are rewritten: tempOriginSellPro gets the "Keys:Value" form
                        // for Saleattr and tempToSellPro the custom property form for
                        // Sellproinfos. Replace works on the raw part text, not on the cleaned
                        // key.
                        tempOriginSellPro = tempOriginSellPro.Replace(sellPropInfo, dicTargetAndSourceSellProInfos[key]);
                        tempToSellPro = tempToSellPro.Replace(sellPropInfo, dicSourceAndTargetSellProInfos[key]);
                    }

                    #region 匹配成功
                    if (isMatch)
                    {
                        sellPro = new Sp_sellProperty();
                        sellPro.Shopid = toShopId;
                        sellPro.Sysid = toSysId;
                        // Leading and trailing '|' are trimmed.
                        sellPro.Sellproinfos = tempToSellPro.ToString().Trim('|');

                        string[] arrPidAndVid = sellPro.Sellproinfos.Split('|');
                        string rR = "";
                        // With exactly two parts, a second part that mentions "颜色" is moved to the
                        // front, so colour leads Sellproinfos; Saleattr keeps the source order.
                        if (arrPidAndVid.Length == 2 && arrPidAndVid[1].Contains("颜色"))
                        {
                            rR = arrPidAndVid[1] + "|" + arrPidAndVid[0];
                            sellPro.Sellproinfos = rR;
                        }

                        sellPro.Saleattr = tempOriginSellPro.Trim('|');
                        // Price, stock, code, sale price and its dates, standard product id, state
                        // and id type are copied unchanged from the source combination.
                        sellPro.Price = originSellPro.Price;
                        sellPro.Nums = originSellPro.Nums;
                        sellPro.Code = originSellPro.Code;
                        sellPro.Remark = originSellPro.Remark;
                        sellPro.Modifytime = DateTime.Now;
                        sellPro.Saleprice = originSellPro.Saleprice;
                        sellPro.Salepricebegindate = originSellPro.Salepricebegindate;
                        sellPro.Salepriceenddate = originSellPro.Salepriceenddate;
                        sellPro.Standardproductid = originSellPro.Standardproductid;
                        sellPro.State = originSellPro.State;
                        sellPro.Productidtype = originSellPro.Productidtype;
                        listSpSellPro.Add(sellPro);
                    }
                    #endregion
                }
            }

            // The list can be empty when no combination could be fully mapped.
            return listSpSellPro;
        }

        /// <summary>
        /// 检测转移过来的销售属性 是否为自定义属性
        /// 是否完整
        /// </summary>
        private void CheckSellProperty(int toSortId, int itemId, int shopId)
        {
            // Works on the stored target item, so it must run after insertion. It reads the item's
            // combinations and custom properties together with the target category's sell
            // properties.
            IList<Sp_property> itemPro = _transDetailDao.GetItemProperties(itemId);
            IList<Sp_sellProperty> itemsellPro = _transDetailDao.GetItemSellProperties(itemId);
            IList<Sp_customProperty> itemcustomPro = _transDetailDao.GetItemCustomProperty(itemId);
            IList<Sp_customPropertyValue> itemcustomProValue = _transDetailDao.GetItemCustomPropertyValue(itemId);
            DataTable dtAllSortPro = ToolServer.ProductData.GetPropertyDtBySortId(toSortId);
            // The as-cast yields null when the service returns some other IList type. In that
            // case, or when no sell properties come back, nothing is added.
            List<Sys_sysProperty> sortsellPro = ToolServer.ProductData.GetSellPropertyBySortId(toSortId) as List<Sys_sysProperty>;
            if (sortsellPro == null)
            {
                return;
            }

            //数据库中输出的是不允许为空
            List<Sys_sysProperty> sysPro = new List<Sys_sysProperty>();
            // Only top-level (Parentid 0) sell properties that do not allow null count as
            // required.
            foreach (Sys_sysProperty sortPro in sortsellPro)
            {
                if (sortPro.Parentid == 0 && !sortPro.Allownull)
                {
                    sysPro.Add(sortPro);
                }
            }

            sortsellPro = sysPro;

            // Without combinations there is nothing to extend.
            if (itemsellPro == null || itemsellPro.Count <= 0)
            {
                return;
            }
            else
            {
                //筛选出 该添加自定义属性，并添加 返回集合新的自定义属性
                Dictionary<string, Sys_sysProperty> dicSortproName = new Dictionary<string, Sys_sysProperty>();
                // Required properties are indexed by name, so two with the same name collapse into
                // the last one.
                foreach (Sys_sysProperty sortPro in sortsellPro)
                {
                    dicSortproName[sortPro.Name] = sortPro;
                }
                // Only the first combination is inspected; its parts decide which required
                // properties count as present for all combinations.
                Sp_sellProperty spsellPro = itemsellPro[0];
                if (string.IsNullOrEmpty(spsellPro.Sellproinfos))
                {
                    return;
                }
                Dictionary<string, string> dicCustomIdAndName = new Dictionary<string, string>();
                foreach (Sp_customProperty teampCustomPro in itemcustomPro)
                {
                    dicCustomIdAndName[teampCustomPro.Id.ToString()] = teampCustomPro.Custompropertyname;
                }

                string[] proSellProInfos = (spsellPro.Sellproinfos).Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);

                string tempCusproId;
                if (proSellProInfos != null && proSellProInfos.Length > 0)
                {
                    foreach (string sellPropInfo in proSellProInfos)
                    {
                        // The first ':'-segment of each part is a custom property id, the form
                        // TransSellProperty writes. If that id's custom property name matches a
                        // required name, the property counts as present.
                        tempCusproId = sellPropInfo.Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries)[0];
                        if (dicCustomIdAndName.ContainsKey(tempCusproId) && dicSortproName.ContainsKey(dicCustomIdAndName[tempCusproId]))
                        {
                            dicSortproName.Remove(dicCustomIdAndName[tempCusproId]);
                        }
                    }
                }

                // What is left is required but missing.
                if (dicSortproName == null || dicSortproName.Count <= 0)
                {
                    return;
                }

                IList<Sys_sysPropertyValue> sortproValue;
                Sys_sysPropertyValue defaultValue;
                // Each missing property with at least one value gets its first value as the
                // default. A property without values stays missing.
                foreach (var item in dicSortproName)
                {
                    sortproValue = ToolServer.ProductData.GetPropertyValuesByPropertyId(item.Value.Id);
                    if (sortproValue != null && sortproValue.Count > 0)
                    {
                        defaultValue = sortproValue[0];

                        //添加属性
                        Sp_property customPro = new Sp_property();
                        // A sell property row is stored with that first value and Aliasname "如图".
                        customPro.Issellpro = 1;
                        customPro.Modifytime = DateTime.Now;
                        customPro.Name = defaultValue.Name;
                        customPro.Itemid = itemId;
                        customPro.Shopid = shopId;
                        string pName = item.Value.Name;
                        customPro.Propertyid = defaultValue.Propertyid;
                        customPro.Propertykeys = item.Value.Keys;
                        customPro.Sysid = defaultValue.Sysid;
                        customPro.Value = defaultValue.Value;
                        customPro.Aliasname = "如图";

                        _transDetailDao.InsertSpProperty(customPro);

                        //增加自定义属性
                        Sp_customProperty customizedPro = new Sp_customProperty();
                        customizedPro.Itemid = itemId;
                        customizedPro.Modifytime = DateTime.Now;
                        customizedPro.Sysid = defaultValue.Sysid;
                        customizedPro.Custompropertyname = pName;

                        // The custom property and custom value rows follow the shape
                        // TransSellProperty creates, with "如图" as the shown text.
                        customizedPro = _transDetailDao.InsertCustomProperty(customizedPro);

                        if (customizedPro != null)
                        {
                            Sp_customPropertyValue customizedProValue = new Sp_customPropertyValue();
                            customizedProValue.Itemid = itemId;
                            customizedProValue.Modifytime = DateTime.Now;
                            customizedProValue.Sysid = defaultValue.Sysid;
                            customizedProValue.Custompropertyid = customizedPro.Id;
                            customizedProValue.Custompropertyname = pName;
                            customizedProValue.Custompropertyvalue = "如图";
                            customizedProValue.Custompropertyvalueid = defaultValue.Value;
                            customizedProValue.Custompropertyvaluename = defaultValue.Name;
                            customizedProValue.Custompropertyaliasname = "如图";
                            customizedProValue = _transDetailDao.InsertCustomPropertyValue(customizedProValue);
                            string newCusproId = DataConvert.ToString(customizedPro.Id);
                            string tempCusProValueId = DataConvert.ToString(customizedProValue.Id);
                            // Every combination gets the same extra part. Sellproinfos gains
                            // "customPropertyId:customValueId:propertyName:如图" and Saleattr gains
                            // "Keys:Value?如图"; e.g. ids 5 and 9 for 尺码 append "|5:9:尺码:如图".
                            string tempSellProInfo = newCusproId + ":" + tempCusProValueId + ":" + pName + ":" + "如图";
                            string tempOriSellProInfo = item.Value.Keys + ":" + defaultValue.Value + "?如图";

                            foreach (Sp_sellProperty tempsPro in itemsellPro)
                            {
                                tempsPro.Sellproinfos += "|" + tempSellProInfo;
                                tempsPro.Saleattr += "|" + tempOriSellProInfo;
                            }

                            // The combinations are saved once per missing property, and each save
                            // carries all parts appended so far.
                            _transDetailDao.UpdateSpsellPropertyList(itemsellPro);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 转换宝贝类目
        /// </summary>
        /// <param name="toSortId">转到系统类目ID</param>
        /// <param name="toShopId">转到店铺ID</param>
        /// <returns>目标类目</returns>
        private Sp_sysSort TransProductSort(int toSortId, int toShopId)
        {
            // Builds the target category record from the sort id alone. An unknown id gives null,
            // which leaves SpSysSort null for the insert.
            Sys_sysSort sortItem = ToolServer.ProductData.GetSortById(toSortId);
            if (sortItem == null)
            {
                return null;
            }

            Sp_sysSort sourceSort = new Sp_sysSort
            {
                Shopid = toShopId,
                Sysid = sortItem.Sysid,
                Syssortid = toSortId,
                Syssortname = sortItem.Name,
                Syssortpath = sortItem.Path,
                Modifytime = DateTime.Now
            };

            return sourceSort;
        }

        /// <summary>
        /// 转宝贝属性
        /// </summary>
        /// <param name="fromProductId">源产品ID</param>
        /// <param name="toSysId">要转到系统ID</param>
        /// <param name="toShopId">要转到店铺ID</param>
        /// <param name="toSortId">要转到系统类目ID</param>
        /// <param name="dicSourceProNameAndDesProName">源类目属性跟目的类目属性对应的信息</param>
        /// <param name="dicDesProNameAndPic">目的类目属性跟颜色图片对应的信息</param>
        /// <returns></returns>
        private IList<Sp_property> TransProductProperty(int fromProductId, int toSysId, int toShopId, int toSortId,
            out Dictionary<string, string> dicSourceProNameAndDesProName, out Dictionary<string, string> dicDesProNameAndPic, string itemName)
        {
            // Delegates to the base conversion using the source item's property rows. The two
            // extra out maps from the base call stay local; only the name map and the picture map
            // reach the caller.
            IList<Sp_property> sourceProperty = GetItemSpPropertyList(fromProductId);
            Dictionary<string, string> dicSourceProIdAndDesProName = new Dictionary<string, string>();
            Dictionary<string, Sys_sysProperty> dicOldCustomDesSysProNameAndCustomInfo = new Dictionary<string, Sys_sysProperty>();
            return BaseTransProductProperty(sourceProperty, fromProductId, toSysId, toShopId, toSortId, itemName,
                out dicSourceProNameAndDesProName, out dicDesProNameAndPic, out dicSourceProIdAndDesProName, out dicOldCustomDesSysProNameAndCustomInfo);
        }

        /// <summary>
        /// 转宝贝内容
        /// </summary>
        /// <param name="fromProductId">源产品ID</param>
        /// <returns></returns>
        private Sp_itemContent TransProductContentInfo(int fromProductId)
        {
            // A missing content row is treated as empty HTML.
            Sp_itemContent itemContent = _transDetailDao.GetItemContent(fromProductId);
            string sContent = itemContent == null ? string.Empty : itemContent.Content;
            Sp_itemContent sp_itemContent = new Sp_itemContent();

            // A null result becomes an empty string so the Replace calls below have a string to
            // work on.
            string transContent = TransContent.TransContentFunction(sContent);
            if (transContent == null)
            {
                transContent = string.Empty;
            }
            // Both the unquoted and the quoted width=790 become width="730".
            transContent = transContent.Replace("width=790", "width=\"730\"").Replace("width=\"790\"", "width=\"730\"");
            List<string> imgUrls = GetHtmlImageUrlList(transContent);
            List<string> imgUrlsNew = new List<string>();
            string tempImgUrl = string.Empty;

            foreach (string imgUrl in imgUrls)
            {
                tempImgUrl = imgUrl.Replace("淘宝", "taobaosszg").Replace("天猫", "tianmaosszg").Replace("阿里巴巴", "alisszg");
                imgUrlsNew.Add(tempImgUrl);
            }

            for (int i = 0; i < imgUrls.Count; i++)
            {
                if (!string.IsNullOrEmpty(imgUrls[i]))
                {
                    transContent = transContent.Replace(imgUrls[i], imgUrlsNew[i]);
                }
            }
            // 淘宝助理 is parked as taobaozhulisszg so the removal of 淘宝 leaves it intact, and it is
            // restored right after.
            transContent = transContent.Replace("淘宝助理", "taobaozhulisszg");
            transContent = transContent.Replace("淘宝", "").Replace("天猫", "").Replace("阿里巴巴", "");
            transContent = transContent.Replace("taobaozhulisszg", "淘宝助理");
            for (int i = 0; i < imgUrls.Count; i++)
            {
                // Each placeholder URL is replaced by its original. URLs without those words are
                // the same in both lists, so for them the replacement changes nothing.
                if (!string.IsNullOrEmpty(imgUrlsNew[i]))
                {
                    transContent = transContent.Replace(imgUrlsNew[i], imgUrls[i]);
                }
            }

            sp_itemContent.Content = transContent;
            sp_itemContent.Uploadfailmsg = string.Empty;
            sp_itemContent.Faultreason = string.Empty;
            sp_itemContent.Modifydate = DateTime.Now;

            return sp_itemContent;
        }

        /// <summary> 
        /// 取HTML中所有图片的URL地址 
        /// 
        /// 示例： 
        /// <img id="tupian" alt="t" src="m.jpg"/> 
        /// </summary> 
        /// <param name="sHtmlText">HTML代码</param> 
        /// <returns>图片的URL列表</returns> 
        public static List<string> GetHtmlImageUrlList(string sHtmlText)
        {
            // 定义正则表达式用来匹配 img 标签 
            Regex regImg = new Regex(@"<img\b[^<>]*?\bsrc[\s\t\r\n]*=[\s\t\r\n]*[""']?[\s\t\r\n]*(?<imgUrl>[^\s\t\r\n""'<>]*)[^<>]*?/?[\s\t\r\n]*>", RegexOptions.IgnoreCase);

            // 搜索匹配的字符串 
            MatchCollection matches = regImg.Matches(sHtmlText);
            // The pattern finds each <img ...> tag case-insensitively and captures its src value,
            // quoted or not, up to the first whitespace, quote or angle bracket; e.g. <IMG SRC =
            // 'a b.jpg'> yields "a". The input must not be null, because Regex.Matches rejects
            // null.
            List<string> sUrlList = new List<string>();

            // 取得匹配项列表 
            foreach (Match match in matches)
                if (!string.IsNullOrEmpty(match.Groups["imgUrl"].Value)) sUrlList.Add(match.Groups["imgUrl"].Value);
            // Empty captures are skipped, while duplicates are kept in document order.
            return sUrlList;
        }

        /// <summary>
        /// 转宝贝图片
        /// </summary>
        /// <param name="fromProductId">原始宝贝ID</param>
        /// <param name="toShopId">目标平台店铺ID</param>
        /// <returns>转换后结果</returns>
        private IList<Sp_pictures> TransProductPictures(int fromProductId, int toShopId)
        {
            IList<Sp_pictures> picList = new List<Sp_pictures>();

            // A source item without pictures yields null rather than an empty list.
            IList<Sp_pictures> frompicList = _transDetailDao.GetItemPictures(fromProductId);

            if (frompicList == null || frompicList.Count <= 0)
            {
                return null;
            }

            Sp_pictures picEntity = null;
            Sp_pictures picSource = null;
            // Only shop, local path and index are carried over; every other field of the new rows
            // keeps its default.
            for (int i = 0; i < frompicList.Count; i++)
            {
                picSource = frompicList[i];
                picEntity = new Sp_pictures();
                picEntity.Shopid = toShopId;
                picEntity.Localpath = picSource.Localpath;
                picEntity.Picindex = picSource.Picindex;
                picList.Add(picEntity);
            }

            return picList;
        }

        /// <summary>
        /// 转宝贝基本信息
        /// </summary>
        /// <param name="product">源产品</param>
        /// <param name="toShopId">目的店铺id</param>
        /// <returns></returns>
        private Sp_item TransProductBasicInfo(Sp_item product, int toShopId)
        {
            // Source and target systems are fixed to ShopTypes.Taobao and ShopTypes.PaiPai for
            // every enum and address conversion below.
            int fromSysId = ShopTypes.Taobao;
            int toSysId = ShopTypes.PaiPai;
            Sp_item spItem = new Sp_item();
            spItem.Shopid = toShopId;
            spItem.Name = FilterPaipaiName(product.Name);
            spItem.Sysid = toSysId;
            // Each enum field is converted through ConvertEnumItemToOtherSys with its code, here
            // xjcd. The first returned item supplies Value, and Enumitemname where a name field
            // exists; no match leaves an empty string.
            IList<Sys_sysEnumItem> toNewOrOldEnums = ToolServer.BaseData.ConvertEnumItemToOtherSys("xjcd", fromSysId, product.Neworold, toSysId);//新旧
            spItem.Neworold = (toNewOrOldEnums != null && toNewOrOldEnums.Count != 0) ? toNewOrOldEnums[0].Value : string.Empty;
            // Province and city are converted in separate calls, with true passed for the province
            // and false for the city. A failed lookup leaves both code and name empty.
            Sys_sysAddress targetAddrInfo = ToolServer.BaseData.ConvertAddressToOtherSys(fromSysId, product.Province, true, toSysId);
            spItem.Province = targetAddrInfo != null ? targetAddrInfo.Addrcode : string.Empty;//省
            spItem.Provincename = targetAddrInfo != null ? targetAddrInfo.Address : string.Empty;//省名称
            targetAddrInfo = ToolServer.BaseData.ConvertAddressToOtherSys(fromSysId, product.City, false, toSysId);
            spItem.City = targetAddrInfo != null ? targetAddrInfo.Addrcode : string.Empty;//市
            spItem.Cityname = targetAddrInfo != null ? targetAddrInfo.Address : string.Empty;//市名称

            // The configured default address is used only when all four address fields are empty,
            // user config ischeckProCiyt is "1", and both the configured province name and city
            // name are set. The codes are then copied even if they are empty.
            if (string.IsNullOrEmpty(spItem.Provincename) && string.IsNullOrEmpty(spItem.Cityname) && string.IsNullOrEmpty(spItem.Province) && string.IsNullOrEmpty(spItem.City))
            {
                string config = ToolServer.ConfigData.GetUserConfig("AppConfig", "DefaultExprotMethods", "ischeckProCiyt", "");
                if (config == "1")
                {
                    string province = ToolServer.ConfigData.GetUserConfig("AppConfig", "DefaultExprotMethods2", "Province", "");
                    string provincename = ToolServer.ConfigData.GetUserConfig("AppConfig", "DefaultExprotMethods2", "ProvinceName", "");
                    string city = ToolServer.ConfigData.GetUserConfig("AppConfig", "DefaultExprotMethods2", "City", "");
                    string cityname = ToolServer.ConfigData.GetUserConfig("AppConfig", "DefaultExprotMethods2", "CityName", "");
                    if (!string.IsNullOrEmpty(provincename) && !string.IsNullOrEmpty(cityname))
                    {
                        spItem.Province = province;
                        spItem.Provincename = provincename;
                        spItem.City = city;
                        spItem.Cityname = cityname;
                    }
                }
            }

            spItem.Photo = product.Photo;

            #region 出售类型
            IList<Sys_sysEnumItem> toSellTypeEmus = ToolServer.BaseData.ConvertEnumItemToOtherSys("cslx", fromSysId, product.Selltype, toSysId);
            spItem.Selltype = toSellTypeEmus != null && toSellTypeEmus.Count != 0 ? toSellTypeEmus[0].Value : string.Empty;                //出售类型
            spItem.Selltypename = toSellTypeEmus != null && toSellTypeEmus.Count != 0 ? toSellTypeEmus[0].Enumitemname : string.Empty;     //出售类型名称
            #endregion

            spItem.Price = product.Price;                             //价格
            spItem.Pricerise = product.Pricerise;                       //价格上涨
            spItem.Nums = product.Nums;                               //数量
            // Limit count 0 and valid period "14" are fixed values, not taken from the source.
            spItem.Limitnums = 0;                   //限购数量
            spItem.Validdate = "14";                        //有效期

            #region 运费类型
            IList<Sys_sysEnumItem> toShipWayEnums = ToolServer.BaseData.ConvertEnumItemToOtherSys("yflx", fromSysId, product.Shipway, toSysId);
            spItem.Shipway = toShipWayEnums != null && toShipWayEnums.Count != 0 ? toShipWayEnums[0].Value : string.Empty;
            spItem.Shipwayname = toShipWayEnums != null && toShipWayEnums.Count != 0 ? toShipWayEnums[0].Enumitemname : string.Empty;
            #endregion

            #region 是否使用运费模板
            IList<Sys_sysEnumItem> toShipWayTemplateEmus = ToolServer.BaseData.ConvertEnumItemToOtherSys("syyfmb", fromSysId, product.Useshiptpl, toSysId);
            spItem.Useshiptpl = toShipWayTemplateEmus != null && toShipWayTemplateEmus.Count != 0 ? toShipWayTemplateEmus[0].Value : string.Empty;
            spItem.Shiptplid = 0;
            // When the converted template flag trims to "1", the Shipwayname set by the yflx
            // conversion is overwritten. Shiptplid then comes from the per-shop DefaultShopShipId
            // config entry, and it stays 0 without a positive shop id or a configured entry.
            if (spItem.Useshiptpl.Trim().Equals("1"))
            {
                spItem.Shipwayname = "运费模板";

                if (toShopId > 0)
                {
                    string shipName = ToolServer.ConfigData.GetUserConfig("AppConfig", "DefaultShopShipId", DataConvert.ToString(toShopId), "");
                    if (!string.IsNullOrEmpty(shipName))
                    {
                        spItem.Shiptplid = DataConvert.ToInt(shipName);
                    }
                }
            }
            spItem.Shipslow = product.Shipslow;
            spItem.Shipfast = product.Shipfast;
            spItem.Shipems = product.Shipems;
            // Called after the three fees are copied, with the target system id.
            _transDetailDao.AddShipWay(spItem, toSysId);
            #endregion

            #region 宝贝重要参数

            #region 上架时间
            IList<Sys_sysEnumItem> toOnSellTimeEnums = ToolServer.BaseData.ConvertEnumItemToOtherSys("sjsj", fromSysId, product.Onsell, toSysId);
            spItem.Onsell = toOnSellTimeEnums != null && toOnSellTimeEnums.Count != 0 ? toOnSellTimeEnums[0].Value : string.Empty;//上架日期
            spItem.Onselldate = product.Onselldate;//上架时间
            #endregion

            #region 时分
            IList<Sys_sysEnumItem> hourEnums = ToolServer.BaseData.ConvertEnumItemToOtherSys("xs", fromSysId, product.Onsellhour, toSysId);
            spItem.Onsellhour = hourEnums != null && hourEnums.Count != 0 ? hourEnums[0].Value : string.Empty;
            #endregion

            #region 分钟
            IList<Sys_sysEnumItem> minuteEnums = ToolServer.BaseData.ConvertEnumItemToOtherSys("fz", fromSysId, product.Onsellmin, toSysId);
            spItem.Onsellmin = minuteEnums != null && minuteEnums.Count != 0 ? minuteEnums[0].Value : string.Empty;
            #endregion

            #region 付款类型
            spItem.Paytype = product.Paytype;
            #endregion

            #region 橱窗推荐
            spItem.Isrmd = product.Isrmd;
            #endregion

            #region 是否支持退换货
            spItem.Isreturn = product.Isreturn;
            #endregion

            #region 是否有发票
            IList<Sys_sysEnumItem> ticketEnums = ToolServer.BaseData.ConvertEnumItemToOtherSys("ywfp", fromSysId, product.Isticket, toSysId);
            spItem.Isticket = ticketEnums != null && ticketEnums.Count != 0 ? ticketEnums[0].Value : string.Empty;
            spItem.Ticketname = ticketEnums != null && ticketEnums.Count != 0 ? ticketEnums[0].Enumitemname : string.Empty;
            #endregion

            #region  是否有保修
            IList<Sys_sysEnumItem> repairEnums = ToolServer.BaseData.ConvertEnumItemToOtherSys("ywbx", fromSysId, product.Isrepair, toSysId);
            spItem.Isrepair = repairEnums != null && repairEnums.Count != 0 ? repairEnums[0].Value : string.Empty;
            spItem.Repairname = repairEnums != null && repairEnums.Count != 0 ? repairEnums[0].Enumitemname : string.Empty;
            #endregion

            #region 编码
            spItem.Code = product.Code;
            #endregion
            #endregion

            #region 赋值部分
            spItem.Del = product.Del;//删除状态
            spItem.Sszgusername = product.Sszgusername;
            // State 2, Photomodified 1 and Synchstate 1 are fixed values; Onlinekey is emptied
            // rather than copied from the source.
            spItem.State = 2;//普通发布

            spItem.Onlinekey = string.Empty;
            spItem.Photomodified = 1;//设置为待同步
            spItem.Detailurl = product.Detailurl;
            spItem.Showurl = product.Showurl;
            // The shop category fields start empty and are filled later by
            // TransProductShopCategory, which writes into this same entity.
            spItem.Shopsortids = string.Empty;
            spItem.Shopsortnames = string.Empty;
            spItem.Kcitemid = product.Kcitemid;
            spItem.Kcitemname = product.Kcitemname;
            spItem.Crtdate = DateTime.Now;
            spItem.Modifydate = DateTime.Now;
            spItem.Synchstate = 1;
            spItem.SellPoint = product.SellPoint;//卖点

            #endregion

            return spItem;
        }

        /// <summary>
        /// 转宝贝类目信息
        /// </summary>
        /// <param name="fromItemId">源宝贝ID</param>
        /// <param name="fromShopId">源系统店铺ID</param>
        /// <param name="toShopId">目标系统店铺ID</param>
        /// <returns></returns>
        private IList<Sp_shopSort> TransProductShopCategory(int fromItemId, int fromShopId, int toShopId, Sp_item spItem, Dictionary<int, int> dicAutoMatchIds, Dictionary<int, string> dicTargetIdAndName)
        {
            //获取源宝贝店铺类目
            IList<Sp_shopSort> fromShopSorts = _transDetailDao.GetItemShopSorts(fromItemId);

            // Null is returned when the source item has no shop categories or either mapping is
            // missing or empty. spItem's category fields then stay as TransProductBasicInfo left
            // them.
            if (fromShopSorts == null || fromShopSorts.Count <= 0 || dicAutoMatchIds == null || dicAutoMatchIds.Count <= 0 || dicTargetIdAndName == null || dicTargetIdAndName.Count <= 0)
            {
                return null;
            }

            IList<Sp_shopSort> toShopSorts = new List<Sp_shopSort>();//目标类目
            Sp_shopSort shopSortInfo = null;//目标店铺类目实体
            StringBuilder shopSortIds = new StringBuilder();//店铺类目ID集合
            StringBuilder shopSortNames = new StringBuilder();//店铺类目名称集合

            int targetId = 0;
            string targetName = string.Empty;
            foreach (Sp_shopSort fromShopSort in fromShopSorts)
            {
                // Source categories absent from the mapping, or mapped to -1 for no match, are
                // skipped. The target name is looked up by the mapped id, so the name dictionary
                // must hold every id the mapping yields.
                if (dicAutoMatchIds.ContainsKey(fromShopSort.Shopsortid) && dicAutoMatchIds[fromShopSort.Shopsortid] != -1)
                {
                    shopSortInfo = new Sp_shopSort();
                    targetId = dicAutoMatchIds[fromShopSort.Shopsortid];
                    targetName = dicTargetIdAndName[targetId];
                    shopSortInfo.Shopid = toShopId;
                    shopSortInfo.Shopsort = targetName;
                    shopSortInfo.Shopsortid = targetId;
                    toShopSorts.Add(shopSortInfo);
                    // Each id and each name is appended with a leading comma, and the ids get one
                    // trailing comma when any exist. For example, targets 3 "鞋" and 7 "包" give
                    // Shopsortids ",3,7," and Shopsortnames "鞋,包" after the trim.
                    shopSortIds.Append("," + targetId);
                    shopSortNames.Append("," + targetName);
                }
            }

            if (!string.IsNullOrEmpty(shopSortIds.ToString()))
            {
                shopSortIds.Append(",");
            }

            // When nothing matched, both fields become empty strings.
            spItem.Shopsortids = shopSortIds.ToString();
            spItem.Shopsortnames = shopSortNames.ToString().Trim(new char[] { ',' });
            return toShopSorts;
        }

        /// <summary>
        /// 获取自动匹配的一个字典
        /// </summary>
        /// <param name="fromShopId"></param>
        /// <param name="toShopId"></param>
        /// <param name="dicAutoMatchIds"></param>
        /// <param name="dicTargetIdAndName"></param>
        private void GetAutoMatchDic(int fromShopId, int toShopId, out Dictionary<int, int> dicAutoMatchIds, out Dictionary<int, string> dicTargetIdAndName)
        {
            // Both outputs are assigned before any check, so callers always get dictionaries. They
            // stay empty when either shop id is not positive.
            dicAutoMatchIds = new Dictionary<int, int>();
            dicTargetIdAndName = new Dictionary<int, string>();
            if (fromShopId <= 0 || toShopId <= 0)
            {
                return;
            }

            IList<Sys_shopSort> fromShopSorts = ToolServer.ShopData.GetShopSortsByShopId(fromShopId);
            IList<Sys_shopSort> toShopSorts = ToolServer.ShopData.GetShopSortsByShopId(toShopId);

            Dictionary<int, string> dicSourceIdAndName = new Dictionary<int, string>();
            // Category names are indexed by category id for each shop; a repeated id keeps the
            // last name.
            foreach (Sys_shopSort shopSort in fromShopSorts)
            {
                dicSourceIdAndName[shopSort.Id] = shopSort.Sortname;
            }
            foreach (Sys_shopSort shopSort in toShopSorts)
            {
                dicTargetIdAndName[shopSort.Id] = shopSort.Sortname;
            }

            bool isSame = false;
            // Each source category gets exactly one entry: the first target with an equal trimmed,
            // case-insensitive name, else the first target where either name contains the other,
            // else -1. Targets are tried in the dictionary's enumeration order, so with several
            // substring matches the first one reached wins; e.g. 男鞋 with no exact twin matches
            // target 鞋.
            foreach (var sourcePair in dicSourceIdAndName)
            {
                isSame = false;

                foreach (var targetPair in dicTargetIdAndName)
                {
                    isSame = IsSame(sourcePair.Value, targetPair.Value);
                    if (isSame)
                    {
                        // Add cannot collide, because each source id is visited once.
                        dicAutoMatchIds.Add(sourcePair.Key, targetPair.Key);
                        break;
                    }
                }

                //先找相同的，相同的找不到找匹配的
                if (!isSame)
                {
                    foreach (var targetPair in dicTargetIdAndName)
                    {
                        isSame = IsMatch(sourcePair.Value, targetPair.Value);
                        if (isSame)
                        {
                            dicAutoMatchIds.Add(sourcePair.Key, targetPair.Key);
                            break;
                        }
                    }

                    if (!isSame)
                    {
                        // -1 marks "no target", and TransProductShopCategory skips it.
                        dicAutoMatchIds.Add(sourcePair.Key, -1);
                    }
                }
            }
        }

        /// <summary>
        /// 名称相同
        /// </summary>
        /// <param name="sourceName"></param>
        /// <param name="targetName"></param>
        /// <returns></returns>
        private bool IsSame(string sourceName, string targetName)
        {
            // Null or empty names never match. Otherwise two names match after both are trimmed
            // and lower-cased, e.g. " Shoes" and "shoes ".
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
        /// 匹配
        /// </summary>
        /// <param name="sourceName"></param>
        /// <param name="targetName"></param>
        /// <returns></returns>
        private bool IsMatch(string sourceName, string targetName)
        {
            // The empty check matters here: an empty string is contained in every string, so
            // without it an empty name would match the first target tried.
            if (string.IsNullOrEmpty(sourceName) || string.IsNullOrEmpty(targetName))
            {
                return false;
            }

            // Names match when either contains the other, compared ordinally and ignoring case.
            // They are not trimmed, so stray spaces count; e.g. "T恤" and "短袖T恤" match, but "T恤 "
            // and "短袖T恤" do not.
            if (sourceName.IndexOf(targetName, StringComparison.OrdinalIgnoreCase) >= 0 || targetName.IndexOf(sourceName, StringComparison.OrdinalIgnoreCase) >= 0)
            {
                return true;
            }

            return false;
        }
    }
}
