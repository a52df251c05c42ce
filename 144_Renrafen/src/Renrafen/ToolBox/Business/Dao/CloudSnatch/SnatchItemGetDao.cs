/*
 * Finds snatch items the client still has to process and copies them into snatch_localitem, the
 * local queue that SnatchItemExcDao reads and deletes from. GetMyItem picks the user's oldest
 * pending item. InsertToLocalItemOfMyItem copies that item into the queue as a client snatch.
 * InsertToLocalItemOfOtherItem queues an item received from the cloud instead. Both insert paths
 * start the new row with Snatchstate 0 and ItemOperateState.等待检测. HasLocalItem reports whether the
 * queue holds anything.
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
    class SnatchItemGetDao : Renrafen.ToolBox.Dao.BaseDao, ISnatchItemGetDao, global::App.Contracts.SnatchItems.ILocalSnatchItemDao {
        /// <summary>
        /// 判断本地是否存有item info
        /// </summary>
        /// <returns></returns>
        public bool HasLocalItem() {
            // The count covers the whole table with no filter, so any queued row, whatever its
            // user or task, gives true.
            string sql = "select count(id) from snatch_localItem with(nolock)";
            int num = Session.ExecuteScalarToInt(sql);
            if (num > 0) {
                return true;
            }
            else {
                return false;
            }
        }

        /// <summary>
        /// 获取自己的item
        /// </summary>
        public DbEntity.Snatch_item GetMyItem(string userName) {
            // Only items with fromType 0 and snatchState 0 qualify. Ordering by id ascending makes
            // the result the oldest such item for the user.
            string where = "fromType=0 and snatchState=0 and userName={0} order by id asc";
            return Session.GetFristEntityByWhere<DbEntity.Snatch_item>(where, new object[] { userName }, true);
        }
        /// <summary>
        /// 将自己的item最新状态数据插入到本地的item列表
        /// </summary>
        /// <param name="item"></param>
        public void InsertToLocalItemOfMyItem(DbEntity.Snatch_item item) {
            // A null item, such as when GetMyItem found nothing, inserts no row.
            if (item == null) {
                return;
            }
            DbEntity.Snatch_localitem localItem = new DbEntity.Snatch_localitem();
            localItem.Createtime = DateTime.Now;
            // The queued row is tagged Tool_snatchItemFromType.客户端采集 whatever the source item's
            // own Fromtype was.
            localItem.Fromtype = (int)Tool_snatchItemFromType.客户端采集;
            localItem.Hasoperate = (int)ItemOperateState.等待检测;
            localItem.Itemonlinekey = item.Itemonlinekey;
            localItem.Modifytime = DateTime.Now;
            // SnatchItemId and SnatchTaskId keep the source snatch_item id and task id, which link
            // the queued row back to its item.
            localItem.SnatchItemId = item.Id;
            localItem.Snatchstate = 0;
            localItem.SnatchTaskId = item.Taskid;
            localItem.Sysid = item.Sysid;
            localItem.Username = item.Username;
            localItem.SnatchType = item.SnatchType;
            localItem.ShopNick = item.ShopNick;
            localItem.IsTmall = item.IsTmall;
            localItem.TotalPage = item.TotalPage;
            localItem.InitialStatus = item.InitialStatus;
            localItem.ShopId = item.ShopId;
            
            Session.Insert<DbEntity.Snatch_localitem>(localItem);
        }

        /// <summary>
        /// 将云端下载的item插入到本地的item列表
        /// </summary>
        /// <param name="itemOnlineKey"></param>
        public void InsertToLocalItemOfOtherItem(int sysId,string itemOnlineKey,
            int netTaskId,int netItemId, int snatchType, string shopNick, int isTmall, int initialStatus, int totalPage,string shopId) {
            // The call is dropped silently if any id is zero or negative or the key is null or
            // empty, so incomplete cloud data never reaches the queue.
            if (sysId<=0 || string.IsNullOrEmpty(itemOnlineKey) ||netTaskId<=0||netItemId<=0) {
                return;
            }           
            DbEntity.Snatch_localitem localItem = new DbEntity.Snatch_localitem();
            localItem.Createtime = DateTime.Now;
            localItem.Fromtype = (int)Tool_snatchItemFromType.云端下载;
            localItem.Hasoperate = (int)ItemOperateState.等待检测;
            localItem.Itemonlinekey = itemOnlineKey;
            localItem.Modifytime = DateTime.Now;
            // Here the ids come from the cloud (netItemId, netTaskId), not from a local
            // snatch_item row.
            localItem.SnatchItemId = netItemId;
            localItem.Snatchstate = 0;
            localItem.SnatchTaskId = netTaskId;
            localItem.Sysid = sysId;
            // The fixed user name "other" sets these rows apart from the user's own items, which
            // carry the real Username.
            localItem.Username = "other";
            localItem.SnatchType = snatchType;
            localItem.ShopNick = shopNick;
            localItem.IsTmall = isTmall;
            localItem.InitialStatus = initialStatus;
            localItem.TotalPage = totalPage;
            localItem.ShopId = shopId;
            
            Session.Insert<DbEntity.Snatch_localitem>(localItem);            
        }
    }
}
