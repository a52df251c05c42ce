/*
 * Copies an item gathered from another platform into the local tables as a new item. The copy
 * includes its description, pictures, category, properties and a transfer record. The class also
 * reads a platform's export default values and the user's operation data. SaveDetailItem inserts
 * the Sp_item first to get its id, then the private helpers write that id into each child row's
 * Itemid before inserting it, and the transfer record names it as Targetitemid. The item and child
 * inserts share one session and one transaction, committed after the last step; any exception is
 * logged, rolled back and rethrown with its stack trace kept.
 */
using System;
using System.Collections.Generic;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.DataUtil;
using Renrafen.Tool.BookGather.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.BookGather.IDao;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.BookGather.Dao
{
    public class TransOtherSysToPaipaiDao : CommonBaseDao, ITransOtherSysToPaipaiDao
    {
        /// <summary>
        /// Fetches the first OperationData row for this sysId and the logged-in user. The result is
        /// returned as the library gives it, with no empty object put in its place.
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
        /// Same sysId lookup as ExportTaobaoSetDao.GetSpExprotDefaultValueBySysId, but no new
        /// entity replaces a missing result.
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
        /// Example: if InsertItem returns Id 42, the content, every picture, the category and every
        /// property get Itemid 42, and the transfer record gets Targetitemid 42. A null
        /// transViewEntity or SpItem throws inside the try, so the transaction is rolled back
        /// before the exception leaves.
        /// </summary>
        public void SaveDetailItem(TransDetailItemEntity transViewEntity)
        {
            Session session = Session;
            int targetItemId = 0;
            if (session != null)
            {
                try
                {
                    // The item has to be inserted first, because its Id is the Itemid every later
                    // step writes.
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
                    // Failures are logged, rolled back and rethrown.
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
                // Both user name columns hold the current user, and ClearAllData in
                // ChooseSourcesShopDao deletes these records by sszgusername.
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
            // A missing item stops the whole save, and SaveDetailItem's catch rolls back.
            if (spItem == null)
            {
                throw new Exception("系统错误");
            }
            // The Id is read from the entity that Insert returns, and that value links every child
            // row to this item.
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
            // A null list returns here, and an empty one passes through the loop without
            // inserting, so the save continues either way.
            if (spPictureList == null)
            {
                return;
            }

            foreach (Sp_pictures item in spPictureList)
            {
                // The caller's picture objects are changed in place, and any Itemid they held is
                // overwritten.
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
            if (itemContent == null)
            {
                return;
            }

            // Description content is optional. When present, it is linked to the new item before
            // the insert.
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
            if (itemSysSort == null)
            {
                return;
            }
            // The category row is optional and, when present, is relinked to the new item the same
            // way as the content.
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

            // Properties are stamped and inserted in list order. A failure on one of them rolls
            // back the whole save, item included.
            foreach (Sp_property spProperty in spPropertyList)
            {
                spProperty.Itemid = itemId;
                session.Insert<Sp_property>(spProperty);
            }
        }
    }
}
