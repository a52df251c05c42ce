/*
 * Keeps the current user's last operation step in OperationData, selected through the
 * renrafenUserName column. AddStep replaces the user's rows with one new row, ClearAllStep removes
 * them and GetLastStep reads back the newest.
 */
using System;

using Renrafen.Tool.ComModule.CommOperate.IDao;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;


namespace Renrafen.Tool.ComModule.CommOperate.Dao
{
    /// <summary>
    /// 接口数据DAO的实现
    /// </summary>
    public class OperateDao : BaseDao, IOperateDao 
    {
        public OperationData GetLastStep()
        {
            Session session = Session;
           // Orders by ModifyTime descending and takes the first row, so the most recently stamped
           // step is returned if several exist.
           return session.GetFristEntityByWhere<OperationData>("renrafenUserName={0}  order by ModifyTime desc", new object[] { CurrentLoginUser.UserName });
        }

        public void AddStep(OperationData oparate)
        {
            Session session = Session;
            if (oparate != null)
            {
                try
                {
                    // Delete and insert share one transaction; on failure the exception is logged,
                    // the rollback keeps the old rows and the exception is rethrown. A null step
                    // does nothing.
                    session.BeginTransaction();
                    session.DeleteByWhere<OperationData>("renrafenUserName={0}", new object[] { CurrentLoginUser.UserName });
                    oparate.ModifyTime = DateTime.Now;
                    session.Insert<OperationData>(oparate);
                    session.Commit();
                }
                catch (Exception ex)
                {
                    Log.WriteLog(ex); 
                    session.Rollback();
                    throw ex;
                }
            }
        }

        public void ClearAllStep()
        {
            Session session = Session;
            try
            {
                session.BeginTransaction();
                session.DeleteByWhere<OperationData>("renrafenUserName={0}", new object[] { CurrentLoginUser.UserName });
                session.Commit();         
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
                session.Rollback();
                throw ex;
            }
        }
    }
}
