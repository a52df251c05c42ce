/*
 * Reads and updates the rows a client keeps after a cloud snatch task has been fetched:
 * snatch_localitem rows and the result fields of snatch_item rows. Every query goes through the
 * Session inherited from BaseDao, and that property builds a new Session on each read.
 * UpdateMyItem writes the outcome of one item. After that write, the item is counted by
 * SnatchTaskRefreshDao.GetItemCount as finished, and also as failed when the result was empty.
 */
using System;
using System.Linq;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Business.DataRef.CloudSnatch.Snatch;
using Renrafen.ToolBox.Engine;
using Renrafen.ToolBox.Business.IService;
using Renrafen.ApiClient.Response.Snatch;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Business.IDao.CloudSnatch;

namespace Renrafen.ToolBox.Business.Dao.CloudSnatch {
    /// <summary>
    /// CloudTask在计算器上下载后保存下来的信息、结果
    /// </summary>
    class SnatchItemExcDao : Renrafen.ToolBox.Dao.BaseDao, ISnatchItemExcDao, global::App.Contracts.LocalItems.ISnatchItemDao {

        /// <summary>
        /// 获取一个Item,只获取models数据
        /// </summary>
        public DbEntity.Snatch_localitem GetItem() {
            // The "1=1" filter matches every row, so this returns whichever snatch_localitem row
            // the session yields first.
            return Session.GetFristEntityByWhere<DbEntity.Snatch_localitem>("1=1", null, true);
        }
        
        /// <summary>
        /// 先只删除采集任务
        /// </summary>
        public void DeleteTaskNoUse() {
            //先只删除采集任务
            string sql="delete from snatch_task where toolcode='SHOPCOPY'";
            // One Session instance is kept so both deletes run through the same object instead of
            // two fresh ones from the property.
            Renrafen.DataUtil.Session sess=Session;
            sess.ExecuteNonQuery(sql);
            // The order matters. This runs after the task delete, so it removes every snatch_item
            // whose task row no longer exists, including the items of the SHOPCOPY tasks just
            // removed.
            sql = "delete from snatch_item where taskid not in(select id from snatch_task)";
            sess.ExecuteNonQuery(sql);
        }

        /// <summary>
        /// 删除一个下载后的item和数据库列表
        /// </summary>
        public void DeleteLocalItemById(int localItemId) {
            // Zero and negative ids are ignored silently, so no delete is issued for them.
            if (localItemId <= 0) {
                return;
            }
            Session.DeleteByKey<DbEntity.Snatch_localitem>(localItemId);            
        }

        /// <summary>
        /// 更新自己的item
        /// </summary>
        /// <param name="itemId"></param>
        /// <param name="snatchResult"></param>
        public void UpdateMyItem(int itemId, string snatchResult) {
            DbEntity.Snatch_item mod = new DbEntity.Snatch_item();
            mod.Id = itemId;
            mod.Modifytime = DateTime.Now;
            // The item is also set back to ItemOperateState.等待检测, so it is checked again after the
            // result is stored.
            mod.Hasoperate = (int)ItemOperateState.等待检测;
            mod.Resultcontent = snatchResult;
            // Snatchstate 1 marks the item as handled. GetItemCount counts such rows as finished.
            mod.Snatchstate = 1;
            // A null or empty result records Downloadnum 0. That keeps the item in
            // GetItemListNoSuc's list and counts it as failed in GetItemCount.
            if (string.IsNullOrEmpty(snatchResult)) {
                mod.Downloadnum = 0;
            }
            else {
                mod.Downloadnum = 1;
            }
            mod.Downloadtime = DateTime.Now;
            Session.UpdateByKey<DbEntity.Snatch_item>(mod,itemId);            
        }
    }
}
