/*
 * Manages sender records, stored as Dy_receiver rows, through the Session inherited from BaseDao.
 * Each method reads this.Session afresh, so each call works on its own new session. Only the
 * default switch groups several writes in a transaction: it clears the flag on every row before
 * saving the chosen one.
 */
using System;
using System.Collections.Generic;
using Renrafen.DataUtil;
using Renrafen.CommonUtil;
using Renrafen.Tool.Print.DbEntity;
using Renrafen.Tool.Print.IDao;

namespace Renrafen.Tool.Print.Dao
{
    public partial class DataOperateDao : BaseDao, IDataOperateDao
    {
        #region 发件人管理

        /// <summary>
        /// 根据Id删除发件人信息
        /// </summary>
        public void DeleteDySenderById(int id)
        {
            Session session = this.Session;
            session.DeleteByWhere<Dy_receiver>("id={0}", id);
        }

        /// <summary>
        /// 删除所有发件人信息
        /// </summary>
        public void DeleteAllDySender()
        {
            Session session = this.Session;
            session.DeleteByWhere<Dy_receiver>();
        }

        /// <summary>
        /// 根据Id获取发件人信息
        /// </summary>
        public Dy_receiver GetDySenderById(int id)
        {
            Session session = this.Session;
            Dy_receiver dySender = null;
            if (session != null)
                dySender = session.GetFristEntityByWhere<Dy_receiver>("id={0}", id);
            return dySender;
        }

        /// <summary>
        /// 获取发件人集合
        /// </summary>
        public IList<Dy_receiver> GetDyReceiverList()
        {
            Session session = this.Session;
            return session.GetEntityListByWhere<Dy_receiver>();
        }

        /// <summary>
        /// 新增发件人
        /// </summary>
        public void InsertDySender(Dy_receiver dySender)
        {
            Session session = this.Session;
            session.Insert<Dy_receiver>(dySender);
        }

        /// <summary>
        /// 修改发件人
        /// </summary>
        public void UpdateDySender(Dy_receiver dySender)
        {
            Session session = this.Session;
            session.UpdateByKey<Dy_receiver>(dySender);
        }

        /// <summary>
        /// 修改默认发件人
        /// </summary>
        public void UpdateDySenderIsDefalut(Dy_receiver dySender)
        {
            Session session = this.Session;
            // Nothing happens when the passed record is not marked default, so this method never
            // clears a default on its own.
            if (dySender.Isdefalut)
            {
                try
                {
                    session.BeginTransaction();

                    //查询所有发件人
                    IList<Dy_receiver> dyReceiverList = this.GetDyReceiverList();

                    foreach (var item in dyReceiverList)
                    {
                        // Every row is cleared first, including the one being made default, so
                        // afterwards at most the passed record is flagged.
                        item.Isdefalut =false;
                        session.UpdateByKey<Dy_receiver>(item);
                    }

                    // This save comes last so its true flag overwrites the false just written for
                    // the same key.
                    session.UpdateByKey<Dy_receiver>(dySender);


                    session.Commit();
                }
                catch (System.Exception ex)
                {
                    // Failures are rolled back and logged, not rethrown, so the caller gets no
                    // signal that the switch failed.
                    session.Rollback();
                    Log.WriteLog(ex);
                }
            }
        }

        #endregion
    }
}
