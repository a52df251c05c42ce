using System;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.IDao;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.ComModule.CommOperate.Dao
{
    /// <summary>
    /// Clears the custom property rows of the current user's items in one transaction; on failure it logs, rolls
    /// back and rethrows. The table has no user column, so rows are found through sp_item.
    /// </summary>
    public class SpCustomPropertyDao : BaseDao, ISpCustomPropertyDao
    {
        /// <summary>
        /// 清空 当前用户商品的自定义属性
        /// </summary>
        public void ClearAll()
        {
            Session session = Session;
            try
            {
                session.BeginTransaction();
                session.DeleteByWhere<Sp_customProperty>("itemId in (select id from sp_item where renrafenUserName={0})", CurrentLoginUser.UserName);
                session.Commit();
            }
            catch (Exception ex)
            {
                Renrafen.CommonUtil.Log.WriteLog(ex);
                session.Rollback();
                throw ex;
            }
        }
    }
}
