/*
 * Wipes stored item, picture, property, sort, content, step and video data from the tool database,
 * either across many tables at once or only the current user's Sp_itemList rows. ClearAllData runs
 * every delete in one transaction on a single captured session, so a failure part-way rolls all
 * deletes back before the exception is rethrown.
 */
using System;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.CreateVideo.IDao;
using Renrafen.Tool.CreateVideo.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;

namespace Renrafen.Tool.CreateVideo.Dao
{
    public class ChooseSourcesShopDao : CommonBaseDao, IChooseSourcesShopDao
    {
        public void ClearAllData()
        {
            // Session builds a new instance on each read, so it is captured once;
            // BeginTransaction, the deletes and Commit must act on the same session.
            var seesion = Session;
            try
            {
                seesion.BeginTransaction();
                // Tables deleted with a null condition lose every row for all users; only the
                // later ones are limited to rows whose sszgusername matches the login user.
                seesion.DeleteByWhere<Sp_customProperty>(null, null);
                seesion.DeleteByWhere<Sp_customPropertyValue>(null, null);
                seesion.DeleteByWhere<Sp_sellProperty>(null, null);
                seesion.DeleteByWhere<Sp_property>(null, null);
                seesion.DeleteByWhere<Sp_sysSort>(null, null);
                seesion.DeleteByWhere<Sp_shopSort>(null, null);
                seesion.DeleteByWhere<Sp_pictures>(null, null);
                seesion.DeleteByWhere<Sp_itemContent>(null, null);
                seesion.DeleteByWhere<Sp_item>("sszgusername={0}", CurrentLoginUser.UserName);
                seesion.DeleteByWhere<Sp_waitDownloadItem>("sszgusername={0}", CurrentLoginUser.UserName);
                seesion.DeleteByWhere<Sp_uploadTaskDetail>("sszgusername={0}", CurrentLoginUser.UserName);
                seesion.DeleteByWhere<Sp_transferRecord>("sszgusername={0}", CurrentLoginUser.UserName);
                seesion.DeleteByWhere<Sp_itemList>("sszgusername={0}", CurrentLoginUser.UserName);
                seesion.DeleteByWhere<OperationData>("sszgusername={0}", CurrentLoginUser.UserName);
                seesion.DeleteByWhere<Sp_foodSecurity>(null, null);
                seesion.DeleteByWhere<VideoDetails>(null, null);
                seesion.Commit();
            }
            catch (Exception ex)
            {
                seesion.Rollback();
                throw ex;
            }
        }

        /// <summary>
        /// 清除用户相关的数据
        /// </summary>
        public void ClearUserOpeData()
        {
            var seesion = Session;
            try
            {
                // Runs without a transaction and only touches the login user's rows.
                seesion.DeleteByWhere<Sp_itemList>("sszgusername={0}", CurrentLoginUser.UserName);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

    }
}
