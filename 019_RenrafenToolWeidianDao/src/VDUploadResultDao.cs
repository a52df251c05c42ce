/*
 * Supplies the upload step with its data for the current login user and sysId 18. It builds the
 * list of transferred items from sp_transferRecord and inserts, reads and updates UploadTaskDetail
 * rows. It also loads each part of one item an upload uses: the item, its pictures in picIndex
 * order, sell properties, properties, sort and content. Read methods return null when Session is
 * null, except the list builders, which return an empty list. GetSpItemList and GetTargetItemId
 * work as a pair: the second joins the transfer records' target ids into the string the first
 * places in an id in(...) query.
 */
using System;
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.Weidian.DbEntity;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.Weidian.ViewEntity;
namespace Renrafen.Tool.Weidian.Dao
{
    public class VDUploadResultDao : BaseDao, Renrafen.Tool.Weidian.IDao.IVDUploadResultDao
    {
        #region 得到本地上传过的商品列表

        /// <summary>
        /// 得到本地上传过的商品列表 从sp_transferRecord得到targetid之后从sp_item得到详细信息
        /// </summary>
        /// <returns></returns>
        public IList<Sp_item> GetSpItemList()
        {
            IList<Sp_item> spitemList = new List<Sp_item>();
            if (Session != null)
            {
                // All transfer records are read through the always-true 0 = 0 condition. An empty
                // id string skips the item query and returns the empty list.
                IList<Sp_transferRecord> list = Session.GetEntityListByWhere<Sp_transferRecord>("0 = {0} order by Integrity", 0);
                string strItemId = GetTargetItemId(list);
                if (!string.IsNullOrEmpty(strItemId))
                {
                    spitemList = Session.GetEntityListByWhere<Sp_item>(" id in(" + strItemId + ")");
                }
            }
            return spitemList;
        }
        #endregion

        public void InsertUploadTaskDetail(IList<UploadTaskDetail> uploadTaskDetailList)
        {
            if (Session != null)
            {
                // The whole list is passed to InsertList in one call; nothing is inserted when
                // Session is null.
                Session.InsertList<UploadTaskDetail>(uploadTaskDetailList);
            }
        }

        public IList<UploadTaskDetail> GetUploadTaskDetailList()
        {
            IList<UploadTaskDetail> list = null;
            if (Session != null)
            {
                // Returns every task detail of the current user with sysId 18, whatever its upload
                // state.
                list = Session.GetEntityListByWhere<UploadTaskDetail>("renrafenUserName={0} and sysId={1} ",
                    CurrentLoginUser.UserName,18);
            }
            return list;
        }
        public IList<UploadTaskDetail> GetUploadTaskDetailList(List<int> itemIdList)
        {
            IList<UploadTaskDetail> taskList = new List<UploadTaskDetail>();
            if (Session != null)
            {
                UploadTaskDetail detail = null;
                // Runs one query per id against the detail's own id column, not uploadEntityId.
                // itemIdList must not be null once Session is set, and ids with no matching row
                // for this user are skipped. Unlike GetMoveTaskDetailList below, rows of any
                // upload state are kept.
                foreach (int itemId in itemIdList)
                {
                    detail = new UploadTaskDetail();
                    detail = Session.GetFristEntityByWhere<UploadTaskDetail>("renrafenUserName={0} and sysId={1}  and id={2}",
                     CurrentLoginUser.UserName,
                     18, itemId);
                    if (detail != null)
                        taskList.Add(detail);
                }
            }
            return taskList;
        }
        public Sp_item GetSpItemById(int itemId)
        {
            Sp_item entity = null;
            if (Session != null)
            {
                entity = Session.GetFristEntityByWhere<Sp_item>("id={0}", itemId);
            }
            return entity;
        }
        public IList<VDSp_pictures> GetSpPictruesList(int itemId)
        {
            IList<VDSp_pictures> list = null;
            if (Session != null)
            {
                // Ordered by picIndex, so the pictures come back in their stored sequence.
                list = Session.GetEntityListByWhere<VDSp_pictures>("itemId={0} order by picIndex", itemId);
            }
            return list;
        }

        public IList<Sp_sellProperty> GetSpSellProList(int itemId)
        {
            IList<Sp_sellProperty> list = null;
            if (Session != null)
            {
                // Sell properties come back in id order; unlike GetSpPropertyList, there is no
                // sysId filter.
                list = Session.GetEntityListByWhere<Sp_sellProperty>("itemId={0} order by id", itemId);
            }
            return list;
        }
        public void UpdateUploadTaskDetail(UploadTaskDetail uploadTaskDetail)
        {
            if (Session != null)
            {
                Session.UpdateByKey<UploadTaskDetail>(uploadTaskDetail);
            }
        }

        public IList<Sp_uploadTaskDetail> GetAllUploadTaskDetailList(string serchName, int state)
        {
            IList<Sp_uploadTaskDetail> list = null;
            if (Session != null)
            {
                // A state of 3 drops the uploadstate condition and returns details in every state;
                // any other value must match uploadstate exactly. A null or empty serchName
                // becomes "%%", which matches any non-null uploadentityname. For example, state 3
                // with an empty name lists all of the user's details that have a name.
                if (state != 3)
                {
                    list = Session.GetEntityListByWhere<Sp_uploadTaskDetail>(
                            @"renrafenUserName={0} and sysId={1}  and uploadstate={2} 
                and uploadentityname like {3}",
                CurrentLoginUser.UserName,
                18,
                state,
                "%" + serchName + "%");
                }
                else
                {
                    list = Session.GetEntityListByWhere<Sp_uploadTaskDetail>(
                            @"renrafenUserName={0} and sysId={1} and uploadentityname like {2}",
               CurrentLoginUser.UserName,
                18,
                "%" + serchName + "%");
                }

            }
            return list;
        }

        #region  根据sp_uploadTaskDetail表中的数据得到全部上传商品的详细信息
        /// <summary>
        /// 根据sp_uploadTaskDetail表中的数据得到全部上传商品的详细信息
        /// </summary>
        /// <returns></returns>
        public IList<Sp_uploadTaskDetail> GetAllUploadTaskDetailList()
        {
            IList<Sp_uploadTaskDetail> list = null;
            if (Session != null)
            {
                // Returns the same rows as the search overload with state 3, except that rows with
                // a null uploadentityname are kept, because no like test is applied.
                list = Session.GetEntityListByWhere<Sp_uploadTaskDetail>(@"renrafenUserName={0} and sysId={1} ",
                    CurrentLoginUser.UserName, 18);
            }
            return list;
        }
        #endregion

        #region 根据itemId 和state 得到UploadTaskDetail
        /// <summary>
        /// 根据itemId 和state 得到UploadTaskDetail
        /// </summary>
        /// <returns></returns>
        public IList<UploadTaskDetail> GetMoveTaskDetailList()
        {
            IList<UploadTaskDetail> list = null;
            if (Session != null)
            {
                // Keeps every detail of the user with sysId 18 except those whose uploadState is
                // 1.
                list = Session.GetEntityListByWhere<UploadTaskDetail>("renrafenUserName={0} and sysId={1} and uploadState!={2}",
                    CurrentLoginUser.UserName, 18,
                    1);
            }
            return list;
        }
        public IList<UploadTaskDetail> GetMoveTaskDetailList(List<int> itemIdList)
        {
            IList<UploadTaskDetail> taskList = new List<UploadTaskDetail>();
            if (Session != null)
            {
                UploadTaskDetail detail = null;
                // Uses the same per-id loop as GetUploadTaskDetailList, but rows with uploadState
                // 1 are also skipped, so the result may be shorter than itemIdList.
                foreach (int itemId in itemIdList)
                {
                    detail = new UploadTaskDetail();
                   detail= Session.GetFristEntityByWhere<UploadTaskDetail>("renrafenUserName={0} and sysId={1} and uploadState!={2} and id={3}", 
                       CurrentLoginUser.UserName,18, 
                        1,itemId);
                    if(detail!=null)
                        taskList.Add(detail);
                }
            }
            return taskList;
        }
        #endregion

        public string GetTargetItemId(IList<Sp_transferRecord> list)
        {
            // Uses the same joining rule as VDTransDetailResultDao.GetTargetItemId: targets 3 and
            // 8 give "3,8", and a null or empty list gives an empty string.
            string strItemId = string.Empty;
            if (list != null && list.Count > 0)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    if (string.IsNullOrEmpty(strItemId))
                    {
                        strItemId = Convert.ToString(list[i].Targetitemid);
                    }
                    else
                    {
                        strItemId = strItemId + "," + list[i].Targetitemid.ToString();
                    }
                }
            }
            return strItemId;
        }

        public Sp_transferRecord GetTransferRecord(int targetItemId)
        {
            Sp_transferRecord entity = null;
            if (Session != null)
            {
                // Maps an uploaded item back to its transfer record through targetItemId. With
                // several matches only the first is returned; the result is null when there is
                // none or Session is null.
                entity = Session.GetFristEntityByWhere<Sp_transferRecord>("targetItemId={0}", targetItemId);
            }
            return entity;
        }
        public Sp_sysSort GetSpSysSort(int itemId)
        {
            Sp_sysSort entity = null;
            if (Session != null)
            {
                // Returns the first sort row of the item, or null when there is none or Session is
                // null.
                entity = Session.GetFristEntityByWhere<Sp_sysSort>("itemId={0}", itemId);
            }
            return entity;
        }
        public IList<Sp_property> GetSpPropertyList(int itemId)
        {
            IList<Sp_property> list = null;
            if (Session != null)
            {
                // Properties are limited to sysId 18 as well as to the item.
                list = Session.GetEntityListByWhere<Sp_property>("itemId={0} and sysId={1}", itemId,18);
            }
            return list;
        }

        public Sp_itemContent GetSpItemContent(int itemId)
        {
            Sp_itemContent entity = null;
            if (Session != null)
            {
                // Returns the first content row of the item, or null when the item has none or
                // Session is null.
                entity = Session.GetFristEntityByWhere<Sp_itemContent>("itemId={0}", itemId);
            }
            return entity;
        }
    }
}
