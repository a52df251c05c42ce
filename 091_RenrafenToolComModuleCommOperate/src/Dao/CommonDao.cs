/*
 * Data access for the current user's item-transfer workflow, all through the inherited Session. It
 * builds Sp_transferRecord rows from the user's Sp_item rows and their Sp_sysSort categories. It
 * also reads and updates item content, pictures and properties, keeps Historydata snapshots and
 * collects name/URL link pairs. Transfer, history and upload-task queries are limited to
 * CurrentLoginUser.UserName, through either the renrafenUserName or the sszgusername column, while
 * lookups keyed by item id are not. Id lists become SQL IN clauses that join only the positive ids
 * with commas. The second AddTransferRecord overload deletes the user's old records before
 * inserting, and reports through its out parameters which items it filled in as already complete.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.CommonUtil;
using static Renrafen.ToolBox.Tool.ToolServer;
using Renrafen.DataUtil;
using Renrafen.Tool.ComModule.CommOperate.IDao;
using Renrafen.Tool.ComModule.CommOperate.ViewEntity;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;


namespace Renrafen.Tool.ComModule.CommOperate.Dao
{
    /// <summary>
    /// 接口数据DAO的实现
    /// </summary>
    public class CommonDao : BaseDao, ICommonDao
    {
        /// <summary>
        /// 添加迁移记录
        /// </summary>
        public void AddTransferRecord(int sysId, int shopId)
        {
            // A zero sysId, or a user with no items, writes nothing; unlike the overload below,
            // this one keeps existing transfer records and does not skip items by their del
            // column.
            if (sysId == 0)
                return;

            string userName = CurrentLoginUser.UserName;

            string[] outFieldNames = new string[] { "id", "Name" };
            // The outFieldNames array lists the columns requested for each entity; it is replaced
            // before the category query below.
            IList<Sp_item> list = Session.GetEntityListByWhere<Sp_item>("renrafenUserName = {0}", new object[] { userName }, outFieldNames);
            if (list == null || list.Count <= 0)
                return;

            outFieldNames = new string[] { "Syssortid", "Syssortname", "Itemid" };
            // Category rows are read with no condition and indexed by Itemid, so when two rows
            // share an Itemid the later one wins, e.g. (Itemid 5, sort 10) then (Itemid 5, sort
            // 20) leaves sort 20.
            IList<Sp_sysSort> tempList = Session.GetEntityListByWhere<Sp_sysSort>(null, null, outFieldNames);
            Dictionary<int, Sp_sysSort> dic = new Dictionary<int, Sp_sysSort>();
            if (tempList != null)
            {
                foreach (Sp_sysSort entity in tempList)
                    dic[entity.Itemid] = entity;
            }

            IList<Sp_transferRecord> transList = new List<Sp_transferRecord>();
            Sp_transferRecord transEntity = null;
            Sp_sysSort sortEntity = null;
            foreach (Sp_item entity in list)
            {
                // Source category fields default to 0 and empty and are overwritten only when the
                // item id has a category row.
                transEntity = new Sp_transferRecord();
                transEntity.Sourceitemid = entity.Id;
                transEntity.Sourceitemname = entity.Name;
                transEntity.Sourcesortid = 0;
                transEntity.Sourcesortname = string.Empty;
                transEntity.Sourceitemshowurl = entity.Showurl;

                if (dic.ContainsKey(entity.Id))
                {
                    sortEntity = dic[entity.Id];
                    transEntity.Sourcesortid = sortEntity.Syssortid;
                    transEntity.Sourcesortname = sortEntity.Syssortname;
                }

                transEntity.RenrafenUserName = userName;

                transEntity.Targetsysid = sysId;
                // 转到淘宝的明细由“其他平台到淘宝”的服务转换；其他平台的记录不指定类型（New）
                transEntity.TransDetailType = sysId == 1 ? Sp_transferRecord.TransDetailTypeEnum.TAOBAO : Sp_transferRecord.TransDetailTypeEnum.New;
                // Every target field starts at zero or empty and Integrity at 0, so every record
                // this overload creates begins incomplete.
                transEntity.Targetshopid = shopId;
                transEntity.Targetsortid = 0;
                transEntity.Targetsortname = string.Empty;
                transEntity.Targetitemid = 0;
                transEntity.Targetshopsortid = 0;
                transEntity.Targetshopsortname = string.Empty;
                transEntity.Integrity = 0;
                transEntity.Modifyinfo = string.Empty;
                transEntity.Modifytime = DateTime.Now;

                transList.Add(transEntity);
            }

            // All records are written in one InsertList call after the loop, so nothing is
            // inserted if building any record throws.
            Session.InsertList<Sp_transferRecord>(transList);
        }

        #region 按上传状态查询上传任务

        public IList<Sp_uploadTaskDetail> GetUploadTaskDetailsByUploadState(int shopId, Sp_uploadTaskDetail.UploadStateEnum uploadState, string searchName)
        {
            // The {n} placeholders index into parms, so adding shopId as {2} requires rebuilding
            // parms with it as the third element; shopId 0 leaves the shop unfiltered.
            string whereSql = "Sszgusername={0} and uploadState={1} ";
            object[] parms = new object[] { CurrentLoginUser.UserName, (int)uploadState };

            if (shopId != 0)
            {
                whereSql += " and shopId={2} ";
                parms = new object[] { CurrentLoginUser.UserName, (int)uploadState, shopId };
            }

            // The search text, after DbUtil.OerateSpecialChar, is matched anywhere in
            // uploadEntityName through a LIKE '%…%' pattern.
            if (!string.IsNullOrEmpty(searchName))
                whereSql += (" and uploadEntityName like '%" + DbUtil.OerateSpecialChar(searchName) + "%'");

            return CheckList(whereSql, parms);
        }

        /// <summary>
        /// Turns a null query result into an empty list, so callers can always iterate the return
        /// value.
        /// </summary>
        private IList<Sp_uploadTaskDetail> CheckList(string whereSql, object[] parms)
        {
            IList<Sp_uploadTaskDetail> findList = Session.GetEntityListByWhere<Sp_uploadTaskDetail>(whereSql, parms);
            if (findList == null)
                findList = new List<Sp_uploadTaskDetail>();

            return findList;
        }

        #endregion 按上传状态查询上传任务

        /// <summary>
        /// 添加迁移记录
        /// </summary>
        public void AddTransferRecord(int sysId, int shopId, out bool sameSysIdWithTarget, out List<int> itemIdList)
        {
            // Outputs are set before any early return, so the zero-sysId and no-items paths hand
            // back false and an empty list and delete nothing.
            sameSysIdWithTarget = false;
            itemIdList = new List<int>();

            if (sysId == 0)
                return;

            string userName = CurrentLoginUser.UserName;

            string[] outFieldNames = new string[] { "id", "Name", "sysId" };
            // Only items whose del is 0 or null are transferred; the later checks and the
            // delete-then-insert work on this filtered list.
            IList<Sp_item> list = Session.GetEntityListByWhere<Sp_item>("renrafenUserName = {0} and (del=0 or del is null)", new object[] { userName }, outFieldNames);
            if (list == null || list.Count <= 0)
                return;

            // The flag starts true and drops at the first item whose Sysid differs from the
            // target, e.g. sysIds [3, 3, 5] with target 3 give false.
            sameSysIdWithTarget = true;
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].Sysid != sysId)
                {
                    sameSysIdWithTarget = false;
                    break;
                }
            }

            outFieldNames = new string[] { "Syssortid", "Syssortname", "Itemid" };
            IList<Sp_sysSort> tempList = Session.GetEntityListByWhere<Sp_sysSort>(null, null, outFieldNames);
            Dictionary<int, Sp_sysSort> dic = new Dictionary<int, Sp_sysSort>();
            Dictionary<int, int> sysSortIdDic = new Dictionary<int, int>();

            if (tempList != null)
            {
                if (sameSysIdWithTarget)
                {
                    // NeedTransSortId is read as comma-separated category ids, defaulting to "0";
                    // e.g. "12,34" fills sysSortIdDic with 12 and 34, and with the default the set
                    // holds 0, the sort id of items that have no category row.
                    string strSysSortId = ConfigData.GetSysConfig("AppConfig", "ToolBox", "NeedTransSortId", "0");
                    if (!string.IsNullOrEmpty(strSysSortId))
                    {
                        string[] arrSysSortId = strSysSortId.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                        if (arrSysSortId != null)
                        {
                            int intSysSortId = 0;
                            for (int i = 0; i < arrSysSortId.Length; i++)
                            {
                                intSysSortId = DataConvert.ToInt(arrSysSortId[i]);
                                sysSortIdDic[intSysSortId] = intSysSortId;
                            }
                        }
                    }
                }

                // Any category row in the table whose Syssortid is in the configured set turns the
                // flag off for the whole batch, and the final flag value is what the caller
                // receives.
                foreach (Sp_sysSort entity in tempList)
                {
                    dic[entity.Itemid] = entity;

                    if (sameSysIdWithTarget && sysSortIdDic.ContainsKey(entity.Syssortid))
                        sameSysIdWithTarget = false;
                }
            }

            // The user's earlier transfer records are deleted just before this run's records are
            // built and inserted, so they are replaced rather than added to.
            Session.DeleteByWhere<Sp_transferRecord>("renrafenUserName = {0}", new object[] { userName });
            IList<Sp_transferRecord> transList = new List<Sp_transferRecord>();
            Sp_transferRecord transEntity = null;
            Sp_sysSort sortEntity = null;
            foreach (Sp_item entity in list)
            {
                transEntity = new Sp_transferRecord();
                transEntity.Sourceitemid = entity.Id;
                transEntity.Sourceitemname = entity.Name;
                transEntity.Sourcesortid = 0;
                transEntity.Sourcesortname = string.Empty;
                transEntity.Sourceitemshowurl = entity.Showurl;

                if (dic.ContainsKey(entity.Id))
                {
                    sortEntity = dic[entity.Id];
                    transEntity.Sourcesortid = sortEntity.Syssortid;
                    transEntity.Sourcesortname = sortEntity.Syssortname;
                }

                transEntity.RenrafenUserName = userName;

                transEntity.Targetsysid = sysId;
                // 转到淘宝的明细由“其他平台到淘宝”的服务转换；其他平台的记录不指定类型（New）
                transEntity.TransDetailType = sysId == 1 ? Sp_transferRecord.TransDetailTypeEnum.TAOBAO : Sp_transferRecord.TransDetailTypeEnum.New;
                // Shop category fields are always reset here; the category, item and Integrity
                // fields are set below by the pre-fill rule.
                transEntity.Targetshopid = shopId;
                transEntity.Targetshopsortid = 0;
                transEntity.Targetshopsortname = string.Empty;
                // 转成阿里巴巴(1688)商品的记录由淘宝转阿里巴巴的转件服务处理（它同时建立商品的阿里巴巴信息）
                if (sysId == (int)ShopSysEnum.Alibaba)
                    transEntity.TransDetailType = Sp_transferRecord.TransDetailTypeEnum.Taobao2Alibaba;

                // A record is pre-filled only when all items are already on the target platform,
                // no shop is chosen (shopId <= 0) and its sort id is not configured; e.g. target
                // 3, shopId 0, config "12", item 7 in sort 40 gives Integrity 1, Targetitemid 7
                // and itemIdList [7].
                if (sameSysIdWithTarget && shopId <= 0 && !sysSortIdDic.ContainsKey(transEntity.Sourcesortid))
                {
                    transEntity.Integrity = 1;
                    transEntity.Targetsortid = transEntity.Sourcesortid;
                    transEntity.Targetsortname = transEntity.Sourcesortname;
                    transEntity.Targetitemid = transEntity.Sourceitemid;
                    itemIdList.Add(transEntity.Sourceitemid);
                }
                else
                {
                    transEntity.Integrity = 0;
                    transEntity.Targetsortid = 0;
                    transEntity.Targetsortname = string.Empty;
                    transEntity.Targetitemid = 0;
                }

                transEntity.Modifyinfo = string.Empty;
                transEntity.Modifytime = DateTime.Now;

                transList.Add(transEntity);
            }

            Session.InsertList<Sp_transferRecord>(transList);
        }

        /// <summary>
        /// 判断所有需要迁移的商品是不是同一个平台id
        /// </summary>
        public bool AllItemIsSameSys()
        {
            // Unlike the second AddTransferRecord, items are not filtered by del here; no items
            // counts as true, otherwise each Sysid is compared with the first.
            string userName = CurrentLoginUser.UserName;
            string[] outFieldNames = new string[] { "id", "sysId" };
            IList<Sp_item> list = Session.GetEntityListByWhere<Sp_item>("renrafenUserName = {0}", new object[] { userName }, outFieldNames);
            if (list == null || list.Count <= 0)
                return true;

            bool allItemIsSameSys = true;
            int sysId = list[0].Sysid;
            for (int i = 1; i < list.Count; i++)
            {
                if (list[i].Sysid != sysId)
                {
                    allItemIsSameSys = false;
                    break;
                }
            }

            return allItemIsSameSys;
        }

        /// <summary>
        /// 根据传入spitemid修改边迁sp_item表的spitem编码字段
        /// </summary>
        /// <param name="itemIdList"></param>
        public void UpdateSpItemCode(List<int> itemIdList)
        {
            // Only positive ids are joined, e.g. [5, 0, 7] becomes "5,7"; if none remain no SQL
            // runs.
            string itemIdLstStr = string.Empty;
            foreach (int id in itemIdList)
            {
                if (id > 0)
                {
                    if (string.IsNullOrEmpty(itemIdLstStr))
                        itemIdLstStr = id.ToString();
                    else
                        itemIdLstStr += ("," + id.ToString());
                }
            }

            if (!string. IsNullOrEmpty(itemIdLstStr))
            {
                string counntQuerySql = "select isnull(Kcitemname) from sp_item with(nolock) where Id in(" + itemIdLstStr + ")";
                // The scalar is converted to a string and compared with "True"; only that result
                // takes the branch that also copies code into Kcitemname.
                string result = Convert.ToString(Session.ExecuteScalar(counntQuerySql));
                //原来没有数据之前，编码为空，则把编码放入自定义2，（0是空字符串，要区别对待）编码填上网店编码
                if (result == "True")
                {
                    // Both updates skip rows whose onlinekey is null, empty or '0'; within one
                    // UPDATE every SET expression reads the row's old values, so Kcitemname
                    // receives code as it was before code is replaced by onlinekey.
                    string sql = "update Sp_item set Kcitemname=code,code=onlinekey " +
                        "where id in(" + itemIdLstStr + ") and onlinekey is not null and onlinekey !='' and onlinekey !='0'";
                    Session.ExecuteNonQuery(sql);
                }
                else
                {
                    string sql = "update Sp_item set code=onlinekey " +
                        "where id in(" + itemIdLstStr + ") and onlinekey is not null and onlinekey !='' and onlinekey !='0'";
                    Session.ExecuteNonQuery(sql);
                }
            }
        }

        /// <summary>
        /// 根据商品id列表取得商品描述实体列表
        /// </summary>
        /// <param name="itemIdList"></param>
        public IList<Sp_itemContent> GetContentByItemIdList(List<int> itemIdList)
        {
            // Returns null, not an empty list, when no positive id remains, so callers must check
            // for null.
            IList<Sp_itemContent> spItemContentList = null;

            string itemIdLstStr = string.Empty;
            foreach (int id in itemIdList)
            {
                if (id > 0)
                {
                    if (string.IsNullOrEmpty(itemIdLstStr))
                        itemIdLstStr = id.ToString();
                    else
                        itemIdLstStr += ("," + id.ToString());
                }
            }

            if (string.IsNullOrEmpty(itemIdLstStr))
                return spItemContentList;

            spItemContentList = Session.GetEntityListByWhere<Sp_itemContent>("itemId in(" + itemIdLstStr + ")", null);

            return spItemContentList;
        }

        /// <summary>
        /// 根据商品id修改商品详情
        /// </summary>
        /// <param name="itemId"></param>
        /// <param name="content"></param>
        public void UpdateContentByItemId(int itemId, string content)
        {
            // Only Content is set on the entity passed as the update values, and the condition
            // matches every content row with that itemId.
            Sp_itemContent spContent = new Sp_itemContent();
            spContent.Content = content;
            Session.UpdateByWhere<Sp_itemContent>(spContent, "itemId={0}", new object[] { itemId });
        }

        /// <summary>
        /// 获取需要复制到剪贴版中的超链接文本
        /// </summary>
        public List<LinkInfo> GetLinkInfos(string renrafenUserName)
        {
            List<LinkInfo> list = new List<LinkInfo>();
            LinkInfo linkInfo = null;

            // Source item ids are collected with a trailing comma, e.g. "5,7,", which Trim(',')
            // removes before the IN clause.
            string spItemIdL = string.Empty;
            string[] outFieldNames = new string[] { "id", "Sourceitemid", "Targetitemid" };

            IList<Sp_transferRecord> transList = Session.GetEntityListByWhere<Sp_transferRecord>("renrafenUserName = {0}", new object[] { renrafenUserName }, outFieldNames);

            // No transfer records, or none with a positive Sourceitemid, give an empty list rather
            // than null.
            if (transList != null && transList.Count > 0)
            {
                foreach (Sp_transferRecord transInfo in transList)
                {
                    if (transInfo.Sourceitemid > 0)
                        spItemIdL += (transInfo.Sourceitemid + ",");
                }
            }
            else
                return list;

            if (string.IsNullOrEmpty(spItemIdL))
                return list;

            // Items come back ordered by showurl, and each item id appears once however many
            // records refer to it.
            IList<Sp_item> spitemList = Session.GetEntityListByWhere<Sp_item>("id in(" + spItemIdL.Trim(',') + ") order by showurl", null);
            if (spitemList != null && transList.Count > 0)
            {
                for (int p = 0; p < spitemList.Count; p++)
                {
                    Sp_item itemInfo = spitemList[p];

                    // Items lacking either a name or a show URL produce no link.
                    if (!string.IsNullOrEmpty(itemInfo.Name) && !string.IsNullOrEmpty(itemInfo.Showurl))
                    {
                        linkInfo = new LinkInfo();
                        linkInfo.LinkName = itemInfo.Name;
                        linkInfo.LinkUrl = itemInfo.Showurl;
                        list.Add(linkInfo);
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// 根据id获取spitem实体
        /// </summary>
        /// <param name="sourceItemId"></param>
        public Sp_item GetSpItemById(int sourceItemId)
        {
            return Session.GetFristEntityByWhere<Sp_item>("id={0}", new object[] { sourceItemId });
        }


        #region 原本没有对本地数据操作，所以先从本地库取得该用户下的所有记录表,再取得相应数据的相关信息

        /// <summary>
        /// 取得所有的商品迁移控制图表实体
        /// </summary>
        public IList<Sp_transferRecord> GetAllSpTransferRecordList()
        {
            // Returns null rather than an empty list when the user has no records, so every caller
            // must check for null.
            IList<Sp_transferRecord> list = Session.GetEntityListByWhere<Sp_transferRecord>("renrafenUserName={0}", new object[] { CurrentLoginUser.UserName });
            if (list == null || list.Count == 0)
                return null;

            return list;
        }

        /// <summary>
        /// 通过迁移控制图表集合来插入历史数据库
        /// </summary>
        /// <param name="list"></param>
        public void InsertHistoryDataByTransferList(IList<Sp_transferRecord> list)
        {
            string temp = string.Empty;
            foreach (Sp_transferRecord entity in list)
            {
                // Only positive source ids are kept, and the trailing comma is trimmed before the
                // emptiness check, so records with no source item insert nothing.
                if (entity.Sourceitemid > 0)
                    temp += (entity.Sourceitemid + ",");
            }

            temp = temp.TrimEnd(new char[] { ',' });
            if (string.IsNullOrEmpty(temp))
                return;

            IList<Sp_item> itemList = new List<Sp_item>();
            // Items must also belong to the current user through sszgusername, so ids of other
            // users' items add no history.
            itemList = Session.GetEntityListByWhere<Sp_item>("id in (" + temp + ") and sszgusername={0}", new object[] { CurrentLoginUser.UserName });
            if (itemList == null || itemList.Count <= 0)
                return;

            InsertHistoryDataBySpItemList(itemList);
        }

        /// <summary>
        /// 通过商品集合来插入历史数据库
        /// </summary>
        /// <param name="spItemList"></param>
        private void InsertHistoryDataBySpItemList(IList<Sp_item> spItemList)
        {
            // Each item becomes one history row copying its show URL, code, name, online key and
            // sysId, stamped with the current time and the current user as owner.
            List<Historydata> hislist = new List<Historydata>();
            Historydata histEntity = null;
            foreach (Sp_item entity in spItemList)
            {
                histEntity = new Historydata();
                histEntity.Detailurl = entity.Showurl;
                histEntity.Itemcode = entity.Code;
                histEntity.Itemname = entity.Name;
                histEntity.Modifytime = DateTime.Now;
                histEntity.Onlinekey = entity.Onlinekey;
                histEntity.Sszgusername = CurrentLoginUser.UserName;
                histEntity.Sysid = entity.Sysid;

                hislist.Add(histEntity);
            }

            Session.InsertList<Historydata>(hislist);
        }

        /// <summary>
        /// 取得该用户所有的历史记录
        /// </summary>
        public IList<Historydata> GetAllHistoryData()
        {
            return Session.GetEntityListByWhere<Historydata>("sszgusername={0}", new object[] { CurrentLoginUser.UserName });
        }

        /// <summary>
        /// 清空该用户的所有历史记录
        /// </summary>
        public void ClearHistoryData()
        {
            Session.DeleteByWhere<Historydata>("sszgusername={0}", new object[] { CurrentLoginUser.UserName });
        }

        /// <summary>
        /// 插入一个迁移通过迁移控制图表集合
        /// </summary>
        /// <param name="list"></param>
        public void InsertSpTransferRecordList(List<Sp_transferRecord> list)
        {
            // The given list is inserted as is, without removing the user's existing records
            // first.
            Session.InsertList<Sp_transferRecord>(list);
        }

        /// <summary>
        ///  通过平台id来清除所有的该平台的图标需求信息
        /// </summary>
        /// <param name="sysId"></param>
        public void ClearSpTransferRecordListBySysId(int sysId)
        {
            // Filters by sszgusername, while the other record queries here use renrafenUserName.
            Session.DeleteByWhere<Sp_transferRecord>("targetsysid={0} and sszgusername={1}", new object[] { sysId, CurrentLoginUser.UserName });
        }

        /// <summary>
        ///  通过商品id得到属性名称
        /// </summary>
        /// <param name="itemId"></param>
        public string GetSpPropertyNameList(int itemId)
        {
            // Property names are joined with no separator in the order returned, e.g. "Color" and
            // "Size" give "ColorSize"; no properties give an empty string.
            string name = "";
            Session session = Session;
            IList<Sp_property> list = Session.GetEntityListByWhere<Sp_property>("itemId={0}", new object[] { itemId });
            foreach (Sp_property sp in list)
            {
                name = name + sp.Name;
            }

            return name;
        }

        /// <summary>
        /// 取得该店铺下，要迁移的商品手机描述列表
        /// </summary>
        public List<string> GetAllItemWirelessdesc()
        {
            List<string> wirelessdescList = null;
            try
            {
                List<int> idList = new List<int>();
                // Ids come from Targetitemid, so records whose target item is still 0 are dropped
                // inside GetContentByItemIdList.
                IList<Sp_transferRecord> sp_TransList = GetAllSpTransferRecordList();
                foreach (Sp_transferRecord tr in sp_TransList)
                {
                    idList.Add(tr.Targetitemid);
                }

                IList<Sp_itemContent> itemContentlist = GetContentByItemIdList(idList);
                wirelessdescList = new List<string>();
                foreach (Sp_itemContent spItem in itemContentlist)
                {
                    wirelessdescList.Add(spItem.Wirelessdesc);
                }

                return wirelessdescList;
            }
            catch (Exception ex)
            {
                Log.WriteLog("获取各商品手机详情出错!" + ex);
            }

            return wirelessdescList;
        }
        /// <summary>
        /// 取得所有SpPictures
        /// <return>IList<Sp_pictures></return>
        /// </summary>
        public IList<Sp_pictures> GetAllSppictures()
        {
            Session session = Session;
            // Called with a null condition and no user filter, unlike the transfer and history
            // queries.
            return Session.GetEntityListByWhere<Sp_pictures>(null, null);
        }

        /// <summary>
        /// 更新SpPictures
        /// <param name="sppictures">要更新Sp_pictures对象</param>
        /// <return>void</return>
        /// </summary>
        public void UpdateSppictures(Sp_pictures sppictures) {
            Session session = Session;
            session.UpdateByKey<Sp_pictures>(sppictures);
         }


         /// <summary>
        /// 取得所有Spitem
        /// <return>IList<Sp_item></return>
        /// </summary>
        public IList<Sp_item> GetAllSpitem()
        {
            Session session = Session;
            return Session.GetEntityListByWhere<Sp_item>(null, null);
        }

        /// <summary>
        /// 清空本地迁移用Sppictures
        /// <return>void</return>
        /// </summary>
        public void DeleteAllSppictures()
        {
            Session session = Session;
            // Also called with a null condition and no user filter.
            Session.DeleteByWhere<Sp_pictures>(null, null);
        }

        /// <summary>
        /// 新建Sppictures
        /// <return>void</return>
        /// </summary>
        public void InsertAllSppictures(IList<Sp_pictures> sppicturesList)
        {
            Session session = Session;
            Session.InsertList<Sp_pictures>(sppicturesList);
        }

        /// <summary>
        /// 根据itemid取得SpPictures
        /// <return>IList<Sp_pictures></return>
        /// </summary>
        public IList<Sp_pictures> GetSpPicturesByItemId(int itemId)
        {
            IList<Sp_pictures> result = null;
           
            Session session = Session;

            // A non-positive item id returns null without querying.
            if (itemId <= 0)
                return result;

            result = session.GetEntityListByWhere<Sp_pictures>("ItemId={0}", new object[] { itemId });
            return result;
        }

        public void UpdateBySpPicLst(IList<Sp_pictures> spPicLst)
        {
            Session session = Session;

            // A null or empty list is ignored; each picture with a positive Id is updated by key
            // one at a time, and pictures without an Id are skipped.
            if (spPicLst == null || spPicLst.Count <= 0)
                return;

            foreach (Sp_pictures sp in spPicLst)
            {
                if(sp.Id>0)
                session.UpdateByKey<Sp_pictures>(sp);
            }
        }

        /// <summary>
        /// 根据itemid查到销售属性列表
        /// </summary>
        /// <param name="itemId"></param>
        public IList<Sp_property> GetSpPropertyLstByItemid(int itemId)
        {
            IList<Sp_property> result = null;
            Session session = Session;
            if (itemId <= 0)
                return result;
            // Only sale properties (isSellPro=1) are returned, unlike GetSpPropertyNameList, which
            // reads all properties of the item.
            result = session.GetEntityListByWhere<Sp_property>("itemId={0} and isSellPro=1", new object[] { itemId });
            return result;
        }

        /// <summary>
        /// 迁移时更新属性列表
        /// </summary>
        /// <param name="spPropLst"></param>
        public void UpdateBySpPropLst(IList<Sp_property> spPropLst)
        {
            Session session = Session;

            // Same rule as UpdateBySpPicLst: null or empty lists are ignored and only entries with
            // a positive Id are updated.
            if (spPropLst == null || spPropLst.Count <= 0)
                return;

            foreach (Sp_property sp in spPropLst)
            {
                if (sp.Id > 0)
                    session.UpdateByKey<Sp_property>(sp);
            }
        }

        /// <summary>
        /// 根据itemid查找详情对象
        /// </summary>
        /// <param name="itemId"></param>
        public Sp_itemContent GetSpItemContentByItemId(int itemId)
        {
            Session session = Session;
            Sp_itemContent result=null;

            // A non-positive item id returns null; otherwise the first content row for that item
            // is returned.
            if (itemId <= 0)
                return result;
            
            result = Session.GetFristEntityByWhere<Sp_itemContent>("itemId={0}", new object[] { itemId });
            return result;
        }

        public void UpdateBySpItemContent(Sp_itemContent spItemCont)
        {
            Session session = Session;
            // A null entity or one without a positive Id is ignored, since the update goes by key.
            if (spItemCont == null || spItemCont.Id <= 0)
                return;

            session.UpdateByKey<Sp_itemContent>(spItemCont);
        }

        /// <summary>
        /// 根据itemid查到syssort对象
        /// </summary>
        /// <param name="itemId"></param>
        public Sp_sysSort GetSpsysSortById(int itemId)
        {
            Sp_sysSort result = null;
            Session session = Session;
            // The argument is matched against the itemId column, not the category's own id, and
            // the first matching row is returned.
            if (itemId <= 0)
                return result;
            result = session.GetFristEntityByWhere<Sp_sysSort>("itemId={0}", new object[] { itemId });
            return result;
        }
        #endregion
    }
}
