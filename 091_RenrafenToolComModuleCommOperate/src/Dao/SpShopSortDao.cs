/*
 * Clears the logged-in user's Sp_shopSort rows with one delete, filtered by renrafenUserName,
 * inside a transaction on a single Session.
 */
using System;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.IDao;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.ComModule.CommOperate.Dao
{
    public class SpShopSortDao : BaseDao, ISpShopSortDao
    {
        /// <summary>
        /// 清空 店铺分类表 中的 的一切
        /// </summary>
        /// <returns></returns>
        public void ClearAll()
        {
            Session session = Session;
            try
            {
                session.BeginTransaction();
                session.DeleteByWhere<Sp_shopSort>("renrafenUserName={0}", CurrentLoginUser.UserName);
                session.Commit();
            }
            catch (Exception ex)
            {
                // On failure the error is logged, the transaction is rolled back and the exception
                // is rethrown, so nothing partial is committed.
                Renrafen.CommonUtil.Log.WriteLog(ex);
                session.Rollback();
                throw ex;
            }
        }
    }
}
