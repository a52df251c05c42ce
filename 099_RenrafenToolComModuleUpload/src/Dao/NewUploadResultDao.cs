/*
 * Reads and writes upload-task, item, picture and property tables through the Session inherited
 * from CommonBaseDao, and forwards item requests to ToolServer.Taobao.Item. User-scoped queries
 * filter on CurrentLoginUser.UserName, and task-detail reads also filter on the TMALL system id,
 * so results depend on who is logged in. GetSpItemList relies on GetTargetItemId to turn the
 * user's transfer records into an id list, and InsertHistoryDataByTransfer chains GetSpItemById
 * into the private InsertHistoryDataBySpItem. Many database methods first check Session for null
 * and then return null, an empty list or do nothing. Every Taobao method except AddPropImg rejects
 * a null request with an Exception.
 */
using System;
using Renrafen.DataUtil;
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Upload.IDao;
using Renrafen.ToolBox.Tool;
using Open.Paipai.Response;
using Open.Paipai.Request;
using Renrafen.ToolBox.Common;
using Top.Api.Response;
using Top.Api.Request;

namespace Renrafen.Tool.ComModule.Upload.Dao
{
    public class NewUploadResultDao : CommonBaseDao, INewUploadResultDao
    {
        /// <summary>
        /// 获取淘宝物品列表
        /// </summary>
        /// <returns></returns>
        public IList<NewUploadSpItem> GetSpItemList()
        {
            // Starts as an empty list, so a null Session yields an empty result rather than null.
            IList<NewUploadSpItem> resultList = new List<NewUploadSpItem>();

            Session session = this.Session;

            if (session != null)
            {
                // Transfer records of the logged-in user, ordered by Integrity; only their
                // Targetitemid values are used, joined by GetTargetItemId.
                IList<Sp_transferRecord> transferList = session.GetEntityListByWhere<Sp_transferRecord>("RenrafenUserName={0} order by Integrity", CurrentLoginUser.UserName);
                string itemIds = GetTargetItemId(transferList);

                if (!string.IsNullOrEmpty(itemIds))
                {
                    // The joined ids are concatenated into an IN clause; records with target ids 5
                    // and 9 give the condition " id in(5,9) order by Integrity".
                    resultList = session.GetEntityListByWhere<NewUploadSpItem>(" id in(" + itemIds + ") order by Integrity", null);
                }
                else
                {
                    // With no transfer records, the condition 0=0 matches every NewUploadSpItem
                    // row, not only the user's, still ordered by Integrity.
                    resultList = session.GetEntityListByWhere<NewUploadSpItem>("0=0 order by Integrity ", null);

                }
            }
            return resultList;
        }

        /// <summary>
        /// 插入上新任务详细Entity
        /// </summary>
        /// <param name="uploadTaskDetailList"></param>
        public void InsertUploadTaskDetail(IList<NewUploadTaskDetail> uploadTaskDetailList)
        {
            Session session = this.Session;

            if (session != null)
            {
                // Inserts the whole list in one InsertList call; nothing is written when Session
                // is null.
                session.InsertList(uploadTaskDetailList);
            }
        }

        /// <summary>
        /// 获取上新任务详细List
        /// </summary>
        /// <returns></returns>
        public IList<NewUploadTaskDetail> GetUploadTaskDetailList()
        {
            // Stays null, not an empty list, when Session is null, so callers have to handle null.
            IList<NewUploadTaskDetail> resultList = null;

            Session session = this.Session;

            if (session != null)
            {
                // Returns only the current user's details with the TMALL system id, in no stated
                // order.
                resultList = session.GetEntityListByWhere<NewUploadTaskDetail>("renrafenUserName={0} and sysId={1} "
                    , CurrentLoginUser.UserName,
                    (int)RenrafenCommonUtil.RenrafenCommonTable.UploadSysId.TMALL);

            }

            return resultList;
        }

        /// <summary>
        /// 获取上新任务详细List
        /// </summary>
        /// <param name="itemIdList">详细任务主键id</param>
        /// <returns></returns>
        public IList<NewUploadTaskDetail> GetUploadTaskDetailList(List<int> itemIdList)
        {
            IList<NewUploadTaskDetail> uploadTaskDetailList = new List<NewUploadTaskDetail>();

            Session session = this.Session;

            if (session != null)
            {
                NewUploadTaskDetail newUploadTaskDetail = null;

                // Runs one query per id in the order given. Ids with no match are skipped, and a
                // repeated id is looked up and added again, so the output can be shorter than the
                // input or contain repeats.
                foreach (int i in itemIdList)
                {
                    newUploadTaskDetail = new NewUploadTaskDetail();

                    // Matches on uploadEntityId rather than the detail's own primary key;
                    // GetMoveTaskDetailList(List<int>) matches on id instead.
                    newUploadTaskDetail = session.GetFristEntityByWhere<NewUploadTaskDetail>("renrafenUserName={0} and sysId={1}  and uploadEntityId={2}"
                        , CurrentLoginUser.UserName,
                        (int)RenrafenCommonUtil.RenrafenCommonTable.UploadSysId.TMALL,
                        i);

                    if (newUploadTaskDetail != null)
                    {
                        uploadTaskDetailList.Add(newUploadTaskDetail);
                    }
                }
            }

            return uploadTaskDetailList;
        }

        /// <summary>
        /// 获取选中的淘宝物品信息
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public NewUploadSpItem GetSpItemById(int itemId)
        {
            NewUploadSpItem resultEntity = null;

            Session session = this.Session;

            if (session != null)
            {
                // Looks up by the id column with no user filter; the result is null when nothing
                // matches or Session is null.
                resultEntity = session.GetFristEntityByWhere<NewUploadSpItem>("id={0}", itemId);
            }

            return resultEntity;
        }

        /// <summary>
        /// 获得淘宝物品对应的物品图片
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public IList<Sp_pictures> GetSpPictruesList(int itemId)
        {
            IList<Sp_pictures> newSpPictureList = null;

            Session session = this.Session;

            if (session != null)
            {
                // Ordered by picIndex only; SpPicturesDao.GetList also orders by id to break ties.
                newSpPictureList = session.GetEntityListByWhere<Sp_pictures>("itemId={0} order by picIndex", itemId);
            }

            return newSpPictureList;
        }

        /// <summary>
        /// 获得物品的销售属性信息
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public IList<Sp_sellProperty> GetSpSellProList(int itemId)
        {
            IList<Sp_sellProperty> spSellPropertyList = null;

            Session session = this.Session;

            if (session != null)
            {
                // Sell properties of one item with no ordering; null when Session is null.
                spSellPropertyList = session.GetEntityListByWhere<Sp_sellProperty>("itemId={0}", itemId);
            }

            return spSellPropertyList;
        }

        /// <summary>
        /// 更新淘宝商品上新任务详细
        /// </summary>
        /// <param name="NewUploadTaskDetail"></param>
        public void UpdateUploadTaskDetail(NewUploadTaskDetail NewUploadTaskDetail)
        {
            Session session = this.Session;

            if (session != null)
            {
                // Writes the entity by its key, so it must already carry the primary key of an
                // existing row.
                session.UpdateByKey(NewUploadTaskDetail);
            }
        }

        /// <summary>
        /// 商品上新查询结果
        /// </summary>
        /// <param name="serchName"></param>
        /// <returns></returns>
        public IList<Sp_uploadTaskDetail> GetAllUploadTaskDetailList(string serchName, int state)
        {
            IList<Sp_uploadTaskDetail> resultList = null;

            Session session = this.Session;

            if (session != null)
            {
                // UNKNOWN means any state: only other values add the uploadstate condition.
                if (state != (int)RenrafenCommonUtil.RenrafenCommonTable.UploadState.UNKNOWN)
                {
                    // serchName is wrapped in % for a substring match, so "shoe" becomes "%shoe%";
                    // a null serchName gives "%%", which matches any non-null name. Rows are
                    // ordered by uploadState.
                    resultList = session.GetEntityListByWhere<Sp_uploadTaskDetail>("renrafenUserName={0} and sysId={1}  and uploadstate={2} \r\n                and uploadentityname like {3} order by uploadState", CurrentLoginUser.UserName, (int)RenrafenCommonUtil.RenrafenCommonTable.UploadSysId.TMALL, state, "%" + serchName + "%");
                }
                else
                {
                    resultList = session.GetEntityListByWhere<Sp_uploadTaskDetail>("renrafenUserName={0} and sysId={1} and uploadentityname like {2} order by uploadState", CurrentLoginUser.UserName, (int)RenrafenCommonUtil.RenrafenCommonTable.UploadSysId.TMALL, "%" + serchName + "%");
                }
            }

            return resultList;
        }

        /// <summary>
        /// 获取淘宝上新任务list
        /// </summary>
        /// <returns></returns>
        public IList<Sp_uploadTaskDetail> GetAllUploadTaskDetailList()
        {
            IList<Sp_uploadTaskDetail> resultList = null;
            Session session = this.Session;

            if (session != null)
            {
                // Same user and TMALL filters as the search overload, with no name or state
                // condition.
                resultList = session.GetEntityListByWhere<Sp_uploadTaskDetail>("renrafenUserName={0} and sysId={1} order by uploadState", CurrentLoginUser.UserName, (int)RenrafenCommonUtil.RenrafenCommonTable.UploadSysId.TMALL);
            }

            return resultList;
        }

        /// <summary>
        /// 根据上新实体id获取上新任务详细List
        /// </summary>
        /// <param name="itemIdList"></param>
        /// <returns></returns>
        public IList<Sp_uploadTaskDetail> GetSpUploadTaskDetailList(IList<int> itemIdList)
        {
            IList<Sp_uploadTaskDetail> uploadTaskDetailList = new List<Sp_uploadTaskDetail>();

            Session session = this.Session;

            if (session != null)
            {
                Sp_uploadTaskDetail uploadTaskDetail = null;

                // Same per-id lookup on uploadEntityId as GetUploadTaskDetailList(List<int>), but
                // returns Sp_uploadTaskDetail rows; ids without a match are skipped.
                foreach (int i in itemIdList)
                {
                    uploadTaskDetail = new Sp_uploadTaskDetail();

                    uploadTaskDetail = session.GetFristEntityByWhere<Sp_uploadTaskDetail>("renrafenUserName={0} and sysId={1}  and uploadEntityId={2}"
                        , CurrentLoginUser.UserName,
                        (int)RenrafenCommonUtil.RenrafenCommonTable.UploadSysId.TMALL,
                        i);

                    if (uploadTaskDetail != null)
                    {
                        uploadTaskDetailList.Add(uploadTaskDetail);
                    }
                }
            }

            return uploadTaskDetailList;
        }

        /// <summary>
        /// 更新图片
        /// </summary>
        /// <param name="picture"></param>
        public void UpdatePicture(Sp_pictures picture)
        {
            Session session = this.Session;

            if (session != null)
            {
                // Updates one picture row by its key; nothing happens when Session is null.
                session.UpdateByKey(picture);
            }
        }

        /// <summary>
        /// 获取搬家任务详细List
        /// </summary>
        /// <returns></returns>
        public IList<NewUploadTaskDetail> GetMoveTaskDetailList()
        {
            IList<NewUploadTaskDetail> resultList = null;

            Session session = this.Session;

            if (session != null)
            {
                // Excludes details in the ALEARDY_UPLOADED state, keeping the user's TMALL details
                // in any other state.
                resultList = session.GetEntityListByWhere<NewUploadTaskDetail>("renrafenUserName={0} and sysId={1} and uploadState!={2}"
                    , CurrentLoginUser.UserName,
                    (int)RenrafenCommonUtil.RenrafenCommonTable.UploadSysId.TMALL,
                    (int)RenrafenCommonUtil.RenrafenCommonTable.UploadState.ALEARDY_UPLOADED);
            }

            return resultList;
        }

        /// <summary>
        /// 获取搬家任务详细List
        /// </summary>
        /// <param name="itemIdList">详细任务主键id</param>
        /// <returns></returns>
        public IList<NewUploadTaskDetail> GetMoveTaskDetailList(List<int> itemIdList)
        {
            IList<NewUploadTaskDetail> moveTaskDetailList = new List<NewUploadTaskDetail>();

            Session session = this.Session;

            if (session != null)
            {
                NewUploadTaskDetail moveTaskDetail = null;

                foreach (int i in itemIdList)
                {
                    moveTaskDetail = new NewUploadTaskDetail();

                    // Here the ids are task-detail primary keys. A detail is skipped both when the
                    // id is absent and when it is already ALEARDY_UPLOADED.
                    moveTaskDetail = session.GetFristEntityByWhere<NewUploadTaskDetail>("renrafenUserName={0} and sysId={1} and uploadState!={2} and id={3}"
                        , CurrentLoginUser.UserName,
                        (int)RenrafenCommonUtil.RenrafenCommonTable.UploadSysId.TMALL,
                        (int)RenrafenCommonUtil.RenrafenCommonTable.UploadState.ALEARDY_UPLOADED,
                        i);

                    if (moveTaskDetail != null)
                    {
                        moveTaskDetailList.Add(moveTaskDetail);
                    }
                }
            }

            return moveTaskDetailList;
        }

        /// <summary>
        /// 获取商品描述
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public Sp_itemContent GetSpItemContent(int itemId)
        {
            Sp_itemContent resultEntity = null;

            Session session = this.Session;

            if (session != null)
            {
                // First description row for the item, or null. GetItemContent runs the same query
                // without the Session null check.
                resultEntity = session.GetFristEntityByWhere<Sp_itemContent>("itemId={0}", itemId);
            }

            return resultEntity;
        }

        /// <summary>
        /// 获取商品系统类目
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public Sp_sysSort GetSpSysSort(int itemId)
        {
            Sp_sysSort resultEntity = null;

            Session session = this.Session;

            if (session != null)
            {
                // First system category row for the item, or null when absent or when Session is
                // null.
                resultEntity = session.GetFristEntityByWhere<Sp_sysSort>("itemId={0}", itemId);
            }

            return resultEntity;
        }

        public NewUploadSpItem GetOneKeyUploadSpItemById(int itemId)
        {
            // Same query as GetSpItemById, but it uses Session directly without a null check.
            return this.Session.GetFristEntityByWhere<NewUploadSpItem>("id={0}", itemId);
        }

        public Sp_itemContent GetItemContent(int itemId)
        {
            return this.Session.GetFristEntityByWhere<Sp_itemContent>("itemId={0}", itemId);
        }

        public void UpdateItemContent(Sp_itemContent itemContent)
        {
            // Persists the content entity by its key, without a Session null check.
            this.Session.UpdateByKey(itemContent);
        }

        /// <summary>
        /// 获取属性列表
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public IList<Sp_property> GetSpPropertyList(int itemId)
        {
            IList<Sp_property> resultList = new List<Sp_property>();

            // Non-positive ids skip the query and return an empty list.
            if (itemId > 0)
            {
                resultList = Session.GetEntityListByWhere<Sp_property>("itemId={0}", itemId);

                if (resultList == null)
                {
                    // A null query result becomes an empty list, so the loop below and callers
                    // never see null.
                    resultList = new List<Sp_property>();
                }

                foreach (Sp_property entity in resultList)
                {
                    // Makes one ToolServer.ProductData lookup per row to attach the system
                    // property definition, so an item with n properties makes n calls.
                    entity.SysProperty = ToolServer.ProductData.GetPropertyById(entity.Propertyid);
                }
            }

            return resultList;
        }

        /// <summary>
        /// 获取一条食品安全管理法信息
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public Sp_foodSecurity GetSpFoodByItemId(int itemId)
        {
            // Only 0 short-circuits to null; negative ids still reach the query.
            if (itemId == 0)
            {
                return null;
            }

            Session session = this.Session;

            Sp_foodSecurity resultEntity = session.GetFristEntityByWhere<Sp_foodSecurity>("itemId={0}", itemId);

            return resultEntity;
        }

        public Sp_property GetProperty(int itemId, string value)
        {
            // Matches both itemId and the exact value text, and returns the first match or null.
            return this.Session.GetFristEntityByWhere<Sp_property>("itemId={0} and value={1}", itemId, value);
        }

        /// <summary>
        /// 拼接目标商品id
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public string GetTargetItemId(IList<Sp_transferRecord> list)
        {
            string result = string.Empty;

            // Null or empty input returns string.Empty, which GetSpItemList takes as the case with
            // no id filter.
            if (list != null && list.Count > 0)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    // The first id is written without a comma and later ones get a leading comma:
                    // ids 5, 9 and 12 give "5,9,12".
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

        public void UpdateSpUploadDetail(Sp_uploadTaskDetail spUploadDetail)
        {
            Session session = this.Session;

            // Has no Session null check, unlike UpdateUploadTaskDetail.
            session.UpdateByKey(spUploadDetail);
        }

        /// <summary>
        /// 删除当前用户的上新任务
        /// </summary>
        public void DeleteUpload()
        {
            Session session = this.Session;

            // Deletes every Sp_uploadTaskDetail row of the current user with no sysId condition, a
            // wider set than the TMALL-filtered reads return.
            session.DeleteByWhere<Sp_uploadTaskDetail>("RenrafenUserName={0}", CurrentLoginUser.UserName);
        }

        /// <summary>
        /// 淘宝上传结果
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public ItemAddResponse AddItem(ItemAddRequest request, int shopId)
        {
            if (request == null)
            {
                throw new Exception("参数request不能为空");
            }

            // Forwards to AddByBt with the shop id and returns that service's response unchanged.
            return ToolServer.Taobao.Item.AddByBt(request, shopId);

        }

        /// <summary>
        /// 上传图片返回结果
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public ItemImgUploadResponse AddPicture(ItemImgUploadRequest request, int shopId)
        {
            if (request == null)
            {
                throw new Exception("参数request不能为空");
            }

            // Sends the main image request through UploadImgByBt for the shop.
            return ToolServer.Taobao.Item.UploadImgByBt(request, shopId);
        }

        /// <summary>
        /// 上传属性图片
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public ItemPropimgUploadResponse AddPropImg(ItemPropimgUploadRequest request, int shopId)
        {
            // Forwards the request to UploadPropImgByBt with no null check, unlike the other
            // Taobao methods here.
            return ToolServer.Taobao.Item.UploadPropImgByBt(request, shopId);
        }

        /// <summary>
        /// 根据商品id更新商品信息
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public ItemUpdateResponse UpdateItem(ItemUpdateRequest request, int shopId)
        {
            if (request == null)
            {
                throw new Exception("参数request不能为空");
            }

            // Sends the update through UpdateByBt; the item to change is identified inside the
            // request.
            return ToolServer.Taobao.Item.UpdateByBt(request, shopId);
        }

        /// <summary>
        /// 图片拼接返回结果
        /// </summary>
        /// <param name="imgRequest"></param>
        /// <returns></returns>
        public ItemJointImgResponse JointPicture(ItemJointImgRequest imgRequest, int shopId)
        {
            if (imgRequest == null)
            {
                throw new Exception("参数request不能为空");
            }

            // Passes the joint image request to JointImg for the shop.
            return ToolServer.Taobao.Item.JointImg(imgRequest, shopId);
        }

        /// <summary>
        /// 属性图拼接返回结果
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public ItemJointPropimgResponse JoinAddPictrue(ItemJointPropimgRequest request, int shopId)
        {
            if (request == null)
            {
                throw new Exception("参数request不能为空");
            }

            // Passes the joint property image request to JoinProImg for the shop.
            return ToolServer.Taobao.Item.JoinProImg(request, shopId);
        }

        /// <summary>
        /// 删除淘宝平台商品
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public ItemDeleteResponse DeleteItem(ItemDeleteRequest request, int shopId)
        {
            if (request == null)
            {
                throw new Exception("参数request不能为空");
            }

            // Removes the item on the Taobao side only; no local rows are touched here.
            return ToolServer.Taobao.Item.DeleteByBt(request, shopId);
        }

        /// <summary>
        /// 获得淘宝商品列表中在架的商品
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public ItemsOnsaleGetResponse GetOnsaleItem(ItemsOnsaleGetRequest request, int shopId)
        {
            if (request == null)
            {
                throw new Exception("参数request不能为空");
            }

            // On-sale and inventory listings go through separate service calls,
            // GetOnsaleItemListByBt and GetInventoryItemListByBt.
            return ToolServer.Taobao.Item.GetOnsaleItemListByBt(request, shopId);
        }

        /// <summary>
        /// 获得淘宝商品列表中库存商品
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public ItemsInventoryGetResponse GetInventoryItem(ItemsInventoryGetRequest request, int shopId)
        {
            if (request == null)
            {
                throw new Exception("参数request不能为空");
            }

            return ToolServer.Taobao.Item.GetInventoryItemListByBt(request, shopId);
        }

        /// <summary>
        /// 通过目标id获取上新实体
        /// </summary>
        /// <param name="targetItemId"></param>
        /// <returns></returns>
        public Sp_transferRecord GetTransferRecord(int targetItemId)
        {
            Sp_transferRecord resultEntity = null;

            Session session = this.Session;

            if (session != null)
            {
                // Finds the first record with this target item id, without any user filter.
                resultEntity = session.GetFristEntityByWhere<Sp_transferRecord>("targetItemId={0}", targetItemId);
            }

            return resultEntity;
        }

        /// <summary>
        /// 保存历史上新信息
        /// </summary>
        /// <param name="transferRecord"></param>
        public void InsertHistoryDataByTransfer(Sp_transferRecord transferRecord)
        {
            if (transferRecord != null)
            {
                // Only a positive Sourceitemid is followed back to its source item; a null record,
                // a zero or negative id, or a missing item writes nothing.
                if (transferRecord.Sourceitemid > 0)
                {
                    NewUploadSpItem spItem = GetSpItemById(transferRecord.Sourceitemid);

                    if (spItem != null)
                    {
                        InsertHistoryDataBySpItem(spItem);
                    }
                }
            }
        }

        public void UpdateItem(NewUploadSpItem spItem)
        {
            // This UpdateItem overload writes a NewUploadSpItem to the database by key, unlike the
            // Taobao UpdateItem above.
            this.Session.UpdateByKey(spItem);
        }

        #region Private Methods

        private void InsertHistoryDataBySpItem(NewUploadSpItem spItem)
        {
            if (spItem != null)
            {
                // Builds a one-element list because InsertList takes a list.
                List<Historydata> historyList = new List<Historydata>();

                Historydata history = null;

                history = new Historydata();

                history.Detailurl = spItem.Showurl;
                history.Itemcode = spItem.Code;
                history.Itemname = spItem.Name;
                // The modify time is the local clock at insertion, and the row is stamped with the
                // logged-in user's name.
                history.Modifytime = DateTime.Now;
                history.Onlinekey = spItem.Onlinekey;
                history.Sszgusername = CurrentLoginUser.UserName;
                history.Sysid = spItem.Sysid;

                historyList.Add(history);

                this.Session.InsertList(historyList);
            }
        }

        #endregion
    }
}
