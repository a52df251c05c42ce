/*
 * Publishes a locally stored product to the online shop platform and reports the outcome as an
 * UploadMessage. Upload is the entry point. It runs an item check, reads the item and its related
 * rows through the injected DAOs, and fills one ItemAddRequest through the Set* helpers. It sends
 * that request, then uploads main pictures, sale-property pictures and, when they are too long for
 * the add request, the property aliases. Property handling sorts each local property by value type
 * into props, input pids and strings, aliases or picture paths. It resolves nested input
 * properties by climbing parent property values in the category data, and a per-instance cache
 * holds category property tables across calls. Once the item exists online, its numeric id is
 * saved locally and returned with any later failure.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Renrafen.Tool.ComModule.Upload.IDao;
using Renrafen.Tool.ComModule.Upload.IService;
using Top.Api.Request;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.DbEntity;
using Top.Api.Util;
using Top.Api.Response;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Upload.Service
{
    /// <summary>
    /// 商品上传服务。针对淘宝
    /// </summary>
    class NewItemTaobaoService : TaobaoService, IUploadBaseService
    {
        /// <summary>
        /// Data access objects supplied by the constructor; _newItemTaobaoDao is the one that sends
        /// add, update and picture requests to the platform.
        /// </summary>
        INewItemTaobaoDao _newItemTaobaoDao;
        ISpItemContentDao _spItemContentDao;
        ISpSysSortDao _spSysSortDao;
        ISpSellPropertyDao _spSellPropertyDao;
        ISpPropertyDao _spPropertyDao;
        ISpPicturesDao _spPicturesDao;
        ISpItemDao _spItemDao;
        ISpFoodSecurityDao _spFoodSecurityDao;

        /// <summary>
        /// Cache of category property-value tables keyed by category (sort) id, filled lazily by
        /// GetSys_sysPropertyValue and never cleared, so it lasts as long as this service instance;
        /// a null table from the lookup is cached too.
        /// </summary>
        Dictionary<int, DataTable> _dicPropertyValue = new Dictionary<int, DataTable>();

        /// <summary>
        /// 构造函数。
        /// </summary>
        public NewItemTaobaoService(INewItemTaobaoDao newItemTaobaoDao,
            ISpItemContentDao spItemContentDao,
            IUploadPictureDao uploadPictureDao,
            ISpSysSortDao sp_sysSortDao,
            ISpSellPropertyDao spSellPropertyDao,
            ISpPropertyDao spPropertyDao,
            ISpPicturesDao spPicturesDao,
            ISpFoodSecurityDao spFoodSecurityDao,
            ISpItemDao spItemDao)
        {
            // Plain assignment of every injected dependency; _uploadPictureDao is a field of the
            // base class.
            this._newItemTaobaoDao = newItemTaobaoDao;
            this._spItemContentDao = spItemContentDao;
            this._uploadPictureDao = uploadPictureDao;
            this._spSysSortDao = sp_sysSortDao;
            this._spSellPropertyDao = spSellPropertyDao;
            this._spPropertyDao = spPropertyDao;
            this._spPicturesDao = spPicturesDao;
            this._spFoodSecurityDao = spFoodSecurityDao;
            this._spItemDao = spItemDao;

            // Every local-data DAO except _newItemTaobaoDao is handed to the base class's
            // RegisterDao.
            RegisterDao(_spItemContentDao);
            RegisterDao(_spSysSortDao);
            RegisterDao(_spSellPropertyDao);
            RegisterDao(_spPropertyDao);
            RegisterDao(_spPicturesDao);
            RegisterDao(_spFoodSecurityDao);
            RegisterDao(_spItemDao);

        }

        /// <summary>
        /// 是否需要警告图片移动。
        /// </summary>
        public bool IfNeedAlertMovePhoto()
        {
            // Always true for this service.
            return true;
        }

        /// <summary>
        /// 商品上传，并返回上传结果！如果上传成功，返回的消息中要包含上传到在线帐户申请的商品的Key
        /// </summary>
        public UploadMessage Upload(Sp_uploadTaskDetail uploadTaskDetail)
        {
            // Declared outside the try block because SetPorperty fills it and it is read again
            // after the item has been created.
            Dictionary<string, string> dicProValueAndUrl = null;
            UploadMessage UploadMessage = new UploadMessage();
            try
            {
                // The check service is looked up by the name "1" and given this service's ToolCode
                // before checking; any non-empty result is treated as a failure, and nothing is
                // sent to the platform.
                var serviceItem = ObjectGetter.GetServiceByName<ComModule.ItemCheck.IService.IItemCheckService>("1");
                serviceItem.ToolCode = this.ToolCode;
                var strCheckResult = serviceItem.CheckItem(uploadTaskDetail.Uploadentityid);
                if (!string.IsNullOrEmpty(strCheckResult))
                {
                    UploadMessage.ErrorMessage = strCheckResult;
                    UploadMessage.IsOk = false;
                    return UploadMessage;
                }
                ItemAddRequest request = new ItemAddRequest();

                ItemPropimgUploadResponse uploadPropResponse = null;
                ItemAddResponse defaultResponse = null;

                //从本地获取商品信息
                Sp_item spItem;

                // Reads the same entity id that was just checked; everything below copies its
                // fields onto the add request.
                spItem = _spItemDao.Get(uploadTaskDetail.Uploadentityid);

                request.Title = spItem.Name;
                SetStuffStatus(spItem, request);

                // A null province or city becomes an empty string, and other values are trimmed
                // before sending.
                request.LocationState = spItem.Province == null ? string.Empty : spItem.Province.Trim();//avoid NullValueExp
                request.LocationCity = spItem.City == null ? string.Empty : spItem.City.Trim();

                SetType(spItem, request);
                request.Price = spItem.Price.ToString();
                request.Increment = spItem.Pricerise.ToString();
                request.Num = spItem.Nums;
                // Validdate is converted to a long with DataConvert and sent as the validity
                // period.
                request.ValidThru = DataConvert.ToLong(spItem.Validdate);
                // The Set* helpers replace null flag strings on spItem with empty strings, so the
                // entity is changed in memory and is saved that way if the add succeeds.
                SetFreightPayer(spItem, request);
                SetApproveStatus(spItem, request);

                // These three flags are converted straight to booleans, unlike invoice and
                // warranty, which go through explicit "0"/"1" switches.
                request.HasShowcase = DataConvert.ToBoolean(spItem.Isrmd);
                request.SellPromise = DataConvert.ToBoolean(spItem.Isreturn);
                request.HasDiscount = DataConvert.ToBoolean(spItem.Discount);
                SetHasInvoice(spItem, request);
                SetHasWarranty(spItem, request);
                // The local item code becomes the outer id that the platform keeps for the
                // seller's own reference.
                request.OuterId = spItem.Code;

                //店铺类目
                SetSellerCids(spItem, request);

                //描述
                SetDesc(spItem, request);

                //食品安全
                SetFoodSecurity(spItem, request);

                //类目
                SetCid(spItem, request);

                //商品属性
                //能作为sku的属性，设值在props;
                //其他的属性可以用来做关键属性的，则设置为input属性。以key_value格式输出
                //再其他的加到属性别名里
                string propertyAlias = string.Empty;
                // Must run before AddItem. An alias string shorter than 512 characters is put on
                // the request here, and the returned picture map and alias are needed after the
                // item exists.
                SetPorperty(spItem, request, out dicProValueAndUrl, out propertyAlias);

                //销售属性
                SetSku(spItem, request);

                // The only call that creates the online item; every step before it only fills the
                // request.
                defaultResponse = this._newItemTaobaoDao.AddItem(request, spItem.Shopid);

                //执行成功
                if (defaultResponse != null && !defaultResponse.IsError)
                {
                    // The new numeric id is stored as Onlinekey, a show URL is built from it, and
                    // both are saved locally before the response is turned into a message.
                    spItem.Onlinekey = defaultResponse.Item.NumIid.ToString();
                    spItem.Showurl = "http://item.taobao.com/item.htm?id=" + spItem.Onlinekey;
                    _spItemDao.UpdateSpItem(spItem);
                }

                //商品基础信息
                UploadMessage = GetUploadMessage(defaultResponse);

                // Add-item failure: returns at once, with the online key attached only if the
                // response still carries an item.
                if (!UploadMessage.IsOk)
                {
                    //此处必然因为添加商品失败
                    if (defaultResponse.Item != null)
                    {
                        UploadMessage.OnlineKey = DataConvert.ToString(defaultResponse.Item.NumIid);
                    }
                    return UploadMessage;
                }

                //商品图片
                UploadMessage = AddItemImages(spItem, defaultResponse.Item.NumIid);
                // Main pictures are uploaded only after a successful add; if one fails, the
                // message carries the online key because the item already exists.
                if (!UploadMessage.IsOk)
                {
                    if (defaultResponse.Item != null)
                    {
                        UploadMessage.OnlineKey = DataConvert.ToString(defaultResponse.Item.NumIid);
                    }
                    return UploadMessage;
                }

                //销售属性图片
                if (dicProValueAndUrl != null && dicProValueAndUrl.Count > 0)
                {
                    // Sale-property pictures are sent only when SetPorperty found value-type-3
                    // properties; a non-null response replaces the current message.
                    uploadPropResponse = UploadPropImg(spItem, dicProValueAndUrl, defaultResponse);
                    if (uploadPropResponse != null)
                    {
                        if (defaultResponse.Item != null)
                        {
                            UploadMessage.OnlineKey = DataConvert.ToString(defaultResponse.Item.NumIid);
                        }
                        UploadMessage = GetUploadMessage(uploadPropResponse);
                    }
                }

                //剩余属性放在属性别名上
                if (propertyAlias.Length > 512)
                {
                    // An alias of 600 characters, for example, was too long to go on the add
                    // request, so it is sent here in a separate update on the item that was just
                    // created.
                    ItemUpdateRequest itemUpdateRequest = new ItemUpdateRequest();
                    itemUpdateRequest.NumIid = defaultResponse.Item.NumIid;
                    itemUpdateRequest.PropertyAlias = propertyAlias;
                    ItemUpdateResponse itemUpdateResponse = null;

                    itemUpdateResponse = _newItemTaobaoDao.UpdateItem(itemUpdateRequest, spItem.Shopid);

                    UploadMessage = GetUploadMessage(itemUpdateResponse);
                    if (!UploadMessage.IsOk)
                    {
                        if (defaultResponse.Item != null)
                        {
                            UploadMessage.OnlineKey = DataConvert.ToString(defaultResponse.Item.NumIid);
                        }
                        return UploadMessage;
                    }
                }

            }
            catch (Exception ex)
            {
                // Any exception, including the incomplete category data error from
                // GetPropertiesBySellProInfos, becomes the returned message; the online key is not
                // set on this path.
                UploadMessage = this.GetUploadMessage(ex);
            }
            return UploadMessage;
        }

        /// <summary>
        /// 商品上传图片
        /// </summary>
        /// <param name="spItem">小助手商品</param>
        /// <param name="numId">线上编号</param>
        private UploadMessage AddItemImages(Sp_item spItem, long numId)
        {
            // Only the first five stored pictures are uploaded, in list order, and index 0 becomes
            // the major picture. With no pictures the loop does not run and the method returns
            // null.
            IList<Sp_pictures> sp_pictures = _spPicturesDao.GetList(spItem.Id);
            UploadMessage UploadMessage = null;
            int count = sp_pictures.Count;
            if (count > 5)
            {
                count = 5;
            }
            for (int i = 0; i < count; i++)
            {
                UploadMessage = UploadPhoto(spItem, numId, sp_pictures[i], i);
                // Stops at the first failed picture and returns its message; later pictures are
                // not attempted.
                if (!UploadMessage.IsOk)
                {
                    return UploadMessage;
                }
            }
            return UploadMessage;
        }

        /// <summary>
        /// 上传商品图片
        /// </summary>
        private UploadMessage UploadPhoto(Sp_item spItem, long numIid, Sp_pictures sp_picture, int index)
        {
            ItemImgUploadResponse response = null;
            var req = new ItemImgUploadRequest();
            req.NumIid = numIid;
            FileItem f = null;
            string pictureName = string.Empty;
            // Only position 0 is the major picture, and the position sent is the list index, so
            // the local order decides the online order.
            req.IsMajor = (index == 0);

            // The file path is the application directory concatenated with the stored relative
            // path.
            pictureName = AppConfig.CurrentDomainDirectory + sp_picture.Localpath;

            req.Position = index;
            f = new FileItem(pictureName);
            req.Image = f;
            response = _newItemTaobaoDao.AddPicture(req, spItem.Shopid);

            return GetUploadMessage(response);
        }

        #region sku
        /// <summary>
        /// 设置sku
        /// </summary>
        private void SetSku(Sp_item spItem, ItemAddRequest request)
        {
            // Four parallel lists are filled from the same row in each pass, so entry i of the
            // comma-joined SkuProperties, SkuPrices, SkuQuantities and SkuOuterIds describes one
            // SKU. Two rows priced 10 and 12 give SkuPrices "10,12".
            List<string> lstSkuProperty = new List<string>();
            List<string> lstPriceList = new List<string>();
            List<string> lstNumList = new List<string>();
            List<string> lstOuterId = new List<string>();
            var sp_dt = _spSellPropertyDao.GetListByItemId(spItem.Id);

            // When the DAO returns null, no SKU fields are set on the request.
            if (sp_dt != null)
            {
                // Shared by all rows of this item, so a property value id repeated across SKUs is
                // looked up in the category data only once.
                Dictionary<int, string> dicProValueIdAndValue = new Dictionary<int, string>();
                foreach (var s in sp_dt)
                {
                    lstSkuProperty.Add(GetPropertiesBySellProInfos(s.Sellproinfos, ref dicProValueIdAndValue));
                    lstNumList.Add(s.Nums.ToString());
                    lstPriceList.Add(s.Price.ToString());
                    lstOuterId.Add(s.Code);
                }
                request.SkuProperties = string.Join(",", lstSkuProperty.ToArray());
                request.SkuPrices = string.Join(",", lstPriceList.ToArray());
                request.SkuQuantities = string.Join(",", lstNumList.ToArray());
                request.SkuOuterIds = string.Join(",", lstOuterId.ToArray());
            }
        }

        /// <summary>
        /// 通过销售属性的组成串获取平台上对应的字符串
        /// </summary>
        /// <param name="sellProInfos">销售属性，属性值之间用|_|相连，形如“|1626702759:1808642;200:5602831”</param>
        /// <param name="dicProValueIdAndValue">已经获取的属性值Id和属性值数据，做为字典保存起来</param>
        private string GetPropertiesBySellProInfos(string sellProInfos, ref Dictionary<int, string> dicProValueIdAndValue)
        {
            // Turns a stored sale-property string into the platform's value texts joined by ";";
            // an empty or null input yields an empty string.
            Sys_sysPropertyValue sys_sysPropertyValue = null;
            string value = string.Empty;
            //"|200:5602831"--加入竖线,方便正则匹配，前端存储属性值不会包含“|”字符
            if (string.IsNullOrEmpty(sellProInfos))
            {
                return value;
            }
            List<string> lstProperties = new List<string>();
            string propertyValue = string.Empty;
            int propertyValueId = 0;
            //属性值正则表达式，根据以上sellProInfos的格式，提取‘:’后的部分
            string strPropertyRegex = @"\|\d*:(?<proValueId>\d*)";
            System.Text.RegularExpressions.MatchCollection matches = System.Text.RegularExpressions.Regex.Matches("|" + sellProInfos, strPropertyRegex, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            foreach (System.Text.RegularExpressions.Match m in matches)
            {
                if (m.Success && m.Groups["proValueId"].Success)
                {
                    propertyValueId = DataConvert.ToInt(m.Groups["proValueId"].Value);
                    if (dicProValueIdAndValue.ContainsKey(propertyValueId))//已经获取过的属性值直接从字典中取
                    {
                        propertyValue = dicProValueIdAndValue[propertyValueId];
                    }
                    else
                    {
                        //从类目数据中取出proValueId对应的属性值
                        sys_sysPropertyValue = ToolServer.ProductData.GetPropertyValueById(propertyValueId);
                        if (sys_sysPropertyValue != null)
                        {
                            propertyValue = sys_sysPropertyValue.Value;
                            dicProValueIdAndValue[propertyValueId] = propertyValue;//将查询到的数据放在字典里
                        }
                        else
                        {
                            throw new Exception("该类目的基础数据不完整");
                        }
                    }
                    // Values are appended in match order, so the SKU property text follows the
                    // order in the stored string.
                    lstProperties.Add(propertyValue);
                }
            }

            return string.Join(";", lstProperties.ToArray());
        }
        #endregion

        #region propertie
        /// <summary>
        /// 设置属性
        /// </summary>
        private void SetPorperty(Sp_item spItem, ItemAddRequest request, out Dictionary<string, string> dicProValueAndUrl, out string propertyAlias)
        {
            // Collects the four property outputs and writes them to the request. Props and aliases
            // are joined by ";", while input pids and strings are joined by ",". An empty list
            // sets the field to an empty string, except for aliases.
            List<string> lstProps, lstInputPids, lstInputStr, lstPropertyAlias;
            lstProps = new List<string>();
            lstInputPids = new List<string>();
            lstInputStr = new List<string>();
            lstPropertyAlias = new List<string>();
            dicProValueAndUrl = new Dictionary<string, string>();
            GetPropertiesInfo(spItem, ref lstProps, ref lstInputPids, ref lstInputStr, ref lstPropertyAlias, ref dicProValueAndUrl);
            if (lstProps.Count > 0)
            {
                request.Props = string.Join(";", lstProps.ToArray());
            }
            else
            {
                request.Props = string.Empty;
            }
            if (lstInputPids.Count > 0)
            {
                request.InputPids = string.Join(",", lstInputPids.ToArray());
            }
            else
            {
                request.InputPids = string.Empty;
            }
            if (lstInputStr.Count > 0)
            {
                for (int i = 0; i < lstInputStr.Count; i++)
                {
                    // The comma is the list separator for InputStr, so commas inside a value are
                    // replaced by the full-width comma to keep values from being split.
                    lstInputStr[i] = lstInputStr[i].Replace(',', '，');//关键属性的值如果包含英文逗号会导致报错
                }
                request.InputStr = string.Join(",", lstInputStr.ToArray());
            }
            else
            {
                request.InputStr = string.Empty;
            }
            propertyAlias = string.Empty;
            if (lstPropertyAlias.Count > 0)
            {
                for (int i = 0; i < lstPropertyAlias.Count; i++)
                {
                    // Semicolons inside an alias entry are made full-width because ";" separates
                    // alias entries.
                    lstPropertyAlias[i] = lstPropertyAlias[i].Replace(';', '；');
                }
                propertyAlias = string.Join(";", lstPropertyAlias.ToArray());
                // Only aliases shorter than 512 characters go on the add request; the full string
                // is always returned so that Upload can send longer ones by update.
                if (propertyAlias.Length < 512)
                {
                    request.PropertyAlias = propertyAlias;
                }
            }
        }

        /// <summary>
        /// 获取所有属性的信息
        /// </summary>
        /// <param name="sp_Item">本地商品信息</param>
        /// <param name="lstProps">props字典</param>
        /// <param name="lstInputPids">inputPids字典</param>
        /// <param name="lstInputStr">inputStr字典</param>
        /// <param name="lstPropertyAlias">属性别名字典</param>
        private void GetPropertiesInfo(Sp_item sp_Item, ref List<string> lstProps, ref List<string> lstInputPids, ref List<string> lstInputStr, ref List<string> lstPropertyAlias, ref Dictionary<string, string> dicProValueAndUrl)
        {
            // Sorts each stored property by its system value type. Types 0 and 1 go to props, type
            // 2 goes to aliases or input properties, and type 3 goes to the sale-property picture
            // map. Multi-level input properties are merged by parent value and then resolved
            // against the category data.
            IList<Sp_property> sp_properties = _spPropertyDao.GetList(sp_Item.Id);
            if (sp_properties != null)
            {
                // Sale property ids are collected as the loop runs, so a type-2 property counts as
                // linked to a sale property only if that sale property appeared earlier in the
                // list.
                List<int> lstSellProIds = new List<int>();
                int propertyId = 0;

                int valueType = 0;
                string value = string.Empty;
                int parentPropertyId = 0;
                string parentPropertyValue = string.Empty;
                string keys = string.Empty;

                Dictionary<string, string> dicFullValueAndKey = new Dictionary<string, string>();

                foreach (var p in sp_properties)
                {
                    if (p.SysProperty.Issellpro)
                    {
                        propertyId = p.Propertyid;
                        if (!lstSellProIds.Contains(propertyId))
                        {
                            lstSellProIds.Add(propertyId);
                        }
                    }
                    valueType = p.SysProperty.Valuetype;
                    value = p.Value;
                    // Types 0 and 1 are added to props as the stored value, with no lookup.
                    if (valueType < 2)//valuetype为0、1的属性
                    {
                        lstProps.Add(value);
                        continue;
                    }
                    else if (valueType == 2)//valuetype为2--要么与某属性成为关联属性,要么是类目数据中数据不完整的情况
                    {
                        parentPropertyId = p.SysProperty.Parentid;
                        parentPropertyValue = p.SysProperty.Parentpropertyvalue;

                        if (lstSellProIds.Contains(parentPropertyId))//判断是否是销售属性的关联属性
                        {
                            // An alias entry has the form "parent value:own value".
                            lstPropertyAlias.Add(parentPropertyValue + ":" + value);
                            continue;
                        }
                        else
                        {
                            keys = p.SysProperty.Keys;
                            // With no parent value, or a parent value of "0", the property is a
                            // simple input property; it is skipped when its keys are empty.
                            if (string.IsNullOrEmpty(parentPropertyValue) || parentPropertyValue == "0")
                            {
                                if (!string.IsNullOrEmpty(keys))//表中类目数据完整
                                {
                                    lstInputPids.Add(keys);
                                    lstInputStr.Add(value);
                                }
                                continue;
                            }
                            else
                            {
                                // The property counts as the root of its chain when its own keys
                                // followed by ":" appear in the parent value.
                                bool isRootKey = parentPropertyValue.IndexOf(keys + ":") >= 0;
                                // Values sharing one parent value are merged into a single string.
                                // A root value goes in front, and other values are appended as
                                // "name;value". For a non-root "A" with value "x" followed by a
                                // root value "r", the string goes from "A;x" to "r;A;x".
                                if (dicFullValueAndKey.ContainsKey(parentPropertyValue))
                                {
                                    if (isRootKey)//如果是根属性,要放最前面
                                    {
                                        dicFullValueAndKey[parentPropertyValue] = value.Replace(";", "；") + ";" + dicFullValueAndKey[parentPropertyValue];
                                    }
                                    else//非根属性放后面
                                    {
                                        dicFullValueAndKey[parentPropertyValue] = dicFullValueAndKey[parentPropertyValue] + ";" + p.Name + ";" + value.Replace(";", "；");
                                    }
                                }
                                else
                                {
                                    if (isRootKey)
                                    {
                                        dicFullValueAndKey[parentPropertyValue] = value;
                                    }
                                    else
                                    {
                                        dicFullValueAndKey[parentPropertyValue] = p.Name + ";" + value;
                                    }
                                }

                            }
                        }
                    }
                    else if (valueType == 3)//valuetype为3的是销售属性图片
                    {
                        parentPropertyValue = p.SysProperty.Parentpropertyvalue;
                        // A picture path keyed by the sale-property value it belongs to; a later
                        // property with the same parent value overwrites an earlier one.
                        dicProValueAndUrl[parentPropertyValue] = value;
                    }
                }
                // Each merged group becomes one input pid and string pair.
                foreach (var keyValue in dicFullValueAndKey)
                {
                    // The default key is the text before the first ':' of the parent value, so
                    // "123:456" gives "123". A value with no colon, or with a colon at position 0,
                    // is used whole.
                    if (keyValue.Key.IndexOf(':') > 0)
                    {
                        keys = keyValue.Key.Remove(keyValue.Key.IndexOf(':'));
                    }
                    else
                    {
                        keys = keyValue.Key;
                    }
                    value = keyValue.Value;

                    // May replace the default key and prefix names onto the value; if the category
                    // lookups fail, the defaults from above are kept.
                    GetKeyAndFullValue(sp_Item.Id, ref keys, ref value, keyValue.Key);
                    lstInputPids.Add(keys);
                    lstInputStr.Add(value);
                }
            }
        }

        /// <summary>
        /// 获取真实属性key和真实属性value
        /// </summary>
        /// <param name="itemId">stock_item主键Id</param>
        /// <param name="key">属性key</param>
        /// <param name="value">属性value</param>
        /// <param name="parentPropertyValue">父属性值</param>
        private void GetKeyAndFullValue(int itemId, ref string key, ref string value, string parentPropertyValue)
        {
            // The item's category id is read again for every merged group, then resolution starts
            // as the first level.
            int sortId = _spSysSortDao.GetEntityByItemId(itemId).Syssortid;
            GetKeyAndFullValue(true, sortId, parentPropertyValue, ref key, ref value);
        }

        /// <summary>
        /// 得到sys_property实体
        /// </summary>
        /// <param name="sortId">类目id</param>
        /// <param name="propertyId">属性id</param>
        /// <param name="propertyValue">属性值正式值</param>
        /// <returns>sys_property实体</returns>
        private Sys_sysPropertyValue GetSys_sysPropertyValue(int sortId, int propertyId, string propertyValue)
        {
            // Finds the category value row whose property id and value match; returns null when
            // the category table or the row is missing.
            DataTable dt = null;
            if (_dicPropertyValue.ContainsKey(sortId))
            {
                dt = _dicPropertyValue[sortId];
            }
            else
            {
                dt = ToolServer.ProductData.GetPropertyValueDtBySortId(sortId);
                _dicPropertyValue[sortId] = dt;
            }
            if (dt == null)
            {
                return null;
            }
            // The value is passed through DbUtil.OerateSpecialChar before it goes into the
            // DataTable.Select filter, and only the first matching row is converted.
            DataRow[] drs = dt.Select("propertyId=" + propertyId + " and value='" + DbUtil.OerateSpecialChar(propertyValue) + "'");
            if (drs.Length > 0)
            {
                return Sys_sysPropertyValue.TransDataRowToEntityList(dt, drs[0])[0];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 获取具体属性值
        /// </summary>
        /// <param name="isFirst">是否是第一个</param>
        /// <param name="sortId">类目id</param>
        /// <param name="parentPropertyValue">父属性值</param>
        /// <param name="key">key</param>
        /// <param name="value">值</param>
        private void GetKeyAndFullValue(bool isFirst, int sortId, string parentPropertyValue, ref string key, ref string value)
        {
            // Finds which property owns the given value in the category. If either the property or
            // the value is not found, it returns and leaves key and value as they were, which ends
            // the recursion.
            int propertyId = ToolServer.ProductData.GetPropertyIdByProValue(sortId.ToString(), parentPropertyValue);
            var sys_property = ToolServer.ProductData.GetPropertyById(propertyId);
            if (sys_property == null)
            {
                return;
            }
            Sys_sysPropertyValue sys_sysPropertyValue = GetSys_sysPropertyValue(sortId, propertyId, parentPropertyValue);
            if (sys_sysPropertyValue == null)
            {
                return;
            }
            // The key is overwritten at every level that resolves, so the final key belongs to the
            // highest ancestor found.
            key = sys_property.Keys;
            parentPropertyValue = sys_property.Parentpropertyvalue;
            if (isFirst)
            {
                // At the first level the property's own name is prefixed only when it has a
                // parent, and the climb then continues with that parent value.
                if (!string.IsNullOrEmpty(parentPropertyValue) && parentPropertyValue != "0")
                {
                    value = sys_property.Name + ";" + value;
                }
                GetKeyAndFullValue(false, sortId, parentPropertyValue, ref key, ref value);
            }
            else
            {
                // At a root ancestor the climb ends by prefixing the name of the value it was
                // reached through. At a middle level both the property name and that value name
                // are prefixed. For one middle level under a root, "x" becomes
                // "rootValueName;midName;midValueName;...;x" style text built from the outermost
                // inward.
                if (string.IsNullOrEmpty(parentPropertyValue) || parentPropertyValue == "0")
                {
                    value = sys_sysPropertyValue.Name + ";" + value;
                }
                else
                {
                    value = sys_property.Name + ";" + sys_sysPropertyValue.Name + ";" + value;
                    GetKeyAndFullValue(false, sortId, parentPropertyValue, ref key, ref value);
                }
            }
        }
        #endregion

        /// <summary>
        /// 设置cid
        /// </summary>
        private void SetCid(Sp_item spItem, ItemAddRequest request)
        {
            // The item's category link is read, and the category's Keys string is converted to the
            // numeric category id sent to the platform.
            var sp_sysSort = _spSysSortDao.GetEntityByItemId(spItem.Id);
            var sys_sort = ToolServer.ProductData.GetSortById(sp_sysSort.Syssortid);
            request.Cid = DataConvert.ToLong(sys_sort.Keys);
        }

        /// <summary>
        /// 设置描述
        /// </summary>
        private void SetDesc(Sp_item spItem, ItemAddRequest request)
        {
            // With no content row, Desc is left unset; otherwise the stored content is passed
            // through the base class's GetContent together with the shop id.
            Sp_itemContent sp_Content = _spItemContentDao.GetEntityByItemId(spItem.Id);
            if (sp_Content != null)
            {
                request.Desc = this.GetContent(sp_Content.Content, spItem.Shopid);
            }
        }

        /// <summary>
        /// 设置食品安全
        /// </summary>
        /// <param name="spItem">商品实体</param>
        /// <param name="request">请求实体</param>
        private void SetFoodSecurity(Sp_item spItem, ItemAddRequest request)
        {
            Sp_foodSecurity sp_food = _spFoodSecurityDao.GetEntityByItemId(spItem.Id);
            // DataConvert's result for null is used as the marker for "no date"; any date equal to
            // it is not sent, and the others are formatted as yyyy-MM-dd.
            DateTime timeValue = DataConvert.ToDateTime(null);
            if (sp_food != null)
            {
                request.FoodSecurityContact = sp_food.Contact;
                request.FoodSecurityDesignCode = sp_food.Designcode;
                request.FoodSecurityFactory = sp_food.Factory;
                request.FoodSecurityFactorySite = sp_food.Factorysite;
                request.FoodSecurityFoodAdditive = sp_food.Foodadditive;
                request.FoodSecurityMix = sp_food.Mix;
                request.FoodSecurityPeriod = sp_food.Period;
                request.FoodSecurityPlanStorage = sp_food.Planstorage;
                request.FoodSecurityPrdLicenseNo = sp_food.Prdlicenseno;
                request.FoodSecuritySupplier = sp_food.Supplier;
                if (!sp_food.Productdateend.Equals(timeValue))
                {
                    request.FoodSecurityProductDateEnd = DataConvert.ToDateTime(sp_food.Productdateend).ToString("yyyy-MM-dd");
                }
                if (!sp_food.Productdatestart.Equals(timeValue))
                {
                    request.FoodSecurityProductDateStart = DataConvert.ToDateTime(sp_food.Productdatestart).ToString("yyyy-MM-dd");
                }
                if (!sp_food.Stockdateend.Equals(timeValue))
                {
                    request.FoodSecurityStockDateEnd = DataConvert.ToDateTime(sp_food.Stockdateend).ToString("yyyy-MM-dd");
                }
                if (!sp_food.Stockdatestart.Equals(timeValue))
                {
                    request.FoodSecurityStockDateStart = DataConvert.ToDateTime(sp_food.Stockdatestart).ToString("yyyy-MM-dd");
                }
            }
        }

        /// <summary>
        /// 设置店铺类目id
        /// </summary>
        private void SetSellerCids(Sp_item spItem, ItemAddRequest request)
        {
            // Maps comma-separated local shop category ids to their in-shop keys. "3,,7" splits
            // into "3" and "7" because empty entries are removed, and ids with no category or no
            // key are skipped. SellerCids is set even when the result is empty.
            List<string> lstkeys = new List<string>();

            Sys_shopSort sys_sort = new Sys_shopSort();
            if (!string.IsNullOrEmpty(spItem.Shopsortids))
            {
                string[] strsortIds = spItem.Shopsortids.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                if (strsortIds != null)
                {
                    for (int i = 0; i < strsortIds.Length; i++)
                    {
                        sys_sort = ToolServer.ShopData.GetShopSortById(DataConvert.ToInt(strsortIds[i]));
                        if (sys_sort != null && !string.IsNullOrEmpty(sys_sort.Keyinshop))
                        {
                            lstkeys.Add(sys_sort.Keyinshop);
                        }
                    }
                }
            }
            request.SellerCids = string.Join(",", lstkeys.ToArray());
        }

        /// <summary>
        /// 设置保修
        /// </summary>
        /// <param name="spItem"></param>
        /// <param name="request"></param>
        private void SetHasWarranty(Sp_item spItem, ItemAddRequest request)
        {
            // A null flag is replaced on the entity itself before the switch; only "1" after
            // trimming enables warranty.
            if (spItem.Isrepair == null)
            {
                spItem.Isrepair = "";
            }
            switch (spItem.Isrepair.Trim())
            {
                case "0":
                    request.HasWarranty = false;
                    break;
                case "1":
                    request.HasWarranty = true;
                    break;
                default:
                    request.HasWarranty = false;
                    break;
            }
        }

        /// <summary>
        /// 设置发票
        /// </summary>
        /// <param name="spItem"></param>
        /// <param name="request"></param>
        private void SetHasInvoice(Sp_item spItem, ItemAddRequest request)
        {
            // The same pattern as warranty: only a trimmed "1" sets HasInvoice to true.
            if (spItem.Isticket == null)
            {
                spItem.Isticket = "";
            }
            switch (spItem.Isticket.Trim())
            {
                case "0":
                    request.HasInvoice = false;
                    break;
                case "1":
                    request.HasInvoice = true;
                    break;
                default:
                    request.HasInvoice = false;
                    break;
            }
        }

        /// <summary>
        /// 设置商品上架状态
        /// </summary>
        /// <param name="spItem"></param>
        /// <param name="request"></param>
        private void SetApproveStatus(Sp_item spItem, ItemAddRequest request)
        {
            if (spItem.Onsell == null)
            {
                spItem.Onsell = "";
            }
            // "1" lists the item for sale at a set time: the date part of Onselldate plus
            // Onsellhour hours and Onsellmin minutes, so 9 and 30 give 09:30 that day. "2" keeps
            // it in stock, and anything else lists it for sale without a list time.
            switch (spItem.Onsell.Trim())
            {
                case "1":
                    request.ApproveStatus = "onsale";
                    DateTime date = spItem.Onselldate.Date;
                    int hours = DataConvert.ToInt(spItem.Onsellhour);
                    int seconds = DataConvert.ToInt(spItem.Onsellmin);
                    request.ListTime = date.AddHours(hours).AddMinutes(seconds);
                    break;
                case "2":
                    request.ApproveStatus = "instock";
                    break;
                default:
                    request.ApproveStatus = "onsale";
                    break;
            }
        }

        /// <summary>
        /// 运费承担方
        /// </summary>
        /// <param name="spItem"></param>
        /// <param name="request"></param>
        private void SetFreightPayer(Sp_item spItem, ItemAddRequest request)
        {
            if (spItem.Shipway == null)
            {
                spItem.Shipway = "";
            }
            Sys_shopShip shopSort;
            // "1" makes the buyer pay; every other value, including empty, makes the seller pay,
            // and no postage fields are set in that case.
            switch (spItem.Shipway.Trim())
            {
                case "1":
                    request.FreightPayer = "buyer";

                    // Compared after trimming and lower-casing, so "True" and " TRUE " both select
                    // the template branch.
                    switch (spItem.Useshiptpl.Trim().ToLower())
                    {
                        case "true":
                            //如果运费模板不为空，则上传运费模板
                            if (spItem.Shiptplid > 0)
                            {
                                shopSort = ToolServer.ShopData.GetShopShipById(spItem.Shiptplid);

                                if (shopSort != null)
                                {
                                    request.PostageId = DataConvert.ToLong(shopSort.Keys);
                                    break;
                                }
                            }

                            break;
                        case "false":
                            // Without a template, PostageId is 0 and the three per-method fees
                            // come from the item.
                            request.PostageId = 0;
                            request.PostFee = spItem.Shipslow.ToString();
                            request.ExpressFee = spItem.Shipfast.ToString();
                            request.EmsFee = spItem.Shipems.ToString();
                            break;
                        default:
                            // Any other Useshiptpl text sets PostageId to null.
                            request.PostageId = null;
                            break;
                    }
                    break;
                case "2":
                    request.FreightPayer = "seller";
                    break;
                default:
                    request.FreightPayer = "seller";
                    break;
            }
        }

        /// <summary>
        /// 商品类型
        /// </summary>
        /// <param name="spItem"></param>
        /// <param name="request"></param>
        private void SetType(Sp_item spItem, ItemAddRequest request)
        {
            if (spItem.Selltype == null)
            {
                spItem.Selltype = "";
            }
            // Only "a" becomes an auction; every other value, including empty, becomes a
            // fixed-price item.
            switch (spItem.Selltype.Trim())
            {
                case "a":
                    request.Type = "auction";
                    break;
                case "b":
                    request.Type = "fixed";
                    break;
                default:
                    request.Type = "fixed";
                    break;
            }
        }

        /// <summary>
        /// 成色
        /// </summary>
        /// <param name="spItem"></param>
        /// <param name="request"></param>
        private void SetStuffStatus(Sp_item spItem, ItemAddRequest request)
        {
            if (spItem.Neworold == null)
            {
                spItem.Neworold = "";
            }
            // Codes 5, 6 and 8 map to the three condition strings; any other value sends a null
            // condition.
            switch (spItem.Neworold.Trim())
            {
                case "5":
                    request.StuffStatus = "new";
                    break;
                case "6":
                    request.StuffStatus = "second";
                    break;
                case "8":
                    request.StuffStatus = "unused";
                    break;
                default:
                    request.StuffStatus = null;
                    break;
            }
        }

        /// <summary>
        /// 上传属性图片
        /// </summary>
        /// <param name="item">商品实体</param>
        /// <param name="dicProValueAndUrl">属性值和url的字典</param>
        /// <param name="itemResponse">商品应答实体</param>
        private ItemPropimgUploadResponse UploadPropImg(Sp_item item, Dictionary<string, string> dicProValueAndUrl, ItemAddResponse itemResponse)
        {
            // Sends one property-image request per picture entry, using the property value text as
            // Properties and the application directory plus the stored path as the file.
            ItemPropimgUploadResponse response = null;
            if (dicProValueAndUrl != null && dicProValueAndUrl.Count > 0)
            {
                foreach (KeyValuePair<string, string> kv in dicProValueAndUrl)
                {
                    ItemPropimgUploadRequest itemPropimgUploadRequest = new ItemPropimgUploadRequest();
                    itemPropimgUploadRequest.NumIid = itemResponse.Item.NumIid;
                    itemPropimgUploadRequest.Properties = kv.Key;
                    string strPicName = AppConfig.CurrentDomainDirectory + kv.Value;
                    itemPropimgUploadRequest.Image = new FileItem(strPicName);
                    response = _newItemTaobaoDao.AddPropImg(itemPropimgUploadRequest, item.Shopid);
                    // Stops at the first error response and returns it. Otherwise it returns the
                    // last response, or null when the map is empty.
                    if (response.IsError)
                    {
                        return response;
                    }
                }
            }
            return response;
        }
    }
}
