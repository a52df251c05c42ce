/*
 * Copies an item gathered from another platform into the local tables with the same steps as
 * TransOtherSysToPaipaiDao. It also reads a platform's export default values, the user's operation
 * data and the property rows. SaveDetailItem inserts the Sp_item first, then the private helpers
 * copy its Id into the Itemid of the description, pictures, category and properties before
 * inserting them, and a transfer record gets it as Targetitemid. Item and child inserts run on one
 * session inside one transaction that is committed at the end. Any exception is logged and rolled
 * back, then rethrown with its original stack trace.
 */
using System;
using System.Collections.Generic;
using Renrafen.Tool.BookGather.DbEntity;
using Renrafen.Tool.BookGather.IDao;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.BookGather.Common;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.BookGather.Dao
{
    public class TransOtherSysToTaobaoDao : CommonBaseDao, ITransOtherSysToTaobaoDao
    {
        /// <summary>
        /// Returns the first export default value row for the sysId as the library gives it, with
        /// no empty entity put in its place.
        /// </summary>
        public Sp_exportDefaultValueItem GetSpexportDefaultValueItem(int sysId)
        {
            Session session = Session;
            Sp_exportDefaultValueItem result = null;
            if (session != null)
            {
                result = session.GetFristEntityByWhere<Sp_exportDefaultValueItem>("sysId={0}", sysId);
            }
            return result;
        }

        /// <summary>
        /// Matches on both sysId and the logged-in user's renrafenUserName, and returns the first
        /// such row without replacing a missing one.
        /// </summary>
        public OperationData GetOperationData(int sysId)
        {
            Session session = Session;
            OperationData result = null;
            if (session != null)
            {
                result = session.GetFristEntityByWhere<OperationData>("sysId={0} and RenrafenUserName={1}", sysId, CurrentLoginUser.UserName);
            }
            return result;
        }

        /// <summary>
        /// Passes a null where clause. Unlike the readers in ExportAmazonDao, it returns the
        /// library's result unchanged instead of swapping null for an empty list.
        /// </summary>
        public IList<Sp_property> GetSpPropertyList()
        {
            IList<Sp_property> result = null;
            Session session = Session;
            if (session != null)
            {
                result = session.GetEntityListByWhere<Sp_property>(null);
            }
            return result;
        }


        /// <summary>
        /// Example: an item inserted with Id 7 leads to content, pictures, category and properties
        /// all carrying Itemid 7, and a transfer record with Targetitemid 7. A null transViewEntity
        /// or SpItem fails inside the try, so nothing is committed.
        /// </summary>
        public void SaveDetailItem(TransDetailItemEntity transViewEntity)
        {
            Session session = Session;
            int targetItemId = 0;
            if (session != null)
            {
                try
                {
                    // The order matters: the child inserts need the Id that only the item insert
                    // returns.
                    session.BeginTransaction();
                    //保存宝贝
                    targetItemId = InsertItem(session, transViewEntity.SpItem);
                    //保存宝贝描述
                    InsertItemContent(session, targetItemId, transViewEntity.SpItemContent);
                    //保存宝贝图片
                    InsertItemPicture(session, targetItemId, transViewEntity.SpPicturesList);
                    //保存宝贝类目
                    InsertItemSysSort(session, targetItemId, transViewEntity.SpSysSort);
                    //保存宝贝属性
                    InsertItemPropertyList(session, targetItemId, transViewEntity.SpPropertyList);
                    //保存转移记录
                    InsertSpTransferRecord(targetItemId);
                    session.Commit();
                }
                catch (Exception ex)
                {
                    // The error is logged and rolled back, then rethrown to the caller.
                    Log.WriteLog(ex);
                    session.Rollback();
                    throw;
                }
            }
        }

        /// <summary>
        /// 保存 Sp_transferRecord 记录
        /// </summary>
        /// <param name="targetItemId"></param>
        private void InsertSpTransferRecord(int targetItemId)
        {
            Session session = Session;
            if (session != null)
            {
                // The record ties the new item to the logged-in user under both user name columns.
                // ChooseSourcesShopDao.ClearAllData removes such records by sszgusername.
                Sp_transferRecord data = new Sp_transferRecord();
                data.Targetitemid = targetItemId;
                data.Sszgusername = CurrentLoginUser.UserName;
                //导入易掌柜(098 TransRenrafenDataDao)按 renrafenUserName 取转移记录
                data.RenrafenUserName = CurrentLoginUser.UserName;
                session.Insert<Sp_transferRecord>(data);
            }
        }

        /// <summary>
        /// 保存 Sp_item 记录
        /// </summary>
        /// <param name="session"></param>
        /// <param name="spItem"></param>
        private int InsertItem(Session session, Sp_item spItem)
        {
            // Without an item there is no Id to link children to, so the save is aborted and
            // rolled back by the caller's catch.
            if (spItem == null)
            {
                throw new Exception("系统错误");
            }
            // The Id comes from the entity that Insert hands back.
            Sp_item sp_item = session.Insert<Sp_item>(spItem);
            return sp_item.Id;
        }

        /// <summary>
        /// 保存 Sp_pictures 记录
        /// </summary>
        /// <param name="session"></param>
        /// <param name="itemId"></param>
        /// <param name="spPictureList"></param>
        private void InsertItemPicture(Session session, int itemId, IList<Sp_pictures> spPictureList)
        {
            // A null or empty picture list inserts nothing and does not stop the save.
            if (spPictureList == null)
            {
                return;
            }

            foreach (Sp_pictures item in spPictureList)
            {
                // Each picture object from the caller is modified in place, and its previous
                // Itemid is replaced.
                item.Itemid = itemId;
                session.Insert<Sp_pictures>(item);
            }
        }

        /// <summary>
        /// 保存 Sp_itemContent 记录
        /// </summary>
        /// <param name="session"></param>
        /// <param name="itemId"></param>
        /// <param name="itemContent"></param>
        private void InsertItemContent(Session session, int itemId, Sp_itemContent itemContent)
        {
            // Missing description content is skipped without error.
            if (itemContent == null)
            {
                return;
            }

            // The content row is linked to the new item before its insert.
            itemContent.Itemid = itemId;
            session.Insert<Sp_itemContent>(itemContent);
        }

        /// <summary>
        /// 保存 Sp_sysSort 记录
        /// </summary>
        /// <param name="session"></param>
        /// <param name="itemId"></param>
        /// <param name="itemSysSort"></param>
        private void InsertItemSysSort(Session session, int itemId, Sp_sysSort itemSysSort)
        {
            // A null category is skipped, and otherwise it is linked to the new item and inserted.
            if (itemSysSort == null)
            {
                return;
            }
            itemSysSort.Itemid = itemId;
            session.Insert<Sp_sysSort>(itemSysSort);
        }

        /// <summary>
        /// 保存 Sp_property 记录
        /// </summary>
        /// <param name="session"></param>
        /// <param name="itemId"></param>
        /// <param name="spPropertyList"></param>
        private void InsertItemPropertyList(Session session, int itemId, IList<Sp_property> spPropertyList)
        {
            if (spPropertyList == null)
            {
                return;
            }

            // Properties are inserted in list order inside the caller's transaction, so one failed
            // insert undoes the whole item.
            foreach (Sp_property spProperty in spPropertyList)
            {
                spProperty.Itemid = itemId;
                session.Insert<Sp_property>(spProperty);
            }
        }
    }
}
