/*
 * Copies one source item into a new target-shop item, then checks it. TransDetail takes the first
 * transfer record. When that record has no target item yet, it builds a TransDetailProViewEntity
 * step by step: basic fields, pictures, description, shop categories, system category, plain
 * properties and sell-property combinations. It then hands the entity to the DAO to insert. The
 * order of these steps matters: TransProductShopCategory writes category ids onto the item before
 * TransSellProperty inserts it, and TransSellProperty strips and replaces the sell entries that
 * TransProductProperty produced. After insertion, CheckSellProperty adds defaults for required
 * sell properties, an optional config flag rebuilds the sell data from a SKU table, and the item
 * checker fills Modifyinfo and Integrity on the record.
 */
#region 命名空间
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using Renrafen.Tool.ComModule.DbEntity;
using static Renrafen.ToolBox.Tool.ToolServer;
using Renrafen.ToolBox.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.TransDetail.ViewEntity;
using Renrafen.Tool.ComModule.TransDetail.IService;
using Renrafen.Tool.ComModule.ItemCheck.IService;
using Renrafen.Tool.ComModule.ItemCheck.Service;
using Renrafen.ToolBox.Common;

using Renrafen.Tool.ComModule.Commom;
#endregion

namespace Renrafen.Tool.ComModule.TransDetail.Service
{
    //京东台风自售=》微店cz拍拍
    internal class TransJingdongToPaipaiService : TransBaseService, ICommonTransDetailService
    {
        #region 构造函数
        /// <summary>
        /// The same DAO is passed to the base constructor, kept in _transDetailDao for this class's
        /// own calls, and registered through RegisterDao.
        /// </summary>
        public TransJingdongToPaipaiService(IDao.ICommonTransDetailDao transDetailDao)
            : base(transDetailDao)
        {
            _transDetailDao = transDetailDao;
            RegisterDao(_transDetailDao);
        }
        #endregion

        #region 成员变量
        //上架同步dao职责
        private IDao.ICommonTransDetailDao _transDetailDao = null;
        //检查服务
        private IItemCheckService _itemCheckService = null;

        /// <summary>
        /// Checker used at the end of TransDetail. A service given through the setter is returned
        /// as is. While none is set, each read resolves a service from ObjectGetter by the numeric
        /// ShopTypePaiPai key and copies ToolCode onto it, without storing it in the field.
        /// </summary>
        public IItemCheckService ItemCheckService
        {
            get
            {
                if (_itemCheckService == null)
                {
                    IItemCheckService service = ObjectGetter.GetServiceByName<IItemCheckService>
                        (((int)ToolBox.Common.DataTypeEnum.ShopType.ShopTypePaiPai).ToString()); 
                    // ToolCode is copied at read time, so each resolved service carries the
                    // ToolCode current at that moment.
                    service.ToolCode = this.ToolCode;
                    return service;
                }
                else
                    return _itemCheckService;
            }
            set
            {
                _itemCheckService = value;
            }
        }
        //自动转换万能色彩不可用名
        private string[] _notUseColor = new string[] { "瓷白色","粉红","肤色","黑白","混合多色","酒红","桔色","卡其","裸色","米色","小麦色","自然色","撞色","棕色","其他","粉色" };
        #endregion

        #region 转自售转拍拍实现
        /// <summary>
        /// 转自售转拍拍
        /// </summary>
        /// <param name="transDetailInfo">转换数据实体包装类</param>
        public void TransDetail(TransDetailInfo transDetailInfo)
        {
            // Declared before the try block. Every exception inside is caught at the end, logged
            // and swallowed, so callers never see one from this method.
            Sp_transferRecord transferRecord = null;
            
            try
            {
                // Only the first transfer record is processed. A null wrapper, a null list or an
                // empty list ends the call with nothing written.
                if (transDetailInfo == null || transDetailInfo.TransferRecordList == null
                    || transDetailInfo.TransferRecordList.Count <= 0)
                    return;

                transferRecord = transDetailInfo.TransferRecordList[0];

                int targetItemId = 0;

                // A null first record also ends the call before anything is written.
                if (transferRecord == null) return;
                string modifyInfo = string.Empty;



                //变压器数据容器实体准备
                Dictionary<int, int> dicAutoMatchIds = transDetailInfo.DicAutoMatchIds;
                // These dictionaries may come from the caller already filled; when either is null
                // they are rebuilt below from the two shops.
                Dictionary<int, string> dicTargetIdAndName = transDetailInfo.DicTargetIdAndName;
                TransDetailProViewEntity transViewEntity = new TransDetailProViewEntity();
                // A zero Targetitemid means no target item exists yet, so one is built in this
                // branch. Otherwise the existing item is only re-checked below.
                if (transferRecord.Targetitemid == 0)
                {
                    // Without a target category nothing can be built. The record is left unchanged
                    // and is not even re-checked or saved.
                    if (transferRecord.Targetsortid == 0)
                        return;

                    // Sourceitemid keys every lookup of source data: item, pictures, content,
                    // categories and properties.
                    int fromProductId = transferRecord.Sourceitemid;

                    //查找出京东商品
                    Sp_item srcItem = _transDetailDao.GetItem(fromProductId);

                    // A missing source item also returns early, leaving the record as it was.
                    if (srcItem == null)
                        return;

                    // Target system and shop come from the record, while the source shop comes
                    // from the stored source item.
                    int toSysId = transferRecord.Targetsysid;
                    int fromShopId = srcItem.Shopid;
                    int toShopId = transferRecord.Targetshopid;
                    Sp_sysSort srcSort = _transDetailDao.GetItemSysSort(fromProductId);



                    int toSortId = transferRecord.Targetsortid;

                    // The item built here is not stored yet. It is inserted later inside
                    // TransSellProperty, after the shop-category step has set its Shopsortids and
                    // Shopsortnames.
                    transViewEntity.SpItem = TransProductBasicInfo(srcItem, toShopId);

                    // May be null when the source has no pictures.
                    transViewEntity.SpPicturesList = TransProductPictures(fromProductId, toShopId);

                    // The converted description has no item id on it; it travels inside the view
                    // entity to InsertTransDetail.
                    transViewEntity.SpItemContent = TransProductContentInfo(fromProductId);

                    //（1）店铺分类自动匹配

                    if (dicAutoMatchIds == null || dicTargetIdAndName == null)
                    {
                        // Auto-match dictionaries are built from the two shops' category lists
                        // only when the caller did not supply both. Supplied ones are used as
                        // given.
                        GetAutoMatchDic(fromShopId, toShopId, out dicAutoMatchIds, out dicTargetIdAndName);
                    }
                    // Must run before TransSellProperty, because it writes the joined category ids
                    // and names onto transViewEntity.SpItem, which TransSellProperty then inserts.
                    transViewEntity.SpShopSortList = TransProductShopCategory(fromProductId, fromShopId, toShopId, transViewEntity.SpItem, dicAutoMatchIds, dicTargetIdAndName);

                    // Null when the target category id is not known to ProductData.
                    transViewEntity.SpSysSort = TransProductSort(toSortId, toShopId);

                    // Both dictionaries are filled by TransProductProperty as out values and
                    // passed on unchanged, in the same positional order, to InsertTransDetail.
                    Dictionary<string, string> dicNameAndPic = null;
                    Dictionary<string, string> dicProName = null;

                    // Returns the converted plain property list. TransSellProperty later removes
                    // the sell entries from it and adds its own mapped ones, so this call must
                    // come first.
                    transViewEntity.SpPropertyList = TransProductProperty(fromProductId, toSysId, toShopId, toSortId, out dicNameAndPic, out dicProName, srcItem.Name);

                    // Besides building the sell combinations, this call inserts the item and
                    // replaces transViewEntity.SpItem with the stored copy.
                    transViewEntity.SpSellPropertyList = TransSellProperty(fromProductId, toSysId, toShopId, toSortId, transViewEntity);

                    // The DAO stores the assembled entity and returns the target item id. That id
                    // is written back to the record so that a later run takes the else branch.
                    targetItemId = _transDetailDao.InsertTransDetail(transViewEntity, Sp_transferRecord.TransDetailTypeEnum.JingDongToPaiPai, fromProductId, dicNameAndPic, dicProName);

                    transferRecord.Targetitemid = targetItemId;

                    // Runs after insertion because it reads the stored rows of targetItemId and
                    // inserts defaults for any required sell property still missing.
                    CheckSellProperty(toSortId, targetItemId, toShopId);

                    // User config flag, false by default. When true, the sell data just produced
                    // is replaced by data built from the shared SKU table, keyed by the source
                    // item's Onlinekey.
                    bool jdPop2Paipai = DataConvert.ToBoolean(ConfigData.GetUserConfig("AppConfig", "Paipai", "Jdpop2paipai", "false"));
                    if (jdPop2Paipai)
                    {
                        ChangeStockByJdtoPaipai(srcItem.Onlinekey, targetItemId, toShopId, toSortId, toSysId);
                    }
                }
                else
                {
                    // An item created earlier is reused as is; only the integrity check below runs
                    // again.
                    targetItemId = transferRecord.Targetitemid;
                }
                //（3）调用检查器，检查该台风实体
                modifyInfo = transferRecord.Integrity == 0 ? ItemCheckService.CheckItem(targetItemId) : string.Empty;
                // The checker runs only while Integrity is 0. An already complete record gets an
                // empty string, so its Integrity stays 1.
                modifyInfo = modifyInfo.Trim();
                transferRecord.Modifyinfo = modifyInfo;
                // Integrity becomes 1 exactly when the trimmed check result is empty. Any checker
                // message sets it to 0, and that text is stored in Modifyinfo.
                transferRecord.Integrity = string.IsNullOrEmpty(modifyInfo) ? 1 : 0;
                // The record is saved in both branches, carrying the new target id when one was
                // created.
                _transDetailDao.UpdateTransforeRecord(transferRecord);

            }
            catch (System.Exception err)
            {
                // Errors are only logged. Any step after the failing one did not run, so the
                // stored record keeps whatever state was last saved.
                Log.WriteLog(err);
            }

        }

        /// <summary>
        /// 为商品补全类目中必填的销售属性（取默认值）
        /// </summary>
        /// <param name="toSortId">类目编号</param>
        /// <param name="itemId">商品编号</param>
        /// <param name="shopId">店铺编号</param>
        private void CheckSellProperty(int toSortId,int itemId,int shopId)
        {
            // Reads back what was stored for the new item, so this method sees the rows that
            // InsertTransDetail and TransSellProperty created.
            IList<Sp_property> itemProList = _transDetailDao.GetItemProperties(itemId);
            IList<Sp_sellProperty> itemSellProList = _transDetailDao.GetItemSellProperties(itemId);
            IList<Sp_customProperty> cusProList = _transDetailDao.GetItemCustomProperty(itemId);
            IList<Sp_customPropertyValue> cusProValueList = _transDetailDao.GetItemCustomPropertyValue(itemId);

            ProductData.GetPropertyDtBySortId(toSortId);
            // The as-cast yields null when the returned list is not a List<Sys_sysProperty>. The
            // method then returns without changes, as it also does when the category has no sell
            // properties.
            List<Sys_sysProperty> sellProList =ProductData.GetSellPropertyBySortId(toSortId) as List<Sys_sysProperty>;

            if(sellProList==null) return;
            List<Sys_sysProperty> sellProList1 = new List<Sys_sysProperty>();
            foreach (Sys_sysProperty sellPro in sellProList)
            {
                // Only top-level properties (Parentid 0) that may not be null count as required
                // sell properties.
                if (sellPro.Parentid == 0 && sellPro.Allownull == false)
                    sellProList1.Add(sellPro);
            }
            sellProList = sellProList1;
            Dictionary<string, Sys_sysProperty> dicName = new Dictionary<string, Sys_sysProperty>();
            foreach (Sys_sysProperty sellPro in sellProList)
            {
                // Keyed by property name. If two required properties share a name, the last one
                // wins.
                dicName[sellPro.Name] = sellPro;
            }
            //已有销售属性
            if (itemSellProList != null && itemSellProList.Count > 0)
            {
                // Only the first sell-property row is examined. A row with empty Sellproinfos ends
                // the method, so no defaults are added in that case.
                Sp_sellProperty sellPro=itemSellProList[0];
                if (string.IsNullOrEmpty(sellPro.Sellproinfos)) return;
                Dictionary<string, string> dicCusPro = new Dictionary<string, string>();
                // Maps each custom property id, as text, to its name, so that ids found in the
                // sell string can be turned back into property names.
                foreach (Sp_customProperty cusPro in cusProList)
                {
                    dicCusPro[cusPro.Id.ToString()] = cusPro.Custompropertyname;
                }
                // Sellproinfos holds '|'-separated segments whose first ':' field is a custom
                // property id. For example, "12:34:颜色:红|13:35:尺码:M" yields ids 12 and 13. Each id
                // found among the item's custom properties removes that property's name from the
                // required set.
                string[] sellProInfoes=sellPro.Sellproinfos.Split(new char[] { '|' },StringSplitOptions.RemoveEmptyEntries);
                if (sellProInfoes != null && sellProInfoes.Length > 0)
                {
                    foreach (string sellProInfo in sellProInfoes)
                    {
                        string cusProId = sellProInfo.Split(new char[] { ':' },StringSplitOptions.RemoveEmptyEntries)[0];
                        if (dicCusPro.ContainsKey(cusProId))
                        {
                            if (dicName.ContainsKey(dicCusPro[cusProId]))
                            {
                                dicName.Remove(dicCusPro[cusProId]);
                            }
                        }
                    }
                }
            }

            // What remains in dicName are required sell properties that the item lacks.
            if (dicName != null && dicName.Count > 0)
            {
                // When the item has no sell row at all, one empty row is inserted using the item's
                // own Nums and Price, so the defaults below have a row to append to.
                if (itemSellProList == null || itemSellProList.Count <= 0)
                {
                    Sp_item item=_transDetailDao.GetItem(itemId);
                    Sp_sellProperty sellPro=new Sp_sellProperty();
                    sellPro.Itemid = itemId;
                    sellPro.Modifytime = DateTime.Now;
                    sellPro.Saleattr = string.Empty;
                    sellPro.Sellproinfos = string.Empty;
                    sellPro.Sysid = (int)ToolBox.Common.DataTypeEnum.SysInterfaceTypeEnum.InterfacePaiPai;
                    sellPro.Shopid = shopId;
                    sellPro.Nums = item.Nums;
                    sellPro.Price = item.Price;
                    // The row returned by the insert replaces the local one. If the insert returns
                    // null, no row list is created.
                    sellPro = _transDetailDao.InsertSpSellPro(sellPro);
                    if (sellPro != null)
                    {
                        itemSellProList = new List<Sp_sellProperty>();
                        itemSellProList.Add(sellPro);
                    }
                }
                foreach (KeyValuePair<string, Sys_sysProperty> dic in dicName)
                {
                    // The first system value of each missing property is taken as its default. A
                    // property with no values is skipped.
                    IList<Sys_sysPropertyValue> sysPropertyValueList = ProductData.GetPropertyValuesByPropertyId(dic.Value.Id);
                    if (sysPropertyValueList != null && sysPropertyValueList.Count > 0)
                    {
                        Sys_sysPropertyValue sysPropertyValue = sysPropertyValueList[0];
                        Sp_property sellPro = new Sp_property();
                        // Stored as a sell property, with system id, value code and property keys
                        // copied from the chosen system value and property.
                        sellPro.Issellpro = 1;
                        sellPro.Modifytime = DateTime.Now;
                        sellPro.Name = sysPropertyValue.Name;
                        sellPro.Itemid = itemId;
                        sellPro.Shopid = shopId;
                        string sysPropertyName = dic.Value.Name;
                        sellPro.Propertyid = sysPropertyValue.Propertyid;
                        sellPro.Propertykeys = dic.Value.Keys;
                        sellPro.Sysid = sysPropertyValue.Sysid;
                        sellPro.Value = sysPropertyValue.Value;
                        // The fixed text "默认" is used for the alias and the custom value of every
                        // default entry in this method.
                        sellPro.Aliasname = "默认";
                        _transDetailDao.InsertSpProperty(sellPro);
                        //插入自定义属性明细
                        Sp_customProperty cusPro = new Sp_customProperty();
                        cusPro.Itemid = itemId;
                        cusPro.Modifytime = DateTime.Now;
                        cusPro.Sysid = sysPropertyValue.Sysid;
                        cusPro.Custompropertyname = sysPropertyName;
                        // The custom property and its value are inserted so that their new ids can
                        // be referenced in the sell string. If the property insert returns null,
                        // this property gets no sell entry.
                        cusPro = _transDetailDao.InsertCustomProperty(cusPro);

                        if (cusPro != null)
                        {
                            Sp_customPropertyValue cusProValue = new Sp_customPropertyValue();
                            cusProValue.Itemid = itemId;
                            cusProValue.Modifytime = DateTime.Now;
                            cusProValue.Sysid = sysPropertyValue.Sysid;
                            cusProValue.Custompropertyid = cusPro.Id;
                            cusProValue.Custompropertyname = sysPropertyName;
                            cusProValue.Custompropertyvalue ="默认";
                            cusProValue.Custompropertyvalueid = sysPropertyValue.Value;
                            cusProValue.Custompropertyvaluename = sysPropertyValue.Name;
                            cusProValue.Custompropertyaliasname = "默认";
                            cusProValue = _transDetailDao.InsertCustomPropertyValue(cusProValue);


                            string cusProId=DataConvert.ToString(cusPro.Id);
                            string cusProValueId=DataConvert.ToString(cusProValue.Id);
                            // Example: custom property 40, value row 41, name 颜色 and system value
                            // code 7 with keys K give "40:41:颜色:默认" for Sellproinfos and "K:7?默认"
                            // for Saleattr.
                            string strSellInfo=cusProId + ":" + cusProValueId + ":" + sysPropertyName + ":" + "默认";
                            string strSaleattr = dic.Value.Keys + ":" + sysPropertyValue.Value +"?默认";
                            if (itemSellProList != null||itemSellProList.Count>0)
                            {
                                foreach (Sp_sellProperty myPro in itemSellProList)
                                {
                                   // Each default is appended to every sell row, joined with '|'
                                   // when the row already has text.
                                   myPro.Sellproinfos=!string.IsNullOrEmpty(myPro.Sellproinfos)?myPro.Sellproinfos+"|"+strSellInfo:strSellInfo;
                                   myPro.Saleattr=!string.IsNullOrEmpty(myPro.Saleattr)?myPro.Saleattr+"|"+strSaleattr:strSaleattr;
                                }
                            }
                            // All sell rows are saved after each default, so the stored rows grow
                            // by one segment per missing property.
                            _transDetailDao.UpdateSpsellPropertyList(itemSellProList);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 京东备件库修改库存信息销售属性
        /// </summary>
        /// <param name="skuid">修改商品销售属性的sku</param>
        /// <param name="targetItemId">商品编号</param>
        /// <param name="toShopId">店铺编号</param>
        /// <param name="toSortId">类目编号</param>
        /// <param name="toSysId">平台编号</param>
        private void ChangeStockByJdtoPaipai(string skuid, int targetItemId, int toShopId, int toSortId, int toSysId)
        {
            // Does nothing unless the shared SKU table exists and holds the given key; the caller
            // passes the source item's Onlinekey.
            if (PublicParameter.DicSkuidAndJdpop2paipaiSku==null) return;
            if (!PublicParameter.DicSkuidAndJdpop2paipaiSku.ContainsKey(skuid)) return;
            
            Sp_property spPro = null;
            Sp_sellProperty spSellPro = null;
            Sp_customProperty cusPro = null;
            Sp_customPropertyValue cusProValue = null;
            // Holds, per system property id, the custom property row just inserted, so the value
            // row can read back its id and name.
            Dictionary<int, Sp_customProperty> dicCustomProperty = new Dictionary<int, Sp_customProperty>();
            string sellProInfo = string.Empty;
            string saleAttr = string.Empty;
            // The DAO's delete for targetItemId runs before the category is checked. It therefore
            // happens even when the else branch below only logs.
            _transDetailDao.DeleteAllPaipaiSellProByItemId(targetItemId);
            
            IList<Sys_sysProperty> sysPropertyList = ProductData.GetSellPropertyBySortId(toSortId);
            
            if (sysPropertyList != null && sysPropertyList.Count > 0)
            {
                //非空的销售属性列表
                IList<Sys_sysProperty> notNullSellProList = new List<Sys_sysProperty>();
                // Walking backward collects the non-nullable properties in reverse category order.
                // If none of them is non-nullable, all of the category's sell properties are used
                // instead.
                for (int i = sysPropertyList.Count; i > 0; i--)
                {
                    Sys_sysProperty myProperty = sysPropertyList[i - 1];
                    if (!myProperty.Allownull)
                    {
                        notNullSellProList.Add(myProperty);
                    }
                }
                if (notNullSellProList == null || notNullSellProList.Count == 0)
                {
                    notNullSellProList = sysPropertyList;
                }

                foreach (Sys_sysProperty myProperty in notNullSellProList)
                {
                    // Each chosen property gets its first system value. Properties without values
                    // are left out of the sell strings.
                    IList<Sys_sysPropertyValue> sysValueList = ProductData.GetPropertyValuesByPropertyId(myProperty.Id);
                    if (sysValueList != null && sysValueList.Count > 0)
                    {
                        Sys_sysPropertyValue sysPropertyValue = sysValueList[0];
                        spPro = new Sp_property();
                        // Unlike CheckSellProperty, the sell flag here follows the system
                        // property's own Issellpro.
                        spPro.Issellpro = myProperty.Issellpro ? 1 : 0;
                        spPro.Modifytime = DateTime.Now;
                        spPro.Name = sysPropertyValue.Name.Trim();
                        spPro.Propertyid = sysPropertyValue.Propertyid;
                        spPro.Itemid = targetItemId;
                        spPro.Propertykeys = myProperty.Keys;
                        spPro.Shopid = toShopId;
                        spPro.Sysid = toSysId;
                        spPro.SysProperty = myProperty;
                        spPro.Value = sysPropertyValue.Value;
                        _transDetailDao.InsertSpProperty(spPro);
                        //插入自定义属性明细
                        cusPro = new Sp_customProperty();
                        cusPro.Modifytime = DateTime.Now;
                        cusPro.Sysid = toSysId;
                        cusPro.Custompropertyname = myProperty.Name;
                        cusPro.Itemid = targetItemId;
                        cusPro = _transDetailDao.InsertCustomProperty(cusPro);
                        // Cached by system property id so the value row below can read back the
                        // custom property id and name.
                        dicCustomProperty[sysPropertyValue.Propertyid] = cusPro;
                        if (dicCustomProperty.ContainsKey(sysPropertyValue.Propertyid))
                        {
                            cusProValue = new Sp_customPropertyValue();
                            cusProValue.Sysid = toSysId;
                            cusProValue.Modifytime = DateTime.Now;
                            //itemid
                            cusProValue.Itemid = targetItemId;
                            //属性名id

                            cusProValue.Custompropertyid = dicCustomProperty[sysPropertyValue.Propertyid].Id;


                            cusProValue.Custompropertyname = dicCustomProperty[sysPropertyValue.Propertyid].Custompropertyname;
                            cusProValue.Custompropertyvalue = sysPropertyValue.Name;
                            //属性值id
                            cusProValue.Custompropertyvalueid = sysPropertyValue.Value;
                            cusProValue.Custompropertyvaluename = sysPropertyValue.Name;
                            cusProValue = _transDetailDao.InsertCustomPropertyValue(cusProValue);
                            // A null value insert leaves this property out of both strings.
                            if (cusProValue != null)
                            {
                                // Each segment is appended with a trailing '|', trimmed at the
                                // end. For example, custom ids 50 and 51 for 颜色 with value 红 give
                                // "50:51:颜色:红|".
                                sellProInfo = sellProInfo + dicCustomProperty[sysPropertyValue.Propertyid].Id.ToString() + ":" + cusProValue.Id.ToString() + ":" + dicCustomProperty[sysPropertyValue.Propertyid].Custompropertyname + ":" + sysPropertyValue.Name + "|";
                                saleAttr = saleAttr + myProperty.Keys + ":" + sysPropertyValue.Value + "|";
                            }
                        }
                    }
                }
                // A single sell row is built for the whole item. Code, Remark and State come from
                // the SKU table entry, Nums is 1, and both strings are trimmed of the edge '|'.
                spSellPro = new Sp_sellProperty();
                spSellPro.Shopid = toShopId;
                spSellPro.Sysid = toSysId;
                spSellPro.Sellproinfos = sellProInfo.Trim('|');
                spSellPro.Price = DataConvert.ToDecimal("20000");

                //价格
                spSellPro.Nums = 1;
                spSellPro.Itemid = targetItemId; ;
                // StockId, Desc and Status are all read from the entry for skuid; Status is
                // converted to an int for State.
                spSellPro.Code = PublicParameter.DicSkuidAndJdpop2paipaiSku[skuid].StockId;
                spSellPro.Remark = PublicParameter.DicSkuidAndJdpop2paipaiSku[skuid].Desc;
                spSellPro.Modifytime = DateTime.Now;
                spSellPro.State = DataConvert.ToInt(PublicParameter.DicSkuidAndJdpop2paipaiSku[skuid].Status);
                spSellPro.Saleattr = saleAttr.Trim('|');
                spSellPro = _transDetailDao.InsertSpSellProperty(spSellPro);

                //修改商品信息
                Sp_item item=_transDetailDao.GetItem(targetItemId);
                item.Size = PublicParameter.DicSkuidAndJdpop2paipaiSku[skuid].ItemLocalCode;
                item.Nums = 1;
                _transDetailDao.UpdateSpItem(item);
            }
            else
            {
                // With no sell properties in the category nothing is rebuilt, but the earlier
                // delete has already run.
                Log.WriteLog("该类目"+toSortId+"没有销售属性，京东备件库商品"+skuid+"信息不能录入");
            }

        }
        /// <summary>
        /// 自动转换销售属性
        /// </summary>
        /// <param name="fromProductId"></param>
        /// <param name="toSysId"></param>
        /// <param name="toShopId"></param>
        /// <param name="toSortId"></param>
        /// <returns></returns>
        private IList<Sp_sellProperty> TransSellProperty(int fromProductId, int toSysId, int toShopId, int toSortId, TransDetailProViewEntity transViewEntity)
        {
            // Copied into a list for Contains lookups. Value names in it are never chosen as
            // destination values.
            List<string> notUseColorList = new List<string>(_notUseColor);

            IList<Sp_sellProperty> sellProList = new List<Sp_sellProperty>();

            // Source sell rows and source properties, together with the target category's sell
            // properties and all of its properties.
            IList<Sp_sellProperty> fromSellProList = _transDetailDao.GetItemSellProperties(fromProductId);

            IList<Sp_property> proList = _transDetailDao.GetItemProperties(fromProductId);

            IList<Sys_sysProperty> sysPropertyList = ProductData.GetSellPropertyBySortId(toSortId);

            IList<Sys_sysProperty> sysProList = ProductData.GetPropertyBySortId(toSortId);

            // The item is inserted here, before the early return below, so it is stored even when
            // the source has no sell data. Its new Id owns the custom property rows created later.
            transViewEntity.SpItem = _transDetailDao.InsertItem(transViewEntity.SpItem);

            int itemId = transViewEntity.SpItem.Id;

            // Both maps share keys in the source segment form "propertyId:0:value". The first
            // holds the custom-id form of each segment, the second holds the keys:value form.
            Dictionary<string, string> sellProInfoDic = new Dictionary<string, string>();

            Dictionary<string, string> sellProDic = new Dictionary<string, string>();
            

            // With no source sell rows or no source properties, null is returned and no
            // combinations are produced.
            if (fromSellProList == null || fromSellProList.Count <= 0 || proList == null || proList.Count <= 0) return null;
            Dictionary<string,string> dicProTypeAndPic=new Dictionary<string,string>();
            //备用属性
            for (int i = proList.Count - 1; i >= 0; i--)
            {
                // Iterating backward lets entries be removed from proList while looping. Non-sell
                // properties are dropped, and values containing "pic\" are recorded by Name as
                // picture paths and dropped as well.
                Sp_property pro = proList[i];
                if (pro.Issellpro == 0)
                {
                    proList.Remove(pro);
                }
                //对于原商品有色盘号
                if (pro.Value.Contains("pic\\"))
                {
                    dicProTypeAndPic[pro.Name] = pro.Value;
                    proList.Remove(pro);
                }
            }
            if (transViewEntity.SpPropertyList != null && transViewEntity.SpPropertyList.Count > 0)
            {
                // Sell entries produced by TransProductProperty are removed, keeping only its
                // plain properties. Mapped sell entries are added back in the loop below.
                for (int i = transViewEntity.SpPropertyList.Count - 1; i >= 0; i--)
                {
                    Sp_property pro = transViewEntity.SpPropertyList[i];
                    if (pro.Issellpro != 0)
                    {
                        transViewEntity.SpPropertyList.Remove(pro);
                    }
                }
            }

            IList<string> srcPropertyValues = null;

            // Groups the remaining source value names by source property id. For example, values 红
            // and 蓝 under property 5 give {5: [红, 蓝]}. The whole group is passed when converting
            // that property to the target category.
            Dictionary<int, IList<string>> dicPropertyIdAndPropertyValues = new Dictionary<int, IList<string>>();
            //建立来源属性与目标属性对应关系
            foreach (Sp_property spPro in proList)
            {
                if (spPro.Propertyid > 0 && !string.IsNullOrEmpty(spPro.Name))
                {
                    if (!dicPropertyIdAndPropertyValues.ContainsKey(spPro.Propertyid))
                    {
                        srcPropertyValues = new List<string>();
                        dicPropertyIdAndPropertyValues[spPro.Propertyid] = srcPropertyValues;
                    }
                    dicPropertyIdAndPropertyValues[spPro.Propertyid].Add(spPro.Name);
                }
            }

            Sys_sysProperty desProperty = null;

            Sys_sysProperty mapedProperty = null;
            IList<Sys_sysProperty> desPropertyList = null;
            IList<Sys_sysPropertyValue> desValueList = null;
            Sys_productDefaultValue defaultValue = null;

            // Remembers, per source system property, which destination property it was matched to,
            // so later values of a colour property reuse it.
            Dictionary<int, Sys_sysProperty> dicMapedPropertyHaveSellPro = new Dictionary<int, Sys_sysProperty>();

            Dictionary<int, Sys_sysProperty> dicMapedProperty = new Dictionary<int, Sys_sysProperty>();

            // Destination value ids already assigned, so that each source value gets a different
            // one.
            List<int> notUseMapedValueList = new List<int>();
            List<int> alredyMapedPropertyList = new List<int>();
            // Destination property ids that already have a custom property row, so each gets
            // exactly one; the row itself is kept in dicDescustomProperty.
            List<int> createdCustomPropertyIdList = new List<int>();
            Dictionary<int, Sp_customProperty> dicDescustomProperty = new Dictionary<int, Sp_customProperty>();
            //循环转换销售属性，无法转换的属性直接变成销售属性。
            foreach (Sp_property spPro in proList)
            {
                srcPropertyValues = new List<string>();
                if (dicPropertyIdAndPropertyValues.ContainsKey(spPro.Propertyid))
                {
                    srcPropertyValues = dicPropertyIdAndPropertyValues[spPro.Propertyid];
                }

                // Source values whose system property is unknown are skipped.
                mapedProperty = ProductData.GetPropertyById(spPro.Propertyid);
                if (mapedProperty == null) continue;
                // An empty source name falls back to the value text before it is used for matching
                // and as the alias.
                if (string.IsNullOrEmpty(spPro.Name))
                {
                    spPro.Name = spPro.Value;
                }
                string sourcePropertyName = spPro.Name;
                //如果已经匹配了类目里对应的销售属性
                if (dicMapedPropertyHaveSellPro.ContainsKey(mapedProperty.Id))
                {
                    desPropertyList = new List<Sys_sysProperty>();
                    Sys_sysProperty alreadyDesProperty = dicMapedPropertyHaveSellPro[mapedProperty.Id];
                    // For a colour property already matched, the earlier destination is reused
                    // directly. Other types are converted again with the full value group.
                    if (alreadyDesProperty.Valuetype == (int)DataTypeEnum.PropertyValueTypeEnum.isColor)
                    {
                        desPropertyList = new List<Sys_sysProperty>();
                        desPropertyList.Add(dicMapedPropertyHaveSellPro[mapedProperty.Id]);
                    }
                    else
                    {
                        desPropertyList = ProductData.ConvertPropertyToOtherSort(mapedProperty.Id, srcPropertyValues, toSortId, 0, null);
                    }
                }
                else
                {
                    desPropertyList = ProductData.ConvertPropertyToOtherSort(mapedProperty.Id, srcPropertyValues, toSortId, 0, null);
                }

                //如果尺码或颜色名称能对应。
                if (desPropertyList == null || desPropertyList.Count <= 0)
                {
                    // Fallback for colour sell properties only: the first target sell property
                    // that IsSameUseSellPro accepts by name becomes the single candidate.
                    if (spPro.Issellpro == 1 && mapedProperty.Valuetype == (int)DataTypeEnum.PropertyValueTypeEnum.isColor)
                    {
                        foreach (Sys_sysProperty desSysPro in sysPropertyList)
                        {
                            if (IsSameUseSellPro(mapedProperty.Name, desSysPro.Name))
                            {
                                desPropertyList = new List<Sys_sysProperty>();
                                desPropertyList.Add(desSysPro);
                                break;
                            }
                        }
                    }
                }


                //无匹配
                if (desPropertyList == null || desPropertyList.Count <= 0)
                {
                    // Unmatched source properties are recorded once and get no destination value.
                    if (!alredyMapedPropertyList.Contains(spPro.Propertyid))
                        alredyMapedPropertyList.Add(spPro.Propertyid);
                    continue;
                }
                //有匹配
                desProperty = null;
                // Takes the first sell candidate: a colour one outright, or a non-colour one not
                // present in dicMapedProperty. Candidates that are not sell properties are passed
                // over, and with no pick the value is skipped.
                foreach (Sys_sysProperty temp in desPropertyList)
                {
                    if (temp.Issellpro)
                    {
                        if (temp.Valuetype == (int)DataTypeEnum.PropertyValueTypeEnum.isColor)
                        {
                            desProperty = temp;
                            break;
                        }
                        else if (
                            !dicMapedProperty.ContainsKey(temp.Id) &&
                            temp.Valuetype != (int)DataTypeEnum.PropertyValueTypeEnum.isColor
                            )
                        {
                            desProperty = temp;
                            break;
                        }
                    }
                }
                if (desProperty == null)
                {
                    continue;
                }
                //缓存一下
                desPropertyList.Remove(desProperty);
                dicMapedPropertyHaveSellPro[mapedProperty.Id] = desProperty;

                //数据如果能匹配销售属性
                if (desProperty.Issellpro)
                {
                    Sys_sysPropertyValue desSysPropertyValue = null;

                    Sp_property desSpPro = null;

                    Sp_customProperty cusDesPro = null;

                    Sp_customPropertyValue cusDesProValue = null;
                    desValueList = ProductData.GetPropertyValuesByPropertyId(desProperty.Id);
                    IList<Sys_sysPropertyValue> mapedSysPropertyValues = null;
                    // A direct match is tried first among the destination's values; the flag tells
                    // whether the mapped property name contains 颜. Only when that returns null is
                    // the conversion service asked, with a null result turned into an empty list.
                    Sys_sysPropertyValue matchValue = GetMatchSellProValue(desValueList, sourcePropertyName, mapedProperty.Name.IndexOf("颜") >= 0, toSysId);
                    if (matchValue != null)
                    {
                        mapedSysPropertyValues = new List<Sys_sysPropertyValue>();
                        mapedSysPropertyValues.Add(matchValue);
                    }
                    else
                    {
                        mapedSysPropertyValues = ProductData.ConvertPropertyValueToOtherProperty(sourcePropertyName, spPro.Value, desProperty.Id, out defaultValue);
                        if (mapedSysPropertyValues == null) mapedSysPropertyValues = new List<Sys_sysPropertyValue>();
                    }

                    if (mapedSysPropertyValues != null && mapedSysPropertyValues.Count > 0)
                    {
                        foreach (Sys_sysPropertyValue des in mapedSysPropertyValues)
                        {
                            // The first candidate that is neither already used nor in the excluded
                            // colour names wins.
                            if (!notUseMapedValueList.Contains(des.Id) && !notUseColorList.Contains(des.Name))
                            {
                                desSysPropertyValue = des;
                                break;
                            }
                        }
                    }


                    // If no candidate qualifies, any unused, allowed value of the destination
                    // property is taken. With none, this source value is dropped.
                    if (desSysPropertyValue == null)
                    {
                        foreach (Sys_sysPropertyValue des in desValueList)
                        {
                            if (!notUseMapedValueList.Contains(des.Id) && !notUseColorList.Contains(des.Name))
                            {
                                desSysPropertyValue = des;
                                break;
                            }
                        }
                    }

                    if (desSysPropertyValue != null)
                    {
                        //缓存属性链表
                        if (!createdCustomPropertyIdList.Contains(desSysPropertyValue.Propertyid))
                        {
                            cusDesPro = new Sp_customProperty();
                            cusDesPro.Modifytime = DateTime.Now;
                            cusDesPro.Sysid = toSysId;
                            cusDesPro.Custompropertyname = desProperty.Name;
                            cusDesPro.Itemid = itemId;
                            cusDesPro = _transDetailDao.InsertCustomProperty(cusDesPro);
                            dicDescustomProperty[desSysPropertyValue.Propertyid] = cusDesPro;
                            createdCustomPropertyIdList.Add(desSysPropertyValue.Propertyid);
                            //缓存属性值链表
                            if (sysPropertyList != null && sysPropertyList.Count > 0)
                            {
                                for (int i = sysPropertyList.Count - 1; i >= 0; i--)
                                {
                                    if (sysPropertyList[i].Id == desSysPropertyValue.Propertyid)
                                    {
                                        sysPropertyList.RemoveAt(i);
                                    }

                                }
                            }
                        }

                        int desId = desSysPropertyValue.Id;
                        // Marking the value id as used means a second source colour maps to a
                        // different destination value, even if both matched the same one.
                        notUseMapedValueList.Add(desId);



                        string desPropertyName = desSysPropertyValue.Name;
                        desSpPro = new Sp_property();
                        desSpPro.Issellpro = desProperty.Issellpro ? 1 : 0;
                        desSpPro.Modifytime = DateTime.Now;
                        desSpPro.Name = desSysPropertyValue.Name.Trim();
                        desSpPro.Propertyid = desSysPropertyValue.Propertyid;
                        desSpPro.Propertykeys = desProperty.Keys;
                        desSpPro.Shopid = toShopId;
                        desSpPro.Sysid = toSysId;
                        desSpPro.SysProperty = desProperty;
                        desSpPro.Value = desSysPropertyValue.Value;
                        // Aliasname keeps the source name alongside the destination value name.
                        desSpPro.Aliasname = spPro.Name;
                        string desPropertyValue = desSysPropertyValue.Value;
                        // The destination entry is added back to the property list that was
                        // stripped of sell entries above.
                        transViewEntity.SpPropertyList.Add(desSpPro);


                        //属性名id
                        if (dicDescustomProperty.ContainsKey(desSysPropertyValue.Propertyid))
                        {
                            cusDesProValue = new Sp_customPropertyValue();
                            cusDesProValue.Sysid = toSysId;
                            cusDesProValue.Modifytime = DateTime.Now;
                            cusDesProValue.Itemid = itemId;


                            cusDesProValue.Custompropertyid = dicDescustomProperty[desSysPropertyValue.Propertyid].Id;


                            cusDesProValue.Custompropertyname = dicDescustomProperty[desSysPropertyValue.Propertyid].Custompropertyname;
                            // The custom value and its alias both hold the source Value. A picture
                            // path recorded earlier under that same text is attached.
                            cusDesProValue.Custompropertyvalue = spPro.Value;
                            //属性值id
                            cusDesProValue.Custompropertyvalueid = desSysPropertyValue.Value;
                            cusDesProValue.Custompropertyvaluename = desSysPropertyValue.Name;
                            cusDesProValue.Custompropertyaliasname = spPro.Value;
                            if(dicProTypeAndPic.ContainsKey(spPro.Value))
                            {
                                cusDesProValue.PicFile=dicProTypeAndPic[spPro.Value];
                            }
                            cusDesProValue = _transDetailDao.InsertCustomPropertyValue(cusDesProValue);
                            if (cusDesProValue != null)
                            {
                                // Example: source property 5 with value 红, custom property 80
                                // named 颜色 and value row 81 give key "5:0:红" mapped to
                                // "80:81:颜色:红". With destination keys K and code 9, the sale form
                                // is "K:9", or "K:9?红" when the destination value name is not 红.
                                sellProInfoDic[spPro.Propertyid + ":" + 0 + ":" + spPro.Value] = dicDescustomProperty[desSysPropertyValue.Propertyid].Id + ":" + cusDesProValue.Id + ":" + dicDescustomProperty[desSysPropertyValue.Propertyid].Custompropertyname + ":" + spPro.Value;
                                string strPro = string.Empty;
                                if (!cusDesProValue.Custompropertyvaluename.Equals(cusDesProValue.Custompropertyaliasname))
                                {
                                    strPro = "?" + cusDesProValue.Custompropertyaliasname;

                                }
                                sellProDic[spPro.Propertyid + ":" + 0 + ":" + spPro.Value] = string.IsNullOrEmpty(strPro) ? desProperty.Keys + ":" + desPropertyValue : desProperty.Keys + ":" + desPropertyValue + strPro;
                            }
                        }

                    }
                }
            }
            Sp_sellProperty sellPro = null;
            //组合属性
            foreach (Sp_sellProperty spSellProperty in fromSellProList)
            {
                // Each source sell row is rewritten segment by segment. A row with any segment
                // that has no mapping is dropped.
                string sourceSellPro = spSellProperty.Sellproinfos;
                string desSellProInfoes = spSellProperty.Sellproinfos;
                string saleAttr = spSellProperty.Sellproinfos;

                string[] array = sourceSellPro.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);

                if (array != null && array.Length > 0)
                {
                    bool isHaveSourceSpPro = true;
                    foreach (string str in array)
                    {
                        if (!sellProInfoDic.ContainsKey(str))
                        {
                            isHaveSourceSpPro = false;
                            break;
                        }
                        // The two strings cross over: desSellProInfoes receives the keys:value
                        // form and is stored in Saleattr, while saleAttr receives the custom-id
                        // form and is stored in Sellproinfos.
                        desSellProInfoes = desSellProInfoes.Replace(str, sellProDic[str]);
                        saleAttr = saleAttr.Replace(str, sellProInfoDic[str]);
                    }
                    if (isHaveSourceSpPro)
                    {
                        sellPro = new Sp_sellProperty();
                        sellPro.Shopid = toShopId;
                        sellPro.Sysid = toSysId;
                        sellPro.Sellproinfos = saleAttr.ToString().Trim('|');
                        sellPro.Saleattr = desSellProInfoes.ToString().Trim('|');
                        // Price, stock, code, sale-price dates, product id fields and state are
                        // copied from the source row unchanged.
                        sellPro.Price = spSellProperty.Price;
                        //价格
                        sellPro.Nums = spSellProperty.Nums;
                        sellPro.Code = spSellProperty.Code;
                        sellPro.Remark = spSellProperty.Remark;
                        sellPro.Modifytime = DateTime.Now;
                        sellPro.Saleprice = spSellProperty.Saleprice;
                        sellPro.Salepricebegindate = spSellProperty.Salepricebegindate;
                        sellPro.Salepriceenddate = spSellProperty.Salepriceenddate;
                        sellPro.Standardproductid = spSellProperty.Standardproductid;
                        sellPro.State = spSellProperty.State;
                        sellPro.Productidtype = spSellProperty.Productidtype;
                        sellProList.Add(sellPro);
                    }
                }
            }
            // Returns an empty list, not null, when no source row maps fully.
            return sellProList;
        }

        /// <summary>
        /// 转换商品属性
        /// </summary>
        /// <param name="fromProductId"></param>
        /// <param name="toSysId"></param>
        /// <param name="toShopId"></param>
        /// <param name="toSortId"></param>
        /// <returns></returns>
        private IList<Sp_property> TransProductProperty(int fromProductId, int toSysId,
            int toShopId, int toSortId, out Dictionary<string, string> dicSourceProNameAndDesProName,
            out Dictionary<string, string> dicDesProNameAndPic,
            string itemName)
        {
            // Loads the source properties through the base helper and delegates all conversion to
            // BaseTransProductProperty. The two out dictionaries go back to the caller, while the
            // last two outs are local and discarded.
            IList<Sp_property> list = GetItemSpPropertyList(fromProductId);
            Dictionary<string, string> dicProNameAndPic = new Dictionary<string, string>();
            Dictionary<string, Sys_sysProperty> dicDesPropertyList = new Dictionary<string, Sys_sysProperty>();
            return BaseTransProductProperty(list, fromProductId, toSysId, toShopId, toSortId,
                itemName, out dicSourceProNameAndDesProName, out dicDesProNameAndPic,
                out dicProNameAndPic, out dicDesPropertyList);
            
        }

        /// <summary>
        /// Returns null when the target category id is unknown. Otherwise it builds a category row
        /// for the target shop with the category's system id, name and path.
        /// </summary>
        private Sp_sysSort TransProductSort(int toSortId, int toShopId)
        {
            Sys_sysSort sysSort = ProductData.GetSortById(toSortId);
            if (sysSort == null) return null;
            Sp_sysSort sp_sort = new Sp_sysSort();
            sp_sort.Shopid = toShopId;
            sp_sort.Sysid = sysSort.Sysid;
            sp_sort.Syssortid = toSortId;
            sp_sort.Syssortname = sysSort.Name;
            sp_sort.Syssortpath = sysSort.Path;
            sp_sort.Modifytime = DateTime.Now;
            return sp_sort;
        }

        /// <summary>
        /// 店铺转分类
        /// </summary>
        /// <param name="fromItemId"></param>
        /// <param name="fromShopId"></param>
        /// <param name="toShopId"></param>
        /// <returns></returns>
        private IList<Sp_shopSort> TransProductShopCategory(int fromItemId,
            int fromShopId, int toShopId, Sp_item spItem,
            Dictionary<int, int> dicAutoMatchIds,
            Dictionary<int, string> dicTargetIdAndName)
        {

            // Returns null without touching spItem when the source has no categories or either
            // match dictionary is empty. spItem then keeps the empty category fields set in
            // TransProductBasicInfo.
            IList<Sp_shopSort> fromShopSortList = _transDetailDao.GetItemShopSorts(fromItemId);

            if (fromShopSortList == null || fromShopSortList.Count <= 0
                || dicAutoMatchIds == null || dicAutoMatchIds.Count <= 0
                || dicTargetIdAndName == null || dicTargetIdAndName.Count <= 0
                )
                return null;


            //转换为目标店铺分类，以逗号分割，用于更新商品表。
            IList<Sp_shopSort> toShopSortList = new List<Sp_shopSort>();



            Sp_shopSort shopSort = null;

            StringBuilder shopSortIds = new StringBuilder();
            StringBuilder shopSortNames = new StringBuilder();
            int targetShopSortId = 0;

            string targetShopSortName = string.Empty;

            foreach (Sp_shopSort srcShopSort in fromShopSortList)
            {

                // Entries mapped to -1, meaning no match was found, are skipped, as are source
                // categories missing from the dictionary.
                if (dicAutoMatchIds.ContainsKey(srcShopSort.Shopsortid) && dicAutoMatchIds[srcShopSort.Shopsortid] != -1)
                {
                    shopSort = new Sp_shopSort();
                    targetShopSortId = dicAutoMatchIds[srcShopSort.Shopsortid];
                    // The target name is looked up by the matched target id in the same dictionary
                    // GetAutoMatchDic filled.
                    targetShopSortName = dicTargetIdAndName[targetShopSortId];
                    shopSort.Shopid = toShopId;
                    //店铺名称

                    shopSort.Shopsort = targetShopSortName;

                    shopSort.Shopsortid = targetShopSortId;
                    toShopSortList.Add(shopSort);
                    // Ids are joined with leading commas and closed with a trailing one when any
                    // exist, so 3 and 7 give ",3,7,". Names get the same leading commas but are
                    // trimmed, giving "A,B".
                    shopSortIds.Append("," + targetShopSortId);
                    shopSortNames.Append("," + targetShopSortName);
                }

            }

            if (!string.IsNullOrEmpty(shopSortIds.ToString()))
            {
                shopSortIds.Append(",");
            }

            // Both fields are overwritten even when nothing matched, leaving empty strings.
            spItem.Shopsortids = shopSortIds.ToString();
            spItem.Shopsortnames = shopSortNames.ToString().Trim(',');

            return toShopSortList;
        }

        /// <summary>
        /// 通过来源与目标店铺获得对应的分类词典
        /// </summary>
        /// <param name="fromShopId">来源店铺编号</param>
        /// <param name="toShopId">目标店铺编号</param>
        /// <param name="dicAutoMatchIds">对应分类词典</param>
        /// <param name="dicTargetIdAndName">目标店铺分类编号与名称的词典</param>
        private void GetAutoMatchDic(int fromShopId, int toShopId,
            out Dictionary<int, int> dicAutoMatchIds,
            out Dictionary<int, string> dicTargetIdAndName)
        {
            // The outs are always fresh dictionaries. Non-positive shop ids leave them empty,
            // which makes TransProductShopCategory return null.
            dicAutoMatchIds = new Dictionary<int, int>();
            dicTargetIdAndName = new Dictionary<int, string>();
            if (fromShopId <= 0 || toShopId <= 0) return;

            IList<Sys_shopSort> fromSortIdList = ShopData.GetShopSortsByShopId(fromShopId);

            IList<Sys_shopSort> toSortIdList = ShopData.GetShopSortsByShopId(toShopId);

            Dictionary<int, string> dicSourceIdAndName = new Dictionary<int, string>();

            // Source and target category lists are indexed by id; the target index is also handed
            // back as dicTargetIdAndName.
            foreach (Sys_shopSort shopSort in fromSortIdList)
            {
                dicSourceIdAndName[shopSort.Id] = shopSort.Sortname;
            }
            foreach (Sys_shopSort shopSort in toSortIdList)
            {
                dicTargetIdAndName[shopSort.Id] = shopSort.Sortname;
            }

            bool isMatch = false;
            // For each source category, an exact match (IsSame) is tried first, then containment
            // (IsMatch), each taking the first hit in the target dictionary's enumeration order.
            // With neither, the source maps to -1. For example, source 女装 against targets 男装 and
            // 女装上衣 finds no exact match, then matches 女装上衣 by containment.
            foreach (KeyValuePair<int, string> kvSource in dicSourceIdAndName)
            {
                isMatch = false;
                foreach (KeyValuePair<int, string> kv1 in dicTargetIdAndName)
                {
                    //完全相同
                    isMatch = IsSame(kvSource.Value, kv1.Value);
                    if (isMatch)
                    {
                        // Add cannot meet a duplicate key here, because the source ids come from a
                        // dictionary's keys.
                        dicAutoMatchIds.Add(kvSource.Key, kv1.Key);
                        break;
                    }
                }
                if (!isMatch)
                {
                    foreach (KeyValuePair<int, string> kv1 in dicTargetIdAndName)
                    {
                        //包含关系
                        isMatch = IsMatch(kvSource.Value, kv1.Value);
                        if (isMatch)
                        {
                            dicAutoMatchIds.Add(kvSource.Key, kv1.Key);
                            break;
                        }
                    }
                    if (!isMatch)
                    {
                        dicAutoMatchIds.Add(kvSource.Key, -1);
                    }
                }
            }
        }

        /// <summary>
        /// 判断两个字符串实质是否相同
        /// </summary>
        /// <param name="sourceName"></param>
        /// <param name="targetName"></param>
        /// <returns></returns>
        private bool IsSame(string sourceName, string targetName)
        {

            // Null or empty on either side never counts as the same. Otherwise names compare after
            // Trim and ToLower, so " Shoes" equals "shoes".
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
        /// 判断两个字符串是否互相包含
        /// </summary>
        /// <param name="sourceName"></param>
        /// <param name="targetName"></param>
        /// <returns></returns>
        private bool IsMatch(string sourceName, string targetName)
        {

            // Null or empty on either side never matches.
            if (string.IsNullOrEmpty(sourceName) || string.IsNullOrEmpty(targetName))
            {
                return false;
            }
            // Ordinal, case-insensitive containment in either direction, without trimming. "女装"
            // matches "女装上衣", while a leading space on the shorter name would block the match.
            if (sourceName.IndexOf(targetName, StringComparison.OrdinalIgnoreCase) >= 0
                || targetName.IndexOf(sourceName, StringComparison.OrdinalIgnoreCase) >= 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 转换商品的图文信息
        /// </summary>
        /// <param name="fromProductId"></param>
        /// <returns></returns>
        private Sp_itemContent TransProductContentInfo(int fromProductId)
        {
            // A missing source content row is treated as empty text before conversion.
            Sp_itemContent spItemContent = _transDetailDao.GetItemContent(fromProductId);
         
            string item_content = spItemContent == null ? string.Empty : spItemContent.Content;
            Sp_itemContent spItemContent1 = new Sp_itemContent();
            //转换内容
            string content = Commom.TransContent.TransContentFunction(item_content);
            // A null result from the content converter becomes empty text, so the replacements
            // below always have a string to work on.
            if (content == null) content = string.Empty;
            // Both the unquoted and the quoted width 790 become a quoted width 730.
            content = content.Replace("width=790", "width=\"730\"").Replace("width=\"790\"", "width=\"730\"");
            // The longer phrase is swapped for a placeholder before the removals and restored
            // afterwards, so removing its first word does not break it.
            content = content.Replace("淘宝助理", "taobaozhulisszg");
            content = content.Replace("淘宝", "").Replace("天猫", "").Replace("阿里巴巴", "");
            content = content.Replace("taobaozhulisszg", "淘宝助理");
            // No item id is set on the new content entity; only content, the two empty status
            // messages and the modify date.
            spItemContent1.Content = content;
            spItemContent1.Uploadfailmsg = string.Empty;
            spItemContent1.Faultreason = string.Empty;
            spItemContent1.Modifydate = DateTime.Now;


            return spItemContent1;
        }
        /// <summary>
        /// 商品图片
        /// </summary>
        /// <param name="fromProductId">来源商品编号</param>
        /// <param name="toShopId">目标店铺编号</param>
        /// <returns></returns>
        private IList<Sp_pictures> TransProductPictures(int fromProductId, int toShopId)
        {
            IList<Sp_pictures> toSppPicturesList = new List<Sp_pictures>();
            //获取源数据

            IList<Sp_pictures> fromSppPicturesList = _transDetailDao.GetItemPictures(fromProductId);

            // Returns null, not an empty list, when the source has no pictures.
            if (fromSppPicturesList == null || fromSppPicturesList.Count <= 0) return null;

            Sp_pictures sp_Pictures = null;

            Sp_pictures srcPictures = null;
            // One copy per picture in source order, carrying only Localpath, Picindex and the
            // target shop id.
            for (int i = 0; i < fromSppPicturesList.Count; i++)
            {
                srcPictures = fromSppPicturesList[i];
                sp_Pictures = new Sp_pictures();
            
                sp_Pictures.Shopid = toShopId;
                sp_Pictures.Localpath = srcPictures.Localpath;
                sp_Pictures.Picindex = srcPictures.Picindex;
                toSppPicturesList.Add(sp_Pictures);
            }
            return toSppPicturesList;
        }
        /// <summary>
        /// 商品基本信息
        /// </summary>
        /// <param name="product"></param>
        /// <param name="toShopId"></param>
        /// <returns></returns>
        private Sp_item TransProductBasicInfo(Sp_item product, int toShopId)
        {
            //源平台：台风
            int sysIdFrom = (int)DataTypeEnum.SysInterfaceTypeEnum.InterfaceRenrafen;
            // Enum and address values are converted from the InterfaceRenrafen system to
            // InterfacePaiPai. Each conversion takes the first result, or an empty string when
            // there is none.
            int sysIdTo = (int)DataTypeEnum.SysInterfaceTypeEnum.InterfacePaiPai;
            Sp_item item1 = new Sp_item();
            item1.Shopid = toShopId;
            // The name passes through FilterPaipaiName before it is stored.
            item1.Name = FilterPaipaiName(product.Name);


            item1.Sysid = sysIdTo;

            //新旧程度
            IList<Sys_sysEnumItem> listNewold = BaseData.ConvertEnumItemToOtherSys("xjcd", sysIdFrom, product.Neworold, sysIdTo);
            item1.Neworold = (listNewold != null && listNewold.Count != 0 ? listNewold[0].Value : string.Empty);
            //省份
            Sys_sysAddress sysAddr = BaseData.ConvertAddressToOtherSys(sysIdFrom, product.Province, true, sysIdTo);
            // The boolean argument selects a province lookup here and a city lookup below; a null
            // conversion leaves code and name empty.
            item1.Province = sysAddr == null ? string.Empty : sysAddr.Addrcode;
            item1.Provincename = sysAddr == null ? string.Empty : sysAddr.Address;
            //城市
            sysAddr = BaseData.ConvertAddressToOtherSys(sysIdFrom, product.City, false, sysIdTo);
            item1.City = sysAddr == null ? string.Empty : sysAddr.Addrcode;
            item1.Cityname = sysAddr == null ? string.Empty : sysAddr.Address;
            // Configured location defaults are used only when all four converted location fields
            // are empty, the check flag equals the Yes value, and both configured names are
            // non-empty.
            if (string.IsNullOrEmpty(item1.Provincename) && string.IsNullOrEmpty(item1.Cityname) && string.IsNullOrEmpty(item1.Province) && string.IsNullOrEmpty(item1.City))
            {
                //通过省份城市获取
                string isCheckProCity = ConfigData.GetUserConfig("AppConfig", "DefaultExprotMethods", "ischeckProCiyt", "");
                if (isCheckProCity == ((int)DataTypeEnum.YesOrNo.Yes).ToString())
                {
                    string pro = ConfigData.GetUserConfig("AppConfig", "DefaultExprotMethods2", "Province", "");
                    string proName = ConfigData.GetUserConfig("AppConfig", "DefaultExprotMethods2", "ProvinceName", "");
                    string city = ConfigData.GetUserConfig("AppConfig", "DefaultExprotMethods2", "City", "");
                    string cityName = ConfigData.GetUserConfig("AppConfig", "DefaultExprotMethods2", "CityName", "");
                    if (!string.IsNullOrEmpty(proName) && !string.IsNullOrEmpty(cityName))
                    {
                        item1.Province = pro;
                        item1.Provincename = proName;
                        item1.City = city;
                        item1.Cityname = cityName;
                    }
                }
            }
            //物品照片
            item1.Photo = product.Photo;
            
            //物品类型

            IList<Sys_sysEnumItem> listNewold1 = BaseData.ConvertEnumItemToOtherSys("cslx", sysIdFrom, product.Selltype, sysIdTo);
            // Sell type keeps both the converted value and its display name from the same first
            // result.
            item1.Selltype = (listNewold1 != null && listNewold1.Count != 0 ? listNewold1[0].Value : string.Empty);
            item1.Selltypename = (listNewold1 != null && listNewold1.Count != 0 ? listNewold1[0].Enumitemname : string.Empty);


            item1.Price = product.Price;
            //几口价
            item1.Pricerise = product.Pricerise;
            item1.Nums = product.Nums;
            //限购数量
            item1.Limitnums = 0;
            //有效期
            item1.Validdate = "14";
            //运送方式
            IList<Sys_sysEnumItem> listNewold2 = BaseData.ConvertEnumItemToOtherSys("yflx", sysIdFrom, product.Shipway, sysIdTo);
            item1.Shipway = (listNewold2 != null && listNewold2.Count != 0 ? listNewold2[0].Value : string.Empty);
            item1.Shipwayname = (listNewold2 != null && listNewold2.Count != 0 ? listNewold2[0].Enumitemname : string.Empty);
            //是否使用运输模板
            IList<Sys_sysEnumItem> listShipway1 = BaseData.ConvertEnumItemToOtherSys("syyfmb", sysIdFrom, product.Useshiptpl, sysIdTo);
            item1.Useshiptpl = (listShipway1 != null && listShipway1.Count != 0 ? listShipway1[0].Value : string.Empty);
            item1.Shiptplid = 0;
            // When the converted template flag equals Yes, the ship way name becomes a fixed label
            // and the template id comes from a per-shop config keyed by the target shop id. It
            // stays 0 without a positive shop id or a configured value.
            if (item1.Useshiptpl.Trim().Equals(((int)DataTypeEnum.YesOrNo.Yes).ToString()))
            {
                item1.Shipwayname = "运费模板";
                if (toShopId > 0)
                {
                    string templateAddId = ConfigData.GetUserConfig("AppConfig", "DefaultShopShipId", DataConvert.ToString(toShopId), "");
                    if (!string.IsNullOrEmpty(templateAddId))
                    {
                        item1.Shiptplid = DataConvert.ToInt(templateAddId);
                    }
                }
            }
            item1.Shipslow = product.Shipslow;
            item1.Shipfast = product.Shipfast;
            item1.Shipems = product.Shipems;
            // Called after the three shipping fees are copied, with the target system id.
            _transDetailDao.AddShipWay(item1, sysIdTo);


            //上架时间
            IList<Sys_sysEnumItem> listOnsell = BaseData.ConvertEnumItemToOtherSys("sjsj", sysIdFrom, product.Onsell, sysIdTo);
            // The on-sell date is copied as is, while the mode, hour and minute each go through
            // their own enum conversion.
            item1.Onsell = (listOnsell != null && listOnsell.Count != 0 ? listOnsell[0].Value : string.Empty);
            item1.Onselldate = product.Onselldate;
            listOnsell = BaseData.ConvertEnumItemToOtherSys("xs", sysIdFrom, product.Onsellhour, sysIdTo);
            item1.Onsellhour = (listOnsell != null && listOnsell.Count != 0 ? listOnsell[0].Value : string.Empty);
            listOnsell = BaseData.ConvertEnumItemToOtherSys("fz", sysIdFrom, product.Onsellmin, sysIdTo);
            item1.Onsellmin = (listOnsell != null && listOnsell.Count != 0 ? listOnsell[0].Value : string.Empty);
            item1.Paytype = product.Paytype;
            item1.Isrmd = product.Isrmd;
            item1.Isreturn = product.Isreturn;
            IList<Sys_sysEnumItem> listOnsell1 = BaseData.ConvertEnumItemToOtherSys("ywfp", sysIdFrom, product.Isticket, sysIdTo);
            // The ticket and repair flags keep both the converted value and its display name.
            item1.Isticket = (listOnsell1 != null && listOnsell1.Count > 0 ? listOnsell1[0].Value : string.Empty);
            item1.Ticketname = (listOnsell1 != null && listOnsell1.Count > 0 ? listOnsell1[0].Enumitemname : string.Empty);
            IList<Sys_sysEnumItem> listOnsell2 = BaseData.ConvertEnumItemToOtherSys("ywbx", sysIdFrom, product.Isrepair, sysIdTo);
            item1.Isrepair = (listOnsell2 != null && listOnsell2.Count > 0 ? listOnsell2[0].Value : string.Empty);
            item1.Repairname = (listOnsell2 != null && listOnsell2.Count > 0 ? listOnsell2[0].Enumitemname : string.Empty);
            item1.Code = product.Code;
            item1.Del = product.Del;
            item1.Sszgusername = product.Sszgusername;
            //商品状态


            item1.State = ((int)DataTypeEnum.ItemStateEnum.Transfering);




            // Onlinekey is carried over, and TransDetail later uses it as the SKU table key.
            item1.Onlinekey = product.Onlinekey;
            item1.Photomodified = 1;
            item1.Detailurl = product.Detailurl;
            item1.Showurl = product.Showurl;
            // Cleared here and filled later by TransProductShopCategory when categories match.
            item1.Shopsortids = string.Empty;
            item1.Shopsortnames = string.Empty;
            item1.Kcitemid = product.Kcitemid;
            item1.Kcitemname = product.Kcitemname;
            item1.Crtdate = DateTime.Now;
            item1.Modifydate = DateTime.Now;
            // A new item starts in the Transfering state, with a SynchroFail sync state and
            // Photomodified set to 1.
            item1.Synchstate = ((int)DataTypeEnum.SynchStateEnum.SynchroFail);
            return item1;
        }
        #endregion
    }
}
