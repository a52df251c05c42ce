/*
 * Reads and writes the records behind an upload workflow through the inherited Session. It lists
 * items produced by earlier conversions, stores and updates upload task rows, and fetches an
 * item's category, properties, pictures and sale properties by item id. Each method that touches
 * the database first takes this.Session and does nothing when it is null, so readers return null
 * or an empty list and writers skip the write. Task queries are scoped to the current login user's
 * name and sysId 20. GetSpItemList relies on GetTargetItemId to turn transfer records into the
 * comma-separated id list for its IN clause.
 */
using System.Collections.Generic;
using Renrafen.DataUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox;
using Renrafen.Tool.UploadMoGuJie.DbEntity;
using Renrafen.Tool.UploadMoGuJie.IDao;
using Renrafen.ToolBox.Common;


namespace Renrafen.Tool.UploadMoGuJie.Dao
{
    /// <summary>
    /// Implements IMGJUploadResultDao on top of BaseDao, whose Session property supplies the
    /// database access used by the query and write methods here.
    /// </summary>
    public class MGJUploadResultDao : BaseDao, IMGJUploadResultDao
    {
        #region IMGJUploadResultDao 成员

        //获取转换上架的商品列表
        public IList<Sp_item> GetSpItemList()
        {
            // Starts as an empty list, so the caller gets an empty list rather than null when
            // there is no session or no transfer records.
            IList<Sp_item> itemList = new List<Sp_item>();
            Session session = this.Session;
            if (session != null)
            {
                // The condition 0 = 0 is true for every row, so this loads all transfer records,
                // ordered by Integrity; that order only affects the order of ids in the IN list,
                // since the item query has no order by.
                IList<Sp_transferRecord> transList = session.GetEntityListByWhere<Sp_transferRecord>("0 = {0} order by Integrity", new object[]{0});
                // Example: records with target ids 12 and 37 give "12,37"; a null or empty list
                // gives an empty string and the item query below is skipped.
                string itemIds = GetTargetItemId(transList);
                if (!string.IsNullOrEmpty(itemIds))
                {
                    // Matches items whose id is any of the target ids; a repeated id still yields
                    // the item once, and a target id with no item row is simply absent from the
                    // result.
                    itemList = session.GetEntityListByWhere<Sp_item>(" id in(" + itemIds + ")", null);
                }
            }
            return itemList;
        }



        //插入一批上传任务
        public void InsertUploadTaskDetail(IList<UploadTaskDetail> uploadTaskDetailList)
        {
            Session session = this.Session;
            if (session != null)
            {
                // The whole list goes to the session in one call; nothing is inserted when there
                // is no session.
                session.InsertList<UploadTaskDetail>(uploadTaskDetailList);
            }
        }

        //查询未完成的上传任务列表
        public IList<UploadTaskDetail> GetUploadTaskDetailList()
        {
            IList<UploadTaskDetail> uploadTaskDetailList = null;
            Session session = this.Session;
            if (session != null)
            {
                // Filters only on the current user's name and sysId 20; no upload state is tested
                // here, unlike GetMoveTaskDetailList.
                uploadTaskDetailList = session.GetEntityListByWhere<UploadTaskDetail>("renrafenUserName={0} and sysId={1} ", new object[] { CurrentLoginUser.UserName, 20 });
            }
            return uploadTaskDetailList;
        }

        //查询已勾选未完成的上传任务列表
        public IList<UploadTaskDetail> GetUploadTaskDetailList(List<int> itemIdList)
        {
            // Returned empty rather than null when there is no session.
            IList<UploadTaskDetail> resultList = new List<UploadTaskDetail>();
            Session session = this.Session;
            if (session != null)
            {
                UploadTaskDetail task = null;
                // One query per selected id; ids with no matching task are skipped, so the result
                // can be shorter than itemIdList and follows its order.
                foreach (int i in itemIdList)
                {
                    task = new UploadTaskDetail();
                    // Each value is compared with the task row's own id column, together with the
                    // user name and sysId 20.
                    task = session.GetFristEntityByWhere<UploadTaskDetail>("renrafenUserName={0} and sysId={1}  and id={2}", new object[] { CurrentLoginUser.UserName, 20, i });
                    if (task != null)
                    {
                        resultList.Add(task);
                    }
                }
            }
            return resultList;
        }

        //根据商品Id,获取商品
        public Sp_item GetSpItemById(int itemId)
        {
            Sp_item item = null;
            Session session = this.Session;
            if (session != null)
            {
                // Returns the first row with that id, or null when there is no session.
                item = session.GetFristEntityByWhere<Sp_item>("id={0}", new object[] { itemId });
            }
            return item;
        }

        //根据商品Id，获取商品分类
        public Sp_sysSort GetSpSysSortById(int itemId)
        {
            Sp_sysSort sysSort = null;
            Session session = this.Session;
            if (session != null)
            {
                // Looks the category up by its itemId column, not its own id, and takes the first
                // match if an item has several.
                sysSort = session.GetFristEntityByWhere<Sp_sysSort>("itemId={0}", new object[] { itemId });
            }
            return sysSort;
        }

        //根据ID获取商品属性列表
        public IList<Sp_property> GetSpPropertyList(int itemId)
        {
            IList<Sp_property> sysProList = null;
            Session session = this.Session;
            if (session != null)
            {
                sysProList = session.GetEntityListByWhere<Sp_property>("itemId={0}", new object[] { itemId });
            }
            return sysProList;
        }

        //根据ID获取商品图片列表
        public IList<Sp_pictures> GetSpPictruesList(int itemId)
        {
            IList<Sp_pictures> sysPicList = null;
            Session session = this.Session;
            if (session != null)
            {
                // Ordered by picIndex so pictures come back in index order; the property and sale
                // property readers here return database order.
                sysPicList = session.GetEntityListByWhere<Sp_pictures>("itemId={0} order by picIndex", new object[] { itemId });
            }
            return sysPicList;
        }

        //根据ID获取销售属性列表
        public IList<Sp_sellProperty> GetSpSellProList(int itemId)
        {
            IList<Sp_sellProperty> sysSellProList = null;
            Session session = this.Session;
            if (session != null)
            {
                sysSellProList = session.GetEntityListByWhere<Sp_sellProperty>("itemId={0}", new object[] { itemId });
            }
            return sysSellProList;
        }

        //更新上传任务
        public void UpdateUploadTaskDetail(UploadTaskDetail uploadTaskDetail)
        {
            Session session = this.Session;
            if (session != null)
            {
                // Updates by primary key, so uploadTaskDetail must carry the id of an existing
                // row.
                session.UpdateByKey<UploadTaskDetail>(uploadTaskDetail);
            }
        }

        //查询想要的上传任务列表
        public IList<Sp_uploadTaskDetail> GetAllUploadTaskDetailList(string serchName, int state)
        {
            IList<Sp_uploadTaskDetail> uploadTaskDetailList = null;
            Session session = this.Session;
            if (session != null)
            {
                // State 3 works as "any state" by dropping the uploadstate condition. Example:
                // state 0 with serchName "bag" matches uploadentityname like %bag% and uploadstate
                // 0; state 3 matches %bag% in any state. An empty serchName gives %% and matches
                // every non-null name.
                if (state != 3)
                {
                    uploadTaskDetailList = session.GetEntityListByWhere<Sp_uploadTaskDetail>(@"renrafenUserName={0} and sysId={1}  and uploadstate={2} 
                and uploadentityname like {3}", new object[] { CurrentLoginUser.UserName, 20, state, "%" + serchName + "%" });
                }
                else
                {
                    uploadTaskDetailList = session.GetEntityListByWhere<Sp_uploadTaskDetail>("renrafenUserName={0} and sysId={1} and uploadentityname like {2}", new object[] { CurrentLoginUser.UserName, 20, "%" + serchName + "%" });
                }
            }
            return uploadTaskDetailList;
        }

        //查询所有的上传任务列表
        public IList<Sp_uploadTaskDetail> GetAllUploadTaskDetailList()
        {
            IList<Sp_uploadTaskDetail> uploadTaskDetailList = null;
            Session session = this.Session;
            if (session != null)
            {
                // Same user and sysId filter as GetUploadTaskDetailList, but reads the
                // Sp_uploadTaskDetail entity.
                uploadTaskDetailList = session.GetEntityListByWhere<Sp_uploadTaskDetail>("renrafenUserName={0} and sysId={1} ", new object[] { CurrentLoginUser.UserName, 20 });
            }
            return uploadTaskDetailList;
        }

        //查询未完成的上传任务列表中所有状态！=1的
        public IList<UploadTaskDetail> GetMoveTaskDetailList()
        {
            IList<UploadTaskDetail> uploadTaskDetailList = null;
            Session session = this.Session;
            if (session != null)
            {
                // Keeps every task of this user and sysId whose uploadState is anything other than
                // 1.
                uploadTaskDetailList = session.GetEntityListByWhere<UploadTaskDetail>("renrafenUserName={0} and sysId={1} and uploadState!={2}", new object[] { CurrentLoginUser.UserName, 20, 1 });
            }
            return uploadTaskDetailList;
        }

        //查询已勾选未完成的上传任务列表中所有状态！=1的
        public IList<UploadTaskDetail> GetMoveTaskDetailList(List<int> itemIdList)
        {
            IList<UploadTaskDetail> resultList = new List<UploadTaskDetail>();
            Session session = this.Session;
            if (session != null)
            {
                UploadTaskDetail task = null;
                foreach (int i in itemIdList)
                {
                    task = new UploadTaskDetail();
                    // Like the selected-task overload above, but also drops any task whose
                    // uploadState is 1.
                    task = session.GetFristEntityByWhere<UploadTaskDetail>("renrafenUserName={0} and sysId={1} and uploadState!={2} and id={3}", new object[] { CurrentLoginUser.UserName, 20, 1, i });
                    if (task != null)
                    {
                        resultList.Add(task);
                    }
                }
            }
            return resultList;
        }

        //根据itemList，拆分ID列表
        public string GetTargetItemId(IList<Sp_transferRecord> list)
        {
            string result = string.Empty;
            if (list != null && list.Count > 0)
            {
                // Joins Targetitemid values with commas in list order; the IsNullOrEmpty test
                // decides whether a comma goes before the next id. Example: ids 5 and 9 give
                // "5,9".
                for (int i = 0; i < list.Count; i++)
                {
                    if (string.IsNullOrEmpty(result))
                    {
                        result = list[i].Targetitemid.ToString();
                    }
                    else
                    {
                        result = result + "," + list[i].Targetitemid.ToString();
                    }
                }
            }
            return result;
        }

        //查询数据文件表
        public Sp_transferRecord GetTransferRecord(int targetItemId)
        {
            Sp_transferRecord transRecord = null;
            Session session = this.Session;
            if (session != null)
            {
                // Finds the transfer record that produced the given target item, taking the first
                // match if several exist.
                transRecord = session.GetFristEntityByWhere<Sp_transferRecord>("targetItemId={0}", new object[] { targetItemId });
            }
            return transRecord;
        }

        //根据ID获取商品图片列表
        public IList<Sp_pictures> GetSpPictruesListByMain(int itemId)
        {
            IList<Sp_pictures> sysPicList = null;
            Session session = this.Session;
            if (session != null)
            {
                // Like GetSpPictruesList, but keeps only rows whose keys column is 'main'.
                sysPicList = session.GetEntityListByWhere<Sp_pictures>("itemId={0} and keys='main' order by picIndex", new object[] { itemId });
            }
            return sysPicList;
        }
        #endregion
    }
}
