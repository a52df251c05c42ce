/*
 * Data access for the local snatch item table. It reads the first local item, runs two stored
 * statements in turn, deletes a local item by key, and records a download result on a snatch item.
 */
using System;

using Renrafen.DataUtil;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;

using App.Dao.Base;
using App.Contracts.LocalItems;
using Renrafen.ToolBox.Business.DataRef.CloudSnatch.Snatch;

namespace App.Dao.LocalItems
{
    using Session = Renrafen.DataUtil.Session;

    class LocalItemDao : DataAccessBase, ISnatchItemDao, IDaoBase
    {
        /// <summary>
        /// 获得本地同步任务信息
        /// </summary>
        public Snatch_localitem GetItem()
        {
            string sql = Resources2.StringTable.GetText2(314);
            return this.CreateSession().GetFristEntityByWhere<Snatch_localitem>(sql, null, true);
        }

        /// <summary>
        /// 删除无效任务
        /// </summary>
        public void DeleteTaskNoUse()
        {
            string sql = Resources2.StringTable.GetText2(324);
            Session session = this.CreateSession();
            session.ExecuteNonQuery(sql);
            // The second statement runs on the same session after the first one completes.
            sql = Resources2.StringTable.GetText2(426);
            session.ExecuteNonQuery(sql);
        }

        /// <summary>
        /// 删除本地任务项
        /// </summary>
        public void DeleteLocalItemById(int id)
        {
            // Ids of zero or below are ignored without touching the database.
            if (id <= 0) return;
            this.CreateSession().DeleteByKey<Snatch_localitem>(id);
        }

        /// <summary>
        /// 更新记录信息
        /// </summary>
        public void UpdateMyItem(int id, string result)
        {
            Snatch_item item = new Snatch_item();
            item.Id = id;
            item.Modifytime = DateTime.Now;
            item.Hasoperate = (int)ItemOperateState.等待检测;
            item.Resultcontent = result;
            // Snatchstate 1 and the ItemOperateState.等待检测 value are written together with the
            // result, and the update is keyed by id.
            item.Snatchstate = 1;
            // Downloadnum works as a 0/1 flag here: it is 1 when the result has text and 0 for
            // null or empty.
            if (string.IsNullOrEmpty(result))
            {
                item.Downloadnum = 0;
            }
            else
            {
                item.Downloadnum = 1;
            }
            item.Downloadtime = DateTime.Now;
            this.CreateSession().UpdateByKey<Snatch_item>(item, id);
        }
    }
}
