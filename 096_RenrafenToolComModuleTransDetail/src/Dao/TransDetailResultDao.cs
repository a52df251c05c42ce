/*
 * Queries and changes transfer records and the item tables tied to them, and every transfer-record
 * query or write is limited to the current login user's name. Where-clauses use {0}-style
 * placeholders filled from an object array, and id lists are joined with commas and inlined into
 * in-clauses. The two delete methods remove the transfer record, then each dependent item table,
 * then the item row itself, all inside one transaction that is rolled back and rethrown on any
 * exception. Several reads merge item, content and picture rows in memory through dictionaries
 * keyed by item id to build view entities.
 */
namespace Renrafen.Tool.ComModule.TransDetail.Dao
{
    using Renrafen.CommonUtil;
    using Renrafen.DataUtil;
    using Renrafen.Tool.ComModule.DbEntity;
    using Renrafen.Tool.ComModule.TransDetail.IDao;
    using Renrafen.Tool.ComModule.TransDetail.ViewEntity;
    using Renrafen.ToolBox.Common;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// 传宝贝记录Dao
    /// </summary>
    class TransDetailResultDao : CommonBaseDao, ITransDetailResultDao
    {
        /// <summary>
        /// 获取传宝贝结果
        /// </summary>
        public IList<Sp_transferRecord> GetTransferRecords(string searchName, int integrity)
        {
            Session session = this.Session;
            // A null or empty search name skips the name filter; otherwise the text, after
            // DbUtil.OerateSpecialChar, is placed between % wildcards, so any record whose
            // sourceItemName contains it matches.
            if (string.IsNullOrEmpty(searchName))
            {
                // Example: integrity 0 with no search text returns every record of this user whose
                // Integrity is 0.
                return session.GetEntityListByWhere<Sp_transferRecord>("RenrafenUserName={0} and Integrity={1} order by Integrity", new object[] { CurrentLoginUser.UserName, integrity });
            }
            return session.GetEntityListByWhere<Sp_transferRecord>("RenrafenUserName={0} and Integrity={1} and sourceItemName like '%" + DbUtil.OerateSpecialChar(searchName) + "%' order by Integrity", new object[] { CurrentLoginUser.UserName, integrity });
        }

        /// <summary>
        /// 获取传宝贝结果
        /// </summary>
        public IList<Sp_transferRecord> GetTransferRecords(string searchName)
        {
            Session session = this.Session;
            // Same search rule as the overload above but with no integrity filter, so records of
            // any integrity value come back, sorted by Integrity.
            if (string.IsNullOrEmpty(searchName))
            {
                return session.GetEntityListByWhere<Sp_transferRecord>("RenrafenUserName={0} order by Integrity", new object[] { CurrentLoginUser.UserName });
            }
            return session.GetEntityListByWhere<Sp_transferRecord>("RenrafenUserName={0} and sourceItemName like '%" + DbUtil.OerateSpecialChar(searchName) + "%' order by Integrity", new object[] { CurrentLoginUser.UserName });
        }

        /// <summary>
        /// 更新检查结果
        /// </summary>
        public void UpdateCheckResult(int itemId, string checkMsg)
        {
            Session session = this.Session;
            // Only Modifyinfo, Targetitemid and Integrity are assigned on this fresh entity; the
            // rows written are picked by the where-clause, so every record of this user with this
            // target item id is updated.
            Sp_transferRecord ent = new Sp_transferRecord();
            ent.Modifyinfo = checkMsg;
            ent.Targetitemid = itemId;
            // Integrity is 1 when checkMsg is null or empty and 0 otherwise, e.g. checkMsg
            // "主图含有图盾" gives 0.
            ent.Integrity = string.IsNullOrEmpty(checkMsg) ? 1 : 0;
            session.UpdateByWhere<Sp_transferRecord>(ent, "Targetitemid={0} and RenrafenUserName={1}", new object[] { itemId, CurrentLoginUser.UserName });
        }

        /// <summary>
        /// 删除传宝贝结果以及相关的宝贝信息
        /// </summary>
        /// <param name="targetItemId"></param>
        public void DeleteTransferRecordAndItems(int targetItemId)
        {
            Session session = this.Session;
            try
            {
                // All deletes below share one transaction, so a failure in any of them also undoes
                // the ones already run.
                session.BeginTransaction();
                // Only the transfer record is limited to the current user; the item tables below
                // are matched by item id alone.
                session.DeleteByWhere<Sp_transferRecord>("targetItemId={0} and RenrafenUserName={1}", new object[] { targetItemId, CurrentLoginUser.UserName });

                session.DeleteByWhere<Sp_itemContent>("itemId={0}", new object[] { targetItemId });
                session.DeleteByWhere<Sp_pictures>("itemId={0}", new object[] { targetItemId });

                session.DeleteByWhere<Sp_sysSort>("itemId={0}", new object[] { targetItemId });

                session.DeleteByWhere<Sp_shopSort>("itemId={0}", new object[] { targetItemId });

                session.DeleteByWhere<Sp_customPropertyValue>("itemId={0}", new object[] { targetItemId });
                session.DeleteByWhere<Sp_customProperty>("itemId={0}", new object[] { targetItemId });
                session.DeleteByWhere<Sp_sellProperty>("itemId={0}", new object[] { targetItemId });
                session.DeleteByWhere<Sp_property>("itemId={0}", new object[] { targetItemId });
                // The item row goes last, after every table that refers to it through an itemId
                // column.
                session.DeleteByWhere<Sp_item>("id={0}", new object[] { targetItemId });
                session.Commit();
            }
            catch (Exception ex)
            {
                // Rollback undoes the partial deletes, and the exception then propagates to the
                // caller.
                session.Rollback();
                throw ex;
            }
        }

        /// <summary>
        /// 获取指定itemId里面的资源包含的所有属性
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public string GetItemAllPropertyName(int itemId)
        {
            // Names are joined in list order with no separator, so an item with no properties
            // yields an empty string; names "颜色" and "尺码" give "颜色尺码".
            string allPropertyNams = "";
            Session session = this.Session;
            IList<Sp_property> lisItemPro = session.GetEntityListByWhere<Sp_property>("itemId={0}", new object[] { itemId });
            foreach (Sp_property itemPro in lisItemPro)
            {
                allPropertyNams += itemPro.Name;
            }
            return allPropertyNams;
        }

        /// <summary>
        /// 根据过滤条件删除对应添加的宝贝信息
        /// </summary>
        /// <param name="targetItemIds"></param>
        public void DeleteFilterTransferRecordAndItems(IList<int> targetItemIds)
        {
            Session session = this.Session;
            try
            {
                session.BeginTransaction();
                string renrafenUserName = CurrentLoginUser.UserName;
                // The ids are joined with commas and no quotes, e.g. [5, 8, 13] becomes "5,8,13",
                // and that text is inlined into each in-clause below.
                string ids = ValuesConnectUtil.ConnectValuesWithComma<int>(targetItemIds, WrapCharType.NoWrap);

                // Only this clause has a placeholder; the item-table deletes pass an empty
                // argument array because their clauses have none.
                session.DeleteByWhere<Sp_transferRecord>("targetItemId in (" + ids + ") and RenrafenUserName={0}", new object[] { renrafenUserName });

                session.DeleteByWhere<Sp_itemContent>("itemId in (" + ids + ")", new object[] { });
                session.DeleteByWhere<Sp_pictures>("itemId in (" + ids + ")", new object[] { });
                session.DeleteByWhere<Sp_sysSort>("itemId in (" + ids + ")", new object[] { });
                session.DeleteByWhere<Sp_shopSort>("itemId in (" + ids + ")", new object[] { });
                session.DeleteByWhere<Sp_customPropertyValue>("itemId in (" + ids + ")", new object[] { });
                session.DeleteByWhere<Sp_customProperty>("itemId in (" + ids + ")", new object[] { });
                session.DeleteByWhere<Sp_sellProperty>("itemId in (" + ids + ")", new object[] { });
                session.DeleteByWhere<Sp_property>("itemId in (" + ids + ")", new object[] { });
                session.DeleteByWhere<Sp_item>("id in (" + ids + ")", new object[] { });
                session.Commit();
            }
            catch (Exception ex)
            {
                // Same rollback-then-rethrow handling as DeleteTransferRecordAndItems.
                session.Rollback();
                throw ex;
            }
        }

        /// <summary>
        /// 删除传宝贝等待下载宝贝表
        /// </summary>
        /// <param name="onlinekey"></param>
        public void DeleteSpWaitDownItemByOnlinekey(string onlinekey)
        {
            Session session = this.Session;

            // A null or empty key does nothing; no transaction is opened.
            if (!string.IsNullOrEmpty(onlinekey))
            {
                try{
                    session.BeginTransaction();
                    // Only the first row matching this user and key is used; when none exists the
                    // transaction commits with no change.
                    Sp_waitDownloadItem ent = session.GetFristEntityByWhere<Sp_waitDownloadItem>("renrafenUserName={0} and onlineKey={1}", new object[] { CurrentLoginUser.UserName, onlinekey });
                    // The row is written only when Downloadstate is not already 0, so an unchanged
                    // state causes no update.
                    if (ent != null && ent.Downloadstate != 0)
                    {
                        ent.Downloadstate = 0;
                        session.UpdateByKey<Sp_waitDownloadItem>(ent);
                    }
                    session.Commit();
                }catch(Exception ex)
                {
                    // Unlike the delete methods, a failure here is logged and the transaction
                    // rolled back, but no exception reaches the caller.
                    Log.WriteLog(ex);
                    session.Rollback();
                }

            }
        }

        #region 二期图形界面改造

        /// <summary>
        /// 获取传宝贝对应的宝贝属性
        /// </summary>
        /// <param name="targetItemId"></param>
        /// <returns></returns>
        public Sp_transferRecord GetTransferResortd(int targetItemId)
        {
            Session session = this.Session;
            // If several records share this target id for the user, only the first one found is
            // returned.
            return session.GetFristEntityByWhere<Sp_transferRecord>("targetItemId={0} and RenrafenUserName={1}", new object[] { targetItemId, CurrentLoginUser.UserName });
        }

        /// <summary>
        /// 根据宝贝itemId,保存宝贝Name
        /// </summary>
        /// <param name="itemId"></param>
        /// <param name="itemName"></param>
        public void UpdateItemName(int itemId, string itemName)
        {
            Session session = this.Session;
            // As in UpdateCheckResult, only the fields set here are assigned and the where-clause
            // picks all of this user's records for the item id; the new name goes to
            // Sourceitemname, the column the search methods match against.
            Sp_transferRecord ent = new Sp_transferRecord();
            ent.Targetitemid = itemId;
            ent.Sourceitemname = itemName;
            session.UpdateByWhere<Sp_transferRecord>(ent, "Targetitemid={0} and RenrafenUserName={1}", new object[] { itemId, CurrentLoginUser.UserName });
        }

        /// <summary>
        /// 根据宝贝itemid 获取所有系统属性
        /// </summary>
        /// <param name="itemIds"></param>
        /// <returns></returns>
        public IList<Sp_sysSort> GetSpsysSortListBySpItemList(IList<int> itemIds)
        {
            IList<Sp_sysSort> lis = new List<Sp_sysSort>();
            // Ids are inlined comma-separated and null is passed as the argument array, since the
            // clause has no placeholder; the empty list created above is replaced by the query
            // result.
            string itemIdsStr = ValuesConnectUtil.ConnectValuesWithComma<int>(itemIds, WrapCharType.NoWrap);
            lis = Session.GetEntityListByWhere<Sp_sysSort>("itemId in (" + itemIdsStr + ")", null);     
            return lis;
        }

        /// <summary>
        /// 根据宝贝itemid 获取所有属性
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public Sp_item GetSpitemById(int itemId)
        {
            Session session = this.Session;
            // No field list is passed, so all columns of the item are requested.
            return session.GetEntityByKey<Sp_item>(itemId);
        }

        /// <summary>
        /// 根据宝贝itemid 获取所有属性
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public Sp_itemContent GetSp_itemContentWithNameById(int itemId)
        {
            Session session = this.Session;
            return session.GetEntityByKey<Sp_itemContent>(itemId);
        }

        /// <summary>
        /// 获取传宝贝结果Dic
        /// </summary>
        /// <param name="targetItemIdList"></param>
        /// <returns></returns>
        public Dictionary<int, Sp_transferRecord> GetTransferResortdDic(IList<int> targetItemIdList)
        {
            Dictionary<int, Sp_transferRecord> dicSp_transferRecord = new Dictionary<int, Sp_transferRecord>();
            // A null or empty id list returns an empty dictionary without any query.
            if (targetItemIdList == null || targetItemIdList.Count <= 0)
            {
                return dicSp_transferRecord;
            }
            
            string strItemIds = string.Empty;
            //分批获取数据
            IList<Sp_transferRecord> lis = null;            
            // Ids are appended to a comma list that is sent as one query whenever its length
            // passes 3000 characters or the last id is reached, which bounds each in-clause. With
            // 4-digit ids the string is 4 + 5·(n−1) characters long, so the first batch goes out
            // at n = 601 ids (3004 characters).
            for (int i = 0; i < targetItemIdList.Count; i++)
            {
                if (string.IsNullOrEmpty(strItemIds))
                {
                    strItemIds = targetItemIdList[i].ToString();
                }
                else
                {
                    strItemIds += "," + targetItemIdList[i];
                }
                if (strItemIds.Length > 3000 || i == (targetItemIdList.Count - 1))
                {
                    lis = GetTransferRecordList(strItemIds);
                    foreach (Sp_transferRecord ent in lis)
                    {
                        // Keyed by Targetitemid; if the user has several records for one target
                        // id, the one read last replaces the earlier ones.
                        dicSp_transferRecord[ent.Targetitemid] = ent;
                    }
                    // Clearing the string starts the next batch empty, so its first id takes the
                    // branch without a leading comma.
                    strItemIds = string.Empty;
                }
            }
            return dicSp_transferRecord;
        }

        /// <summary>
        /// 获取传宝贝结果List
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        private IList<Sp_transferRecord> GetTransferRecordList(string ids)
        {
            IList<Sp_transferRecord> lis = new List<Sp_transferRecord>();
            // An empty id string returns an empty list rather than issuing a query with an empty
            // in-clause.
            if (string.IsNullOrEmpty(ids))
            {
                return lis;
            }
            Session session = this.Session;
            return session.GetEntityListByWhere<Sp_transferRecord>("targetItemId in (" + ids + ") and RenrafenUserName={0}", new object[] { CurrentLoginUser.UserName });
        }

        /// <summary>
        /// 获取宝贝的名字和描述 List
        /// </summary>
        /// <param name="itemIdList"></param>
        /// <returns></returns>
        public List<Sp_itemContentDescViewEntity> GetSp_itemContentWithNameByIds(List<int> itemIdList)
        {
            List<Sp_itemContentDescViewEntity> lis = new List<Sp_itemContentDescViewEntity>();
            IList<Sp_item> lisitem = new List<Sp_item>();
            string itemids = ValuesConnectUtil.ConnectValuesWithComma<int>(itemIdList, WrapCharType.NoWrap);
            // Only id and name are requested for items; the content rows below are read with all
            // their columns.
            lisitem = Session.GetEntityListByWhere<Sp_item>("id in (" + itemids + ")", null, new string[] { "id", "name" });
            IList<Sp_itemContent> lisitemCon = new List<Sp_itemContent>();
            lisitemCon = Session.GetEntityListByWhere<Sp_itemContent>("itemId in (" + itemids + ")", null);


            // The result stays empty unless both queries return rows, and the loop below keeps
            // only items that have a content row, so items without a description are left out.
            if (lisitem!=null && lisitem.Count>0 && lisitemCon!=null && lisitemCon.Count > 0)
            {
                Dictionary<int, Sp_item> dicItem = new Dictionary<int, Sp_item>();
                Dictionary<int, Sp_itemContent> dicItemContent = new Dictionary<int, Sp_itemContent>();
                foreach (Sp_item item in lisitem)
                {
                    dicItem[item.Id] = item;
                }
                foreach (Sp_itemContent isp_itemContent in lisitemCon)
                {
                    // If an item has several content rows, the last one read is the one used.
                    dicItemContent[isp_itemContent.Itemid] = isp_itemContent;
                }
                foreach (KeyValuePair<int, Sp_item> itemKv in dicItem)
                {                    
                    //有描述的产品
                    if (dicItemContent.ContainsKey(itemKv.Key) )
                    {
                        Sp_itemContentDescViewEntity desc = new Sp_itemContentDescViewEntity();
                        desc.ItemId = DataConvert.ToInt(itemKv.Key);
                        desc.ItemName = DataConvert.ToString(itemKv.Value.Name);
                        desc.OldItemDesc = dicItemContent[itemKv.Key].Content;
                        // NewItemDesc starts empty while OldItemDesc carries the stored content.
                        desc.NewItemDesc = string.Empty;
                        lis.Add(desc);
                    }
                }
            }
            return lis;
        }

        /// <summary>
        /// 获取宝贝的名字、描述、图片 List
        /// </summary>
        /// <param name="itemIdList"></param>
        /// <returns></returns>
        public List<ItemPicViewEntity> GetItemContentWithPicsByIds(List<int> itemIdList)
        {
            List<ItemPicViewEntity> lis = new List<ItemPicViewEntity>();
            IList<Sp_item> lisitem = new List<Sp_item>();
            string itemids = ValuesConnectUtil.ConnectValuesWithComma<int>(itemIdList, WrapCharType.NoWrap);
            lisitem = Session.GetEntityListByWhere<Sp_item>("id in (" + itemids + ")", null, new string[] { "id", "name" });
            IList<Sp_itemContent> lisitemCon = new List<Sp_itemContent>();
            lisitemCon = Session.GetEntityListByWhere<Sp_itemContent>("itemId in (" + itemids + ")", null);


            //图片
            IList<Sp_pictures> lisitemPic = new List<Sp_pictures>();
            // Pictures are sorted by picindex in the query, so each per-item list built below
            // keeps that order, with picindex 0 first when present.
            lisitemPic = Session.GetEntityListByWhere<Sp_pictures>("itemId in (" + itemids + ") order by picindex", null);



            // Same gate as GetSp_itemContentWithNameByIds: with no items or no content rows the
            // result is empty even if pictures exist.
            if (lisitem != null && lisitem.Count > 0 && lisitemCon != null && lisitemCon.Count > 0)
            {
                Dictionary<int, Sp_item> dicItem = new Dictionary<int, Sp_item>();
                Dictionary<int, Sp_itemContent> dicItemContent = new Dictionary<int, Sp_itemContent>();
                Dictionary<int, List<Sp_pictures>> dicItemPics = new Dictionary<int, List<Sp_pictures>>();
                foreach (Sp_item item in lisitem)
                {
                    dicItem[item.Id] = item;
                }
                foreach (Sp_itemContent isp_itemContent in lisitemCon)
                {
                    dicItemContent[isp_itemContent.Itemid] = isp_itemContent;
                }

                //图片
                if (lisitemPic != null && lisitemPic.Count > 0)
                {
                    foreach (Sp_pictures itempic in lisitemPic)
                    {
                        // Pictures are grouped into one list per item id, the list being created
                        // the first time that id is seen.
                        if (!dicItemPics.ContainsKey(itempic.Itemid))
                        {
                            dicItemPics[itempic.Itemid] = new List<Sp_pictures>();
                        }
                        dicItemPics[itempic.Itemid].Add(itempic);

                    }
                }

                foreach (KeyValuePair<int, Sp_item> itemKv in dicItem)
                {
                    //有描述的产品
                    if (dicItemContent.ContainsKey(itemKv.Key))
                    {
                        ItemPicViewEntity desc = new ItemPicViewEntity();
                        desc.ItemId = DataConvert.ToInt(itemKv.Key);
                        desc.ItemName = DataConvert.ToString(itemKv.Value.Name);
                        desc.ItemContent = dicItemContent[itemKv.Key].Content;

                        //获取宝贝图片
                        if (dicItemPics.ContainsKey(itemKv.Key))
                        {
                            desc.spPictureList = dicItemPics[itemKv.Key];
                            lis.Add(desc);
                        }
                    }
                }
            }

            return lis;
        }

        /// <summary>
        /// 添加宝贝属性
        /// </summary>
        /// <param name="list"></param>
        public void InsertSp_property(IList<Sp_property> list)
        {
            Session session = this.Session;
            // Each property is written by its own InsertOrUpdateByKey call with no transaction
            // opened here; a null session skips them all.
            if (session != null)
            {
                foreach (Sp_property ent in list)
                {
                    session.InsertOrUpdateByKey<Sp_property>(ent);
                }
            }
        }


        /// <summary>
        /// 获取系统属性
        /// </summary>
        /// <param name="itemId"></param>
        public Sp_sysSort GetItemSysSort(int itemId)
        {
            Sp_sysSort sort = null;
            sort = Session.GetFristEntityByWhere<Sp_sysSort>("itemId={0}", new object[] { itemId });
            // When no row exists an empty Sp_sysSort is returned instead of null, so callers can
            // read it without a null check.
            if (sort == null)
            {
                sort = new Sp_sysSort();
            }

            return sort;
        }

        /// <summary>
        /// 获取自定义属性列表
        /// </summary>
        /// <param name="itemId"></param>
        public IList<Sp_property> GetItemProperties(int itemId)
        {
            IList<Sp_property> lis = Session.GetEntityListByWhere<Sp_property>("itemId={0}", new object[] { itemId });
            // A null result becomes an empty list so callers can iterate it directly.
            if (lis == null)
            {
                lis = new List<Sp_property>();
            }

            return lis;
        }

        /// <summary>
        /// 根据itemId获取第一张图片
        /// </summary>
        /// <param name="itemId"></param>
        public Sp_pictures GetSpPicturesByItemId(int itemId)
        {
            // Ids of zero or below return null without querying.
            if (itemId <= 0)
            {
                return null;
            }
            // picIndex 0 selects the first picture of the item; only the first match is returned.
            return Session.GetFristEntityByWhere<Sp_pictures>("ItemId={0} and picIndex=0", new object[] { itemId });
        }

        /// <summary>
        /// 获取指定产品指定属性的详细数据(获取SKU界面上用到)
        /// </summary>
        /// <param name="itemId"></param>
        /// <param name="propertyId"></param>
        public IList<Sp_property> GetItemProperties(int itemId, int propertyId)
        {
            // Narrows the lookup to one propertyId for the item; a null result again becomes an
            // empty list.
            IList<Sp_property> lis = Session.GetEntityListByWhere<Sp_property>("itemId={0} and propertyId={1}", new object[] { itemId, propertyId });
            if (lis == null)
            {
                lis = new List<Sp_property>();
            }

            return lis;
        }



        #endregion

        #region 主界面改造


        /// <summary>
        /// 更新主图的图片信息
        /// 并且额外更新宝贝表的对应信息(铺货阿扎的图片模块不仅要保持pic表的主图信息准确还要更新item表的主图信息)
        /// </summary>
        public void UpdateSppictures(Sp_pictures spPic)
        {
            // A nonzero Id means the picture row exists and is updated by key; Id 0 means a new
            // row that is inserted.
            if (spPic.Id != 0)
            {
                Session.UpdateByKey<Sp_pictures>(spPic);
            }
            else
            {
                Session.Insert<Sp_pictures>(spPic);
            }
            

            //保存图片的时候需要确定该图片是主图，此时item表也要保存这张图片
            if (spPic.Picindex == 0)
            {
                // A new Sp_item with only Id and Photo assigned is passed to UpdateByKey, so
                // Itemid selects the row and Photo takes the picture's Localpath; other picindex
                // values leave the item untouched.
                Sp_item ent = new Sp_item();
                ent.Id = spPic.Itemid;
                ent.Photo = spPic.Localpath;
                Session.UpdateByKey<Sp_item>(ent);
            }


        }

        public Sp_sysSort GetSpSortByItemId(int itemId)
        {
            Session session = this.Session;
            // Returns the first sort row for the item; unlike GetItemSysSort there is no
            // empty-object fallback.
            return session.GetFristEntityByWhere<Sp_sysSort>("itemId={0}", new object[] { itemId }); 
        }

        /// <summary>
        /// ModifySpItemBySpItemName
        /// </summary>
        /// <param name="spItem"></param>
        public void ModifySpItemBySpItemName(Sp_item spItem)
        {
            Session session = this.Session;
            // Updates the item row selected by spItem's key with the values the caller set on it.
            session.UpdateByKey<Sp_item>(spItem);
        }

        /// <summary>
        /// GetSpPictures
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public IList<Sp_pictures> GetSpPictures(int itemId)
        {
            Session session = this.Session;
            // Unlike the picture query in GetItemContentWithPicsByIds there is no order by
            // picindex, so the list comes in whatever order the database returns.
            return session.GetEntityListByWhere<Sp_pictures>("itemid={0}", new object[] { itemId });
        }


        /// <summary>
        /// ModifyTransferRecordByTargetId
        /// </summary>
        /// <param name="targetId"></param>
        /// <param name="modifyInfo"></param>
        public void ModifyTransferRecordByTargetId(int targetId,string modifyInfo)
        {
            Session session = this.Session;
         
            Sp_transferRecord ent = null;
            if (targetId >= 0)
            {
                ent = new Sp_transferRecord();
               
            }
            // Loads this user's first record for the target id; nothing is written when none is
            // found or its Id is not positive.
            ent = session.GetFristEntityByWhere<Sp_transferRecord>("RenrafenUserName={0} and targetItemId={1}", new object[] { CurrentLoginUser.UserName, targetId });
            if (ent != null && ent.Id > 0)
            {
                // Commas and the four 图盾 messages are stripped from the stored text first, so
                // earlier notes of this kind are dropped and any other text remains; "主图含有图盾,X"
                // becomes "X".
                ent.Modifyinfo = ent.Modifyinfo.Replace(",", "").Replace("属性图含有图盾", "").Replace("主图含有图盾", "").Replace("描述详情图含有图盾", "").Replace("手机详情图含有图盾", "");
                // A non-empty modifyInfo is put in front of the remaining text and sets Integrity
                // to 0; with the example above and modifyInfo "Y" the text becomes "YX".
                if (!string.IsNullOrEmpty(modifyInfo))
                {
                    ent.Integrity = 0;
                    ent.Modifyinfo = modifyInfo+ent.Modifyinfo;                    
                }
                else if (string.IsNullOrEmpty(ent.Modifyinfo)) //修改信息为空,并且原有的修改信息也为空
                {
                    // Integrity becomes 1 only when modifyInfo is empty and nothing remains after
                    // stripping; if other text remains, Integrity keeps its stored value.
                    ent.Integrity = 1;
                }
                // The record is written back by key whenever it was found, even if its text and
                // Integrity did not change.
                session.UpdateByKey<Sp_transferRecord>(ent);
            }
        }
        #endregion

    }
}
