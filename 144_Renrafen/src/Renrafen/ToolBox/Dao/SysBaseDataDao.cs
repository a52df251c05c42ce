/*
 * Keeps the local database in step with data downloaded from the server for the tool box. That
 * data covers the current user's shops and picture directories, each tool's sort, dependency and
 * platform rows, and the per-table last-update times kept in Sys_dataUpdateInfo. Each Update
 * method follows one pattern inside a single transaction: load the existing rows, match each
 * incoming entity to an old one through a private GetOld helper, then insert or update it. Matched
 * rows are removed from the old list, and whatever old rows are left are then flagged or deleted.
 * The DeleteTool methods later purge flagged tools and sorts together with their dependent rows.
 * Publish-scope users are kept in memory in a static dictionary shared by every instance.
 */
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IDao;
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.ApiClient.Upgrade;
using Renrafen.CommonUtil;
using Tool_productsInfo = Renrafen.ToolBox.DbEntity.Tool_productsInfo;
using Tool_rel = Renrafen.ToolBox.DbEntity.Tool_rel;
using Tool_SysInfo = Renrafen.ToolBox.DbEntity.Tool_SysInfo;
using Tool_productSort = Renrafen.ToolBox.DbEntity.Tool_productSort;
using Tool_sort = Renrafen.ToolBox.DbEntity.Tool_sort;
namespace Renrafen.ToolBox.Dao
{
    /// <summary>
    /// 系统基础类数据访问实现类
    /// </summary>
    class SysBaseDataDao : BaseDao, ISysBaseDataDao
    {
        /// <summary>
        /// Maps a tool code to the user names allowed for it; being static, one map is shared by
        /// every instance and caller, and only SaveTool_pubScopUser replaces it.
        /// </summary>
        private static Dictionary<string, IList<string>> _allowUserDic = new Dictionary<string, IList<string>>();

        /// <summary>
        /// Returns the current dictionary instance itself; a reference taken before the next
        /// SaveTool_pubScopUser call keeps pointing at the old map, because that method assigns a
        /// new one instead of clearing this one.
        /// </summary>
        public static Dictionary<string, IList<string>> AllowUserDic
        {
            get { return SysBaseDataDao._allowUserDic; }
        }

        #region ISysBaseDataDao 成员

        /// <summary>
        /// 获取基础数据的最后更新时间
        /// </summary>
        /// <param name="baseDataTypeEnum"></param>
        /// <returns></returns>
        public DateTime GetLastUpdateTime(SysBaseDataTypeEnum baseDataTypeEnum)
        {
            // Same filter as UpdateLastUpdateTime (data type 1, the enum's name as table name,
            // newest id first), so the time written there is the one read back here.
            string strWhere = "dataType={0} and tableName={1} order by id desc";
            Sys_dataUpdateInfo lastEntity = Session.GetFristEntityByWhere<Sys_dataUpdateInfo>(strWhere, 1, baseDataTypeEnum.ToString());
            DateTime retDateTime = DateTime.Now;
            if (lastEntity == null)
            {
                // No record exists yet for this data type, so the fixed date 2000-01-01 is
                // returned in place of a stored time.
                retDateTime = new DateTime(2000, 1, 1);
            }
            else
            {
                retDateTime = lastEntity.Updatetime;
            }
            return retDateTime;
        }

        /// <summary>
        /// 获取登录会话使用的域名
        /// </summary>
        /// <returns></returns>
        public string GetLoginDomainName()
        {
            return base.LoginDomainName;
        }

        /// <summary>
        /// 插入或更新指定的实体
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="entity"></param>
        public void InsertOrUpdateEntity<T>(T entity) where T : CommonUtil.BaseEntity
        {
            // A null entity is ignored instead of being handed to the session.
            if (entity == null)
            { return; }
            Session.InsertOrUpdateByKey<T>(entity);
        }

        /// <summary>
        /// 将网店更新到本地
        /// </summary>
        /// <param name="shopList"></param>
        public void UpdateUserShop(IList<Sys_shop> shopList)
        {
            Session dataSession = Session;
            // Everything below runs in one transaction; on any exception it is rolled back, logged
            // and rethrown, so either the whole shop list is reconciled or nothing changes.
            try
            {
                dataSession.BeginTransaction();
                // Only the current login user's shops are loaded, so shops belonging to other user
                // names are never matched, updated or flagged here.
                string strWhere = "renrafenUserName={0}";
                //1.取出现有的网店信息
                IList<Sys_shop> oldshopList = dataSession.GetEntityListByWhere<Sys_shop>(strWhere, CurrentLoginUser.UserName);
                Sys_shop tmpOldShop = null;
                if (shopList != null)
                {
                    for (int i = 0; i < shopList.Count; i++)
                    {
                        // Matching uses a case-insensitive Username plus an equal Sysid (see
                        // GetOldShop), not the Id.
                        tmpOldShop = GetOldShop(oldshopList, shopList[i]);
                        if (tmpOldShop == null)
                        {
                            // New shop: marked not deleted and stamped with the current user name
                            // before it is inserted.
                            shopList[i].Isdelete = 0;
                            shopList[i].Sszgusername = CurrentLoginUser.UserName;
                            shopList[i].Modifydate = DateTime.Now;
                            dataSession.Insert<Sys_shop>(shopList[i]);
                        }
                        else
                        {
                            // Existing shop: the local Id and Crtdate are copied over so the
                            // update hits the same row and keeps its creation date, and Isdelete
                            // is reset to 0, which revives a shop flagged in an earlier run.
                            shopList[i].Id = tmpOldShop.Id;
                            shopList[i].Isdelete = 0;
                            shopList[i].Sszgusername = CurrentLoginUser.UserName;
                            shopList[i].Crtdate = tmpOldShop.Crtdate;
                            shopList[i].Modifydate = DateTime.Now;
                            dataSession.UpdateByKey<Sys_shop>(shopList[i]);
                            // Dropping the match leaves in oldshopList only the local shops that
                            // the server list did not contain.
                            oldshopList.Remove(tmpOldShop);
                        }
                    }
                }
                // Leftover shops are soft-deleted by setting Isdelete to 1, not removed. Shops
                // that are already flagged are skipped, so their Modifydate stays as it was.
                // Example: local A, B, C and server A, D give A updated, D inserted, and B and C
                // flagged.
                if (oldshopList != null && oldshopList.Count > 0)
                {
                    for (int i = 0; i < oldshopList.Count; i++)
                    {
                        if (oldshopList[i].Isdelete > 0)
                        { continue; }
                        //标注为删除状态
                        oldshopList[i].Isdelete = 1;
                        oldshopList[i].Modifydate = DateTime.Now;
                        dataSession.UpdateByKey<Sys_shop>(oldshopList[i]);
                    }
                }
                dataSession.Commit();
            }
            catch (Exception ex)
            {
                // Rollback undoes every insert and update since BeginTransaction; the exception is
                // then logged and rethrown to the caller.
                dataSession.Rollback();
                Log.WriteLog("保存网店更新数据出现异常", ex);
                throw ex;
            }

        }

        /// <summary>
        /// 更新图片目录信息到本地
        /// </summary>
        /// <param name="directoryList"></param>
        public void UpdateUserPicDirectory(IList<Pic_directory> directoryList)
        {
            Session dataSession = Session;
            try
            {
                dataSession.BeginTransaction();
                // Only the current user's directories are loaded, inside the same transaction as
                // the writes that follow.
                string strWhere = "renrafenUserName={0}";
                //1.取出现有的图片分类信息
                IList<Pic_directory> oldDirectoryList = dataSession.GetEntityListByWhere<Pic_directory>(strWhere, CurrentLoginUser.UserName);
                Pic_directory tmpOldShop = null;
                if (directoryList != null)
                {
                    for (int i = 0; i < directoryList.Count; i++)
                    {
                        // Directories are matched by Id alone; unlike shops, no modification time
                        // is stamped on any path here.
                        tmpOldShop = GetOldDirectory(oldDirectoryList, directoryList[i]);
                        if (tmpOldShop == null)
                        {
                            directoryList[i].Del = 0;
                            directoryList[i].Sszgusername = CurrentLoginUser.UserName;
                            dataSession.Insert(directoryList[i]);
                        }
                        else
                        {
                            // A matched directory keeps the local Id and has Del reset to 0,
                            // reviving one flagged earlier, and is then removed from the old list.
                            directoryList[i].Id = tmpOldShop.Id;
                            directoryList[i].Del = 0;
                            directoryList[i].Sszgusername = CurrentLoginUser.UserName;
                            dataSession.UpdateByKey(directoryList[i]);
                            oldDirectoryList.Remove(tmpOldShop);
                        }
                    }
                }
                // Directories the server list no longer contains are soft-deleted with Del set to
                // 1; ones already flagged are left untouched.
                if (oldDirectoryList != null && oldDirectoryList.Count > 0)
                {
                    for (int i = 0; i < oldDirectoryList.Count; i++)
                    {
                        if (oldDirectoryList[i].Del > 0)
                        { continue; }
                        oldDirectoryList[i].Del = 1;
                        dataSession.UpdateByKey(oldDirectoryList[i]);
                    }
                }
                dataSession.Commit();
            }
            catch (Exception ex)
            {
                dataSession.Rollback();
                Log.WriteLog("保存图片分类更新数据出现异常", ex);
                throw ex;
            }

        }

        /// <summary>
        /// 删除垃圾数据
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="delFieldName"></param>
        public void DeleteDataWhichHasDel<T>(string delFieldName) where T : BaseEntity
        {
            // Deletes every row of T whose named field equals 1; the field name goes straight into
            // the where clause, and a null or empty name does nothing.
            if (string.IsNullOrEmpty(delFieldName)) { return; }
            string strWhere = delFieldName + "=1";
            Session.DeleteByWhere<T>(strWhere);
        }


        /// <summary>
        /// 更新最后的更新时间
        /// </summary>
        /// <param name="baseDataTypeEnum"></param>
        /// <param name="lastUpdateTime"></param>
        public void UpdateLastUpdateTime(SysBaseDataTypeEnum baseDataTypeEnum, DateTime lastUpdateTime)
        {
            // Writes the time that GetLastUpdateTime reads. It updates the newest matching record,
            // or inserts one with Datatype 1 and the enum name as Tablename when none exists. It
            // opens no transaction of its own.
            string strWhere = "dataType={0} and tableName={1} order by id desc";
            Sys_dataUpdateInfo lastEntity = Session.GetFristEntityByWhere<Sys_dataUpdateInfo>(strWhere, 1, baseDataTypeEnum.ToString());
            if (lastEntity == null)
            {
                lastEntity = new Sys_dataUpdateInfo();
                lastEntity.Datatype = 1; lastEntity.Tablename = baseDataTypeEnum.ToString(); lastEntity.Updatetime = lastUpdateTime;
                Session.Insert<Sys_dataUpdateInfo>(lastEntity);
            }
            else
            {
                lastEntity.Updatetime = lastUpdateTime;
                Session.UpdateByKey<Sys_dataUpdateInfo>(lastEntity);
            }
        }

        /// <summary>
        /// 获取旧的相册信息
        /// </summary>
        /// <param name="directoryListOld"></param>
        /// <param name="newDirectory"></param>
        /// <returns></returns>
        private Pic_directory GetOldDirectory(IList<Pic_directory> directoryListOld, Pic_directory newDirectory)
        {
            // Linear scan returning the first old directory with the same Id; a null or empty old
            // list gives null.
            if (directoryListOld == null || directoryListOld.Count <= 0)
            { return null; }
            for (int i = 0; i < directoryListOld.Count; i++)
            {
                if (directoryListOld[i].Id == newDirectory.Id)
                {
                    return directoryListOld[i];
                }
            }
            return null;
        }

        /// <summary>
        /// 获取旧的网店信息
        /// </summary>
        /// <param name="shopListOld"></param>
        /// <param name="newShop"></param>
        /// <returns></returns>
        private Sys_shop GetOldShop(IList<Sys_shop> shopListOld, Sys_shop newShop)
        {
            // A shop matches only when Username is equal ignoring case and Sysid is equal. A null
            // or empty old list, or a null new shop, yields null.
            if (shopListOld == null || shopListOld.Count <= 0 || (newShop == null))
            { return null; }
            for (int i = 0; i < shopListOld.Count; i++)
            {
                if (string.Compare(shopListOld[i].Username, newShop.Username, true) == 0 && shopListOld[i].Sysid == newShop.Sysid)
                {
                    return shopListOld[i];
                }
            }
            return null;
        }

        /// <summary>
        /// 获取旧的工具所属分类信息
        /// </summary>
        /// <param name="prdSortListOld"></param>
        /// <param name="newPrdSort"></param>
        /// <returns></returns>
        private Tool_productSort GetOldProductSort(IList<Tool_productSort> prdSortListOld, Tool_productSort newPrdSort)
        {
            // Returns the first old product-sort row with the same Id, or null for a null or empty
            // list or a null new row.
            if (prdSortListOld == null || prdSortListOld.Count <= 0 || (newPrdSort == null))
            { return null; }
            for (int i = 0; i < prdSortListOld.Count; i++)
            {
                if (prdSortListOld[i].Id == newPrdSort.Id)
                {
                    return prdSortListOld[i];
                }
            }
            return null;
        }

        /// <summary>
        /// 获取旧的工具依赖信息
        /// </summary>
        /// <param name="relListOld"></param>
        /// <param name="newRel"></param>
        /// <returns></returns>
        private Tool_rel GetOldRel(IList<Tool_rel> relListOld, Tool_rel newRel)
        {
            // Same Id-based first-match scan as GetOldProductSort, for dependency rows.
            if (relListOld == null || relListOld.Count <= 0 || (newRel == null))
            { return null; }
            for (int i = 0; i < relListOld.Count; i++)
            {
                if (relListOld[i].Id == newRel.Id)
                {
                    return relListOld[i];
                }
            }
            return null;
        }

        /// <summary>
        /// 获取旧的工具平台信息
        /// </summary>
        /// <param name="sysListOld"></param>
        /// <param name="newSys"></param>
        /// <returns></returns>
        private Tool_SysInfo GetOldSysInfo(IList<Tool_SysInfo> sysListOld, Tool_SysInfo newSys)
        {
            // Same Id-based first-match scan, for platform rows.
            if (sysListOld == null || sysListOld.Count <= 0 || (newSys == null))
            { return null; }
            for (int i = 0; i < sysListOld.Count; i++)
            {
                if (sysListOld[i].Id == newSys.Id)
                {
                    return sysListOld[i];
                }
            }
            return null;
        }

        #region 工具套装数据更新
        /// <summary>
        /// 更新从服务器端下载的工具所属分类信息到本地
        /// </summary>
        /// <param name="dbPrdSortList"></param>
        /// <param name="codeList"></param>
        public void UpdateToolProductSort(IList<Tool_productSort> dbPrdSortList, IList<string> codeList)
        {
            // Without codes there is no scope to reconcile, so nothing is read, written or
            // deleted.
            if (codeList == null || codeList.Count <= 0)
            { return; }
            // Joins the codes, each wrapped in quotes, into one comma-separated string for the SQL
            // in list below; an empty result also ends the method.
            string codeString = ValuesConnectUtil.ConnectValuesWithComma<string>(codeList, WrapCharType.Quotation, true);
            if (string.IsNullOrEmpty(codeString))
            { return; }
            Session dataSession = Session;
            try
            {
                dataSession.BeginTransaction();
                // Only rows of the listed products are loaded, so the delete step further down is
                // confined to those products and sort rows of other products stay untouched.
                string strWhere = "productCode in (" + codeString + ")";
                //1.取出现有的工具分类信息
                IList<Tool_productSort> oldPrdSortList = dataSession.GetEntityListByWhere<Tool_productSort>(strWhere);
                Tool_productSort tmpOldPrdSort = null;
                if (dbPrdSortList != null)
                {
                    for (int i = 0; i < dbPrdSortList.Count; i++)
                    {
                        // Rows are matched by Id. An unmatched incoming row goes through
                        // InsertOrUpdateByKey rather than a plain Insert, so the session decides
                        // between insert and update by the row's key.
                        tmpOldPrdSort = GetOldProductSort(oldPrdSortList, dbPrdSortList[i]);
                        if (tmpOldPrdSort == null)
                        {
                            dbPrdSortList[i].Del = 0;
                            dbPrdSortList[i].Modifytime = DateTime.Now;
                            dataSession.InsertOrUpdateByKey<Tool_productSort>(dbPrdSortList[i]);
                        }
                        else
                        {
                            // A match keeps the local Id, has its Del flag cleared and is dropped
                            // from oldPrdSortList.
                            dbPrdSortList[i].Id = tmpOldPrdSort.Id;
                            dbPrdSortList[i].Del = 0;
                            dbPrdSortList[i].Modifytime = DateTime.Now;
                            dataSession.UpdateByKey<Tool_productSort>(dbPrdSortList[i]);
                            oldPrdSortList.Remove(tmpOldPrdSort);
                        }
                    }
                }
                // Rows left here are hard-deleted, not flagged. Example: codes A and B, with local
                // rows Id 1, 2, 3 and server rows 1 and 4, give row 1 updated, row 4 inserted or
                // updated, and rows 2 and 3 deleted.
                if (oldPrdSortList != null && oldPrdSortList.Count > 0)
                {
                    for (int i = 0; i < oldPrdSortList.Count; i++)
                    {
                        //真删除
                        dataSession.DeleteByKey<Tool_productSort>(oldPrdSortList[i]);
                    }
                }
                dataSession.Commit();
            }
            catch (Exception ex)
            {
                dataSession.Rollback();
                Log.WriteLog("保存工具所属分类数据出现异常", ex);
                throw ex;
            }
        }
        /// <summary>
        /// 更新从服务器端下载的工具依赖信息到本地
        /// </summary>
        /// <param name="dbRelList"></param>
        /// <param name="codeList"></param>
        public void UpdateToolRel(IList<Tool_rel> dbRelList, IList<string> codeList)
        {
            // Same reconcile pattern as UpdateToolProductSort, scoped by toolCode; these rows
            // carry no Del flag, so only Modifytime is stamped.
            if (codeList == null || codeList.Count <= 0)
            { return; }
            string codeString = ValuesConnectUtil.ConnectValuesWithComma<string>(codeList, WrapCharType.Quotation, true);
            if (string.IsNullOrEmpty(codeString))
            { return; }
            Session dataSession = Session;
            try
            {
                dataSession.BeginTransaction();
                string strWhere = "toolCode in (" + codeString + ")";
                //1.取出现有的工具依赖信息
                IList<Tool_rel> oldRelList = dataSession.GetEntityListByWhere<Tool_rel>(strWhere, codeString);
                Tool_rel tmpOldRel = null;
                if (dbRelList != null)
                {
                    for (int i = 0; i < dbRelList.Count; i++)
                    {
                        tmpOldRel = GetOldRel(oldRelList, dbRelList[i]);
                        if (tmpOldRel == null)
                        {
                            dbRelList[i].Modifytime = DateTime.Now;
                            dataSession.InsertOrUpdateByKey<Tool_rel>(dbRelList[i]);
                        }
                        else
                        {
                            dbRelList[i].Id = tmpOldRel.Id;
                            dbRelList[i].Modifytime = DateTime.Now;
                            dataSession.UpdateByKey<Tool_rel>(dbRelList[i]);
                            oldRelList.Remove(tmpOldRel);
                        }
                    }
                }
                // Dependency rows of the listed tools that the server no longer sends are deleted
                // outright.
                if (oldRelList != null && oldRelList.Count > 0)
                {
                    for (int i = 0; i < oldRelList.Count; i++)
                    {
                        dataSession.DeleteByKey<Tool_rel>(oldRelList[i]);
                    }
                }
                dataSession.Commit();
            }
            catch (Exception ex)
            {
                dataSession.Rollback();
                Log.WriteLog("保存工具依赖数据出现异常", ex);
                throw ex;
            }
        }

        /// <summary>
        /// 更新从服务器端下载的工具平台信息到本地
        /// </summary>
        /// <param name="sysList"></param>
        /// <param name="codeList"></param>
        public void UpdateToolSys(IList<Tool_SysInfo> sysList, IList<string> codeList)
        {
            // Same pattern for platform rows, scoped by toolCode; leftover rows are deleted
            // outright.
            if (codeList == null || codeList.Count <= 0)
            { return; }
            string codeString = ValuesConnectUtil.ConnectValuesWithComma<string>(codeList, WrapCharType.Quotation, true);
            if (string.IsNullOrEmpty(codeString))
            { return; }
            Session dataSession = Session;
            try
            {
                dataSession.BeginTransaction();
                string strWhere = "toolCode in (" + codeString + ")";
                //1.取出现有的工具平台信息
                IList<Tool_SysInfo> oldSysList = dataSession.GetEntityListByWhere<Tool_SysInfo>(strWhere, codeString);
                Tool_SysInfo tmpOldSys = null;
                if (sysList != null)
                {
                    for (int i = 0; i < sysList.Count; i++)
                    {
                        tmpOldSys = GetOldSysInfo(oldSysList, sysList[i]);
                        if (tmpOldSys == null)
                        {
                            sysList[i].Modifytime = DateTime.Now;
                            dataSession.InsertOrUpdateByKey<Tool_SysInfo>(sysList[i]);
                        }
                        else
                        {
                            sysList[i].Id = tmpOldSys.Id;
                            sysList[i].Modifytime = DateTime.Now;
                            dataSession.UpdateByKey<Tool_SysInfo>(sysList[i]);
                            oldSysList.Remove(tmpOldSys);
                        }
                    }
                }
                if (oldSysList != null && oldSysList.Count > 0)
                {
                    for (int i = 0; i < oldSysList.Count; i++)
                    {
                        dataSession.DeleteByKey<Tool_SysInfo>(oldSysList[i]);
                    }
                }
                dataSession.Commit();
            }
            catch (Exception ex)
            {
                dataSession.Rollback();
                Log.WriteLog("保存工具所属平台数据出现异常", ex);
                throw ex;
            }
        }
        #endregion

        #region 删除垃圾数据
        /// <summary>
        /// 删除工具中已经删除的数据
        /// </summary>
        public void DeleteToolProductWhichHasDel()
        {
            Session dataSession = Session;
            // Reads only the id and code columns of tools flagged del=1, which is enough to build
            // the code list that scopes the cascade below.
            IList<Tool_productsInfo> deleteToolList = dataSession.GetEntityListByWhere<Tool_productsInfo>("del=1", new object[0], new string[] { "id", "code" });
            //1.垃圾工具
            if (deleteToolList == null || deleteToolList.Count <= 0)
            { return; }
            // The codes are joined, quoted and comma-separated. When no codes are found, nothing
            // is deleted, not even the flagged tool rows.
            string delToolCodeString = Tool_productsInfo.ConnectValuesWithChar(deleteToolList, "code", WrapCharType.Quotation, true);
            if (string.IsNullOrEmpty(delToolCodeString))
            { return; }
            try
            {
                // Dependent rows go first and the tools themselves last, all in one transaction,
                // so a failure part way leaves neither orphaned child rows nor half-removed tools.
                dataSession.BeginTransaction();
                //2.删除垃圾分类
                dataSession.DeleteByWhere<Tool_productSort>("productCode in(" + delToolCodeString + ")");
                //3.删除垃圾平台关系
                dataSession.DeleteByWhere<Tool_SysInfo>("toolCode in(" + delToolCodeString + ")");
                //4.删除垃圾工具依赖
                dataSession.DeleteByWhere<Tool_rel>("toolCode in(" + delToolCodeString + ")");
                // Dependency rows are removed on both sides, where a flagged code is in toolCode
                // and where it is in relToolCode.
                dataSession.DeleteByWhere<Tool_rel>("relToolCode in(" + delToolCodeString + ")");

                //5,删除使用历史中相关工具
                dataSession.DeleteByWhere<Tool_useHistory>("toolCode in(" + delToolCodeString + ")");
                //6,删除工具版本更新说明
                dataSession.DeleteByWhere<Tool_version>("toolCode in(" + delToolCodeString + ")");
                //7,删除工具相关文件信息
                dataSession.DeleteByWhere<Tool_files>("toolCode in(" + delToolCodeString + ")");
                //8,删除工具最后使用时间数据
                dataSession.DeleteByWhere<Tool_latestUse>("toolCode in(" + delToolCodeString + ")");
                //9,删除工具最常使用时间数据
                dataSession.DeleteByWhere<Tool_Often>("toolCode in(" + delToolCodeString + ")");
                //10.删除垃圾工具
                dataSession.DeleteByWhere<Tool_productsInfo>("del=1");
                dataSession.Commit();
            }
            catch (Exception ex)
            {
                // Rollback restores every table touched above; the error is logged and rethrown.
                dataSession.Rollback();
                Log.WriteLog("删除无用工具时出现异常", ex);
                throw ex;
            }
        }

        /// <summary>
        /// 删除分类数据中已经删除的分类
        /// </summary>
        public void DeleteToolSortWhichHasDel()
        {
            Session dataSession = Session;
            // Loads only the id and code columns of sort rows flagged del=1.
            IList<Tool_sort> deleteSortList = dataSession.GetEntityListByWhere<Tool_sort>("del=1", new object[0], new string[] { "id", "code" });
            //1.垃圾分类
            if (deleteSortList == null || deleteSortList.Count <= 0)
            { return; }
            string delSortCodeString = Tool_sort.ConnectValuesWithChar(deleteSortList, "code", WrapCharType.Quotation, true);
            if (string.IsNullOrEmpty(delSortCodeString))
            { return; }
            try
            {
                dataSession.BeginTransaction();
                //2.删除垃圾分类
                dataSession.DeleteByWhere<Tool_productSort>("sortCode in(" + delSortCodeString + ")");
                // Product-to-sort links that point at flagged sort codes are removed before the
                // sort rows themselves, inside the same transaction.
                dataSession.DeleteByWhere<Tool_sort>("del=1");
                dataSession.Commit();
            }
            catch (Exception ex)
            {
                dataSession.Rollback();
                Log.WriteLog("删除无用分类时出现异常", ex);
                throw ex;
            }
        }

        /// <summary>
        /// 保存发布工具的用户范围信息
        /// </summary>
        /// <param name="pubScopUsers"></param>
        public void SaveTool_pubScopUser(Renrafen.ApiClient.Upgrade.Tool_pubScopUser[] pubScopUsers)
        {
            // The map is replaced before the input is checked, so a null or empty array leaves it
            // empty rather than keeping the earlier data.
            SysBaseDataDao._allowUserDic = new Dictionary<string, IList<string>>();
            if (pubScopUsers == null || pubScopUsers.Length <= 0)
            { return; }
            string toolCode = string.Empty; string allowUserName = string.Empty;
            // Groups allowed user names by tool code. Example: (T1, u1), (T1, u2), (T2, u3) give
            // T1 with [u1, u2] and T2 with [u3]. A repeated pair is added twice, because the lists
            // are never checked for duplicates.
            for (int i = 0; i < pubScopUsers.Length; i++)
            {
                toolCode = pubScopUsers[i].Toolcode;
                IList<string> list = null;
                if (SysBaseDataDao._allowUserDic.ContainsKey(toolCode))
                {
                    list = SysBaseDataDao._allowUserDic[toolCode];
                }
                else
                {
                    list = new List<string>();
                    SysBaseDataDao._allowUserDic[toolCode] = list;
                }
                list.Add(pubScopUsers[i].AllowUserName);
            }
        }
        #endregion

        #region 其它
        /// <summary>
        /// Counts ship-company rows with del=0; when there are more than 100, every row of
        /// sys_shipCompany is deleted, flagged or not. Example: 101 such rows empty the table,
        /// while 100 leave it as it is.
        /// </summary>
        public void DeleteErrorShipCompany()
        {
            int count = Session.ExecuteScalarToInt("select count(*) from sys_shipCompany where del=0");
            if (count > 100)
            {
                Session.ExecuteNonQuery("delete from sys_shipCompany");
            }
        }
        #endregion

        #endregion
    }
}
