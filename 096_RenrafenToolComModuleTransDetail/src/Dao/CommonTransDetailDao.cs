/*
 * Reads and writes item rows and their dependent rows through the inherited Session: content,
 * pictures, system and shop categories, base and sell properties, custom properties and their
 * values, food security and a per-item extra record. Bulk lookups turn an id list into
 * comma-joined batches of just over 3000 characters and merge each batch's rows into one shared
 * dictionary. InsertTransDetail picks an insert path by transfer type. Each path inserts or reuses
 * the item row first, because every child row is then stamped with that item id. The sell-property
 * paths create custom property and value rows first and then rewrite each sell property's
 * Sellproinfos text so it refers to the new local ids. Only SaveTargetItemInfoOfPaipai wraps its
 * writes in a transaction.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.Tool.ComModule.Commom;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.TransDetail.IDao;
using Renrafen.Tool.ComModule.TransDetail.ViewEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.ComModule.TransDetail.Dao
{
    /// <summary>
    /// 通用数据库帮助类
    /// </summary>
    class CommonTransDetailDao : CommonBaseDao, ICommonTransDetailDao
    {
        /// <summary>
        /// 获取所有转换记录
        /// </summary>
        /// <returns></returns>
        public IList<Sp_transferRecord> GetAllTranferRecord()
        {
            Session session = this.Session;
            // The session fills the {0} placeholder from the argument, so only transfer records
            // whose RenrafenUserName equals the current login user's name are returned.
            return session.GetEntityListByWhere<Sp_transferRecord>("RenrafenUserName={0}", CurrentLoginUser.UserName);
        }

        /// <summary>
        /// 获取某商品的所有商品自定义分类数量
        /// </summary>
        /// <param name="targetItemId">淘宝商品Id</param>
        /// <returns></returns>
        public IList<Sp_shopSort> GetItemShopSorts(int targetItemId)
        {
            Session session = this.Session;
            // Returns every shop category row of the one item. The list is empty, not null, when
            // the session finds no rows.
            return session.GetEntityListByWhere<Sp_shopSort>("itemId={0}", targetItemId);
        }

        /// <summary>
        /// 根据商品Id集合，获取这些商品的宝贝分类
        /// </summary>
        /// <param name="targetItemIdList"></param>
        /// <returns></returns>
        public Dictionary<int, IList<Sp_shopSort>> GetItemShopSortsDic(IList<int> targetItemIdList)
        {
            // A null or empty id list returns an empty dictionary and runs no query. Items that
            // have no shop category rows never get a key, so callers must use ContainsKey or
            // TryGetValue rather than the indexer.
            Dictionary<int, IList<Sp_shopSort>> dic = new Dictionary<int, IList<Sp_shopSort>>();
            if (targetItemIdList == null || targetItemIdList.Count <= 0)
            {
                return dic;
            }
            // Ids are joined into one comma-separated string that grows until it is long enough to
            // be flushed as a batch.
            string ids = string.Empty;
            for (int i = 0; i < targetItemIdList.Count; i++)
            {
                if (string.IsNullOrEmpty(ids))
                {
                    ids = targetItemIdList[i].ToString();
                }
                else
                {
                    ids += "," + targetItemIdList[i];
                }
                // A batch is sent once the joined text passes 3000 characters, or at the last id.
                // For example, with six-digit ids the text is 7n-1 characters long after n ids, so
                // it first passes 3000 at n=429 (3002 characters) and the next id starts a fresh
                // batch.
                if (ids.Length > 3000 || i == targetItemIdList.Count - 1)
                {
                    // Every batch writes into the same dic, so rows from all batches end up in one
                    // result. A duplicate id in the input that falls into two batches adds that
                    // item's rows twice.
                    this.GetItemShopSortsDic(ids, dic);
                    ids = string.Empty;
                }
            }
            return dic;
        }

        /// <summary>
        /// Groups the rows of one batch by Itemid. The first row for an item creates its list, and
        /// later rows append in the order the query returned them. Existing lists in dic are
        /// extended rather than replaced, which is what lets several batches merge.
        /// </summary>
        private void GetItemShopSortsDic(string ids, Dictionary<int, IList<Sp_shopSort>> dic)
        {
            IList<Sp_shopSort> lstItemShopSort = this.GetItemShopSortsList(ids);
            IList<Sp_shopSort> lst = null;
            int itemId = 0;
            Sp_shopSort spShopSort = null;
            for (int i = 0; i < lstItemShopSort.Count; i++)
            {
                spShopSort = lstItemShopSort[i];
                itemId = spShopSort.Itemid;
                // ContainsKey followed by the indexer keeps one list per item across batches
                // instead of overwriting the list an earlier batch built.
                if (dic.ContainsKey(itemId))
                {
                    lst = dic[itemId];
                    lst.Add(spShopSort);
                }
                else
                {
                    lst = new List<Sp_shopSort>();
                    lst.Add(spShopSort);
                    dic[itemId] = lst;
                }
            }
        }

        /// <summary>
        /// An empty ids string returns an empty list without touching the database.
        /// </summary>
        private IList<Sp_shopSort> GetItemShopSortsList(string ids)
        {
            IList<Sp_shopSort> lst = new List<Sp_shopSort>();
            if (string.IsNullOrEmpty(ids))
            {
                return lst;
            }
            Session session = this.Session;
            // The ids text is placed into the where clause as written, with no parameters, so it
            // must hold only comma-separated integers, as GetItemShopSortsDic builds it.
            return session.GetEntityListByWhere<Sp_shopSort>("itemId in (" + ids + ")", null);
        }

        /// <summary>
        ///  更新转换的状态
        /// </summary>
        /// <param name="transferRecord"></param>
        public void UpdateTransforeRecord(Sp_transferRecord transferRecord)
        {
            Session session = this.Session;
            // Writes the whole record back by its primary key. The record must already carry the
            // key of an existing row.
            session.UpdateByKey(transferRecord);
        }

        /// <summary>
        /// 清空商品的商家编码SpItem
        /// </summary>
        public void ClearSpItemCode(int itemId)
        {
            // Builds an item holding only Id, Modifydate and, sometimes, Code, then updates the
            // row with key itemId. Code is taken from the stored Kcitemname column.
            Sp_item item = new Sp_item();
            item.Modifydate = DateTime.Now;
            item.Id = itemId;

            // The first scalar asks whether Kcitemname is null. Its result is turned into a
            // string, and only the exact text "True" skips copying the column.
            string sql = @"select isnull(Kcitemname) from sp_item where Id=" + itemId + "";
            string colValue = Convert.ToString(Session.ExecuteScalar(sql));
            // Any other string, including an empty string when the scalar is null, runs the second
            // query and copies Kcitemname into Code. If no row has this Id, Code becomes an empty
            // string.
            if (colValue != "True")
            {
                sql = @"select Kcitemname from sp_item where Id=" + itemId + "";
                colValue = Convert.ToString(Session.ExecuteScalar(sql));
                item.Code = colValue;
            }
            // The key is passed explicitly as itemId, which matches the Id set on the item above.
            Session.UpdateByKey<Sp_item>(item, itemId);
        }

        /// <summary>
        /// 获取商品信息
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public Sp_item GetItem(int itemId, bool isUseOnlineKey)
        {
            // The fresh Sp_item is replaced by the row fetched by key. The default object is never
            // returned on its own.
            Sp_item item = new Sp_item();
            Session session = this.Session;
            item = session.GetEntityByKey<Sp_item>(itemId);

            // Code is replaced by Onlinekey only when the caller asks for it and Onlinekey is
            // neither empty nor the text "0". For example, with Onlinekey "0" the stored Code is
            // kept whatever the flag says.
            if (isUseOnlineKey && !string.IsNullOrEmpty(item.Onlinekey) && item.Onlinekey != "0")
            {
                //过渡工具不变化其Code
                if (!string.IsNullOrEmpty(item.Code) && ToolCode == @"TRANSPACKAGE")
                {
                    // Under the TRANSPACKAGE tool code, an item that already has a Code keeps it
                    // as fetched, so Onlinekey is ignored.
                    item.Code = item.Code;
                }
                else
                {
                    // Any other tool code, or an empty Code, takes Onlinekey as the Code.
                    item.Code = item.Onlinekey;
                }
            }

            return item;
        }

        /// <summary>
        /// 获取商品信息
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public Sp_item GetItem(int itemId, bool isUseOnlineKey, int sysid)
        {
            // Same fetch as the two-argument overload, but with no tool-code exception when
            // Onlinekey is used.
            Sp_item item = new Sp_item();
            Session session = this.Session;
            item = session.GetEntityByKey<Sp_item>(itemId);

            // With isUseOnlineKey set, a non-empty Onlinekey that is not "0" becomes the Code
            // unconditionally.
            if (isUseOnlineKey && !string.IsNullOrEmpty(item.Onlinekey) && item.Onlinekey != "0")
            {
                item.Code = item.Onlinekey;
            }

            // Without the online key, Code is overwritten from Kcitemname of the row that matches
            // sysID=1 and this Id. If no such row exists, the first scalar is null, its string is
            // empty, and the second query sets Code to an empty string.
            if (!isUseOnlineKey)
            {
                string sql = @"select isnull(Kcitemname) from sp_item where sysID=1 and Id=" + itemId + "";
                string colValue = Convert.ToString(Session.ExecuteScalar(sql));
                // Only the exact string "True" from the null check leaves the fetched Code
                // untouched.
                if (colValue != "True")
                {
                    sql = @"select Kcitemname from sp_item where sysID=1 and Id=" + itemId + "";
                    colValue = Convert.ToString(Session.ExecuteScalar(sql));
                    item.Code = colValue;
                }
            }

            return item;
        }

        /// <summary>
        /// 获取商品信息
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public Sp_item GetItem(int itemId)
        {
            // A plain fetch by primary key with no Code rewriting.
            Sp_item item = new Sp_item();
            Session session = this.Session;
            item = session.GetEntityByKey<Sp_item>(itemId);
            return item;
        }

        /// <summary>
        /// 根据商品Id集合，获取这些商品的Dictionary
        /// </summary>
        /// <param name="itemIdList"></param>
        /// <returns></returns>
        public Dictionary<int, Sp_item> GetItemDic(IList<int> itemIdList)
        {
            // Uses the same batching as GetItemShopSortsDic: a null or empty list returns an empty
            // dictionary, and batches flush past 3000 characters or at the last id.
            Dictionary<int, Sp_item> itemDic = new Dictionary<int, Sp_item>();
            if (itemIdList == null || itemIdList.Count <= 0)
            {
                return itemDic;
            }
            string ids = string.Empty;
            IList<Sp_item> lstItem = null;
            for (int i = 0; i < itemIdList.Count; i++)
            {
                if (string.IsNullOrEmpty(ids))
                {
                    ids = itemIdList[i].ToString();
                }
                else
                {
                    ids += "," + itemIdList[i];
                }
                // Flushing at the last index means the final, shorter batch is always queried.
                // Resetting ids afterwards keeps batches from overlapping.
                if (ids.Length > 3000 || i == itemIdList.Count - 1)
                {
                    lstItem = this.GetItemList(ids);
                    foreach (Sp_item item in lstItem)
                    {
                        // Assigning through the indexer lets a repeated id overwrite its entry
                        // instead of throwing. Ids with no row are simply absent from the result.
                        itemDic[item.Id] = item;
                    }
                    ids = string.Empty;
                }
            }

            return itemDic;
        }

        /// <summary>
        /// Same guard as GetItemShopSortsList: an empty ids string yields an empty list, and the
        /// string must be plain comma-separated integers.
        /// </summary>
        private IList<Sp_item> GetItemList(string ids)
        {
            IList<Sp_item> lst = new List<Sp_item>();
            if (string.IsNullOrEmpty(ids))
            {
                return lst;
            }
            Session session = this.Session;
            return session.GetEntityListByWhere<Sp_item>("id in (" + ids + ")", null);
        }

        /// <summary>
        /// 获取该商品的食品安全
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public Sp_foodSecurity GetSpFoodSecurity(int itemId)
        {
            Session session = this.Session;
            // Only the first matching food security row is used, even if the item has several.
            return session.GetFristEntityByWhere<Sp_foodSecurity>("itemId={0}", new object[] { itemId }, true);
        }

        /// <summary>
        /// 判断拍拍商品是否存在自由创建销售属性
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public bool ExistSellPro(int itemId)
        {
            // GetCount receives the text with a {0} placeholder and the item id as its argument.
            // DISTINCT means one property with many sell values counts once.
            string sql = @"select distinct propertyid  
                           from sp_property  
                           where itemid={0} and issellpro=1 ";
            int count = this.Session.GetCount(sql, new object[] { itemId });
            // This is true when at least one distinct property id is a sell property.
            return count > 0;
        }

        /// <summary>
        /// 获取该商品的系统类目
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public Sp_sysSort GetItemSysSort(int itemId)
        {
            Session session = this.Session;
            return session.GetFristEntityByWhere<Sp_sysSort>("itemId={0}", new object[] { itemId }, true);
        }

        /// <summary>
        /// 获取商品图文描述
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public Sp_itemContent GetItemContent(int itemId)
        {
            Session session = this.Session;
            return session.GetFristEntityByWhere<Sp_itemContent>("itemId={0}", new object[] { itemId }, true);
        }

        /// <summary>
        /// 获取商品图片列表
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public IList<Sp_pictures> GetItemPictures(int itemId)
        {
            Session session = this.Session;
            return session.GetEntityListByWhere<Sp_pictures>("itemId={0}", new object[] { itemId }, true);
        }

        /// <summary>
        /// 获取商品属性列表
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public IList<Sp_property> GetItemProperties(int itemId)
        {
            Session session = this.Session;
            // Rows come in ascending id order, so callers see properties in insertion order. A
            // null or empty result is returned unchanged.
            IList<Sp_property> lst = session.GetEntityListByWhere<Sp_property>("itemId={0} order by id asc", new object[] { itemId }, true);
            if (lst != null && lst.Count > 0)
            {
                foreach (Sp_property spPro in lst)
                {
                    // One ProductData lookup per row attaches the system property definition, so
                    // the cost grows with the number of properties.
                    spPro.SysProperty = ToolServer.ProductData.GetPropertyById(spPro.Propertyid);
                }
            }

            return lst;
        }

        /// <summary>
        /// 获取商品销售属性列表
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public IList<Sp_sellProperty> GetItemSellProperties(int itemId)
        {
            Session session = this.Session;
            // All stored sell property rows of the item, in whatever order the session returns
            // them.
            return session.GetEntityListByWhere<Sp_sellProperty>("itemId={0}", new object[] { itemId }, true);
        }

        /// <summary>
        /// 获取商品自由创建的销售属性
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public IList<Sp_customProperty> GetItemCustomProperty(int itemId)
        {
            Session session = this.Session;
            // Every custom property row of the item, with no ordering.
            return session.GetEntityListByWhere<Sp_customProperty>("itemId={0}", new object[] { itemId }, true);
        }

        /// <summary>
        /// 获取商品自由创建的销售属性
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public IList<Sp_customPropertyValue> GetItemCustomPropertyValue(int itemId)
        {
            Session session = this.Session;
            return session.GetEntityListByWhere<Sp_customPropertyValue>("itemId={0}", new object[] { itemId }, true);
        }

        /// <summary>
        /// 获取商品自由创建的销售属性
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public IList<Sp_customPropertyValue> GetItemCustomPropertyValue(int itemId, int customPropertyId)
        {
            Session session = this.Session;
            // Narrows the value rows to one custom property by both item id and property id.
            return session.GetEntityListByWhere<Sp_customPropertyValue>("itemId={0} and customPropertyId={1}", new object[] { itemId, customPropertyId }, true);
        }

        /// <summary>
        /// 获取商品自由创建的销售属性
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public Sp_customProperty GetCustomProperty(int itemId, string customPropertyName)
        {
            Session session = this.Session;
            // Matches on the exact property name. If several rows share that name, only the first
            // is returned.
            return session.GetFristEntityByWhere<Sp_customProperty>("itemId={0} and customPropertyName={1}", new object[] { itemId, customPropertyName }, true);
        }

        /// <summary>
        /// 获取商品自由创建的销售属性
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public Sp_customPropertyValue GetCustomProperty(int itemId, int customPropertyId, string customPropertyName)
        {
            Session session = this.Session;
            // The string argument is compared with the customPropertyValue column, and the result
            // is a value row rather than a property row.
            return session.GetFristEntityByWhere<Sp_customPropertyValue>("itemId={0} and customPropertyId={1} and customPropertyValue={2}", new object[] { itemId, customPropertyId, customPropertyName }, true);
        }
        #region 转换_插入
        /// <summary>
        /// 插入转换详细表
        /// </summary>
        /// <param name="transDetailViewEntity"></param>
        /// <param name="transDetailTypeEnum"></param>
        public int InsertTransDetail(TransDetailProViewEntity transDetailViewEntity, Sp_transferRecord.TransDetailTypeEnum transDetailTypeEnum, int sourceItemId, Dictionary<string, string> dicSourceProNameAndDesProName, Dictionary<string, string> dicDesProNameAndPic)
        {
            // Pairs of enum members share one insert path. For example, both PaipaiToPaipai and
            // 料花花商品 use the PaipaiToPaipai path. An unlisted type writes nothing and returns 0, so
            // a 0 result does not tell a caller whether an insert failed or was skipped.
            switch (transDetailTypeEnum)
            {
                case Sp_transferRecord.TransDetailTypeEnum.PaipaiToPaipai:
                case Sp_transferRecord.TransDetailTypeEnum.料花花商品:
                    return this.InsertTransDetailForPaipaiToPaipai(transDetailViewEntity);
                case Sp_transferRecord.TransDetailTypeEnum.PaipaiToTaobao:
                    return this.InsertTransDetailForPaipaiToTaobao(transDetailViewEntity, sourceItemId);
                case Sp_transferRecord.TransDetailTypeEnum.TaobaoToTaobao:
                case Sp_transferRecord.TransDetailTypeEnum.TAOBAO:
                    return this.InsertTransDetailForTaobaoToTaobao(transDetailViewEntity);
                case Sp_transferRecord.TransDetailTypeEnum.TaobaoToPaipai:
                case Sp_transferRecord.TransDetailTypeEnum.New:
                    return this.InsertTransDetailForTaobaToPaipai(transDetailViewEntity, sourceItemId, dicSourceProNameAndDesProName, dicDesProNameAndPic);
                case Sp_transferRecord.TransDetailTypeEnum.JingdongToPaipai:
                case Sp_transferRecord.TransDetailTypeEnum.JingDongToPaiPai:
                case Sp_transferRecord.TransDetailTypeEnum.Other2Paipai:
                    return this.InsertTransDetailForJingdongToPaipai(transDetailViewEntity);
                default:
                    return 0;
            }
        }
        /// <summary>
        /// 插入转换详细表
        /// </summary>
        /// <param name="transDetailViewEntity"></param>
        /// <param name="transDetailTypeEnum"></param>
        public int InsertTransDetailNewSell(TransDetailProViewEntity transDetailViewEntity, Sp_transferRecord.TransDetailTypeEnum transDetailTypeEnum, int sourceItemId, Dictionary<string, string> dicSourceProNameAndDesProName, Dictionary<string, string> dicDesProNameAndPic)
        {
            // Unlike InsertTransDetail, this switch maps only one member per path, so 料花花商品,
            // TAOBAO, JingDongToPaiPai and Other2Paipai fall to the default and return 0.
            switch (transDetailTypeEnum)
            {
                case Sp_transferRecord.TransDetailTypeEnum.PaipaiToPaipai:
                    return this.InsertTransDetailForPaipaiToPaipai(transDetailViewEntity);
                case Sp_transferRecord.TransDetailTypeEnum.PaipaiToTaobao:
                    return this.InsertTransDetailForPaipaiToTaobao(transDetailViewEntity, sourceItemId);
                case Sp_transferRecord.TransDetailTypeEnum.TaobaoToTaobao:
                    return this.InsertTransDetailForTaobaoToTaobao(transDetailViewEntity);
                case Sp_transferRecord.TransDetailTypeEnum.TaobaoToPaipai:
                case Sp_transferRecord.TransDetailTypeEnum.New:
                    // Here TaobaoToPaipai and New use the one-argument overload. That overload
                    // reuses a positive SpItem.Id and inserts SpSellPropertyList as given, instead
                    // of rebuilding sell properties from the source item.
                    return this.InsertTransDetailForTaobaToPaipai(transDetailViewEntity);
                case Sp_transferRecord.TransDetailTypeEnum.JingdongToPaipai:
                    return this.InsertTransDetailForJingdongToPaipai(transDetailViewEntity);
                default:
                    return 0;
            }
        }

        /// <summary>
        /// 处理京东转换拍拍商品数据
        /// </summary>
        /// <param name="transDetailViewEntity"></param>
        private int InsertTransDetailForJingdongToPaipai(TransDetailProViewEntity transDetailViewEntity)
        {
            // Returns the id of the item that the child rows were attached to. That is either the
            // caller's existing item id or the id of a newly inserted row.
            int newItemId = 0;

            Session session = this.Session;
            try
            {
                //原shopId
                int toShopId = transDetailViewEntity.SpItem.Shopid;
                //原sysId
                int targetSysId = transDetailViewEntity.SpItem.Sysid;
                // A positive SpItem.Id means the item row already exists, so only child rows are
                // added. Otherwise InsertItem creates the row and its id is used.
                if (transDetailViewEntity.SpItem.Id > 0)
                {
                    newItemId = transDetailViewEntity.SpItem.Id;
                }
                else
                {
                    // 插入商品表sp_item
                    newItemId = this.InsertItem(session, transDetailViewEntity.SpItem);
                }

                // 插入商品详情表
                this.InsertItemContent(session, newItemId, transDetailViewEntity.SpItemContent);

                // 插入商品图片表
                this.InsertItemPicture(session, newItemId, transDetailViewEntity.SpPicturesList);

                // 插入商品分类表--商品系统类目
                this.InsertItemSysSort(session, newItemId, transDetailViewEntity.SpSysSort);

                // 插入商品分类表--宝贝系统类目
                this.InsertItemShopSort(session, newItemId, transDetailViewEntity.SpShopSortList);

                // 插入商品基本属性表
                this.InsertItemPropertyList(session, newItemId, transDetailViewEntity.SpPropertyList);

                // 插入商品销售属性表
                this.InsertItemSellProperty(session, newItemId, transDetailViewEntity.SpSellPropertyList);
            }
            catch (Exception e)
            {
                // 记录异常日志
                Log.WriteLog(e);
                // After logging, the exception is thrown again, so the caller sees the failure and
                // gets no item id. Child rows inserted before the failure are not removed by this
                // method.
                throw e;
            }

            return newItemId;
        }

        /// <summary>
        /// 处理淘宝转换拍拍商品数据
        /// </summary>
        /// <param name="transDetailViewEntity"></param>
        private int InsertTransDetailForTaobaToPaipai(TransDetailProViewEntity transDetailViewEntity)
        {
            // Same steps as InsertTransDetailForJingdongToPaipai: reuse or insert the item, then
            // add content, pictures, system category, shop categories, properties and the given
            // sell properties.
            int newItemId = 0;

            Session session = this.Session;
            try
            {
                //原shopId
                int toShopId = transDetailViewEntity.SpItem.Shopid;
                //原sysId
                int targetSysId = transDetailViewEntity.SpItem.Sysid;

                // When SpItem.Id is already positive, no sp_item row is inserted and every child
                // row is attached to that existing id.
                if (transDetailViewEntity.SpItem.Id > 0)
                {
                    newItemId = transDetailViewEntity.SpItem.Id;
                }
                else
                {
                    // 插入商品表sp_item
                    newItemId = this.InsertItem(session, transDetailViewEntity.SpItem);
                }

                // 插入商品详情表
                this.InsertItemContent(session, newItemId, transDetailViewEntity.SpItemContent);

                // 插入商品图片表
                this.InsertItemPicture(session, newItemId, transDetailViewEntity.SpPicturesList);

                // 插入商品分类表--商品系统类目
                this.InsertItemSysSort(session, newItemId, transDetailViewEntity.SpSysSort);

                // 插入商品分类表--宝贝系统类目
                this.InsertItemShopSort(session, newItemId, transDetailViewEntity.SpShopSortList);

                // 插入商品基本属性表
                this.InsertItemPropertyList(session, newItemId, transDetailViewEntity.SpPropertyList);

                // 插入商品销售属性表
                this.InsertItemSellProperty(session, newItemId, transDetailViewEntity.SpSellPropertyList);
            }
            catch (Exception e)
            {
                // 记录异常日志
                Log.WriteLog(e);
                throw e;
            }

            return newItemId;
        }
        #endregion

        #region 保存转换商品信息
        /// <summary>
        /// 获取指定类目下对应的系统属性字典。
        /// 因为不同的系统属性有可能构成相同的键，因此这里进行纠正，只取最上级的属性。
        /// </summary>
        /// <param name="sortId"></param>
        /// <returns></returns>
        public Dictionary<string, Sys_sysProperty> GetDicProKeyAndSysSysProperty(int sortId)
        {
            // Returns null, not an empty dictionary, when the category has no system properties,
            // so callers must check for null.
            IList<Sys_sysProperty> lstSysProperties = ToolServer.ProductData.GetPropertyBySortId(sortId);
            if (lstSysProperties == null || lstSysProperties.Count <= 0)
            {
                return null;
            }
            Dictionary<string, Sys_sysProperty> dicSysProAndKeys = new Dictionary<string, Sys_sysProperty>();
            foreach (Sys_sysProperty spEntity in lstSysProperties)
            {
                // When two properties produce the same Keys, the one with the smaller Valuetype
                // wins, and on a tie the first one seen stays. For example, Valuetype 3 then 1
                // ends with the 1; a later 2 does not replace it.
                if (dicSysProAndKeys.ContainsKey(spEntity.Keys))
                {
                    if (dicSysProAndKeys[spEntity.Keys].Valuetype > spEntity.Valuetype)
                    {
                        dicSysProAndKeys[spEntity.Keys] = spEntity;
                    }
                }
                else
                {
                    dicSysProAndKeys[spEntity.Keys] = spEntity;
                }
            }
            return dicSysProAndKeys;
        }

        /// <summary>
        /// 保存转换后的目标淘宝商品信息
        /// </summary>
        /// <param name="spItem"></param>
        /// <param name="spFoodSecurity"></param>
        /// <param name="spItemContent"></param>
        /// <param name="lstSpPictures"></param>
        /// <param name="spSysSort"></param>
        /// <param name="lstTargetSpProperty"></param>
        /// <param name="lstSpSellProperty"></param>
        /// <returns>成功保存的商品ID</returns>
        public int SaveTargetItemInfoOfTaobao(Sp_item spItem, Sp_foodSecurity spFoodSecurity, Sp_itemContent spItemContent, IList<Sp_pictures> lstSpPictures, Sp_sysSort spSysSort, IList<Sp_property> lstTargetSpProperty, IList<Sp_sellProperty> lstSpSellProperty)
        {
            // A null item returns 0 and writes nothing. Otherwise the item is inserted first, and
            // every child that is present is stamped with the new id and the item's Shopid.
            Session session = this.Session;
            int returnItemId = 0;
            if (spItem == null)
            {
                return returnItemId;
            }
            try
            {
                // 商品
                spItem.Modifydate = DateTime.Now;
                // Insert returns the stored entity, and its Id becomes the key for all child rows
                // below.
                returnItemId = session.Insert<Sp_item>(spItem).Id;

                // 食品安全
                if (spFoodSecurity != null)
                {
                    spFoodSecurity.Itemid = returnItemId;
                    // Itemid is set on the source object before Clone is called, so the inserted
                    // object carries the new item id.
                    session.Insert<Sp_foodSecurity>(spFoodSecurity.Clone());
                }

                // 商品详情
                if (spItemContent != null)
                {
                    spItemContent.Itemid = returnItemId;
                    spItemContent.Modifydate = DateTime.Now;
                    session.Insert<Sp_itemContent>(spItemContent);
                }

                // 图片
                if (lstSpPictures != null && lstSpPictures.Count > 0)
                {
                    // Every picture gets both the new item id and the item's Shopid. The passed-in
                    // objects are modified.
                    foreach (Sp_pictures p in lstSpPictures)
                    {
                        p.Itemid = returnItemId;
                        p.Shopid = spItem.Shopid;
                        session.Insert<Sp_pictures>(p);
                    }
                }

                //类别(系统类目)
                if (spSysSort != null)
                {
                    // The system category takes the item's shop id and the current time as its
                    // modify time.
                    spSysSort.Itemid = returnItemId;
                    spSysSort.Shopid = spItem.Shopid;
                    spSysSort.Modifytime = DateTime.Now;
                    session.Insert<Sp_sysSort>(spSysSort);
                }

                // 属性
                if (lstTargetSpProperty != null && lstTargetSpProperty.Count > 0)
                {
                    foreach (Sp_property p in lstTargetSpProperty)
                    {
                        p.Itemid = returnItemId;
                        p.Shopid = spItem.Shopid;
                        p.Modifytime = DateTime.Now;
                        session.Insert<Sp_property>(p);
                    }
                }

                // 销售属性
                if (lstSpSellProperty != null && lstSpSellProperty.Count > 0)
                {
                    foreach (Sp_sellProperty p in lstSpSellProperty)
                    {
                        p.Itemid = returnItemId;
                        p.Shopid = spItem.Shopid;
                        p.Modifytime = DateTime.Now;
                        session.Insert<Sp_sellProperty>(p);
                    }
                }

            }
            catch (Exception e)
            {
                // The error is logged and not rethrown, and nothing is rolled back. If the item
                // row was inserted before a child failed, the nonzero item id is still returned.
                Log.WriteLog("保存转换后的商品信息出错", e);
            }

            // Returns 0 when spItem is null or the item insert itself threw. Otherwise it returns
            // the new item id.
            return returnItemId;
        }

        /// <summary>
        /// 保存转换后的目标拍拍商品信息
        /// </summary>
        /// <param name="spItem"></param>
        /// <param name="spItemContent"></param>
        /// <param name="lstSpPictures"></param>
        /// <param name="spSysSort"></param>
        /// <param name="lstTargetSpProperty"></param>
        /// <param name="lstSpSellProperty"></param>
        /// <param name="dicFidAndCusProName"></param>
        /// <param name="dicCusProValueNameAndFid"></param>
        /// <returns>成功保存的商品ID</returns>
        public int SaveTargetItemInfoOfPaipai(Sp_item spItem, Sp_itemContent spItemContent, IList<Sp_pictures> lstSpPictures, Sp_sysSort spSysSort, IList<Sp_property> lstTargetSpProperty, IList<Sp_sellProperty> lstSpSellProperty, Dictionary<string, string> dicFidAndCusProName, Dictionary<string, string> dicCusProValueNameAndFid)
        {
            // The dictionaries describe custom sell properties. dicFidAndCusProName maps a caller
            // key to a property name, and dicCusProValueNameAndFid maps a value name to the caller
            // key of its property.
            Session session = this.Session;
            int returnItemId = 0;
            if (spItem == null)
            {
                return returnItemId;
            }
            try
            {
                // The item and all its rows are saved in one transaction: a failure keeps none of
                // them.
                session.BeginTransaction();
                // 商品
                spItem.Modifydate = DateTime.Now;
                // The item goes in first inside the transaction, so every child row below can use
                // its new id.
                returnItemId = session.Insert<Sp_item>(spItem).Id;

                // 商品详情
                if (spItemContent != null)
                {
                    spItemContent.Itemid = returnItemId;
                    spItemContent.Modifydate = DateTime.Now;
                    session.Insert<Sp_itemContent>(spItemContent);
                }

                // 图片
                if (lstSpPictures != null && lstSpPictures.Count > 0)
                {
                    foreach (Sp_pictures p in lstSpPictures)
                    {
                        p.Itemid = returnItemId;
                        p.Shopid = spItem.Shopid;
                        session.Insert<Sp_pictures>(p);
                    }
                }

                //类别(系统类目)
                if (spSysSort != null)
                {
                    spSysSort.Itemid = returnItemId;
                    spSysSort.Shopid = spItem.Shopid;
                    spSysSort.Modifytime = DateTime.Now;
                    session.Insert<Sp_sysSort>(spSysSort);
                }

                // 属性
                if (lstTargetSpProperty != null && lstTargetSpProperty.Count > 0)
                {
                    foreach (Sp_property p in lstTargetSpProperty)
                    {
                        p.Itemid = returnItemId;
                        p.Shopid = spItem.Shopid;
                        p.Modifytime = DateTime.Now;
                        session.Insert<Sp_property>(p);
                    }
                }

                // 销售属性
                Dictionary<string, string> dicLocalStoreName = new Dictionary<string, string>();
                // dicLocalStoreName maps tag tokens written into Sellproinfos to new local ids.
                // dicFlocalIdAndLocalIdyCust maps each caller key to the id of the inserted custom
                // property row.
                Dictionary<string, int> dicFlocalIdAndLocalIdyCust = new Dictionary<string, int>();
                // 自由创建销售属性名
                if (dicFidAndCusProName != null && dicFidAndCusProName.Count > 0)
                {
                    // One custom property row is inserted per entry. Its id is recorded under both
                    // the tagged name and the caller key.
                    int localCustomPropId = 0;
                    Sp_customProperty spCustomPro = null;
                    foreach (KeyValuePair<string, string> kvpCus in dicFidAndCusProName)
                    {
                        spCustomPro = new Sp_customProperty();
                        spCustomPro.Itemid = returnItemId;
                        spCustomPro.Sysid = spItem.Sysid;
                        spCustomPro.Custompropertyname = kvpCus.Value;
                        spCustomPro.Modifytime = DateTime.Now;
                        localCustomPropId = session.Insert<Sp_customProperty>(spCustomPro).Id;
                        // The token wraps the name in [<CusProName> and <CusProName>]. For
                        // example, a property named Size stored with id 57 maps the token
                        // [<CusProName>Size<CusProName>] to "57". Two properties with the same
                        // name leave only the later id in the token map.
                        dicLocalStoreName["[<CusProName>" + kvpCus.Value + "<CusProName>]"] = localCustomPropId.ToString();
                        // Stored under the caller key so that each value below can find the local
                        // id of its property.
                        dicFlocalIdAndLocalIdyCust[kvpCus.Key] = localCustomPropId;
                    }
                }

                // 自由创建销售属性值名
                if (dicCusProValueNameAndFid != null && dicCusProValueNameAndFid.Count > 0)
                {
                    int localCustomPropValueId = 0;
                    Sp_customPropertyValue spCustomProValue = null;
                    foreach (KeyValuePair<string, string> kvpCusValue in dicCusProValueNameAndFid)
                    {
                        // Maps values to their property through the property's key. Values whose
                        // key is not in dicFidAndCusProName are skipped. If dicFidAndCusProName is
                        // null while values exist, this throws and nothing of the item is
                        // kept.
                        if (dicFidAndCusProName.ContainsKey(kvpCusValue.Value))
                        {
                            spCustomProValue = new Sp_customPropertyValue();
                            spCustomProValue.Itemid = returnItemId;
                            spCustomProValue.Sysid = spItem.Sysid;
                            if (dicFidAndCusProName.ContainsKey(kvpCusValue.Value))
                            {
                                spCustomProValue.Custompropertyid = dicFlocalIdAndLocalIdyCust[kvpCusValue.Value];
                            }
                            // The value row takes its property name from the caller's map and
                            // stores the dictionary key, the value name, as its value.
                            spCustomProValue.Custompropertyname = dicFidAndCusProName[kvpCusValue.Value];
                            spCustomProValue.Custompropertyvalue = kvpCusValue.Key;
                            spCustomProValue.Modifytime = DateTime.Now;
                            localCustomPropValueId = session.Insert<Sp_customPropertyValue>(spCustomProValue).Id;
                            // The value token uses the value name between <CusProValueName> tags.
                            // Two equal value names under different properties share one token,
                            // and the later insert's id wins.
                            dicLocalStoreName["[<CusProValueName>" + kvpCusValue.Key + "<CusProValueName>]"] = localCustomPropValueId.ToString();
                        }
                    }
                }

                // Each sell property is stamped with the new item and shop, and its tokens are
                // rewritten to local ids before it is inserted.
                if (lstSpSellProperty != null && lstSpSellProperty.Count > 0)
                {
                    foreach (Sp_sellProperty spSellPro in lstSpSellProperty)
                    {
                        spSellPro.Itemid = returnItemId;
                        spSellPro.Shopid = spItem.Shopid;
                        foreach (KeyValuePair<string, string> kvp in dicLocalStoreName)
                        {
                            // Every known token is replaced by its id; text that matches no token
                            // stays as it is. When at least one token exists, a null Sellproinfos
                            // throws here and the whole save rolls back.
                            spSellPro.Sellproinfos = spSellPro.Sellproinfos.Replace(kvp.Key, kvp.Value);
                        }
                        spSellPro.Modifytime = DateTime.Now;
                        session.Insert<Sp_sellProperty>(spSellPro);
                    }
                }
                // Only after every row succeeded is the transaction committed and the new item id
                // kept.
                session.Commit();
            }
            catch (System.Exception e)
            {
                // On any failure all rows of this save are rolled back and 0 is returned, so a
                // nonzero result means the whole item was stored.
                session.Rollback();
                returnItemId = 0;
                Log.WriteLog("保存转换后的商品信息出错", e);
            }

            return returnItemId;
        }
        /// <summary>
        /// 保存转换后的目标1688商品信息
        /// </summary>
        /// <param name="sp_item"></param>
        /// <param name="spAlibabItem"></param>
        /// <param name="spItemContent"></param>
        /// <param name="lstPictures"></param>
        /// <param name="spSysSort"></param>
        /// <param name="targetSellPropertyList"></param>
        /// <param name="spFoodSecurity"></param>
        /// <returns>成功保存的商品ID</returns>
        public int SaveTargetItemInfoOfAlibaba(Sp_item sp_item, Sp_alibabaItem spAlibabItem, Sp_itemContent spItemContent, IList<Sp_pictures> lstPictures, Sp_sysSort spSysSort,
            IList<Sp_sellProperty> targetSellPropertyList, Sp_foodSecurity spFoodSecurity)
        {
            Session session = this.Session;
            // The caller's item id is saved before Id is reset. When no target sell properties are
            // given, the sell properties of this original item are copied.
            int toItemId = sp_item.Id;
            int returnItemId = 0;
            if (spAlibabItem == null)
            {
                return returnItemId;
            }
            try
            {
                // 商品
                sp_item.Id = 0;
                sp_item.Shopid = 0;
                // Shopid is forced to 0 and Sysid to 7 for the new row. The picture, sell property
                // and category rows below also use shop id 0.
                sp_item.Sysid = 7;
                // The new id is stored on the extra record before that record is inserted.
                returnItemId = session.Insert<Sp_item>(sp_item).Id;
                // 1688商品信息
                if (spAlibabItem != null)
                {
                    spAlibabItem.Itemid = returnItemId;
                }
                // The extra record is inserted unconditionally. The early return above has already
                // ruled out a null one.
                session.Insert<Sp_alibabaItem>(spAlibabItem);

                // 商品详情
                if (spItemContent != null)
                {
                    spItemContent.Itemid = returnItemId;
                    spItemContent.Modifydate = DateTime.Now;
                    session.Insert<Sp_itemContent>(spItemContent);
                }

                // 图片
                if (lstPictures != null && lstPictures.Count > 0)
                {
                    foreach (Sp_pictures p in lstPictures)
                    {
                        p.Itemid = returnItemId;
                        p.Shopid = 0;
                        session.Insert<Sp_pictures>(p);
                    }
                }

                // 销售属性
                if (targetSellPropertyList != null && targetSellPropertyList.Count > 0)
                {
                    foreach (Sp_sellProperty spSellPro in targetSellPropertyList)
                    {
                        spSellPro.Itemid = returnItemId;
                        spSellPro.Shopid = 0;
                        session.Insert<Sp_sellProperty>(spSellPro);
                    }
                }
                else
                {
                    // With no target list given, every stored sell property of the original item
                    // is re-pointed to the new item, given shop 0 and inserted. This rewrites the
                    // objects that were just read.
                    IList<Sp_sellProperty> lstSellPro = this.GetItemSellProperties(toItemId);
                    //插入目的销售属性列表
                    foreach (Sp_sellProperty spSellPro in lstSellPro)
                    {
                        spSellPro.Itemid = returnItemId;
                        spSellPro.Shopid = 0;
                        spSellPro.Modifytime = DateTime.Now;
                        session.Insert<Sp_sellProperty>(spSellPro);
                    }
                }

                // 类别(系统类目)
                if (spSysSort != null)
                {
                    spSysSort.Itemid = returnItemId;
                    spSysSort.Shopid = 0;
                    spSysSort.Modifytime = DateTime.Now;
                    session.Insert<Sp_sysSort>(spSysSort);
                }

                // 食品安全
                if (spFoodSecurity != null)
                {
                    spFoodSecurity.Itemid = returnItemId;
                    session.Insert<Sp_foodSecurity>(spFoodSecurity.Clone());
                }
            }
            catch (System.Exception e)
            {
                // As in the other Save method without a transaction, failures are logged and
                // swallowed, and a nonzero id may come back even when later rows were not written.
                Log.WriteLog("保存转换后的商品信息出错", e);
            }
            return returnItemId;
        }

        /// <summary>
        ///  获取商品来源URL
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public string GetShowUrl(int itemId)
        {
            // Only the showUrl column is requested. A missing item gives an empty string rather
            // than null.
            Sp_item item = this.Session.GetEntityByKey<Sp_item>(itemId, "showUrl");
            if (item == null)
            {
                return string.Empty;
            }
            return item.Showurl;
        }

        /// <summary>
        /// 根据商品Id集合，获取这些商品的Dictionary
        /// </summary>
        /// <param name="itemIdList"></param>
        /// <returns></returns>
        public Dictionary<int, string> GetShowUrlDic(IList<int> itemIdList)
        {
            // Uses the same id batching as GetItemDic, but collects only item id to show-url
            // pairs.
            Dictionary<int, string> showUrlDic = new Dictionary<int, string>();
            if (itemIdList == null || itemIdList.Count <= 0)
            {
                return showUrlDic;
            }
            string ids = string.Empty;
            for (int i = 0; i < itemIdList.Count; i++)
            {
                if (string.IsNullOrEmpty(ids))
                {
                    ids = itemIdList[i].ToString();
                }
                else
                {
                    ids += "," + itemIdList[i];
                }
                // A batch flushes once its text passes 3000 characters or at the last id. The
                // shared showUrlDic collects the results of every batch.
                if (ids.Length > 3000 || i == itemIdList.Count - 1)
                {
                    this.GetItemShopUrls(ids, showUrlDic);
                    ids = string.Empty;
                }
            }

            return showUrlDic;
        }

        private void GetItemShopUrls(string ids, Dictionary<int, string> dic)
        {
            Session session = this.Session;
            // Selects only the id and showUrl columns. A repeated id overwrites its entry rather
            // than throwing.
            IList<Sp_item> lstItem = session.GetEntityListByWhere<Sp_item>("id in (" + ids + ")", null, "id", "showUrl");

            for (int i = 0; i < lstItem.Count; i++)
            {
                dic[lstItem[i].Id] = lstItem[i].Showurl;
            }
        }

        /// <summary>
        /// 补上正确的运费类型(淘宝)
        /// </summary>
        /// <param name="spItem"></param>
        /// <param name="tosysId"></param>
        public void AddShipWay(Sp_item spItem, int tosysId)
        {
            // All four configuration values are read on every call, even when the check flag is
            // off. The flag is on only when its value is exactly "1".
            bool isCheckShipWay = ToolServer.ConfigData.GetUserConfig("AppConfig", "DefaultExprotMethods", "ischeckShipWay", "") == "1";
            string shipslow = ToolServer.ConfigData.GetUserConfig("AppConfig", "DefaultShipWay", "shipslow", "");
            string shipfast = ToolServer.ConfigData.GetUserConfig("AppConfig", "DefaultShipWay", "shipfast", "");
            string shipems = ToolServer.ConfigData.GetUserConfig("AppConfig", "DefaultShipWay", "shipems", "");
            // With the flag off the item is left unchanged.
            if (isCheckShipWay)
            {
                // Only tosysId 1 and 2 are handled. Each is paired with a Shipway of the same
                // text, and any other tosysId leaves the item unchanged.
                switch (tosysId)
                {
                    case 1:// 淘宝运费类型
                        // Shipway is trimmed before the comparison. An item whose Shipwayname is
                        // "运费模板" keeps its settings. Otherwise the name becomes "买家承担" and the
                        // three fees come from configuration through DataConvert.ToDecimal.
                        if ((spItem.Shipway.Trim() == "1") && (spItem.Shipwayname != "运费模板"))
                        {
                            spItem.Shipwayname = "买家承担";
                            spItem.Shipslow = DataConvert.ToDecimal(shipslow);
                            spItem.Shipfast = DataConvert.ToDecimal(shipfast);
                            spItem.Shipems = DataConvert.ToDecimal(shipems);
                        }
                        break;
                    case 2:// 拍拍运费类型
                        if ((spItem.Shipway.Trim() == "2") && (spItem.Shipwayname != "运费模板"))
                        {
                            spItem.Shipwayname = "买家承担";
                            spItem.Shipslow = DataConvert.ToDecimal(shipslow);
                            spItem.Shipfast = DataConvert.ToDecimal(shipfast);
                            spItem.Shipems = DataConvert.ToDecimal(shipems);
                        }
                        break;
                }
            }

        }
        #endregion

        /// <summary>
        /// 处理拍拍转换淘宝商品数据
        /// </summary>
        /// <param name="transDetailViewEntity"></param>
        /// <param name="sourceItemId"></param>
        private int InsertTransDetailForPaipaiToTaobao(TransDetailProViewEntity transDetailViewEntity, int sourceItemId)
        {
            // Always inserts a new item row, even when SpItem.Id is already set. It then adds
            // content, pictures, categories, properties and the given sell properties under that
            // new id.
            int itemId = 0;

            Session session = this.Session;
            try
            {
                // 插入商品表sp_item
                itemId = this.InsertItem(session, transDetailViewEntity.SpItem);

                // 插入商品详情表
                this.InsertItemContent(session, itemId, transDetailViewEntity.SpItemContent);

                // 插入商品图片表
                this.InsertItemPicture(session, itemId, transDetailViewEntity.SpPicturesList);

                // 插入商品分类表--商品系统类目
                this.InsertItemSysSort(session, itemId, transDetailViewEntity.SpSysSort);

                // 插入商品分类表--宝贝系统类目
                this.InsertItemShopSort(session, itemId, transDetailViewEntity.SpShopSortList);

                // 插入商品基本属性表
                this.InsertItemPropertyList(session, itemId, transDetailViewEntity.SpPropertyList);

                this.InsertItemSellProperty(session, itemId, transDetailViewEntity.SpSellPropertyList);
            }
            catch (Exception e)
            {
                // 记录异常日志
                Log.WriteLog(e);
                throw e;
            }

            return itemId;
        }

        /// <summary>
        /// 处理淘宝转换淘宝商品数据
        /// </summary>
        /// <param name="transDetailViewEntity"></param>
        private int InsertTransDetailForTaobaoToTaobao(TransDetailProViewEntity transDetailViewEntity)
        {
            // The only InsertTransDetail path that also stores the view entity's food security
            // row, right after the item.
            int itemId = 0;

            Session session = this.Session;
            try
            {
                // 插入商品表sp_item
                itemId = this.InsertItem(session, transDetailViewEntity.SpItem);

                // 插入食品安全
                this.InsertFoodSecurity(session, itemId, transDetailViewEntity.SpFoodSecurity);

                // 插入商品详情表
                this.InsertItemContent(session, itemId, transDetailViewEntity.SpItemContent);

                // 插入商品图片表
                this.InsertItemPicture(session, itemId, transDetailViewEntity.SpPicturesList);

                // 插入商品分类表--商品系统类目
                this.InsertItemSysSort(session, itemId, transDetailViewEntity.SpSysSort);

                // 插入商品分类表--宝贝系统类目
                this.InsertItemShopSort(session, itemId, transDetailViewEntity.SpShopSortList);

                // 插入商品基本属性表
                this.InsertItemPropertyList(session, itemId, transDetailViewEntity.SpPropertyList);

                // 插入商品销售属性表
                this.InsertItemSellProperty(session, itemId, transDetailViewEntity.SpSellPropertyList);
            }
            catch (Exception e)
            {
                // 记录异常日志
                Log.WriteLog(e);
                throw e;
            }

            return itemId;
        }

        /// <summary>
        /// 处理淘宝转换拍拍商品数据
        /// </summary>
        /// <param name="transDetailViewEntity"></param>
        /// <param name="sourceItemId"></param>
        /// <param name="dicSourceProNameAndDesProName"></param>
        /// <param name="dicDesProNameAndPic"></param>
        private int InsertTransDetailForTaobaToPaipai(TransDetailProViewEntity transDetailViewEntity, int sourceItemId, Dictionary<string, string> dicSourceProNameAndDesProName, Dictionary<string, string> dicDesProNameAndPic)
        {
            // Sell properties are not taken from the view entity. They are rebuilt from the stored
            // sell properties of sourceItemId, using the target item's Sysid and Shopid read
            // before the insert.
            int itemId = 0;

            Session session = this.Session;
            try
            {
                //原shopId
                int toShopId = transDetailViewEntity.SpItem.Shopid;
                //原sysId
                int targetSysId = transDetailViewEntity.SpItem.Sysid;
                // 插入商品表sp_item
                itemId = this.InsertItem(session, transDetailViewEntity.SpItem);

                // 插入商品详情表
                this.InsertItemContent(session, itemId, transDetailViewEntity.SpItemContent);

                // 插入商品图片表
                this.InsertItemPicture(session, itemId, transDetailViewEntity.SpPicturesList);

                // 插入商品分类表--商品系统类目
                this.InsertItemSysSort(session, itemId, transDetailViewEntity.SpSysSort);

                // 插入商品分类表--宝贝系统类目
                this.InsertItemShopSort(session, itemId, transDetailViewEntity.SpShopSortList);

                // 插入商品基本属性表
                this.InsertItemPropertyList(session, itemId, transDetailViewEntity.SpPropertyList);

                // 插入商品销售属性表
                this.InsertItemSellPropertyListFuction(session, sourceItemId, itemId, targetSysId, toShopId, dicSourceProNameAndDesProName, dicDesProNameAndPic);
            }
            catch (Exception e)
            {
                // 记录异常日志
                Log.WriteLog(e);
                throw e;
            }

            return itemId;
        }

        /// <summary>
        /// 处理拍拍转换拍拍商品数据
        /// </summary>
        /// <param name="transDetailViewEntity"></param>
        private int InsertTransDetailForPaipaiToPaipai(TransDetailProViewEntity transDetailViewEntity)
        {
            // Sell properties and custom properties both come from the view entity and are rebuilt
            // by InsertItemSellProAndCustListFunction under the new item id.
            int itemId = 0;

            Session session = this.Session;
            try
            {
                // 原shopId
                int toShopId = transDetailViewEntity.SpItem.Shopid;
                // 原sysId
                int targetSysId = transDetailViewEntity.SpItem.Sysid;
                // 插入商品表sp_item
                itemId = this.InsertItem(session, transDetailViewEntity.SpItem);

                // 插入商品详情表
                this.InsertItemContent(session, itemId, transDetailViewEntity.SpItemContent);

                // 插入商品图片表
                this.InsertItemPicture(session, itemId, transDetailViewEntity.SpPicturesList);

                // 插入商品分类表--商品系统类目
                this.InsertItemSysSort(session, itemId, transDetailViewEntity.SpSysSort);

                // 插入商品分类表--宝贝系统类目
                this.InsertItemShopSort(session, itemId, transDetailViewEntity.SpShopSortList);

                // 插入商品基本属性表
                this.InsertItemPropertyList(session, itemId, transDetailViewEntity.SpPropertyList);

                // 插入商品销售属性表
                this.InsertItemSellProAndCustListFunction(session, itemId, targetSysId, toShopId, transDetailViewEntity);
            }
            catch (Exception e)
            {
                // 记录异常日志
                Log.WriteLog(e);
                throw e;
            }

            return itemId;
        }

        /// <summary>
        /// First inserts custom properties and values and collects their new ids per property. It
        /// then builds every combination of those ids, reduces each source Sellproinfos to its
        /// value part, and pairs the combinations with the source sell properties by index.
        /// </summary>
        private void InsertItemSellProAndCustListFunction(Session session, int itemId, int sysId, int shopId, TransDetailProViewEntity transDetailViewEntity)
        {
            #region 转换操作
            // 原始销售属性信息
            IList<Sp_sellProperty> sourSpSellProList = transDetailViewEntity.SpSellPropertyList;
            // 原始自由创建的动态属性列表
            IList<Sp_customProperty> sourSpCustProList = transDetailViewEntity.SpCustomPropertyList;
            // 原始自由创建的动态属性值列表
            IList<Sp_customPropertyValue> sourSpCustProValueList = transDetailViewEntity.SpCustomPropertyValueList;

            // Returns without writing sell properties when either list is null. A null value list
            // is not guarded, so it must be present whenever custom properties exist.
            if (sourSpSellProList == null || sourSpCustProList == null)
            {
                return;
            }
            // 自由创建销售属性列表Sys_customProperty转化到本地数据插入后sp_customProperty另外修改Sp_sellproinfos中的自由创建销售属性结构
            List<string> sellproinfosList = this.GetSellproinfosList(session, itemId, sysId, sourSpCustProList, sourSpCustProValueList);
            // 销售属性组合产生的结果集 
            string[] result = this.GetProductModelList(sellproinfosList);
            // 对原销售属性进行转化 (pvid->cvid)
            sourSpSellProList = this.transSellproinfos(sourSpSellProList);
            // 插入自由创建的销售属性列表
            this.InsertItemSellPropertyList(session, result, itemId, shopId, sysId, sourSpSellProList, sourSpCustProList);
            #endregion
        }

        /// <summary>
        /// 插入自由创建的销售属性列表
        /// </summary>
        /// <param name="result"></param>
        /// <param name="itemId"></param>
        /// <param name="sourSpSellProList"></param>
        /// <param name="sourSpCustProList"></param>
        private void InsertItemSellPropertyList(Session session, string[] result, int itemId, int shopId, int sysId, IList<Sp_sellProperty> sourSpSellProList, IList<Sp_customProperty> sourSpCustProList)
        {
            // Nothing is inserted when there are no combinations. For example, a custom property
            // with no matching values produces an empty combination list.
            int index = 0;
            // result must hold at least as many combinations as there are source sell properties,
            // since each source row takes the next one by index.
            if (result != null && result.Length > 0)
            {
                foreach (Sp_sellProperty spSellPro in sourSpSellProList)
                {
                    Sp_sellProperty tagSpSellPro = new Sp_sellProperty();
                    tagSpSellPro.Itemid = itemId;
                    tagSpSellPro.Shopid = shopId;
                    tagSpSellPro.Sysid = sysId;
                    // The i-th source sell property is paired with the i-th combination. This
                    // relies on the source rows being in the same order as the Cartesian product
                    // of the custom properties.
                    string[] kvsSellpro = result[index++].Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                    string[] vsCustPro = DataConvert.ToString(spSellPro.Sellproinfos).Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                    string sellproinfos = "";
                    // A source row whose reduced Sellproinfos is empty gets an empty Sellproinfos
                    // and is still inserted.
                    if (vsCustPro.Length > 0)
                    {
                        // Each custom property contributes one ids:value pair, so both arrays need
                        // at least sourSpCustProList.Count entries.
                        for (int i = 0; i < sourSpCustProList.Count; i++)
                        {
                            // Builds the final segments. For example, the combination
                            // "10:21|11:31" with the reduced text "Red:M|Blue:L" gives
                            // "10:21:Red:M|11:31:Blue:L".
                            sellproinfos += kvsSellpro[i] + ":" + vsCustPro[i] + "|";
                        }
                        sellproinfos = sellproinfos.Trim(new char[] { '|' });
                    }
                    tagSpSellPro.Sellproinfos = sellproinfos;
                    tagSpSellPro.Price = spSellPro.Price;
                    tagSpSellPro.Nums = spSellPro.Nums;
                    tagSpSellPro.Code = spSellPro.Code;
                    tagSpSellPro.Remark = spSellPro.Remark;
                    tagSpSellPro.Name = spSellPro.Name;
                    tagSpSellPro.Neworold = spSellPro.Neworold;
                    tagSpSellPro.Modifytime = DateTime.Now;
                    tagSpSellPro.Saleprice = spSellPro.Saleprice;
                    tagSpSellPro.Salepricebegindate = spSellPro.Salepricebegindate;
                    tagSpSellPro.Salepriceenddate = spSellPro.Salepriceenddate;
                    tagSpSellPro.Standardproductid = spSellPro.Standardproductid;
                    tagSpSellPro.State = spSellPro.State;
                    tagSpSellPro.Productidtype = spSellPro.Productidtype;
                    tagSpSellPro.Saleattr = spSellPro.Saleattr;// 增加算法类型取值 误删请勿删除 
                    tagSpSellPro.Skuid = spSellPro.Skuid;// 增加算法类型取值 误删请勿删除
                    this.InsertItemSellProperty(session, tagSpSellPro);
                }
            }
        }
        /// <summary>
        /// 插入自由创建的销售属性值和销售属性并组合产生自由创建的销售属性列表
        /// CustproName:cPid:cVid,CustproNam2:Cid:Cpid
        /// </summary>
        /// <param name="sourSpCustProList"></param>
        /// <param name="sourSpCustProValueList"></param>
        /// <returns></returns>
        private List<string> GetSellproinfosList(Session session, int itemId, int sysId, IList<Sp_customProperty> sourSpCustProList, IList<Sp_customPropertyValue> sourSpCustProValueList)
        {
            // 用来存储全局 自由创建属性集合和自由创建属性值集合 以及拍拍插入自由宝贝属性后返回的自增ID
            List<string> sellproinfosList = new List<string>();
            // 遍历自由创建属性列表
            foreach (Sp_customProperty spCusPro in sourSpCustProList)
            {
                // Each source custom property is copied under the new item and system id and
                // inserted, and its new id is used for its values.
                Sp_customProperty tagSpCusPro = new Sp_customProperty();
                tagSpCusPro.Itemid = itemId;
                tagSpCusPro.Sysid = sysId;
                tagSpCusPro.Custompropertyname = spCusPro.Custompropertyname;
                tagSpCusPro.AllowPic = spCusPro.AllowPic;
                tagSpCusPro.Modifytime = DateTime.Now;
                // 插入自由创建属性
                Sp_customProperty spCusProReturn = this.InsertCustomProperty(session, tagSpCusPro);
                string myKey = spCusPro.Custompropertyname;
                // 固定宝贝属性名 同 属性列表中属性宝贝名  获取本地 自由创建属性自增ID
                int status = spCusProReturn.Id;
                // stringCache collects "propertyId:valueId|" for each value inserted under this
                // property. For example, property id 10 with values 21 and 22 gives
                // "10:21|10:22|".
                string stringCache = "";
                // 遍历自由创建属性值列表
                foreach (Sp_customPropertyValue spCusProValue in sourSpCustProValueList)
                {
                    // 找到属于同一个自由创建属性的自由创建属性值并进行插入
                    if (spCusProValue.Custompropertyname == spCusPro.Custompropertyname)
                    {
                        // Values are matched to their property by Custompropertyname, so two
                        // properties with the same name would each take all values of that name.
                        Sp_customPropertyValue tagSpCusProValue = new Sp_customPropertyValue();
                        tagSpCusProValue.Custompropertyid = status;
                        tagSpCusProValue.Itemid = itemId;
                        tagSpCusProValue.Sysid = sysId;
                        tagSpCusProValue.Custompropertyname = spCusProValue.Custompropertyname;
                        tagSpCusProValue.Custompropertyvalue = spCusProValue.Custompropertyvalue;
                        tagSpCusProValue.Modifytime = DateTime.Now;
                        tagSpCusProValue.PicFile = spCusProValue.PicFile;
                        // 增加算法类型取值 误删请勿删除
                        tagSpCusProValue.Custompropertyvalueid = spCusProValue.Custompropertyvalueid;
                        tagSpCusProValue.Custompropertyvaluename = spCusProValue.Custompropertyvaluename;
                        tagSpCusProValue.Custompropertyaliasname = spCusProValue.Custompropertyaliasname;
                        Sp_customPropertyValue spCusProValueReturn = this.InsertCustomPropertyValue(session, tagSpCusProValue);
                        //获取本地  自由创建属性值自增ID
                        int id = spCusProValueReturn.Id;
                        // The new local property id and value id are appended in the order of the
                        // value list, which sets the order of the combinations.
                        stringCache = stringCache + DataConvert.ToString(status) + ":" + DataConvert.ToString(id) + "|";
                    }
                }
                // One entry is added per custom property, in list order. A property with no
                // matching values adds an empty string.
                sellproinfosList.Add(stringCache);
            }

            // The returned list is parallel to sourSpCustProList, which InsertItemSellPropertyList
            // relies on when it indexes by property position.
            return sellproinfosList;
        }


        private IList<Sp_sellProperty> transSellproinfos(IList<Sp_sellProperty> sourSpSellProList)
        {
            // The same sell property objects are modified in place and gathered into a new list in
            // the same order.
            IList<Sp_sellProperty> sourSpSellProListReturn = new List<Sp_sellProperty>();
            //遍历源销售属性
            foreach (Sp_sellProperty spSellPro in sourSpSellProList)
            {
                string sellproinfos = spSellPro.Sellproinfos;
                // Each '|' segment is split on ':'. Segments with at least four fields keep fields
                // 2 and 3, and shorter segments are dropped.
                string[] key_values = sellproinfos.Split('|');
                string sellproinfosCache = "";
                //自由创建销售属性数量也即销售属性转换后键值对数组大小
                foreach (string key_value in key_values)
                {
                    //原自由创建销售属性(pvPid:pvid)
                    string[] source_pvp_pvid = key_value.Split(':');
                    // For example, "1:2:Red:M|3:4:Blue:L" becomes "Red:M|Blue:L|". The trailing
                    // '|' is later ignored by a split that removes empty entries.
                    if (source_pvp_pvid.Length >= 4)
                    {
                        //转化为具有本地自由创建属性值的销售属性(pvPid:pvid=>cvid:cPid)
                        sellproinfosCache = sellproinfosCache + source_pvp_pvid[2] + ":" + source_pvp_pvid[3] + "|";
                    }
                }
                //赋给销售属性(pvPid:pvid=>cvid:cPid)
                spSellPro.Sellproinfos = sellproinfosCache;
                //加入到目的集合等待插入
                sourSpSellProListReturn.Add(spSellPro);
            }
            sourSpSellProList = null;
            return sourSpSellProListReturn;
        }

        /// <summary>
        /// 获取组合后的属性集合
        /// </summary>
        /// <param name="attrList"></param>
        /// <returns></returns>
        private string[] GetProductModelList(IList<string> attrList)
        {
            // An empty list gives null, which callers treat as "no combinations".
            if (attrList.Count <= 0)
            {
                return null;
            }
            // The first property's pairs seed the product. Each later property multiplies the
            // count, so the first property varies slowest.
            string[] part1 = attrList[0].Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
            // For example, ["10:21|10:22|", "11:31|"] yields ["10:21|11:31", "10:22|11:31"].
            for (int i = 1; i < attrList.Count; i++)
            {
                part1 = this.JoinPart(part1, attrList[i].Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
            }
            return part1;
        }

        #region 私有算法方法
        /// <summary>
        /// 更具每部分decode组合，返回结果
        /// </summary>
        /// <param name="part1"></param>
        /// <param name="part2"></param>
        /// <returns></returns>
        private string[] JoinPart(string[] part1, string[] part2)
        {
            // Builds every pair with the outer loop over part1, so the result has part1.Length
            // times part2.Length entries. An empty side gives an empty result.
            ArrayList result = new ArrayList();
            for (int i = 0; i < part1.Length; i++)
            {
                for (int j = 0; j < part2.Length; j++)
                {
                    // Pairs are joined with '|', which is the same separator the callers split on
                    // later.
                    result.Add(part1[i] + "|" + part2[j]);
                }
            }
            return (string[])result.ToArray(typeof(string));
        }
        #endregion

        /// <summary>
        /// Reads the stored sell properties of the source item, parses each Sellproinfos into
        /// property id, value id and value name, and creates one custom property per distinct
        /// property id and one value per distinct value id. Each sell row is then rewritten to
        /// point at those local ids.
        /// </summary>
        private void InsertItemSellPropertyListFuction(Session session, int sourceItemId, int targetItemId, int sysId, int shopId, Dictionary<string, string> dicSourceProNameAndDesProName, Dictionary<string, string> dicDesProNameAndPic)
        {
            #region 转换操作
            // 原始销售属性信息
            IList<Sp_sellProperty> lstSourceSpSellProperty = this.GetItemSellProperties(sourceItemId);
            // A source item with no sell properties leaves the target without any.
            if (lstSourceSpSellProperty == null || lstSourceSpSellProperty.Count <= 0)
            {
                return;
            }
            // These caches live for one call. They make repeated property and value ids across
            // sell rows reuse the rows already inserted instead of inserting duplicates.
            List<string> stringList = new List<string>();
            string proId = string.Empty;
            string proValueId = string.Empty;
            string proValue = string.Empty;
            string finalCustomPropName = string.Empty;
            string finalCustomProp = string.Empty;
            // 拍拍自由属性值属性图片路径存入修改销售属性使用
            string finalCustomPropValue = string.Empty;
            string finalCustomPropValueURL = string.Empty;
            int needToInsertPic = 0;//是否需要插入自由图片

            StringBuilder sbLocalSpSellProInfos = new StringBuilder();
            Sys_sysProperty spSysPro = null;
            Sys_sysPropertyValue spSysProValue = null;
            Sp_customProperty spCusPro = null;
            Sp_customPropertyValue spCusProValue = null;
            Sp_sellProperty spProperty = null;
            Dictionary<string, string> dicProIdAndSorceProName = new Dictionary<string, string>();
            Dictionary<string, string> dicProValueIdAndSorceProValueName = new Dictionary<string, string>();
            Dictionary<string, string> dicProIdAndLocalCustomPropId = new Dictionary<string, string>();
            Dictionary<string, string> dicProValueIdAndLocalCustomPropValueId = new Dictionary<string, string>();
            string sellproinfosStr = @"(?<proId>\d*):(?<proValueId>\d*)[^|]*:(?<proValue>[^:]*)\|";
            MatchCollection mc = null;
            foreach (Sp_sellProperty spSellPro in lstSourceSpSellProperty)
            {
                sellproinfosStr = spSellPro.Sellproinfos;
                sbLocalSpSellProInfos = new StringBuilder();
                // A '|' is appended so the last segment also ends with one. The greedy [^|]* makes
                // proValue the text after the last ':' in a segment. For example, "5:7:Size:M"
                // gives proId 5, proValueId 7 and proValue "M".
                mc = Regex.Matches((sellproinfosStr + "|"), @"(?<proId>\d*):(?<proValueId>\d*)[^|]*:(?<proValue>[^:]*)\|", RegexOptions.IgnoreCase);
                foreach (Match m in mc)
                {
                    proId = m.Groups["proId"].Value;
                    proValueId = m.Groups["proValueId"].Value;
                    proValue = m.Groups["proValue"].Value;
                    // A property id seen earlier reuses its stored name and local custom property
                    // id.
                    if (dicProIdAndSorceProName.ContainsKey(proId) && dicProIdAndLocalCustomPropId.ContainsKey(proId))
                    {
                        finalCustomPropName = dicProIdAndSorceProName[proId];
                        finalCustomProp = dicProIdAndLocalCustomPropId[proId];
                    }
                    else
                    {
                        // A new property id takes its name from the system property, mapped
                        // through dicSourceProNameAndDesProName when that map has the name.
                        spSysPro = ToolServer.ProductData.GetPropertyById(DataConvert.ToInt(proId));
                        if (dicSourceProNameAndDesProName != null && dicSourceProNameAndDesProName.ContainsKey(spSysPro.Name))
                        {
                            finalCustomPropName = dicSourceProNameAndDesProName[spSysPro.Name];
                        }
                        else
                        {
                            finalCustomPropName = spSysPro.Name;
                        }
                        //是否插入自由属性图片 当目标属性名还有目标属性值名构成的key  在用科目类目配置的键值对属性名+属性值名 如果存在就插入否则不插入图片
                        if (dicDesProNameAndPic != null && dicDesProNameAndPic.ContainsKey(proValue + proValueId))
                        {
                            // AllowPic is decided by the first value seen for this property: its
                            // name followed by its id must be a key of dicDesProNameAndPic. For
                            // example, value "Red" with id 9 looks up "Red9".
                            needToInsertPic = 1;
                        }
                        else
                        {
                            needToInsertPic = 0;
                        }

                        // The name is cleaned before the row is inserted, and that cleaned name is
                        // cached. Later rows with the same property id reuse it rather than
                        // mapping it again.
                        finalCustomPropName = this.ReplaceSpecialCharForPaipai(finalCustomPropName);
                        spCusPro = new Sp_customProperty();
                        spCusPro.Itemid = targetItemId;
                        spCusPro.Sysid = sysId;
                        spCusPro.Custompropertyname = finalCustomPropName;
                        // 是否插入自由属性图片 决定是否插入图片
                        spCusPro.AllowPic = needToInsertPic;
                        spCusPro.Modifytime = DateTime.Now;
                        // 插入自由创建属性
                        finalCustomProp = DataConvert.ToString(this.InsertCustomProperty(session, spCusPro).Id);
                        // 保存自由创建属性名
                        dicProIdAndSorceProName[proId] = finalCustomPropName;
                        // 保存自由创建属性ID
                        dicProIdAndLocalCustomPropId[proId] = finalCustomProp;
                    }

                    // Values are cached by value id alone, so the same value id under two property
                    // ids reuses the first inserted value row.
                    if (dicProValueIdAndLocalCustomPropValueId.ContainsKey(proValueId))
                    {
                        // In the cached case the value name is only cleaned for the output text;
                        // no new row is written.
                        proValue = this.ReplaceSpecialCharForPaipai(proValue);
                        finalCustomPropValue = dicProValueIdAndLocalCustomPropValueId[proValueId];
                    }
                    else
                    {
                        //取得自由创建属性定义值名
                        if (dicProValueIdAndSorceProValueName.ContainsKey(proValueId))
                        {
                            // A value name cached for this value id replaces the parsed name.
                            proValue = dicProValueIdAndSorceProValueName[proValueId];
                        }
                        else
                        {
                            // An empty parsed name falls back to the system property value name
                            // looked up by value id. The result is cached for later rows.
                            if (String.IsNullOrEmpty(proValue))
                            {
                                spSysProValue = ToolServer.ProductData.GetPropertyValueById(DataConvert.ToInt(proValueId));
                                proValue = spSysProValue.Name;
                            }
                            dicProValueIdAndSorceProValueName[proValueId] = proValue;
                        }

                        //取得自由创建属性值 纯数字或者文件名
                        if (dicDesProNameAndPic != null)
                        {
                            // The picture path is looked up first by value name, then by value
                            // name followed by value id. Without a match the value row gets an
                            // empty PicFile.
                            if (dicDesProNameAndPic.ContainsKey(proValue))
                            {
                                finalCustomPropValueURL = dicDesProNameAndPic[proValue];
                            }
                            else if (dicDesProNameAndPic.ContainsKey(proValue + proValueId))
                            {
                                finalCustomPropValueURL = dicDesProNameAndPic[proValue + proValueId];
                            }
                            else
                            {
                                finalCustomPropValueURL = string.Empty;
                            }
                        }
                        else
                        {
                            finalCustomPropValueURL = string.Empty;
                        }

                        spCusProValue = new Sp_customPropertyValue();
                        // The value row is tied to the local custom property id created or cached
                        // above.
                        spCusProValue.Custompropertyid = DataConvert.ToInt(finalCustomProp);
                        spCusProValue.Itemid = targetItemId;
                        spCusProValue.Sysid = sysId;
                        spCusProValue.Custompropertyname = finalCustomPropName;
                        // The cleaned value name is stored in the row and is also written into the
                        // sell text below.
                        proValue = this.ReplaceSpecialCharForPaipai(proValue);
                        spCusProValue.Custompropertyvalue = proValue;
                        spCusProValue.PicFile = finalCustomPropValueURL;
                        spCusProValue.Modifytime = DateTime.Now;
                        // 插入自由创建属性
                        finalCustomPropValue = DataConvert.ToString(this.InsertCustomPropertyValue(session, spCusProValue).Id);
                        // 保存自由创建属性值ID
                        dicProValueIdAndLocalCustomPropValueId[proValueId] = finalCustomPropValue;
                    }

                    // Each segment reads localPropertyId:localValueId:propertyName:valueName. For
                    // example, property 57 with value 88 gives "57:88:Size:M|".
                    sbLocalSpSellProInfos.Append(finalCustomProp + ":" + finalCustomPropValue + ":" + finalCustomPropName + ":" + proValue + "|");
                }
                // 自由创建销售属性销售信息格式 ： 尺寸:30:静电纱类型:无|颜色:63:颜色:绿色
                spProperty = new Sp_sellProperty();
                spProperty.Itemid = targetItemId;
                spProperty.Shopid = shopId;
                spProperty.Sysid = sysId;
                // The trailing '|' left by the last segment is trimmed.
                spProperty.Sellproinfos = sbLocalSpSellProInfos.ToString().Trim(new char[] { '|' });

                string[] vs = spProperty.Sellproinfos.Split(new char[] { '|' });
                string sellproinfo = "";
                // With exactly two segments, a second segment containing "颜色" is moved to the
                // front. For example, "57:88:Size:M|60:91:颜色:Red" becomes
                // "60:91:颜色:Red|57:88:Size:M".
                if (vs.Length == 2)
                {
                    if (vs[1].Contains("颜色"))
                    {
                        sellproinfo = vs[1] + "|" + vs[0];
                        spProperty.Sellproinfos = sellproinfo;
                    }

                }
                // Copies price, stock and sale fields from the source row. Unlike
                // InsertItemSellPropertyList, it does not copy Name, Neworold, Saleattr or Skuid.
                spProperty.Price = spSellPro.Price;
                spProperty.Nums = spSellPro.Nums;
                spProperty.Code = spSellPro.Code;
                spProperty.Remark = spSellPro.Remark;
                spProperty.Modifytime = DateTime.Now;
                spProperty.Saleprice = spSellPro.Saleprice;
                spProperty.Salepricebegindate = spSellPro.Salepricebegindate;
                spProperty.Salepriceenddate = spSellPro.Salepriceenddate;
                spProperty.Standardproductid = spSellPro.Standardproductid;
                spProperty.State = spSellPro.State;
                spProperty.Productidtype = spSellPro.Productidtype;

                // One target sell property is inserted per source sell property, through the
                // overload that skips null.
                this.InsertItemSellProperty(session, spProperty);
            }

            #endregion
        }

        /// <summary>
        /// 拍拍自由属性名 属性值名 静电棉30cm 静电纱类型等特殊处理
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
            // Every '|' and '=' becomes '/', so neither can break the '|' and ':' separated sell
            // text.
            Regex reg = new Regex(@"[|=]", RegexOptions.IgnoreCase);

            str = reg.Replace(str, "/");

            //判断字符中是否存在中英文横杠和偶发符号 
            //拍拍自由属性名和自由属性值名有下列要求 20 个汉字，40 个半角字符，必须为中英文、数字、空格、全角符号，暂不支持 | 竖直线符号以及 : 冒号
            string strRegex = @"[\u4e00-\u9fa5\w\*\(\) （）\.\/\\\-%\@\+\，\×]*";
            // Keeps only runs of CJK ideographs, word characters, spaces, the listed ASCII and
            // full-width punctuation, and '×'. Any other character, such as ':', is removed.
            reg = new Regex(strRegex, RegexOptions.IgnoreCase);

            MatchCollection mc = reg.Matches(str);

            string theStr = string.Empty;
            //遍历每个匹配的字符串
            for (int i = 0; i < mc.Count; i++)
            {
                if (mc[i].Success)
                {
                    // Runs that are empty or only whitespace are dropped, but spaces inside a run
                    // stay. For example, "Size: 30cm" becomes "Size 30cm".
                    if (mc[i].Value != null && mc[i].Value.Trim().Length > 0)
                    {
                        theStr = theStr + mc[i].Value;
                    }
                }
            }

            // Length is measured in bytes of Encoding.Default with a limit of 40. Spaces are
            // removed first, and the text is cut only if it is still too long.
            if (Encoding.Default.GetByteCount(theStr) > 40)
            {
                theStr = theStr.Replace(" ", string.Empty);
                if (Encoding.Default.GetByteCount(theStr) > 40)
                {
                    // The first 40 bytes are decoded back to text. Since '?' cannot survive the
                    // filter above, trimming trailing '?' only removes characters produced by the
                    // cut.
                    byte[] by = Encoding.Default.GetBytes(theStr.ToCharArray());
                    theStr = Encoding.Default.GetString(by, 0, 40).TrimEnd(new char[] { '?' });
                }
            }

            return theStr;
        }

        /// <summary>
        /// Skips null, so callers can pass a possibly null entity without checking.
        /// </summary>
        private void InsertItemSellProperty(Session session, Sp_sellProperty spSellProperty)
        {
            if (spSellProperty == null)
            {
                return;
            }
            session.Insert<Sp_sellProperty>(spSellProperty);
        }

        /// <summary>
        /// A null entity writes nothing. Otherwise the row is stamped with the item id before it is
        /// inserted.
        /// </summary>
        private void InsertFoodSecurity(Session session, int itemId, Sp_foodSecurity sp_foodSecurity)
        {
            if (sp_foodSecurity == null)
            {
                return;
            }
            sp_foodSecurity.Itemid = itemId;
            session.Insert<Sp_foodSecurity>(sp_foodSecurity);
        }

        /// <summary>
        /// Returns the inserted entity so callers can read its new Id. A null argument returns
        /// null, and callers that read .Id would then throw.
        /// </summary>
        private Sp_customPropertyValue InsertCustomPropertyValue(Session session, Sp_customPropertyValue customPropertyValue)
        {
            if (customPropertyValue == null)
            {
                return null;
            }
            return session.Insert<Sp_customPropertyValue>(customPropertyValue);
        }

        /// <summary>
        /// Public form of the same insert that uses this.Session instead of a passed-in session.
        /// </summary>
        public Sp_customPropertyValue InsertCustomPropertyValue(Sp_customPropertyValue customPropertyValue)
        {
            if (customPropertyValue == null)
            {
                return null;
            }
            return Session.Insert<Sp_customPropertyValue>(customPropertyValue);
        }

        /// <summary>
        /// Returns the inserted entity, whose Id becomes the parent key for custom property values.
        /// A null argument returns null.
        /// </summary>
        private Sp_customProperty InsertCustomProperty(Session session, Sp_customProperty customProperty)
        {
            if (customProperty == null)
            {
                return null;
            }
            return session.Insert<Sp_customProperty>(customProperty);
        }

        /// <summary>
        /// Public form that uses this.Session. A null argument returns null without inserting.
        /// </summary>
        public Sp_customProperty InsertCustomProperty(Sp_customProperty customProperty)
        {
            if (customProperty == null)
            {
                return null;
            }
            return Session.Insert<Sp_customProperty>(customProperty);
        }

        /// <summary>
        /// Only Itemid is set on each picture. Shopid is left as the caller supplied it, unlike the
        /// Save methods.
        /// </summary>
        private void InsertItemPicture(Session session, int itemId, IList<Sp_pictures> spPictureList)
        {
            if (spPictureList == null)
            {
                return;
            }
            foreach (Sp_pictures spPicture in spPictureList)
            {
                spPicture.Itemid = itemId;
                session.Insert<Sp_pictures>(spPicture);
            }
        }

        /// <summary>
        /// A null content writes nothing. Otherwise the row is stamped with the item id and
        /// inserted.
        /// </summary>
        private void InsertItemContent(Session session, int itemId, Sp_itemContent itemContent)
        {
            if (itemContent == null)
            {
                return;
            }
            itemContent.Itemid = itemId;
            session.Insert<Sp_itemContent>(itemContent);
        }

        /// <summary>
        /// Stamps only Itemid, leaving Shopid and Modifytime as given.
        /// </summary>
        private void InsertItemSysSort(Session session, int itemId, Sp_sysSort itemSysSort)
        {
            if (itemSysSort == null)
            {
                return;
            }
            itemSysSort.Itemid = itemId;
            session.Insert<Sp_sysSort>(itemSysSort);
        }

        /// <summary>
        /// Each shop category gets the item id and the current time before it is inserted.
        /// </summary>
        private void InsertItemShopSort(Session session, int itemId, IList<Sp_shopSort> spShopSortList)
        {
            if (spShopSortList == null)
            {
                return;
            }
            foreach (Sp_shopSort spShopSort in spShopSortList)
            {
                spShopSort.Itemid = itemId;
                spShopSort.Modifytime = DateTime.Now;
                session.Insert<Sp_shopSort>(spShopSort);
            }
        }

        /// <summary>
        /// Only Itemid is set. A null list writes nothing, and an empty list runs no inserts.
        /// </summary>
        private void InsertItemPropertyList(Session session, int itemId, IList<Sp_property> spPropertyList)
        {
            if (spPropertyList == null)
            {
                return;
            }
            foreach (Sp_property spProperty in spPropertyList)
            {
                spProperty.Itemid = itemId;
                session.Insert<Sp_property>(spProperty);
            }
        }

        /// <summary>
        /// Inserts the given sell properties as they are, apart from the item id, with no rewriting
        /// of Sellproinfos.
        /// </summary>
        private void InsertItemSellProperty(Session session, int itemId, IList<Sp_sellProperty> spSellPropertyList)
        {
            if (spSellPropertyList == null)
            {
                return;
            }
            foreach (Sp_sellProperty spSellProperty in spSellPropertyList)
            {
                spSellProperty.Itemid = itemId;
                session.Insert<Sp_sellProperty>(spSellProperty);
            }
        }

        /// <summary>
        /// A null item throws, so every transfer path stops before any child row is written.
        /// </summary>
        private int InsertItem(Session session, Sp_item spItem)
        {
            if (spItem == null)
            {
                throw new Exception("系统错误");
            }
            return session.Insert<Sp_item>(spItem).Id;
        }

        /// <summary>
        /// Returns the whole inserted entity rather than just its id. A null item throws, as in the
        /// private form.
        /// </summary>
        public Sp_item InsertItem(Sp_item spItem)
        {
            if (spItem == null)
            {
                throw new Exception("系统错误");
            }
            return this.Session.Insert<Sp_item>(spItem);
        }

        /// <summary>
        /// Writes the item back by its primary key. The entity must carry the Id of an existing
        /// row.
        /// </summary>
        public void UpdateSpItem(Sp_item spItem)
        {
            Session session = this.Session;
            session.UpdateByKey<Sp_item>(spItem);
        }

        public void UpdateSpAlibabaItem(Sp_alibabaItem spalibabaItem)
        {
            Session session = this.Session;
            // Updated through the itemId column rather than its own key, so every extra record row
            // of that item is affected.
            session.UpdateByWhere<Sp_alibabaItem>(spalibabaItem, "itemId={0}", spalibabaItem.Itemid);
        }


        /// <summary>
        /// Updates one picture row by its own key.
        /// </summary>
        public void UpdateSpPicture(Sp_pictures spPicture)
        {
            Session session = this.Session;
            session.UpdateByKey<Sp_pictures>(spPicture);
        }

        /// <summary>
        /// Updates the content row by its own primary key, not by the item id.
        /// </summary>
        public void UpdateSpItemContent(Sp_itemContent spItemContent)
        {
            this.Session.UpdateByKey<Sp_itemContent>(spItemContent);
        }

        /// <summary>
        /// 获取商品基础属性列表
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public IList<Sp_property> GetItemBaseProperties(int itemId)
        {
            Session session = this.Session;
            // Like GetItemProperties, but isSellPro=0 keeps only base properties. Each row gets
            // its system property definition attached.
            IList<Sp_property> lst = session.GetEntityListByWhere<Sp_property>("itemId={0} and isSellPro=0 order by id asc", new object[] { itemId }, true);
            if (lst != null && lst.Count > 0)
            {
                foreach (Sp_property spPro in lst)
                {
                    spPro.SysProperty = ToolServer.ProductData.GetPropertyById(spPro.Propertyid);
                }
            }
            return lst;
        }

        public IList<Sp_item> GetItemByItemIdList(List<int> itemIdList)
        {
            Session session = this.Session;

            // The whole list goes into one in-clause, without the 3000-character batching used by
            // GetItemDic.
            string ids = ValuesConnectUtil.ConnectValuesWithComma(itemIdList, WrapCharType.None);//转成 1,2,3,4,5,6
            return session.GetEntityListByWhere<Sp_item>("Id in (" + ids + ")", null);
        }

        public IList<Sp_sysSort> GetItemSysSortByItemIdList(List<int> itemIdList)
        {
            Session session = this.Session;

            // System category rows for all the given items come back in one flat list; callers
            // group them by Itemid.
            string ids = ValuesConnectUtil.ConnectValuesWithComma(itemIdList, WrapCharType.None);//转成 1,2,3,4,5,6
            return session.GetEntityListByWhere<Sp_sysSort>("itemId in (" + ids + ")", null);
        }

        public IList<Sp_property> GetItemBasePropertiesByItemIdList(List<int> itemIdList)
        {
            Session session = this.Session;
            string ids = ValuesConnectUtil.ConnectValuesWithComma(itemIdList, WrapCharType.None);//转成 1,2,3,4,5,6
            // Base properties of many items in one query, ordered by id, without attached system
            // property definitions.
            return session.GetEntityListByWhere<Sp_property>("itemId in (" + ids + ") and isSellPro=0 order by id asc", null);
        }

        /// <summary>
        /// 拍拍老库存转新库存
        /// </summary>
        /// <param name="toSortId"></param>
        /// <param name="targetItemId"></param>
        /// <param name="toShopId"></param>
        public void OldTransNewStock(int toSortId, int targetItemId, int toShopId)
        {
            // Passes this DAO's session, so the stock conversion runs on the same connection as
            // the other calls.
            PaipaiOldStockTransNewStock.OldTransNewStock(toSortId, targetItemId, toShopId, this.Session);
        }

        /// <summary>
        /// Inserts one property row with whatever Itemid it already carries.
        /// </summary>
        public void InsertSpProperty(Sp_property spPro)
        {
            this.Session.Insert<Sp_property>(spPro);
        }

        /// <summary>
        /// A null or empty list is a no-op. Otherwise each row is updated by key, one call per row.
        /// </summary>
        public void UpdateSpsellPropertyList(IList<Sp_sellProperty> lstTargetSpSellProperty)
        {
            if (lstTargetSpSellProperty == null || lstTargetSpSellProperty.Count <= 0)
            {
                return;
            }
            foreach (Sp_sellProperty spSellPro in lstTargetSpSellProperty)
            {
                this.Session.UpdateByKey<Sp_sellProperty>(spSellPro);
            }
        }

        /// <summary>
        /// Removes the item's sell-type property rows, sell properties, custom properties and
        /// custom values in that order. It returns false if any delete threw.
        /// </summary>
        public bool DeleteAllPaipaiSellProByItemId(int targetItemId)
        {
            bool isDeleteOk = true;
            try
            {
                // Only property rows with issellpro=1 are removed, so base properties stay.
                this.Session.DeleteByWhere<Sp_property>("itemid={0} and issellpro=1", targetItemId);
                this.Session.DeleteByWhere<Sp_sellProperty>("itemid={0}", targetItemId);
                this.Session.DeleteByWhere<Sp_customProperty>("itemid={0}", targetItemId);
                this.Session.DeleteByWhere<Sp_customPropertyValue>("itemid={0}", targetItemId);
            }
            catch (Exception ex)
            {
                // Deletes that succeeded before the failure are not undone by this method.
                isDeleteOk = false;
                Log.WriteLog(ex);
            }

            return isDeleteOk;
        }

        /// <summary>
        /// A null argument returns null. Otherwise it returns the inserted entity with its new Id.
        /// </summary>
        public Sp_sellProperty InsertSpSellProperty(Sp_sellProperty tagSpSellPro)
        {
            if (tagSpSellPro == null)
            {
                return null;
            }
            return this.Session.Insert<Sp_sellProperty>(tagSpSellPro);
        }

        /// <summary>
        /// Inserts directly with no null guard and returns the stored entity.
        /// </summary>
        public Sp_sellProperty InsertSpSellPro(Sp_sellProperty spSellPro)
        {
            return this.Session.Insert<Sp_sellProperty>(spSellPro);
        }

        /// <summary>
        /// Only the first extra record of the item is returned.
        /// </summary>
        public Sp_alibabaItem GetSpAlibabaItem(int itemId)
        {
            Session session = this.Session;
            return session.GetFristEntityByWhere<Sp_alibabaItem>("itemId={0}", new object[] { itemId }, true);
        }


        public void DeleteSpPicture(int itemId)
        {
            Session session = this.Session;
            // Ids of 0 or below delete nothing. Otherwise every picture of the item is removed.
            if (itemId > 0)
            {
                this.Session.DeleteByWhere<Sp_pictures>("ItemId={0}", itemId);
            }
        }

        /// <summary>
        /// Inserts one picture with the Itemid and Shopid it already has.
        /// </summary>
        public void InsertSpPictures(Sp_pictures spPic)
        {
            this.Session.Insert<Sp_pictures>(spPic);
        }

        //中间表1688商品数据
        public void InsertSpAlibabaItem(List<TransLorraroData.DbEntity.Sp_alibabaItem> list)
        {
            Session session = this.Session;
            // The list holds TransLorraroData.DbEntity.Sp_alibabaItem, a different type from the
            // Sp_alibabaItem used elsewhere in this class, and is inserted in one call.
            session.InsertList<TransLorraroData.DbEntity.Sp_alibabaItem>(list);
        }

        /// <summary>
        /// 删除已经更新的ID
        /// </summary>
        /// <param name="list"></param>
        public void DeleteSpAlibabaItem(IList<Sp_alibabaItem> list)
        {
            // Deletes each record by its key, one call per record. Every record must have its key
            // set.
            Session session = this.Session;
            foreach (Sp_alibabaItem spAlibabaItem in list)
            {
                // Each delete goes through its own session call, so a failure part way leaves
                // earlier records deleted.
                session.DeleteByKey<Sp_alibabaItem>(spAlibabaItem);
            }
        }

        /// <summary>
        /// 更新属性值
        /// </summary>
        /// <param name="spPro"></param>
        public void UpdateSpProperty(Sp_property spPro)
        {
            // Inserts the row if its key is not stored yet, otherwise updates it.
            this.Session.InsertOrUpdateByKey<Sp_property>(spPro);
        }

        public void DeleteSpPropertyPicUrl(int id)
        {
            Session session = this.Session;
            if (id > 0)
            {
                // Ids of 0 or below, or an id with no row, change nothing.
                Sp_property spPro = session.GetFristEntityByWhere<Sp_property>("id={0}", id);
                if (spPro != null && spPro.Id > 0)
                {
                    // Only PicUrl is cleared, and the whole row is written back with
                    // InsertOrUpdateByKey.
                    spPro.PicUrl = string.Empty;
                    this.Session.InsertOrUpdateByKey<Sp_property>(spPro);
                }
            }
        }
    }
}
