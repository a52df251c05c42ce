/*
 * Stores converted items and reads their parts through the inherited Session. Save is the central
 * path: in one transaction it inserts a copy of the item as a new row, then its description,
 * pictures, properties and sale properties re-pointed at the new id. It also links the matching
 * transfer record to that id and adds a category row built from the record's target sort and shop;
 * any exception rolls the save back and leaves the result 0. ClearTransData deletes the current
 * user's sysId 20 items with their pictures, sale properties and transfer records in one
 * transaction. The other methods are single-table reads and writes keyed by itemId, most returning
 * null when no session is available.
 */
using System;
using System.Collections.Generic;
using Renrafen.DataUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.Tool.UploadMoGuJie.Common;
using Renrafen.Tool.UploadMoGuJie.DbEntity;
using Renrafen.Tool.UploadMoGuJie.IDao;
using Renrafen.Tool.UploadMoGuJie.ViewEntity;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.UploadMoGuJie.Dao
{
    /// <summary>
    /// Implements ITransToMogujieDao on BaseDao, whose Session property backs the database calls
    /// here.
    /// </summary>
    public class TransToMogujieDao : BaseDao, ITransToMogujieDao
    {
        #region ITransToMogujieDao 成员

        /// <summary>
        /// Returns all items of the current user, with no sysId filter.
        /// </summary>
        public IList<Sp_item> GetSpItemList()
        {
            IList<Sp_item> spitemList = null;
            Session session = this.Session;
            if (session != null)
            {
                spitemList =
                    session.GetEntityListByWhere<Sp_item>("renrafenUserName={0}",
                                                          new object[] { CurrentLoginUser.UserName });
            }
            return spitemList;
        }

        public IList<Sp_pictures> GetSpPicturesList(int itemId)
        {
            IList<Sp_pictures> picList = null;
            Session session = this.Session;
            if (session != null)
            {
                picList =
                    session.GetEntityListByWhere<Sp_pictures>("itemId={0}",
                                                              new object[] { itemId });
            }
            return picList;
        }

        /// <summary>
        /// Never returns null: an empty Sp_itemContent is returned when there is no session or no
        /// row for the item.
        /// </summary>
        public Sp_itemContent GetContent(int itemId)
        {
            Sp_itemContent itemContent = null;
            Session session = this.Session;
            if (session != null)
            {
                itemContent = session.GetFristEntityByWhere<Sp_itemContent>("itemId={0}",
                                                          new object[] { itemId });
                if (itemContent != null)
                {
                    return itemContent;
                }
            }
            return new Sp_itemContent();
        }

        //返回新添加的商品ID
        public int Save(TransDetailViewInfo viewInfo)
        {
            // The steps below must keep their order, because every child row and the transfer
            // record need spItem.Id, which is known only after the item insert.
            Session session = this.Session;
            int result = 0;
            try
            {
                if (viewInfo != null)
                {
                    session.BeginTransaction();

                    //添加商品
                    Sp_item spItem = viewInfo.SpItem;
                    spItem.Id = 0;//id是自增列：转换后的宝贝及其图片、属性、SKU另存为新行
                    // The entity returned by Insert is used from here on, since its Id is what the
                    // child rows point to.
                    spItem = session.Insert<Sp_item>(spItem);

                    //添加商品描述
                    Sp_itemContent itemContent = viewInfo.ItemContent;
                    // Zeroing Id makes the description a new row as well, attached to the new
                    // item.
                    itemContent.Id = 0;
                    itemContent.Itemid = spItem.Id;
                    session.Insert<Sp_itemContent>(itemContent);

                    //图片信息
                    TransSpPictures(spItem.Id, viewInfo.SpPicList);

                    //商品属性
                    TransSpProperty(spItem.Id, viewInfo.SpPropertyList);

                    //销售属性
                    TransSpSellProperty(spItem.Id, viewInfo.SpSellProList);


                    // The three Trans* calls above only rewrite Id and Itemid in place on the
                    // view's lists; these inserts store those same objects, so the rewrite has to
                    // come first.
                    session.InsertList<Sp_pictures>(viewInfo.SpPicList);
                    session.InsertList<Sp_property>(viewInfo.SpPropertyList);
                    session.InsertList<Sp_sellProperty>(viewInfo.SpSellProList);

                    //添加数据文件
                    Sp_transferRecord spTransfer = this.GetSptransferRecord(viewInfo.SpItem.Kcitemid);
                    UpdateSptransferRecord(spTransfer, spItem.Id);

                    //商品分类
                    Sp_sysSort sysSort = this.TransProductSort(spTransfer.Targetsortid, spTransfer.Targetshopid, spItem.Id);
                    session.Insert<Sp_sysSort>(sysSort);

                    // Nothing is persisted until this commit; an exception at any earlier step
                    // goes to the catch, which rolls back and logs.
                    session.Commit();
                    // result is set only after the commit, so a failed save returns 0.
                    result = spItem.Id;
                }
            }
            catch (Exception ex)
            {
                session.Rollback();
                Renrafen.CommonUtil.Log.WriteLog(ex);
            }

            return result;


        }

        private Sp_sysSort TransProductSort(int toSortId, int toShopId, int itemId)
        {
            // Any id of 0 or less yields null instead of a category row.
            if (toSortId <= 0 || toShopId <= 0 || itemId <= 0)
            {
                return null;
            }
            Sp_sysSort sort = new Sp_sysSort();
            sort.Shopid = toShopId;
            sort.Itemid = itemId;
            // Rows built here get sysId 20, the same value this class's queries filter on.
            sort.Sysid = 20;
            sort.Syssortid = toSortId;
            sort.Syssortname = "";
            sort.Syssortpath = "";
            sort.Modifytime = DateTime.Now;

            // Name and path come from the shared product data lookup; when it finds no sort they
            // stay empty strings.
            Sys_sysSort sysSort = ToolServer.ProductData.GetSortById(toSortId);

            if (sysSort != null)
            {
                sort.Syssortname = sysSort.Name;
                sort.Syssortpath = sysSort.Path;
            }

            return sort;
        }

        public Sp_transferRecord GetSptransferRecord(int itemId)
        {
            Sp_transferRecord trans = null;
            Session session = this.Session;
            if (session != null)
            {
                // Matches Sourceitemid for the current user and returns the first record, or null
                // if there is none.
                return session.GetFristEntityByWhere<Sp_transferRecord>(
                   "renrafenUserName={0}and Sourceitemid={1} ",
                   new object[] { CurrentLoginUser.UserName, itemId });
            }
            return trans;
        }

        public void UpdateSptransferRecord(Sp_transferRecord trans, int targetItemId)
        {
            // The id is set on the passed object before the session check, so the caller's record
            // changes even when nothing is written.
            trans.Targetitemid = targetItemId;
            Session session = this.Session;
            if (session != null)
            {
                session.UpdateByKey<Sp_transferRecord>(trans);
            }
        }

        private Sp_transferRecord GetSpTransferRecord(Sp_item spItem, Sp_item toSpItem)
        {
            // Builds a record linking source to target item without saving it; if either item is
            // null the record keeps its default values.
            Sp_transferRecord record = new Sp_transferRecord();
            if (spItem != null && toSpItem != null)
            {
                record.Sourceitemid = spItem.Id;
                record.Sourceitemname = spItem.Name;
                record.Sourceitemshowurl = spItem.Showurl;
                record.RenrafenUserName = spItem.Sszgusername;
                record.Targetitemid = toSpItem.Id;
                record.Targetshopid = toSpItem.Shopid;
                record.Targetsysid = toSpItem.Sysid;
            }
            return record;
        }

        private void TransSpPictures(int itemId, IList<Sp_pictures> spPicList)
        {
            // Resets Id to 0 so each picture is inserted as a new row, and points it at itemId;
            // null or empty lists are left alone.
            if (spPicList != null && spPicList.Count > 0)
            {
                foreach (Sp_pictures picItem in spPicList)
                {
                    picItem.Id = 0;
                    picItem.Itemid = itemId;
                }
            }
        }

        private void TransSpSellProperty(int itemId, IList<Sp_sellProperty> sellProList)
        {
            // Same re-pointing as TransSpPictures, applied to sale properties.
            if (sellProList != null && sellProList.Count > 0)
            {
                foreach (Sp_sellProperty sellProItem in sellProList)
                {
                    sellProItem.Id = 0;
                    sellProItem.Itemid = itemId;
                }
            }
        }



        private void TransSpProperty(int itemId, IList<Sp_property> spProList)
        {
            // Same re-pointing as TransSpPictures, applied to item properties.
            if (spProList != null && spProList.Count > 0)
            {
                foreach (Sp_property spProItem in spProList)
                {
                    spProItem.Id = 0;
                    spProItem.Itemid = itemId;
                }
            }
        }

        public IList<Sp_sellProperty> GetSellPropertyList(int itemId)
        {
            IList<Sp_sellProperty> sellProList = null;
            Session session = this.Session;
            if (session != null)
            {
                sellProList =
                    session.GetEntityListByWhere<Sp_sellProperty>("itemId={0}",
                                                              new object[] { itemId });
            }
            return sellProList;
        }

        public void ClearTransData()
        {
            Session session = this.Session;
            if (session != null)
            {
                // Items are read before the transaction starts; only the deletes run inside it.
                IList<Sp_item> spItemList = session.GetEntityListByWhere<Sp_item>(
                    "renrafenUserName={0}and sysId={1}",
                    new object[] { CurrentLoginUser.UserName, 20 });

                try
                {
                    session.BeginTransaction();
                    if (spItemList != null && spItemList.Count > 0)
                    {
                        for (int i = 0; i < spItemList.Count; i++)
                        {
                            // For each item, its pictures, sale properties and transfer records
                            // whose targetItemId is that item are deleted before the item row
                            // itself; descriptions, property rows and category rows are not
                            // deleted here.
                            session.DeleteByWhere<Sp_pictures>("itemId={0}",
                               new object[] { spItemList[i].Id });
                            session.DeleteByWhere<Sp_sellProperty>("itemId={0}",
                                new object[] { spItemList[i].Id });
                            session.DeleteByWhere<Sp_transferRecord>("targetItemId={0}",
                                new object[] { spItemList[i].Id });

                            session.DeleteByKey<Sp_item>(spItemList[i]);
                        }
                    }
                    // A failure anywhere rolls back every delete; the exception is neither logged
                    // nor rethrown, so the caller sees no error.
                    session.Commit();
                }
                catch (Exception)
                {
                    session.Rollback();
                }

            }
        }

        public Sp_itemContent GetSpItemContentByItemId(int itemId)
        {
            // For itemId 0 or less this returns an empty Sp_itemContent when a session exists and
            // null when it does not; for positive ids the query result replaces that object. On an
            // exception the message is logged and whatever was assigned so far is returned.
            Sp_itemContent itemContent = null;
            Session session = this.Session;
            try
            {
                if (session != null)
                {
                    itemContent = new Sp_itemContent();
                }
                if (itemId <= 0)
                {
                    return itemContent;
                }
                itemContent =
                    session.GetFristEntityByWhere<Sp_itemContent>("itemId={0}",
                                                                  new object[] { itemId });
            }
            catch (Exception ex)
            {
                Renrafen.CommonUtil.Log.WriteLog("获取单个商品描述出现异常！" + ex);
            }
            return itemContent;
        }

        public IList<Sp_property> GetSpProList(int itemId, bool isSell)
        {
            IList<Sp_property> spProList = null;
            Session session = this.Session;
            if (session != null)
            {
                // isSell is passed as the value for the isSellPro column, so one table yields
                // either sale properties or ordinary ones.
                spProList =
                    session.GetEntityListByWhere<Sp_property>("itemId={0} and isSellPro={1}",
                                                              new object[] { itemId, isSell });
            }
            return spProList;
        }

        public IList<Sp_property> GetSpProList(int itemId)
        {
            IList<Sp_property> spProList = null;
            Session session = this.Session;
            if (session != null)
            {
                spProList =
                    session.GetEntityListByWhere<Sp_property>("itemId={0}",
                                                              new object[] { itemId });
            }
            return spProList;
        }

        public Sp_sysSort GetSysSortByItemId(int itemId)
        {
            Sp_sysSort sort = null;
            Session session = this.Session;
            if (session != null)
            {
                sort =
                    session.GetFristEntityByWhere<Sp_sysSort>("itemId={0}",
                                                              new object[] { itemId });
            }
            return sort;
        }

        public void InsertPicture(IList<Sp_pictures> spPictureList)
        {
            // A null or empty list skips the insert.
            if (spPictureList != null && spPictureList.Count > 0)
            {
                Session session = this.Session;
                session.InsertList<Sp_pictures>(spPictureList);
            }
        }

        public void UpdateItemContent(Sp_itemContent itemContent)
        {
            // Updated by primary key; null content is ignored.
            if (itemContent != null)
            {
                Session session = this.Session;
                if (session != null)
                {
                    session.UpdateByKey<Sp_itemContent>(itemContent);
                }
            }
        }

        public Sp_foodSecurity GetFoodSecurity(int itemId)
        {
            Sp_foodSecurity foodSec = null;
            // Item ids of 0 or less return null without querying.
            if (itemId > 0)
            {
                Session session = this.Session;
                foodSec =
                    session.GetFristEntityByWhere<Sp_foodSecurity>("itemId={0}",
                                                              new object[] { itemId });
            }


            return foodSec;
        }

        public IList<Sp_property> GetItemProperties(int itemId)
        {
            Session session = this.Session;
            // Rows come back in ascending id order.
            IList<Sp_property> spProList = session.GetEntityListByWhere<Sp_property>("itemId={0} order by id asc", new object[] { itemId }, true);
            if (spProList != null && spProList.Count > 0)
            {
                foreach (Sp_property propetry in spProList)
                {
                    // Each property gets its SysProperty from the shared product data by
                    // Propertyid, one lookup per row; a null or empty list is returned as it is.
                    propetry.SysProperty = ToolServer.ProductData.GetPropertyById(propetry.Propertyid);
                }
            }
            return spProList;
        }
        #endregion
    }
}
