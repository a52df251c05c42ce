/*
 * Serves upload work for sysId 22. It loads the items named by transfer records, their pictures,
 * sale properties, notes and system-sort rows, and it creates, lists and updates UploadTaskDetail
 * rows. Each method reads the BaseDao Session once, so no two calls share a session or a
 * transaction. Item lookup goes through transfer records: GetTargetItemId joins their target ids
 * into a comma list, and GetSpItemList queries the items in that list. Task detail queries mostly
 * filter by the logged-in user and sysId 22, and the search variant can drop its state filter.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.QuaveZa.DbEntity;
using Renrafen.Tool.QuaveZa.IDao;
using Renrafen.ToolBox.Common;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.QuaveZa.Dao
{
    /// <summary>
    /// 有赞客户端dao
    /// </summary>
    public class QuaveZaUploadResultDao : BaseDao, IQuaveZaUploadResultDao
    {
        #region IQuaveZaUploadResultDao
        /// <summary>
        /// 获取物品属性列表
        /// </summary>
        /// <returns></returns>
        public IList<Sp_item> GetSpItemList()
        {
            // Starts as an empty list, so no transfer records gives an empty list rather than
            // null.
            IList<Sp_item> spItemList = new List<Sp_item>();

            Session session = this.Session;

            if (session != null)
            {
                // 0 = 0 always holds, so every transfer record is read. It exists only to carry
                // the order by Integrity clause.
                IList<Sp_transferRecord> transList = session.GetEntityListByWhere<Sp_transferRecord>("0 = {0} order by Integrity", 0);

                string targetItems = GetTargetItemId(transList);

                if (!string.IsNullOrEmpty(targetItems))
                {
                    // The in query has no order by, so the items do not keep the Integrity order
                    // of the transfer records.
                    spItemList = session.GetEntityListByWhere<Sp_item>(" id in(" + targetItems + ") ");
                }
            }
            return spItemList;
        }

        /// <summary>
        /// 新增上传商品任务详情
        /// </summary>
        /// <param name="uploadTaskDetailList"></param>
        public void InsertUploadTaskDetail(IList<UploadTaskDetail> uploadTaskDetailList)
        {
            Session session = this.Session;
            if (session != null)
            {
                // The whole list is passed in one InsertList call.
                session.InsertList<UploadTaskDetail>(uploadTaskDetailList);
            }
        }

        /// <summary>
        /// 根据用户名、有赞系统标识查询
        /// </summary>
        /// <returns></returns>
        public IList<UploadTaskDetail> GetUploadTaskDetailList()
        {
            IList<UploadTaskDetail> uploadTaskDetailList = null;

            Session session = this.Session;

            if (session != null)
            {
                // Returns only the logged-in user's details with sysId 22.
                uploadTaskDetailList = session.GetEntityListByWhere<UploadTaskDetail>("renrafenUserName={0} and sysId={1} ", CurrentLoginUser.UserName, 22);
            }
            return uploadTaskDetailList;
        }

        /// <summary>
        /// 根据商品Id查询商品
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public Sp_item GetSpItemById(int itemId)
        {
            Sp_item spItem = null;

            Session session = this.Session;

            if (session != null)
            {
                // Matches by id only, with no user or sysId filter.
                spItem = session.GetFristEntityByWhere<Sp_item>("id={0}", itemId);
            }
            return spItem;
        }

        /// <summary>
        /// 根据商品Id查询图片
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public IList<Sp_pictures> GetSpPictruesList(int itemId)
        {
            IList<Sp_pictures> spPicturesList = null;

            Session session = this.Session;

            if (session != null)
            {
                // Pictures come back in picIndex order.
                spPicturesList = session.GetEntityListByWhere<Sp_pictures>("itemId={0} order by picIndex", itemId);
            }
            return spPicturesList;
        }

        /// <summary>
        /// 获取属性列表
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public IList<Sp_sellProperty> GetSpSellProList(int itemId)
        {
            IList<Sp_sellProperty> spSellPropertyList = null;

            Session session = this.Session;

            if (session != null)
            {
                // There is no sysId filter and no order, so every sale property of the item is
                // returned.
                spSellPropertyList = session.GetEntityListByWhere<Sp_sellProperty>("itemId={0}", itemId);
            }

            return spSellPropertyList;
        }

        /// <summary>
        /// 更新状态
        /// </summary>
        /// <param name="uploadTaskDetail"></param>
        public void UpdateUploadTaskDetail(UploadTaskDetail uploadTaskDetail)
        {
            Session session = this.Session;
            if (session != null)
            {
                session.UpdateByKey<UploadTaskDetail>(uploadTaskDetail);
            }
        }

        /// <summary>
        /// 搜索所有上传物品的上传详情
        /// </summary>
        /// <returns></returns>
        public IList<UploadTaskDetail> GetAllUploadTaskDetailList(string serchName, int state)
        {
            IList<UploadTaskDetail> uploadTaskDetailList = null;

            Session session = this.Session;

            if (session != null)
            {
                // A state of 3 drops the uploadstate condition, so details in every state match.
                // Any other value must equal uploadstate exactly.
                if (state != 3)
                {
                    // The search text goes through DbUtil.OerateSpecialChar and is then placed
                    // between % signs, so it matches anywhere inside uploadentityname.
                    uploadTaskDetailList = session.GetEntityListByWhere<UploadTaskDetail>(
                    @"renrafenUserName={0} and sysId={1}  and uploadstate={2} 
                and uploadentityname like '%" + DbUtil.OerateSpecialChar(serchName) + "%'",
                    CurrentLoginUser.UserName, 22, state);
                }
                else
                {
                    uploadTaskDetailList = session.GetEntityListByWhere<UploadTaskDetail>(
                    @"renrafenUserName={0} and sysId={1} and uploadentityname like '%" + DbUtil.OerateSpecialChar(serchName) + "%'",
                    CurrentLoginUser.UserName, 22);
                }

            }
            return uploadTaskDetailList;
        }

        /// <summary>
        /// 获取所有上传任务详情列表
        /// </summary>
        /// <returns></returns>
        public IList<UploadTaskDetail> GetAllUploadTaskDetailList()
        {
            IList<UploadTaskDetail> uploadTaskDetailList = null;

            Session session = this.Session;

            if (session != null)
            {
                // Returns every task detail of the logged-in user with sysId 22, in any state.
                uploadTaskDetailList = session.GetEntityListByWhere<UploadTaskDetail>
                    ("renrafenUserName={0} and sysId={1} ",
                    CurrentLoginUser.UserName, 22);
            }
            return uploadTaskDetailList;
        }

        /// <summary>
        /// 获取未发布的物品详情列表
        /// </summary>
        /// <returns></returns>
        public IList<UploadTaskDetail> GetMoveTaskDetailList()
        {
            IList<UploadTaskDetail> uploadTaskDetailList = null;

            Session session = this.Session;

            if (session != null)
            {
                // Keeps only details whose uploadState is not 1.
                uploadTaskDetailList = session.GetEntityListByWhere<UploadTaskDetail>
                    ("renrafenUserName={0} and sysId={1} and uploadState!={2}",
                    CurrentLoginUser.UserName, 22, 1);
            }
            return uploadTaskDetailList;
        }

        /// <summary>
        /// 获取一组指定商品Id发布详情
        /// </summary>
        /// <param name="itemIdList"></param>
        /// <returns></returns>
        public IList<UploadTaskDetail> GetMoveTaskDetailList(List<int> itemIdList)
        {
            // Starts empty, so ids with no match give an empty list, not null.
            IList<UploadTaskDetail> uploadTaskDetailList = new List<UploadTaskDetail>();

            Session session = this.Session;

            if (session != null)
            {
                UploadTaskDetail detailInfos = null;
                // Runs one query per id. Each id is compared with the task detail's own id column,
                // not with uploadEntityId.
                foreach (int id in itemIdList)
                {

                    detailInfos = new UploadTaskDetail();

                    detailInfos = session.GetFristEntityByWhere<UploadTaskDetail>
                       ("renrafenUserName={0} and sysId={1} and uploadState!={2} and id={3}",
                       CurrentLoginUser.UserName, 22, 1, id);

                    // Ids not found, or whose detail has uploadState 1, are left out. The result
                    // can be shorter than the input, and it keeps the input order.
                    if (detailInfos != null)
                    {
                        uploadTaskDetailList.Add(detailInfos);
                    }
                }



            }
            return uploadTaskDetailList;
        }

        /// <summary>
        /// 获取物品备注
        /// </summary>
        public Sp_itemContent GetSpItemContent(int itemId)
        {
            Sp_itemContent spItemContent = null;
            Session session = this.Session;

            if (session != null)
            {
                // Returns the first note row for the item, with no sysId filter.
                spItemContent = session.GetFristEntityByWhere<Sp_itemContent>("itemId={0}", itemId);
            }
            return spItemContent;
        }

        /// <summary>
        ///获取系统所属
        /// </summary>
        /// <returns></returns>
        public Sp_sysSort GetSpSysSort(int itemId)
        {
            Sp_sysSort spSysSort = null;

            Session session = this.Session;

            if (session != null)
            {
                // Takes the first system-sort row for the item with any sysId, unlike
                // ItemQuaveZaDao.getSysSort, which requires sysId 22.
                spSysSort = session.GetFristEntityByWhere<Sp_sysSort>("itemId={0}", itemId);
            }
            return spSysSort;
        }

        /// <summary>
        /// 转换目标接受IDE
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public string GetTargetItemId(IList<Sp_transferRecord> list)
        {
            // Joins each record's Targetitemid with commas in list order. For example, 2, 6 and 6
            // give "2,6,6". A null or empty list gives an empty string, and GetSpItemList then
            // skips its query.
            string items = string.Empty;
            if (list != null && list.Count > 0)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    if (string.IsNullOrEmpty(items))
                    {
                        items = list[i].Targetitemid.ToString();
                    }
                    else
                    {
                        items += "," + list[i].Targetitemid.ToString();
                    }
                }
            }
            return items;
        }

        /// <summary>
        /// 获取转移记录
        /// </summary>
        /// <param name="targetItemId"></param>
        /// <returns></returns>
        public Sp_transferRecord GetTransferRecord(int targetItemId)
        {
            Sp_transferRecord transfer = null;
            Session session = this.Session;
            if (session != null)
            {
                // Returns the first record whose targetItemId matches, with no user or sysId
                // filter.
                transfer = session.GetFristEntityByWhere<Sp_transferRecord>("targetItemId={0}", targetItemId);
            }
            return transfer;
        }
        #endregion


    }
}
