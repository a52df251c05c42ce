/*
 * Converts one product from a source shop into a new item for a target shop and sort, driven by
 * the first transfer record of a TransDetailInfo. TransDetail builds a TransDetailProViewEntity in
 * order: basic fields, pictures, content, shop categories, system sort, plain properties, then
 * sell properties and SKUs. The DAO then writes the whole entity, and the new item id goes back
 * into the record. TransSellProperty inserts the item early because the custom properties it
 * creates need the item id, and it trims the property list built just before it. A config flag can
 * add a stock SKU from a shared skuid map; then the item is checked and the record's Integrity and
 * Modifyinfo are saved.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Collections;
using Renrafen.Tool.ComModule.TransDetail.IService;
using Renrafen.Tool.ComModule.TransDetail.IDao;
using Renrafen.Tool.ComModule.TransDetail.ViewEntity;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.ItemCheck.IService;
using Renrafen.Tool.ComModule.Commom;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Common;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.ComModule.TransDetail.Service
{
    /// <summary>
    /// Implements the transfer-detail service for this source-to-target direction; helpers called
    /// unqualified here, such as BaseTransProductProperty, FilterPaipaiName, IsSameUseSellPro and
    /// GetMatchSellProValue, are inherited from TransBaseService.
    /// </summary>
    class TransOtherToPaipaiService : TransBaseService, IService.ICommonTransDetailService, ToolBox.Common.ICommonServiceBase
    {
        /// <summary>
        /// Holds the same DAO instance that the constructor hands to the base class, so reads and
        /// inserts here and in inherited helpers go through one object.
        /// </summary>
        private ICommonTransDetailDao _transDetailDao;
        /// <summary>
        /// 检查数据Service
        /// </summary>
        private IItemCheckService _itemCheckService;
        /// <summary>
        /// 检查数据Service对象(同时给产品编码赋值)
        /// </summary>
        public IItemCheckService ItemCheckService
        {
            // With no service set, one is fetched by the name "2" and given this ToolCode before
            // use; that instance is returned without being stored, so each get repeats the lookup
            // until the setter supplies a service.
            get
            {
                if (_itemCheckService == null)
                {
                    IItemCheckService ics = ObjectGetter.GetServiceByName<IItemCheckService>((2).ToString());
                    ics.ToolCode = ToolCode;
                    return ics;
                }
                return _itemCheckService;
            }
            set
            {
                _itemCheckService = value;
            }
        }

        /// <summary>
        /// 过虑颜色
        /// </summary>
        private string[] _notUseColor = new string[] { "瓷白色", "粉红", "肤色", "黑白", "混合多色", "酒红", "桔色", "卡其", "裸色", "米色", "小麦色", "自然色", "撞色", "棕色", "其他", "粉色" };


        /// <summary>
        /// Passes the DAO to the base constructor and also registers it, so the inherited helpers
        /// can use it.
        /// </summary>
        public TransOtherToPaipaiService(ICommonTransDetailDao transDetailDao)
            : base(transDetailDao)
        {
            _transDetailDao = transDetailDao;
            base.RegisterDao(_transDetailDao);
        }

        #region ITransDetailService 成员
        /// <summary>
        /// 转详情
        /// </summary>
        /// <param name="transDetailInfo"></param>
        public void TransDetail(TransDetailInfo transDetailInfo)
        {
            Sp_transferRecord spTranferRecord = null;
            try
            {
                // A missing info object or an empty record list ends the call without touching the
                // database or any record.
                if (transDetailInfo == null || transDetailInfo.TransferRecordList == null || transDetailInfo.TransferRecordList.Count <= 0)
                {
                    return;
                }
                // Only the first transfer record is processed; any further records in the list are
                // ignored by this method.
                spTranferRecord = transDetailInfo.TransferRecordList[0];
                int targetItemId = 0;
                if (spTranferRecord == null)
                {
                    return;
                }

                string strBackInfo = string.Empty;

                Dictionary<int, int> dicAutoMatchIds = transDetailInfo.DicAutoMatchIds;
                Dictionary<int, string> dicTargetIdAndName = transDetailInfo.DicTargetIdAndName;
                TransDetailProViewEntity transViewEntity = new TransDetailProViewEntity();

                // A Targetitemid of 0 means no target item exists yet, so the full conversion
                // runs; without a Targetsortid there is nothing to map properties to, and the
                // record is left unchanged.
                if (spTranferRecord.Targetitemid == 0)
                {
                    if (spTranferRecord.Targetsortid == 0)
                    {
                        return;
                    }
                    int fromItemId = spTranferRecord.Sourceitemid;
                    Sp_item fromSpItem = _transDetailDao.GetItem(fromItemId);
                    if (fromSpItem == null)
                    {
                        return;
                    }
                    // The record's Targetsysid is kept here and later passed as the system id for
                    // the new properties, custom properties and SKUs.
                    int fromSysId = spTranferRecord.Targetsysid;
                    int fromShopId = fromSpItem.Shopid;
                    int toShopId = spTranferRecord.Targetshopid;
                    Sp_sysSort sysSort = _transDetailDao.GetItemSysSort(fromItemId);
                    int toSortId = spTranferRecord.Targetsortid;

                    transViewEntity.SpItem = TransProductBasicInfo(fromSpItem, toShopId);

                    transViewEntity.SpPicturesList = TransProductPictures(fromItemId, toShopId);
                    transViewEntity.SpItemContent = TransProductContentInfo(fromItemId);

                    // When the caller supplies no category mapping, one is built by comparing
                    // source and target shop sort names; a caller that passes both dictionaries
                    // skips that work.
                    if (dicAutoMatchIds == null || dicTargetIdAndName == null)
                    {
                        GetAutoMatchDic(fromShopId, toShopId, out dicAutoMatchIds, out dicTargetIdAndName);
                    }
                    transViewEntity.SpShopSortList = TransProductShopCategory(fromItemId, fromShopId, toShopId, transViewEntity.SpItem, dicAutoMatchIds, dicTargetIdAndName);
                    transViewEntity.SpSysSort = TransProductSort(toSortId, toShopId);


                    Dictionary<string, string> dicSourceProNameAndDesProName = null, dicDesprotAndPic;
                    // Must run before TransSellProperty, which removes the sell-type entries from
                    // this list and re-adds its own matched sell values.
                    transViewEntity.SpPropertyList = TransProductProperty(fromItemId, fromSysId, toShopId, toSortId, out dicSourceProNameAndDesProName, out dicDesprotAndPic, fromSpItem.Name);
                    transViewEntity.SpSellPropertyList = TransSellProperty(fromItemId, fromSysId, toShopId, toSortId, transViewEntity);

                    // Writes the whole view entity as an Other2Paipai transfer, together with the
                    // property-name and picture maps from the property step, and returns the new
                    // item id stored back on the record.
                    targetItemId = _transDetailDao.InsertTransDetail(transViewEntity, Sp_transferRecord.TransDetailTypeEnum.Other2Paipai, fromItemId, dicSourceProNameAndDesProName, dicDesprotAndPic);
                    spTranferRecord.Targetitemid = targetItemId;


                    // The option defaults to "false"; only when it is enabled does the source
                    // item's Onlinekey get used as a skuid to add a stock SKU.
                    bool isJdPopToPaipaiChangeStock = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "Paipai", "Jdpop2paipai", "false"));
                    if (isJdPopToPaipaiChangeStock)//京东备件库转换为拍拍时
                    {
                        ChangeStockByJdtoPaipai(fromSpItem.Onlinekey, targetItemId, toShopId, toSortId, fromSysId);
                    }
                }
                else
                {
                    // For an item converted earlier, nothing is rebuilt; only the completeness
                    // check and the record update below run again.
                    targetItemId = spTranferRecord.Targetitemid;
                }
                if (spTranferRecord.Integrity == 0)
                {
                    // The check runs only while the record is not yet marked complete; a record
                    // already at Integrity 1 skips it and keeps Integrity 1.
                    strBackInfo = ItemCheckService.CheckItem(targetItemId);
                }
                else
                {
                    strBackInfo = string.Empty;
                }
                strBackInfo = strBackInfo.Trim();
                spTranferRecord.Modifyinfo = strBackInfo;
                // An empty message after trimming means the item passed: a check returning "  "
                // gives Integrity 1 and an empty Modifyinfo, while any text gives Integrity 0 with
                // that text stored.
                spTranferRecord.Integrity = string.IsNullOrEmpty(strBackInfo) ? 1 : 0;
                _transDetailDao.UpdateTransforeRecord(spTranferRecord);
            }
            catch (Exception exp)
            {
                // Any failure in the steps above is logged and swallowed, so the record update may
                // not happen and the caller sees no exception.
                Log.WriteLog(exp);
            }
        }

        /// <summary>
        /// 京东备件库转拍拍时，修改库存
        /// </summary>
        /// <param name="skuid">京东商品编码</param>
        /// <param name="targetItemId">转换的商品ID</param>
        /// <param name="toShopId">店铺Id</param>
        /// <param name="toSortId">系统类目Id</param>
        /// <param name="toSysId">系统Id</param>
        private void ChangeStockByJdtoPaipai(string skuid, int targetItemId, int toShopId, int toSortId, int toSysId)
        {
            //库存映射中有该商品才转到拍拍上，否则不转
            if (Renrafen.Tool.ComModule.Commom.PublicParameter.DicSkuidAndJdpop2paipaiSku != null && Renrafen.Tool.ComModule.Commom.PublicParameter.DicSkuidAndJdpop2paipaiSku.ContainsKey(skuid))
            {
                //删除商品原有的销售属性
                _transDetailDao.DeleteAllPaipaiSellProByItemId(targetItemId);
                // Any sell properties already on the target item were deleted just above, so the
                // SKU built here replaces them; with no sell properties for the sort, nothing is
                // inserted and a log line is written.
                IList<Sys_sysProperty> proList = ToolServer.ProductData.GetSellPropertyBySortId(toSortId);//销售属性列表：即该类目下的属性
                if (proList != null && proList.Count > 0)
                {
                    IList<Sys_sysProperty> tempdd = new List<Sys_sysProperty>();//该类目属性里必填的列表
                    // Walks the list backwards, so the required properties end up in reverse order
                    // of the source list.
                    for (int i = proList.Count; i > 0; i--)
                    {
                        if (proList[i - 1].Allownull == false)//必填
                        {
                            tempdd.Add(proList[i - 1]);
                        }
                    }
                    // When the sort has no required sell properties, every sell property of the
                    // sort is used instead.
                    if (tempdd == null || tempdd.Count == 0)
                    {
                        tempdd = proList;
                    }


                    Sp_property spPro = null;//里面添加必填属性列表中唯一值
                    Sp_sellProperty spsellPro = null;
                    Sp_customProperty spCusPro = null;
                    Sp_customPropertyValue spCusProValue = null;

                    //所有的自定义属性
                    Dictionary<int, Sp_customProperty> customProDic = new Dictionary<int, Sp_customProperty>();
                    // Both strings collect one "|"-separated part per property; for example two
                    // properties give "C1:V1:Name1:Val1|C2:V2:Name2:Val2|" before the trailing bar
                    // is trimmed.
                    string proValues = string.Empty;//销售属性ID1:物料ID1:物料名称1:物料值1|销售属性ID2:物料ID2:物料名称2:物料值2........
                    string saleAttr = string.Empty;//销售属性Key1:物料ID1|销售属性Key2:物料ID2 ..........
                    IList<Sys_sysPropertyValue> proValueList;
                    Sys_sysPropertyValue proValue;

                    // Each chosen property gets its first listed value; a property with no values
                    // is skipped and adds nothing to either string.
                    foreach (Sys_sysProperty pro in tempdd)//得到每条属性其唯一值
                    {
                        proValueList = ToolServer.ProductData.GetPropertyValuesByPropertyId(pro.Id);
                        if (proValueList != null && proValueList.Count > 0)
                        {
                            proValue = proValueList[0];
                            //往商品属性表里添加
                            spPro = new Sp_property();
                            // The property row copies the sell flag of the sort property and the
                            // first value's name and value.
                            spPro.Issellpro = pro.Issellpro == true ? (int)IsSellProEnum.Issellpro : (int)IsSellProEnum.NotSellpro;
                            spPro.Modifytime = DateTime.Now;
                            spPro.Name = proValue.Name.Trim();
                            spPro.Propertyid = proValue.Propertyid;
                            spPro.Itemid = targetItemId;
                            spPro.Propertykeys = pro.Keys;
                            spPro.Shopid = toShopId;
                            spPro.Sysid = toSysId;
                            spPro.SysProperty = pro;
                            spPro.Value = proValue.Value;

                            _transDetailDao.InsertSpProperty(spPro);

                            spCusPro = new Sp_customProperty();
                            spCusPro.Modifytime = DateTime.Now;
                            spCusPro.Sysid = toSysId;
                            spCusPro.Custompropertyname = pro.Name;
                            spCusPro.Itemid = targetItemId;
                            // The inserted custom property is stored by property id so the value
                            // row below can reference its generated Id.
                            spCusPro = _transDetailDao.InsertCustomProperty(spCusPro);
                            customProDic[proValue.Propertyid] = spCusPro;
                            if (customProDic.ContainsKey(proValue.Propertyid))
                            {
                                spCusProValue = new Sp_customPropertyValue();
                                spCusProValue.Sysid = toSysId;
                                spCusProValue.Modifytime = DateTime.Now;
                                spCusProValue.Itemid = targetItemId;
                                spCusProValue.Custompropertyid = customProDic[proValue.Propertyid].Id;
                                spCusProValue.Custompropertyname = customProDic[proValue.Propertyid].Custompropertyname;
                                spCusProValue.Custompropertyvalue = proValue.Name;
                                spCusProValue.Custompropertyvalueid = proValue.Value;
                                spCusProValue.Custompropertyvaluename = proValue.Name;
                                spCusProValue = _transDetailDao.InsertCustomPropertyValue(spCusProValue);
                                if (spCusProValue != null)
                                {
                                    // An entry is added only when the value row insert returned an
                                    // object, so a failed insert leaves that property out of the
                                    // SKU strings.
                                    proValues += customProDic[proValue.Propertyid].Id + ":" + spCusProValue.Id + ":" + customProDic[proValue.Propertyid].Custompropertyname + ":" + proValue.Name + "|";
                                    saleAttr += pro.Keys + ":" + proValue.Value + "|";
                                }
                            }
                        }
                    }

                    //往销售属性表里插
                    spsellPro = new Sp_sellProperty();
                    spsellPro.Shopid = toShopId;
                    spsellPro.Sysid = toSysId;
                    // Trimming removes the trailing "|" left by the loop; with no entries both
                    // strings end up empty.
                    spsellPro.Sellproinfos = proValues.Trim('|');
                    // The stock SKU gets a fixed price of 20000 and a quantity of 1, while code,
                    // remark and state come from the shared skuid map entry.
                    spsellPro.Price = 20000;
                    spsellPro.Nums = 1;
                    spsellPro.Itemid = targetItemId;
                    spsellPro.Code = PublicParameter.DicSkuidAndJdpop2paipaiSku[skuid].StockId;
                    spsellPro.Remark = PublicParameter.DicSkuidAndJdpop2paipaiSku[skuid].Desc;
                    spsellPro.Modifytime = DateTime.Now;
                    spsellPro.State = DataConvert.ToInt(PublicParameter.DicSkuidAndJdpop2paipaiSku[skuid].Status);
                    spsellPro.Saleattr = saleAttr.Trim('|');
                    spsellPro = _transDetailDao.InsertSpSellProperty(spsellPro);

                    //修改商品的编码及库存
                    Sp_item spItem = _transDetailDao.GetItem(targetItemId);
                    spItem.Size = PublicParameter.DicSkuidAndJdpop2paipaiSku[skuid].ItemLocalCode;
                    spItem.Nums = 1;
                    _transDetailDao.UpdateSpItem(spItem);
                }
                else
                {
                    // This branch only runs when the sort has no sell properties; a skuid missing
                    // from the map produces no log at all.
                    Log.WriteLog("该类目" + toSortId + "没有销售属性，京东备件库商品" + skuid + "信息不能录入");
                }
            }
        }

        /// <summary>
        /// 基本销售属性
        /// </summary>
        /// <param name="fromProductId"></param>
        /// <param name="toSysId"></param>
        /// <param name="toShopId"></param>
        /// <param name="toSortId"></param>
        /// <param name="transViewEntity"></param>
        /// <returns></returns>
        private IList<Sp_sellProperty> TransSellProperty(int fromProductId, int toSysId, int toShopId, int toSortId, TransDetailProViewEntity transViewEntity)
        {
            // A copy of the excluded colour names, used only in the last fallback when picking a
            // target value for a sell property.
            List<string> notUseColors = new List<string>(_notUseColor);

            IList<Sp_sellProperty> retSpSellProperty = new List<Sp_sellProperty>();
            // Loads source SKUs and properties plus the target sort's sell properties and full
            // property list; the target sell list is later shrunk as properties are used.
            IList<Sp_sellProperty> sourceSellPropertyList = _transDetailDao.GetItemSellProperties(fromProductId);
            IList<Sp_property> sourcePropertyList = _transDetailDao.GetItemProperties(fromProductId);
            IList<Sys_sysProperty> targetSellPropertyList = ToolServer.ProductData.GetSellPropertyBySortId(toSortId);
            IList<Sys_sysProperty> targetPropertyList = ToolServer.ProductData.GetPropertyBySortId(toSortId);

            // The item is inserted before any matching so its generated Id is available;
            // fromItemId below holds this new target item id, not the source id.
            transViewEntity.SpItem = _transDetailDao.InsertItem(transViewEntity.SpItem);
            int fromItemId = transViewEntity.SpItem.Id;

            Dictionary<string, string> sourceAndValueBackInfo = new Dictionary<string, string>();
            Dictionary<string, string> sourceAndValueProInfo = new Dictionary<string, string>();

            // With no source SKUs or no source properties the item stays inserted but null is
            // returned, so no SKUs are passed on.
            if (sourceSellPropertyList == null || sourceSellPropertyList.Count == 0 || sourcePropertyList == null || sourcePropertyList.Count == 0)
            {
                return null;
            }
            //处理图片信息
            Dictionary<string, string> sourceNameAndPics = new Dictionary<string, string>();

            //移除图片属性

            for (int i = sourcePropertyList.Count - 1; i >= 0; i--)
            {
                // Iterating backwards lets entries be removed without skipping items; non-sell
                // properties are dropped, and any value containing "pic\\" is kept as a picture
                // path keyed by property name and then dropped.
                Sp_property sp = sourcePropertyList[i];
                if (sp.Issellpro == (int)IsSellProEnum.NotSellpro)
                {
                    sourcePropertyList.Remove(sp);
                }
                if (sp.Value.Contains("pic\\"))
                {
                    sourceNameAndPics[sp.Name] = sp.Value;
                    sourcePropertyList.Remove(sp);
                }
            }
            // Sell entries from the plain-property step are removed so only non-sell ones remain;
            // matched sell values are appended to this list further down.
            if (transViewEntity.SpPropertyList != null && transViewEntity.SpPropertyList.Count > 0)
            {
                for (int i = transViewEntity.SpPropertyList.Count - 1; i >= 0; i--)
                {
                    Sp_property sp = transViewEntity.SpPropertyList[i];
                    if (sp.Issellpro != (int)IsSellProEnum.NotSellpro)
                    {
                        transViewEntity.SpPropertyList.Remove(sp);
                    }
                }
            }

            Dictionary<int, int> matchPrent = new Dictionary<int, int>();//属性与属性值匹配
            Dictionary<int, int> matchPail = new Dictionary<int, int>();//属性值与属性匹配
            foreach (Sys_sysProperty sy in targetPropertyList)
            {
                if (sy.Valuetype == (int)PaiPaiProValueType.Property)
                {
                    matchPrent[sy.Parentprovalueid] = sy.Id;
                }
                if (sy.Valuetype == (int)PaiPaiProValueType.PropertyValue)
                {
                    matchPail[sy.Parentprovalueid] = sy.Id;
                }
            }

            IList<string> nameList = null;
            Dictionary<int, IList<string>> proNames = new Dictionary<int, IList<string>>();
            Dictionary<string, IList<string>> proValues = new Dictionary<string, IList<string>>();
            //只从销售属性表里取名字
            foreach (Sp_property pro in sourcePropertyList)
            {
                // Source properties are grouped: those with a property id collect their names by
                // id, and those without collect their values by name, giving the candidate names
                // used for conversion.
                if (!string.IsNullOrEmpty(pro.Name))
                {
                    if (pro.Propertyid > 0)
                    {
                        if (!proNames.ContainsKey(pro.Propertyid))
                        {
                            nameList = new List<string>();
                            proNames[pro.Propertyid] = nameList;
                        }
                        proNames[pro.Propertyid].Add(pro.Name);
                    }
                    else if (!string.IsNullOrEmpty(pro.Value))//如果属性值不为空时该去属性值列表里匹配。
                    {
                        // For example, two rows named "Size" with values "M" and "L" and no
                        // property id give proValues["Size"] = ["M", "L"].
                        if (!proValues.ContainsKey(pro.Name))
                        {
                            nameList = new List<string>();
                            proValues[pro.Name] = nameList;
                        }
                        proValues[pro.Name].Add(pro.Value);
                    }
                }
            }

            Dictionary<int, Sys_sysProperty> usedSysPros = new Dictionary<int, Sys_sysProperty>();
            Dictionary<int, Sys_sysProperty> matchedSysPros = new Dictionary<int, Sys_sysProperty>();
            List<int> proValueInfo = new List<int>();
            List<int> presentSysPros = new List<int>();
            List<int> presentSysProValues = new List<int>();
            Dictionary<int, Sp_customProperty> customProDic = new Dictionary<int, Sp_customProperty>();

            // Each source sell property is matched to one target sell property and one value, and
            // each success is recorded for the SKU rewrite that follows.
            foreach (Sp_property sp in sourcePropertyList)
            {
                // The name list is reset per property and stays empty when neither grouping holds
                // a key for this row.
                nameList = new List<string>();
                if (proNames.ContainsKey(sp.Propertyid))
                {
                    nameList = proNames[sp.Propertyid];
                }
                else if (proValues.ContainsKey(sp.Name))
                {
                    nameList = proValues[sp.Name];
                }

                // Rows without a name take their value as name; propertyKeys is the name for rows
                // with a property id and the value otherwise, and it is what value matching
                // compares against.
                Sys_sysProperty syProperty = ToolServer.ProductData.GetPropertyById(sp.Propertyid);
                if (string.IsNullOrEmpty(sp.Name))
                {
                    sp.Name = sp.Value;
                }
                string propertyKeys = string.Empty;
                if (sp.Propertyid != 0)
                {
                    propertyKeys = sp.Name;
                }
                else
                {
                    propertyKeys = sp.Value;
                }

                IList<Sys_sysProperty> resPas = null;
                // A source property matched earlier reuses that target: a cached match with
                // Valuetype 1 is taken directly, otherwise the conversion is repeated with the
                // current name list.
                if (syProperty != null && matchedSysPros.ContainsKey(syProperty.Id))
                {
                    resPas = new List<Sys_sysProperty>();
                    Sys_sysProperty sy = matchedSysPros[syProperty.Id];
                    if (sy.Valuetype == 1)
                    {
                        resPas = new List<Sys_sysProperty>();
                        resPas.Add(matchedSysPros[syProperty.Id]);
                    }
                    else
                    {
                        //这里进行属性转换
                        resPas = ToolServer.ProductData.ConvertPropertyToOtherSort(syProperty.Id, nameList, toSortId);
                    }
                }
                else if (syProperty != null && syProperty.Id > 0)
                {
                    // Known source properties are converted by id; properties without a system
                    // definition are converted by name.
                    resPas = ToolServer.ProductData.ConvertPropertyToOtherSort(syProperty.Id, nameList, toSortId);
                }
                else
                {
                    resPas = ToolServer.ProductData.ConvertPropertyToOtherSortByProName(sp.Name, nameList, toSortId);
                }

                // The source name is the system property name when one exists, else the raw value;
                // it feeds both the name fallback and the colour flag below.
                string sourcePropertyName = string.Empty;
                if (syProperty != null)
                {
                    sourcePropertyName = syProperty.Name;
                }
                else
                {
                    sourcePropertyName = sp.Value;
                }
                // When conversion found nothing for a sell property, the first target sell
                // property whose name IsSameUseSellPro accepts is tried instead.
                if (resPas == null || resPas.Count <= 0)
                {
                    if (sp.Issellpro == (int)IsSellProEnum.Issellpro)
                    {
                        foreach (Sys_sysProperty pro in targetSellPropertyList)
                        {
                            if (IsSameUseSellPro(sourcePropertyName, pro.Name))
                            {
                                resPas = new List<Sys_sysProperty>() { pro };
                                break;
                            }
                        }
                    }
                }
                // resPas may still be null here. The name-based fallback only replaces it
                // when a match is found.
                if (resPas == null || resPas.Count <= 0)
                {
                    // Unmatched properties are recorded and skipped, so any SKU token that relies
                    // on them can only survive through the shared-token rule below.
                    proValueInfo.Add(sp.Propertyid);
                    continue;
                }

                Sys_sysProperty sysPro = null;
                // The first candidate flagged as a sell property is taken, subject to the
                // Valuetype and usedSysPros test.
                foreach (Sys_sysProperty pro in resPas)
                {
                    if (pro.Issellpro == true)//移除相同的非销售属性或相同的非销售属性值
                    {
                        if ((pro.Valuetype == 1) || (!usedSysPros.ContainsKey(pro.Id) && (pro.Valuetype != 1)))
                        {
                            sysPro = pro;
                            break;
                        }
                    }
                }
                // The chosen target is cached by source property id so later rows of the same
                // source property map to the same target.
                if (sysPro != null)
                {
                    resPas.Remove(sysPro);
                    if (syProperty != null)
                    {
                        matchedSysPros[syProperty.Id] = sysPro;
                    }
                    if (sysPro.Issellpro == true)
                    {
                        Sp_property sps = null;
                        Sp_customProperty spCusPro = null;
                        Sp_customPropertyValue spCusProValue = null;
                        //这里需要将颜色列表剔除。
                        Sys_sysPropertyValue sysProValue = null;
                        // Value choice runs in three stages: the inherited exact match, then a
                        // system-level value conversion, then the first unused value of the
                        // property that is not an excluded colour.
                        IList<Sys_sysPropertyValue> allSysPropertyValues = ToolServer.ProductData.GetPropertyValuesByPropertyId(sysPro.Id);
                        // The flag passed here is true when the source property name contains the
                        // character 颜.
                        Sys_sysPropertyValue matchSellValue = GetMatchSellProValue(allSysPropertyValues, propertyKeys, sourcePropertyName.IndexOf("颜") >= 0, toSysId);
                        IList<Sys_sysPropertyValue> sysPropertyValues;

                        if (matchSellValue != null)
                        {
                            sysPropertyValues = new List<Sys_sysPropertyValue>() { matchSellValue };
                        }
                        else
                        {
                            Sys_productDefaultValue defaultValue;
                            // The conversion may return nothing, in which case an empty list is
                            // used and the fallback stage decides.
                            sysPropertyValues = ToolServer.ProductData.ConvertPropertyValueToOtherProperty(propertyKeys, sp.Value, sysPro.Id, out defaultValue);//根据向同步系统匹配
                            if (sysPropertyValues == null || sysPropertyValues.Count == 0)
                            {
                                sysPropertyValues = new List<Sys_sysPropertyValue>();
                            }
                        }

                        if (sysPropertyValues != null && sysPropertyValues.Count > 0)
                        {
                            // Values already used by an earlier row are skipped, so two source
                            // values never map to the same target value.
                            foreach (Sys_sysPropertyValue sy in sysPropertyValues)
                            {
                                if (!presentSysProValues.Contains(sy.Id))//相同的属性值不能复制
                                {
                                    sysProValue = sy;
                                    break;
                                }
                            }
                        }
                        if (sysProValue == null)
                        {
                            foreach (Sys_sysPropertyValue sy in allSysPropertyValues)
                            {
                                // The final fallback also avoids the colour names in notUseColors;
                                // if every value is used or excluded, the source row is dropped.
                                if (!presentSysProValues.Contains(sy.Id) && !notUseColors.Contains(sy.Name))//相同的属性值不能复制。且除去白色，黑色 这里可根据用户配置。
                                {
                                    sysProValue = sy;
                                    break;
                                }
                            }
                        }


                        if (sysProValue != null)
                        {
                            // Only the first value of a target property creates its custom
                            // property; it is also removed from the target sell list so the name
                            // fallback cannot pick that property again.
                            if (!presentSysPros.Contains(sysProValue.Propertyid))//相同属性只保留一个
                            {
                                spCusPro = new Sp_customProperty();
                                spCusPro.Modifytime = DateTime.Now;
                                spCusPro.Sysid = toSysId;
                                spCusPro.Custompropertyname = sysPro.Name;
                                spCusPro.Itemid = fromItemId;
                                spCusPro = _transDetailDao.InsertCustomProperty(spCusPro);
                                customProDic[sysProValue.Propertyid] = spCusPro;
                                presentSysPros.Add(sysProValue.Propertyid);
                                if (targetSellPropertyList != null && targetSellPropertyList.Count > 0)
                                {
                                    for (int b = targetSellPropertyList.Count - 1; b >= 0; b--)
                                    {
                                        if (targetSellPropertyList[b].Id == sysProValue.Propertyid)
                                        {
                                            targetSellPropertyList.RemoveAt(b);
                                        }
                                    }
                                }
                            }
                            // The value id is marked used before the property row is built,
                            // keeping the uniqueness rule for the rest of the loop.
                            int presentSysValueId = sysProValue.Id;
                            presentSysProValues.Add(presentSysValueId);
                            sps = new Sp_property();
                            sps.Issellpro = sysPro.Issellpro == true ? (int)IsSellProEnum.Issellpro : (int)IsSellProEnum.NotSellpro;
                            sps.Modifytime = DateTime.Now;
                            sps.Name = sysProValue.Name.Trim();
                            sps.Propertyid = sysProValue.Propertyid;
                            sps.Propertykeys = sysPro.Keys;
                            sps.Shopid = toShopId;
                            sps.Sysid = toSysId;
                            sps.SysProperty = sysPro;
                            sps.Value = sysProValue.Value;
                            // The source value is kept as the alias, so the target value's name
                            // may differ from what the seller originally wrote.
                            sps.Aliasname = sp.Value;//别名就用原始值

                            transViewEntity.SpPropertyList.Add(sps);

                            if (customProDic.ContainsKey(sysProValue.Propertyid))
                            {
                                spCusProValue = new Sp_customPropertyValue();
                                spCusProValue.Sysid = toSysId;
                                spCusProValue.Modifytime = DateTime.Now;
                                spCusProValue.Itemid = fromItemId;
                                spCusProValue.Custompropertyid = customProDic[sysProValue.Propertyid].Id;
                                spCusProValue.Custompropertyname = customProDic[sysProValue.Propertyid].Custompropertyname;
                                spCusProValue.Custompropertyvalue = sp.Value;
                                spCusProValue.Custompropertyvalueid = sysProValue.Value;
                                spCusProValue.Custompropertyvaluename = sysProValue.Name;
                                spCusProValue.Custompropertyaliasname = sp.Value;
                                // A picture captured earlier is attached when its property name
                                // equals this row's value, linking colour pictures to their
                                // values.
                                if (sourceNameAndPics.ContainsKey(sp.Value))
                                {
                                    spCusProValue.PicFile = sourceNameAndPics[sp.Value];
                                }
                                spCusProValue = _transDetailDao.InsertCustomPropertyValue(spCusProValue);
                                if (spCusProValue != null)
                                {
                                    // Both maps are keyed by the source SKU token
                                    // "propertyId:0:value"; e.g. 12:0:Red maps to
                                    // "C1:V9:ColourName:Red" for Sellproinfos and to
                                    // "Keys:TargetValue" for Saleattr.
                                    sourceAndValueBackInfo[sp.Propertyid + ":0:" + sp.Value] = customProDic[sysProValue.Propertyid].Id + ":" + spCusProValue.Id + ":" + customProDic[sysProValue.Propertyid].Custompropertyname + ":" + sp.Value;
                                    sourceAndValueProInfo[sp.Propertyid + ":0:" + sp.Value] = sysPro.Keys + ":" + sysProValue.Value;
                                }
                            }
                        }
                    }
                }
            }

            // Collects the distinct tokens at each position of the source SKU strings; a position
            // with one distinct token is shared by every SKU that has that position.
            Dictionary<int, List<string>> fourLevelList = new Dictionary<int, List<string>>();
            foreach (Sp_sellProperty sellPro in sourceSellPropertyList)
            {
                string[] sps = sellPro.Sellproinfos.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                if (sps != null && sps.Length > 0)
                {
                    for (int a = 0; a < sps.Length; a++)
                    {
                        if (!fourLevelList.ContainsKey(a))
                        {
                            fourLevelList[a] = new List<string>();
                        }
                        if (!fourLevelList[a].Contains(sps[a]))
                        {
                            fourLevelList[a].Add(sps[a]);
                        }
                    }
                }
            }
            // Shared tokens may be dropped from SKUs even when they have no mapping, since they do
            // not tell the SKUs apart.
            List<string> onlyOne = new List<string>();
            if (fourLevelList != null && fourLevelList.Count > 0)
            {
                foreach (KeyValuePair<int, List<string>> sy in fourLevelList)
                {
                    if (sy.Value != null && sy.Value.Count == 1 && !onlyOne.Contains(sy.Value[0]))
                    {
                        onlyOne.Add(sy.Value[0]);
                    }
                }
            }
            Sp_sellProperty sellProperty = null;
            // Each source SKU is rewritten token by token into the target format, and it is kept
            // only if every token is either mapped or shared.
            foreach (Sp_sellProperty sp in sourceSellPropertyList)
            {
                string oldTemp = sp.Sellproinfos;
                string aliasTemp = sp.Sellproinfos;
                string orgianlTemp = sp.Sellproinfos;
                string[] slpIds = orgianlTemp.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                if (slpIds != null && slpIds.Length > 0)
                {
                    bool tempBl = true;
                    foreach (string slp in slpIds)
                    {
                        // For example "12:0:Red|15:0:XL" with both tokens mapped becomes
                        // "C1:V1:Colour:Red|C2:V2:Size:XL" in Sellproinfos and "k1:v1|k2:v2" in
                        // Saleattr.
                        if (!sourceAndValueBackInfo.ContainsKey(slp))
                        {
                            // One unmapped token that differs between SKUs makes the whole SKU
                            // unusable, so it is left out of the result.
                            if (!onlyOne.Contains(slp))
                            {
                                tempBl = false;
                                break;
                            }
                            else
                            {
                                // Removing the token with its leading "|" avoids a double
                                // separator; a first token has no leading bar, and the leftover
                                // "|" is removed by the trims below.
                                if (aliasTemp.Contains("|" + slp))
                                {
                                    aliasTemp = aliasTemp.Replace("|" + slp, string.Empty);
                                    oldTemp = oldTemp.Replace("|" + slp, string.Empty);
                                }
                                else if (aliasTemp.Contains(slp))
                                {
                                    aliasTemp = aliasTemp.Replace(slp, string.Empty);
                                    oldTemp = oldTemp.Replace(slp, string.Empty);
                                }
                            }
                        }
                        else
                        {
                            // Saleattr takes the target keys and values, while Sellproinfos takes
                            // the custom property ids with the original value.
                            oldTemp = oldTemp.Replace(slp, sourceAndValueProInfo[slp]);
                            aliasTemp = aliasTemp.Replace(slp, sourceAndValueBackInfo[slp]);
                        }
                    }
                    // Price, stock, code, sale-price window and state are copied unchanged from
                    // the source SKU.
                    if (tempBl)
                    {
                        sellProperty = new Sp_sellProperty();
                        sellProperty.Shopid = toShopId;
                        sellProperty.Sysid = toSysId;
                        sellProperty.Sellproinfos = aliasTemp.ToString().Trim('|');
                        sellProperty.Saleattr = oldTemp.Trim('|');
                        sellProperty.Price = sp.Price;
                        sellProperty.Nums = sp.Nums;
                        sellProperty.Code = sp.Code;
                        sellProperty.Remark = sp.Remark;
                        sellProperty.Modifytime = DateTime.Now;
                        sellProperty.Saleprice = sp.Saleprice;
                        sellProperty.Salepricebegindate = sp.Salepricebegindate;
                        sellProperty.Salepriceenddate = sp.Salepriceenddate;
                        sellProperty.Standardproductid = sp.Standardproductid;
                        sellProperty.State = sp.State;
                        sellProperty.Productidtype = sp.Productidtype;
                        retSpSellProperty.Add(sellProperty);
                    }
                }
            }
            // An empty list means no SKU survived; null was returned earlier only when the source
            // had no SKUs or properties.
            return retSpSellProperty;
        }

        /// <summary>
        /// 基本属性
        /// </summary>
        /// <returns></returns>
        private IList<Sp_property> TransProductProperty(int fromProductId, int toSysId, int toShopId, int toSortId, out Dictionary<string, string> dicSourceProNameAndDesProName, out Dictionary<string, string> dicDesProNameAndPic, string itemName)
        {
            // Loads the source rows and hands the mapping to the inherited
            // BaseTransProductProperty; the banned and custom name dictionaries it also outputs
            // are not used here.
            IList<Sp_property> sourceSpPropertyList = GetItemSpPropertyList(fromProductId);
            Dictionary<string, string> banedProNames = new Dictionary<string, string>();
            Dictionary<string, Sys_sysProperty> customeProNames = new Dictionary<string, Sys_sysProperty>();
            return BaseTransProductProperty(sourceSpPropertyList, fromProductId, toSysId, toShopId, toSortId, itemName, out dicSourceProNameAndDesProName, out dicDesProNameAndPic, out banedProNames, out customeProNames);
        }

        /// <summary>
        /// 转换系统分类
        /// </summary>
        /// <param name="toSortId"></param>
        /// <param name="toShopId"></param>
        /// <returns></returns>
        private Sp_sysSort TransProductSort(int toSortId, int toShopId)
        {
            // An unknown sort id yields null, so the entity then carries no system sort; otherwise
            // the sort's system id, name and path are copied for the target shop.
            Sys_sysSort sysSort = ToolServer.ProductData.GetSortById(toSortId);
            if (sysSort == null)
            {
                return null;
            }
            Sp_sysSort spSysSort = new Sp_sysSort();
            spSysSort.Shopid = toShopId;
            spSysSort.Sysid = sysSort.Sysid;
            spSysSort.Syssortid = toSortId;
            spSysSort.Syssortname = sysSort.Name;
            spSysSort.Syssortpath = sysSort.Path;
            spSysSort.Modifytime = DateTime.Now;
            return spSysSort;
        }

        /// <summary>
        /// 处理分类
        /// </summary>
        /// <param name="fromItemId"></param>
        /// <param name="fromShopId"></param>
        /// <param name="toShopId"></param>
        /// <param name="spItem"></param>
        /// <param name="dicAutoMatchIds"></param>
        /// <param name="dicTargetIdAndName"></param>
        private IList<Sp_shopSort> TransProductShopCategory(int fromItemId, int fromShopId, int toShopId, Sp_item spItem, Dictionary<int, int> dicAutoMatchIds, Dictionary<int, string> dicTargetIdAndName)
        {
            // Returns null when the source item has no shop sorts or either mapping dictionary is
            // empty; SpItem then keeps the empty Shopsortids set by the basic-info step.
            IList<Sp_shopSort> fList = _transDetailDao.GetItemShopSorts(fromItemId);
            if (fList == null || fList.Count <= 0 || dicAutoMatchIds == null || dicAutoMatchIds.Count <= 0 || dicTargetIdAndName == null || dicTargetIdAndName.Count <= 0)
                return null;
            IList<Sp_shopSort> fList1 = new List<Sp_shopSort>();
            Sp_shopSort sp_sf = null;
            StringBuilder strIds = new StringBuilder();
            StringBuilder strNames = new StringBuilder();
            int desId = 0;
            string desName = string.Empty;
            foreach (Sp_shopSort sf in fList)
            {
                // Source sorts missing from the map or mapped to -1 are skipped, and looking up
                // the name relies on every mapped id being present in dicTargetIdAndName.
                if (dicAutoMatchIds.ContainsKey(sf.Shopsortid) && dicAutoMatchIds[sf.Shopsortid] != -1)
                {
                    sp_sf = new Sp_shopSort();
                    desId = dicAutoMatchIds[sf.Shopsortid];
                    desName = dicTargetIdAndName[desId];
                    sp_sf.Shopid = toShopId;
                    sp_sf.Shopsort = desName;
                    sp_sf.Shopsortid = desId;
                    fList1.Add(sp_sf);
                    // Ids get a leading comma each and a closing comma after the loop, while names
                    // are trimmed; matches 5 "Shoes" and 9 "Bags" give ",5,9," and "Shoes,Bags".
                    strIds.Append("," + desId);
                    strNames.Append("," + desName);
                }
            }
            // With no matches no closing comma is added, so both fields end up as empty strings.
            if (!string.IsNullOrEmpty(strIds.ToString()))
            {
                strIds.Append(",");
            }
            spItem.Shopsortids = strIds.ToString();
            spItem.Shopsortnames = strNames.ToString().Trim(',');

            return fList1;
        }

        /// <summary>
        /// 获取自动匹配字典
        /// </summary>
        /// <param name="fromShopId"></param>
        /// <param name="toShopId"></param>
        /// <param name="dicAutoMatchIds"></param>
        /// <param name="dicTargetIdAndName"></param>
        private void GetAutoMatchDic(int fromShopId, int toShopId, out Dictionary<int, int> dicAutoMatchIds, out Dictionary<int, string> dicTargetIdAndName)
        {
            // Both dictionaries are always created, so callers never get null; with a shop id of
            // zero or less they stay empty.
            dicAutoMatchIds = new Dictionary<int, int>();
            dicTargetIdAndName = new Dictionary<int, string>();
            if (fromShopId <= 0 || toShopId <= 0)
            {
                return;
            }
            //自动分类
            IList<Sys_shopSort> sidList = ToolServer.ShopData.GetShopSortsByShopId(fromShopId);
            IList<Sys_shopSort> tsidList = ToolServer.ShopData.GetShopSortsByShopId(toShopId);
            Dictionary<int, string> dicSourceIdAndName = new Dictionary<int, string>();
            foreach (Sys_shopSort ss in sidList)
            {
                dicSourceIdAndName[ss.Id] = ss.Sortname;
            }
            foreach (Sys_shopSort ss in tsidList)
            {
                dicTargetIdAndName[ss.Id] = ss.Sortname;
            }
            bool isFind = false;
            // Every source sort gets exactly one entry: an exact name match first, then a
            // substring match, and -1 when neither is found.
            foreach (KeyValuePair<int, string> kv in dicSourceIdAndName)
            {
                isFind = false;
                foreach (KeyValuePair<int, string> kv1 in dicTargetIdAndName)
                {
                    // A full pass of exact comparisons runs before any substring test, so an exact
                    // match wins even if a looser one appears earlier in the target list.
                    isFind = IsSame(kv.Value, kv1.Value);
                    if (isFind)
                    {
                        dicAutoMatchIds.Add(kv.Key, kv1.Key);
                        break;
                    }
                }
                if (!isFind)
                {
                    // The first target whose name contains the source name, or is contained in it,
                    // wins; e.g. "Coat" matches "Winter Coat".
                    foreach (KeyValuePair<int, string> kv1 in dicTargetIdAndName)
                    {
                        isFind = IsMatch(kv.Value, kv1.Value);
                        if (isFind)
                        {
                            dicAutoMatchIds.Add(kv.Key, kv1.Key);
                            break;
                        }

                    }
                    if (!isFind)
                    {
                        // The -1 marker is what TransProductShopCategory checks to skip sorts
                        // without a target.
                        dicAutoMatchIds.Add(kv.Key, -1);
                    }
                }
            }
        }

        /// <summary>
        /// Case-insensitive equality after trimming both names; an empty or null name never
        /// matches, so " Shoes " equals "shoes".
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
        /// True when either name contains the other, ignoring case with ordinal comparison; empty
        /// or null names never match, so "bag" and "Handbags" match.
        /// </summary>
        private bool IsMatch(string sourceName, string targetName)
        {
            if (string.IsNullOrEmpty(sourceName) || string.IsNullOrEmpty(targetName))
            {
                return false;
            }
            if (sourceName.IndexOf(targetName, StringComparison.OrdinalIgnoreCase) >= 0 ||
                targetName.IndexOf(sourceName, StringComparison.OrdinalIgnoreCase) >= 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 处理内容
        /// </summary>
        /// <param name="fromProductId"></param>
        /// <returns></returns>
        private Sp_itemContent TransProductContentInfo(int fromProductId)
        {
            // A missing content row is treated as empty text, so a new content object is always
            // returned.
            Sp_itemContent spItemContent = _transDetailDao.GetItemContent(fromProductId);
            string fromContent = spItemContent == null ? string.Empty : spItemContent.Content;
            Sp_itemContent cs = new Sp_itemContent();
            // The shared TransContentFunction transforms the HTML first; a null result becomes an
            // empty string so the replacements below cannot fail.
            string result = Renrafen.Tool.ComModule.Commom.TransContent.TransContentFunction(fromContent);
            if (result == null)
            {
                result = string.Empty;
            }
            // Both the unquoted and quoted 790 widths are rewritten to a quoted 730 width.
            result = result.Replace("width=790", "width=\"730\"").Replace("width=\"790\"", "width=\"730\"");
            // The longer phrase is swapped for a placeholder so removing the shorter platform word
            // inside it below does not break it, and it is restored afterwards.
            result = result.Replace("淘宝助理", "taobaozhulisszg");
            // Removes three platform names from the description text wherever they appear.
            result = result.Replace("淘宝", "").Replace("天猫", "").Replace("阿里巴巴", "");
            result = result.Replace("taobaozhulisszg", "淘宝助理");
            cs.Content = result;
            cs.Uploadfailmsg = string.Empty;
            cs.Faultreason = string.Empty;
            cs.Modifydate = DateTime.Now;
            return cs;
        }

        /// <summary>
        /// 商品图片处理
        /// </summary>
        /// <param name="fromProductId"></param>
        /// <param name="toShopId"></param>
        private IList<Sp_pictures> TransProductPictures(int fromProductId, int toShopId)
        {
            IList<Sp_pictures> lsp = new List<Sp_pictures>();
            // Returns null when the source has no pictures; otherwise each copy keeps only the
            // local path and index, set to the target shop.
            IList<Sp_pictures> fromPictures = _transDetailDao.GetItemPictures(fromProductId);
            if (fromPictures == null || fromPictures.Count <= 0)
            {
                return null;
            }
            Sp_pictures sp_pict = null;
            Sp_pictures sp_sf;
            for (int i = 0; i < fromPictures.Count; i++)
            {
                sp_sf = fromPictures[i];
                sp_pict = new Sp_pictures();
                sp_pict.Shopid = toShopId;
                sp_pict.Localpath = sp_sf.Localpath;
                sp_pict.Picindex = sp_sf.Picindex;
                lsp.Add(sp_pict);
            }
            return lsp;
        }

        /// <summary>
        /// 处理商品基本信息
        /// </summary>
        /// <param name="product"></param>
        /// <param name="toShopId"></param>
        private Sp_item TransProductBasicInfo(Sp_item product, int toShopId)
        {
            // The enum and address conversions below always use 1 as the source system id and 2 as
            // the target, whatever the transfer record says.
            int fromSysId = 1;
            int toSysId = 2;
            Sp_item spItem = new Sp_item();

            spItem.Shopid = toShopId;
            // The name passes through the inherited FilterPaipaiName before it is stored.
            spItem.Name = this.FilterPaipaiName(product.Name);
            spItem.Sysid = toSysId;
            // Each enum conversion takes the first converted item's value, or an empty string when
            // nothing converts.
            IList<Sys_sysEnumItem> enumItems = ToolServer.BaseData.ConvertEnumItemToOtherSys("xjcd", fromSysId, product.Neworold, toSysId);
            spItem.Neworold = enumItems != null && enumItems.Count != 0 ? enumItems[0].Value : string.Empty;
            // Province and city are converted separately; the boolean marks the province lookup,
            // and a failed lookup leaves both code and name empty.
            Sys_sysAddress sysSAddress = ToolServer.BaseData.ConvertAddressToOtherSys(fromSysId, product.Province, true, toSysId);
            spItem.Province = sysSAddress == null ? string.Empty : sysSAddress.Addrcode;
            spItem.Provincename = sysSAddress == null ? string.Empty : sysSAddress.Address;
            sysSAddress = ToolServer.BaseData.ConvertAddressToOtherSys(fromSysId, product.City, false, toSysId);
            spItem.City = sysSAddress == null ? string.Empty : sysSAddress.Addrcode;
            spItem.Cityname = sysSAddress == null ? string.Empty : sysSAddress.Address;

            //产品转拍拍时地址为空，配置省市地址选项默认
            if (string.IsNullOrEmpty(spItem.Provincename) && string.IsNullOrEmpty(spItem.Cityname) && string.IsNullOrEmpty(spItem.Province) && string.IsNullOrEmpty(spItem.City))
            {
                // Only when all four address fields are empty and this option is "1" are the
                // configured defaults applied, and only if both default names are set.
                string jdpopNotUseTaoBaoAddress = ToolServer.ConfigData.GetUserConfig("AppConfig", "DefaultExprotMethods", "ischeckProCiyt", "");
                if (jdpopNotUseTaoBaoAddress == "1")
                {
                    string province = ToolServer.ConfigData.GetUserConfig("AppConfig", "DefaultExprotMethods2", "Province", "");
                    string provinceName = ToolServer.ConfigData.GetUserConfig("AppConfig", "DefaultExprotMethods2", "ProvinceName", "");
                    string city = ToolServer.ConfigData.GetUserConfig("AppConfig", "DefaultExprotMethods2", "City", "");
                    string cityName = ToolServer.ConfigData.GetUserConfig("AppConfig", "DefaultExprotMethods2", "CityName", "");
                    if (!string.IsNullOrEmpty(provinceName) && !string.IsNullOrEmpty(cityName))
                    {
                        spItem.Province = province;
                        spItem.Provincename = provinceName;
                        spItem.City = city;
                        spItem.Cityname = cityName;
                    }
                }
            }

            spItem.Photo = product.Photo;
            // Sale type stores both the converted value and its display name from the same first
            // enum item.
            enumItems = ToolServer.BaseData.ConvertEnumItemToOtherSys("cslx", fromSysId, product.Selltype, toSysId);
            spItem.Selltype = enumItems != null && enumItems.Count != 0 ? enumItems[0].Value : string.Empty;
            spItem.Selltypename = enumItems != null && enumItems.Count != 0 ? enumItems[0].Enumitemname : string.Empty;
            spItem.Price = product.Price;
            spItem.Pricerise = product.Pricerise;
            spItem.Nums = product.Nums;
            spItem.Limitnums = 0;
            // Quantity limit and valid days are fixed at 0 and "14" rather than taken from the
            // source.
            spItem.Validdate = "14";//default
            enumItems = ToolServer.BaseData.ConvertEnumItemToOtherSys("yflx", fromSysId, product.Shipway, toSysId);
            spItem.Shipway = enumItems != null && enumItems.Count != 0 ? enumItems[0].Value : string.Empty;
            spItem.Shipwayname = enumItems != null && enumItems.Count != 0 ? enumItems[0].Enumitemname : string.Empty;
            // A converted value of "1" switches shipping to a template: the shipping name is
            // replaced and the template id is read from a per-shop setting.
            enumItems = ToolServer.BaseData.ConvertEnumItemToOtherSys("syyfmb", fromSysId, product.Useshiptpl, toSysId);
            spItem.Useshiptpl = enumItems != null && enumItems.Count != 0 ? enumItems[0].Value : string.Empty;
            spItem.Shiptplid = 0;
            if (spItem.Useshiptpl.Trim().Equals("1"))
            {
                spItem.Shipwayname = "运费模板";
                if (toShopId > 0)
                {
                    string shiptplid = ToolServer.ConfigData.GetUserConfig("AppConfig", "DefaultShopShipId", DataConvert.ToString(toShopId), "");
                    if (!string.IsNullOrEmpty(shiptplid))
                    {
                        spItem.Shiptplid = DataConvert.ToInt(shiptplid);
                    }
                }
            }
            spItem.Shipslow = product.Shipslow;
            spItem.Shipfast = product.Shipfast;
            spItem.Shipems = product.Shipems;
            // Called after all shipping fields are set so the DAO sees the final shipping values
            // for the target system.
            _transDetailDao.AddShipWay(spItem, toSysId);
            enumItems = ToolServer.BaseData.ConvertEnumItemToOtherSys("sjsj", fromSysId, product.Onsell, toSysId);
            spItem.Onsell = enumItems != null && enumItems.Count != 0 ? enumItems[0].Value : string.Empty;
            spItem.Onselldate = product.Onselldate;
            enumItems = ToolServer.BaseData.ConvertEnumItemToOtherSys("xs", fromSysId, product.Onsellhour, toSysId);
            spItem.Onsellhour = enumItems != null && enumItems.Count != 0 ? enumItems[0].Value : string.Empty;
            enumItems = ToolServer.BaseData.ConvertEnumItemToOtherSys("fz", fromSysId, product.Onsellmin, toSysId);
            spItem.Onsellmin = enumItems != null && enumItems.Count != 0 ? enumItems[0].Value : string.Empty;
            spItem.Paytype = product.Paytype;
            spItem.Isrmd = product.Isrmd;
            spItem.Isreturn = product.Isreturn;
            enumItems = ToolServer.BaseData.ConvertEnumItemToOtherSys("ywfp", fromSysId, product.Isticket, toSysId);
            spItem.Isticket = enumItems != null && enumItems.Count != 0 ? enumItems[0].Value : string.Empty;
            spItem.Ticketname = enumItems != null && enumItems.Count != 0 ? enumItems[0].Enumitemname : string.Empty;
            enumItems = ToolServer.BaseData.ConvertEnumItemToOtherSys("ywbx", fromSysId, product.Isrepair, toSysId);
            spItem.Isrepair = enumItems != null && enumItems.Count != 0 ? enumItems[0].Value : string.Empty;
            spItem.Repairname = enumItems != null && enumItems.Count != 0 ? enumItems[0].Enumitemname : string.Empty;
            spItem.Code = product.Code;
            spItem.Del = product.Del;
            spItem.Sszgusername = product.Sszgusername;
            // New items start as not uploaded and in edit sync state; shop sort fields are cleared
            // here and filled later by the shop-category step.
            spItem.State = (int)ItemState.NotUpload;
            spItem.Onlinekey = product.Onlinekey;
            spItem.Photomodified = 1;
            spItem.Detailurl = product.Detailurl;
            spItem.Showurl = product.Showurl;
            spItem.Shopsortids = string.Empty;
            spItem.Shopsortnames = string.Empty;
            spItem.Kcitemid = product.Kcitemid;
            spItem.Kcitemname = product.Kcitemname;
            spItem.Crtdate = DateTime.Now;
            spItem.Modifydate = DateTime.Now;
            spItem.Synchstate = (int)SynchStateEnum.Edit;
            return spItem;
        }

        #endregion
    }
}
