/*
 * Reads and writes the gather-source configuration rows through the Session from the base class.
 * GetGatherSourceCount counts them, and InsertGatherSourceSet adds a batch inside one transaction
 * that is rolled back on failure. GetSpGatherSourceSet lists the rows in ascending sysIndex order,
 * and UpdateUserSpGatherSourceSet writes each row back by its primary key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.Tool.BookGather.IDao;
using Renrafen.Tool.BookGather.DbEntity;
using Renrafen.DataUtil;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.BookGather.Dao
{
    public class GatheSourceSetDao:CommonBaseDao,IGatheSourceSetDao
    {
        /// <summary>
        /// 获取采集源配置数量
        /// </summary>
        /// <returns></returns>
        public int GetGatherSourceCount()
        {
            Session session = Session;
            // With no condition and no arguments, every source row is counted.
            return session.GetCount<Sp_gatherSourceSet>(null,null);
        }

        /// <summary>
        /// 批量添加用户采集源
        /// </summary>
        /// <param name="spGatherSourceSetList"></param>
        public void InsertGatherSourceSet(IList<Sp_gatherSourceSet> spGatherSourceSetList)
        {
            Session session = Session;
            if (spGatherSourceSetList.Count < 0)
            {
                return;
            }
            try
            {
                // Every insert in the loop shares this transaction, so if one fails the rollback
                // removes the earlier ones as well.
                session.BeginTransaction();

                foreach (Sp_gatherSourceSet item in spGatherSourceSetList)
                {
                    Session.Insert(item);
                }

                session.Commit();
            }
            catch (Exception ex)
            {
                session.Rollback();
                // Errors are logged and rethrown after rollback.
                Log.WriteLog(ex);
                throw;
            }
        }

        /// <summary>
        /// 获取采集源
        /// </summary>
        /// <returns></returns>
        public IList<Sp_gatherSourceSet> GetSpGatherSourceSet()
        {
            Session session = Session;
            // Sorted ascending by sysIndex; a null or empty result is replaced with a new empty
            // list, so callers never get null.
            IList<Sp_gatherSourceSet> spGatherSourceList = session.GetEntityListByWhere<Sp_gatherSourceSet>(" 1=1 order by sysIndex ASC", null);
            if (spGatherSourceList == null || spGatherSourceList.Count == 0)
            {
                return new List<Sp_gatherSourceSet>();
            }
            return spGatherSourceList;
        }

        /// <summary>
        /// 批量更新用户采集源设置
        /// </summary>
        /// <param name="spGatherSourceSetList"></param>
        public void UpdateUserSpGatherSourceSet(IList<Sp_gatherSourceSet> spGatherSourceSetList)
        {
            Session session = Session;
            if (spGatherSourceSetList.Count < 0)
            {
                return;
            }
            try
            {
                foreach (Sp_gatherSourceSet item in spGatherSourceSetList)
                {
                    // Each row is matched by its primary key, so every item must carry the Id it
                    // was loaded with.
                    Session.UpdateByKey(item);
                }
            }
            catch (Exception ex)
            {
                session.Rollback();
                throw ex;
            }
        }
    }
}
