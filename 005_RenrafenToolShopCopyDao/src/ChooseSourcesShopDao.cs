/*
 * Deletes the shop-copy working data from the tool database, either across many tables in one
 * transaction or just the current user's item list. Each method reads the base class's Session
 * property once and keeps the result in a local. Some tables are deleted without a filter, while
 * others are limited to rows whose sszgusername matches the logged-in user.
 */
using System;
using Renrafen.Tool.ShopCopy.IDao;
using Renrafen.DataUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ShopCopy.Dao
{
    public class ChooseSourcesShopDao : CommonBaseDao, IChooseSourcesShopDao, IDaoBase
    {
        /// <summary>
        /// 清空数据
        /// </summary>
        public void ClearAllData()
        {
            // Session builds a new instance on every read, so it is read once here and the
            // transaction begins, deletes and commits on this same instance.
            Session session = Session;
            try
            {
                session.BeginTransaction();
                // These deletes pass no where text or arguments, unlike the deletes below that are
                // limited to the current user.
                session.DeleteByWhere<Sp_customProperty>(null, null);
                session.DeleteByWhere<Sp_customPropertyValue>(null,null);
                session.DeleteByWhere<Sp_sellProperty>(null, null);
                session.DeleteByWhere<Sp_property>(null, null);
                session.DeleteByWhere<Sp_sysSort>(null, null);
                session.DeleteByWhere<Sp_shopSort>(null, null);
                session.DeleteByWhere<Sp_pictures>(null,null);
                session.DeleteByWhere<Sp_itemContent>(null, null);
                // From here on, deletes keep to rows whose sszgusername equals the logged-in
                // user's name.
                session.DeleteByWhere<Sp_item>("sszgusername={0}", CurrentLoginUser.UserName);
                session.DeleteByWhere<Sp_waitDownloadItem>("sszgusername={0}", CurrentLoginUser.UserName);
                session.DeleteByWhere<Sp_uploadTaskDetail>("sszgusername={0}", CurrentLoginUser.UserName);
                session.DeleteByWhere<Sp_transferRecord>("sszgusername={0}", CurrentLoginUser.UserName);
                session.DeleteByWhere<DbEntity.Sp_itemList>("sszgusername={0}", CurrentLoginUser.UserName);
                // This filter uses the sszgusername column, while the other step queries filter
                // OperationData by renrafenUserName.
                session.DeleteByWhere<Renrafen.Tool.ComModule.CommOperate.DbEntity.OperationData>("sszgusername={0}", Renrafen.ToolBox.Common.CurrentLoginUser.UserName);
                session.DeleteByWhere<Sp_foodSecurity>(null, null);
                // Commit comes only after every delete has succeeded, so the tables are cleared
                // together or not at all.
                session.Commit();
            }
            catch (Exception ex)
            {
                // Rollback undoes any deletes already run in this transaction, then the exception
                // goes back to the caller.
                session.Rollback();
                throw ex;
            }
        }
        /// <summary>
        /// 清除用户操作过数据
        /// </summary>
        public void ClearUserOpeData()
        {
            Session session = Session;
            try
            {
                // This single delete runs without a transaction, so there is nothing to roll back;
                // any exception is rethrown.
                session.DeleteByWhere<DbEntity.Sp_itemList>("sszgusername={0}", CurrentLoginUser.UserName);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
