/*
 * Writes snatch items into the local item table and checks whether any local items exist. An item
 * enters the local table in one of two ways: copied from a Snatch_item record tagged
 * Tool_snatchItemFromType.客户端采集, or built from separate values supplied by the caller and tagged
 * Tool_snatchItemFromType.云端下载. Both paths build a new Snatch_localitem with Snatchstate 0, the
 * ItemOperateState.等待检测 state and current timestamps. Each then inserts it through a fresh
 * session.
 */
using System;

using Renrafen.DataUtil;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;

using App.Dao.Base;
using App.Contracts.SnatchItems;
using Renrafen.ToolBox.Business.DataRef.CloudSnatch.Snatch;

namespace App.Dao.SnatchItems
{
    class SnatchItemDao : DataAccessBase, ILocalSnatchItemDao, IDaoBase
    {
        /// <summary>
        /// 是否有本地任务项
        /// </summary>
        public bool HasLocalItem()
        {
            string sql = Resources2.StringTable.GetText2(572);
            int count = this.CreateSession().ExecuteScalarToInt(sql);
            // Any positive count from the scalar query means true, and zero means false.
            if (count > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 根据任务项id 获得任务
        /// </summary>
        public Snatch_item GetMyItem(string id)
        {
            string sql = Resources2.StringTable.GetText2(678);
            // The id is passed as a string parameter, and only the first matching row is returned.
            Snatch_item item = this.CreateSession().GetFristEntityByWhere<Snatch_item>(sql, new object[] { id }, true);
            return item;
        }

        /// <summary>
        /// 存入本地表-我的数据来源
        /// </summary>
        public void InsertToLocalItemOfMyItem(Snatch_item item)
        {
            // A null item is ignored rather than inserted as an empty row.
            if (item == null)
            {
                return;
            }

            Snatch_localitem local = new Snatch_localitem();
            local.Createtime = DateTime.Now;
            local.Fromtype = (int)Tool_snatchItemFromType.客户端采集;
            local.Hasoperate = (int)ItemOperateState.等待检测;
            local.Itemonlinekey = item.Itemonlinekey;
            local.Modifytime = DateTime.Now;
            // SnatchItemId and SnatchTaskId link the local row back to the source item and its
            // task.
            local.SnatchItemId = item.Id;
            local.Snatchstate = 0;
            local.SnatchTaskId = item.Taskid;
            local.Sysid = item.Sysid;
            local.Username = item.Username;
            local.SnatchType = item.SnatchType;
            local.ShopNick = item.ShopNick;
            local.IsTmall = item.IsTmall;
            local.TotalPage = item.TotalPage;
            local.InitialStatus = item.InitialStatus;
            local.ShopId = item.ShopId;

            this.CreateSession().Insert<Snatch_localitem>(local);
        }

        /// <summary>
        /// 存入本地表-其他数据来源
        /// </summary>
        public void InsertToLocalItemOfOtherItem(int sysid, string onlinekey, int taskid, int itemid, int snatchType, string shopNick,
            int isTmall, int initialStatus, int totalPage, string shopId)
        {
            // Each of sysid, taskid and itemid must be positive, and onlinekey must be non-empty.
            // Otherwise nothing is inserted and no error is raised.
            if (sysid <= 0 || string.IsNullOrEmpty(onlinekey) || taskid <= 0 || itemid <= 0)
            {
                return;
            }

            Snatch_localitem local = new Snatch_localitem();
            local.Createtime = DateTime.Now;
            local.Fromtype = (int)Tool_snatchItemFromType.云端下载;
            local.Hasoperate = (int)ItemOperateState.等待检测;
            local.Itemonlinekey = onlinekey;
            local.Modifytime = DateTime.Now;
            local.SnatchItemId = itemid;
            local.Snatchstate = 0;
            local.SnatchTaskId = taskid;
            local.Sysid = sysid;
            // The user name here comes from the string table, not from the caller. The other
            // insert method copies item.Username instead.
            local.Username = Resources2.StringTable.GetText2(804);
            local.SnatchType = snatchType;
            local.ShopNick = shopNick;
            local.IsTmall = isTmall;
            local.InitialStatus = initialStatus;
            local.TotalPage = totalPage;
            local.ShopId = shopId;

            this.CreateSession().Insert<Snatch_localitem>(local);
        }

    }
}
