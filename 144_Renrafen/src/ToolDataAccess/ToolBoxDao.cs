/*
 * Keeps the toolbox's local database in step with data returned by a remote service, and records
 * when each kind of system base data was last refreshed. The three Update… sync methods for shops
 * and picture directories follow one pattern inside a single session transaction: load the current
 * local rows, update each incoming row that matches one, insert the ones that don't, and flag the
 * leftover local rows as deleted. The category, relation and side-table versions limit the load to
 * a set of tool codes and hard-delete the leftovers. Small private finders do the matching by
 * linear search. Cleanup methods remove rows marked del=0 together with their dependent rows, and
 * a static dictionary caches, per tool code, the user names allowed to use that tool.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using App.Dao.Base;
using App.Sync.Data;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IDao;

namespace ToolDataAccess
{
    /// <summary>
    /// 工具箱本地数据访问
    /// </summary>
    class ToolBoxDao : DataAccessBase, ISyncDao, IDaoBase
    {
        #region 系统基础信息

        /// <summary>
        /// 获得系统基础数据的最后刷新时间
        /// </summary>
        /// <param name="typeEnum"></param>
        /// <returns></returns>
        public DateTime GetLastUpdateTime(SysBaseDataTypeEnum typeEnum)
        {
            // Timestamps live in Sys_dataUpdateInfo and are keyed by datatype 1 plus the enum
            // member's name as tablename, e.g. a member named Shop reads the row with tablename
            // "Shop".
            string strWhere = "datatype=? and tablename=? ";

            //获取参数
            object[] para = new object[] { 1, typeEnum.ToString()};

            // Only the first matching row is used, so if duplicates exist for one key, any others
            // are ignored.
            Sys_dataUpdateInfo _data = CreateSession().GetFristEntityByWhere<Sys_dataUpdateInfo>(strWhere, para);

            DateTime lastUpdateTime = DateTime.Now;

            // With no row yet, 2000-01-01 is returned, an early time that any later timestamp
            // compares greater than.
            if (null == _data)
            {
                //没有的话，设置时间为最小值

                lastUpdateTime = new DateTime(2000, 1, 1);
            }
            else
            {
                lastUpdateTime = _data.Updatetime;
            }

            return lastUpdateTime;
        }

        #endregion

        #region 登录相关
        /// <summary>
        /// 获取登录成功的用户账号名称，主账号或子账号
        /// </summary>
        /// <returns></returns>
        public string GetLoginDomainName()
        {
            // Delegates to the inherited GetSopDomain; this class adds no logic of its own.
            return GetSopDomain();
        }

        #endregion

        #region 未归类方法

        #region 插入或更新表记录
        /// <summary>
        /// 插入或更新表记录
        /// </summary>
        /// <typeparam name="T"></typeparam>
        public void InsertOrUpdateEntity<T>(T entity) where T :BaseEntity
        {
            // A null entity is ignored silently instead of raising an error.
            if (null==entity)
            {
                return;
            }

            // Inserts the row, or updates it if one with the same key already exists; no
            // transaction is opened here.
            this.CreateSession().InsertOrUpdateByKey<T>(entity);
        }

        /// <summary>
        /// 根据where条件删除没有删除的数据
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        public void DeleteDataWhichHasDel<T>(string strWhere)where T:BaseEntity
        {
            // With an empty condition nothing is deleted, since the appended clause begins with
            // "and" and needs a condition before it.
            if (string.IsNullOrEmpty(strWhere))
            {
                return;
            }

            // For example "Tool_code='x'" becomes "Tool_code='x' and del=0 "; no parameters are
            // passed, so the caller's condition must carry its values inline.
            strWhere += " and del=0 ";

            // Rows are physically removed, not flagged.
            this.CreateSession().DeleteByWhere<T>(strWhere, null);
        }      
        #endregion

        #region 店铺管理相关

        /// <summary>
        /// 更新从远程服务端返回的数据
        /// 1. 有则更新，无则插入，本次更新中没有的则设为删除。
        /// </summary>
        /// <param name="list"></param>
        public void UpdateUserShop(IList<Sys_shop> list)
        {
            // Every step below runs in this one session so the insert, update and flag steps
            // commit or roll back together.
            Session session = CreateSession();
            try
            {
                session.BeginTransaction();

                //这是所有的
                string strWhere = "where RenrafenUserName =?";               
                // Loads every local shop for the logged-in user; this list is used for matching
                // and, after matched rows are taken out of it, holds the rows to flag as deleted.
                IList<Sys_shop> list_database = session.GetEntityListByWhere<Sys_shop>(strWhere,CurrentLoginUser.UserName);
                Sys_shop shop_have = null;

                // A null incoming list skips straight to the flagging step, so all of the user's
                // local shops that aren't already flagged get Isdelete=1.
                if (null != list)
                {
                    //插入和更新
                    for (int i = 0; i < list.Count; i++)
                    {

                        // Matching is by Username (case-insensitive) plus Sysid, not by Id.
                        shop_have = GetHaveShop(list_database, list[i]);
                        
                        //服务端的数据当前数据库没有，插入表
                        if (null == shop_have)
                        {                           
                            // The incoming objects themselves are changed here, so the caller sees
                            // the new Isdelete, owner and Modifydate values after the call.
                            list[i].Isdelete = 0;//设为没有删除
                            list[i].Sszgusername = CurrentLoginUser.UserName;//设为当前用户
                            list[i].Modifydate = DateTime.Now;

                            session.Insert<Sys_shop>(list[i]);

                        }//服务记录更新
                        else
                        {
                            // Copying the local Id lets UpdateByKey hit the existing row; Crtdate
                            // is kept so the creation time survives the update.
                            list[i].Id = shop_have.Id;
                            list[i].Isdelete = 0;//设为没有删除
                            list[i].Sszgusername = CurrentLoginUser.UserName;//设为当前用户
                            list[i].Crtdate = shop_have.Crtdate;
                            list[i].Modifydate = DateTime.Now;

                            session.UpdateByKey<Sys_shop>(list[i]);

                            // Taking the matched row out of the list keeps it from being flagged
                            // below; a second incoming shop with the same Username and Sysid then
                            // finds no match and is inserted as a new row.
                            list_database.Remove(shop_have);//移除已更新的
                        }

                    }

                }

                //列表里还存在的为要删除
                if (null!=list_database && list_database.Count>0)
                {
                    for (int i = 0; i < list_database.Count; i++)
                    {
                        // Rows already flagged are skipped so their Modifydate is not bumped
                        // again. Example: local A, B, C (C already flagged), server sends A and D,
                        // so A is updated, D inserted, B flagged, C untouched.
                        if (list_database[i].Isdelete > 0)
                        {
                            //为当前是删除的，就不要修改时间了
                            continue;
                        }

                        list_database[i].Isdelete = 1;//设为删除
                        list_database[i].Modifydate = DateTime.Now;

                        session.UpdateByKey<Sys_shop>(list_database[i]);
                    }
                }

                // Commit happens only after all inserts, updates and flags succeed.
                session.Commit();
            }
            catch (Exception ex)
            {
                // Any failure rolls back the whole batch, logs it and throws again to the caller.
                session.Rollback();
                Log.WriteLog("UpdateUserShop方法异常", ex);
                throw ex;
            }
        }
        #endregion

        #region 数据包目录来自远程服务器的更新

        /// <summary>
        /// 更新从远程服务端返回的数据
        /// 1. 有则更新，无则插入，本次更新中没有的则设为删除。
        /// </summary>
        /// <param name="list"></param>
        public void UpdateUserPicDirectory(IList<Pic_directory> list)
        {
            // Same transactional sync as UpdateUserShop, for picture directories: update matches,
            // insert new ones, flag leftovers with Del=1.
            Session session = CreateSession();
            try
            {
                session.BeginTransaction();

                //这是所有的
                string strWhere = "where RenrafenUserName =?";
                // Loads every local directory owned by the logged-in user as the comparison set.
                IList<Pic_directory> list_database = session.GetEntityListByWhere<Pic_directory>(strWhere, CurrentLoginUser.UserName);
                Pic_directory shop_have = null;

                if (null != list)
                {
                    //插入和更新
                    for (int i = 0; i < list.Count; i++)
                    {
                        // Matching here is by Id alone; unlike the shop sync, no Modifydate is
                        // written.
                        shop_have = GetHavePicDirectory(list_database, list[i]);

                        //服务端的数据当前数据库没有，插入表
                        if (null == shop_have)
                        {
                            // The incoming object is changed in place before insert: Del is
                            // cleared and the owner set to the current user.
                            list[i].Del = 0;//设为没有删除
                            list[i].Sszgusername = CurrentLoginUser.UserName;//设为当前用户

                            session.Insert<Pic_directory>(list[i]);

                        }//服务记录更新
                        else
                        {
                            // Id is already equal when a match is found, since matching is by Id;
                            // the copy only restates it.
                            list[i].Id = shop_have.Id;
                            list[i].Del = 0;//设为没有删除
                            list[i].Sszgusername = CurrentLoginUser.UserName;//设为当前用户

                            session.UpdateByKey<Pic_directory>(list[i]);

                            // Removing the matched row leaves only directories the server no
                            // longer returned in list_database.
                            list_database.Remove(shop_have);//移除已更新的
                        }

                    }

                }

                //列表里还存在的为要删除
                if (null != list_database && list_database.Count > 0)
                {
                    for (int i = 0; i < list_database.Count; i++)
                    {
                        // Rows already with Del>0 are skipped, so only rows newly missing from the
                        // server get written.
                        if (list_database[i].Del > 0)
                        {
                            //当前已是删除的，跳过
                            continue;
                        }

                        // The flag is written with UpdateByKey; the row stays in the table.
                        list_database[i].Del = 1;//设为删除                        
                        session.UpdateByKey<Pic_directory>(list_database[i]);
                    }
                }

                session.Commit();
            }
            catch (Exception ex)
            {
                // Rolls back every insert and update of this call, logs, then passes the exception
                // on.
                session.Rollback();
                Log.WriteLog("UpdateUserPicDirectory方法异常", ex);
                throw ex;
            }
        }

        #endregion
        #region 系统基础信息
        /// <summary>
        /// 更新系统基础数据的最后刷新时间
        /// </summary>
        /// <param name="typeEnum"></param>
        /// <param name="time"></param>
        public void UpdateLastUpdateTime(SysBaseDataTypeEnum typeEnum, DateTime time)
        {
            // Uses the same key as GetLastUpdateTime (datatype 1, enum member name), so a value
            // written here is what that method reads back.
            string strWhere = "datatype=? and tablename=? ";

            //获取参数
            object[] para = new object[] { 1, typeEnum.ToString() };

            // This read and the insert or update below use separate CreateSession calls and no
            // transaction.
            Sys_dataUpdateInfo _data = CreateSession().GetFristEntityByWhere<Sys_dataUpdateInfo>(strWhere, para);
            
            // First write for this data type creates the row with datatype 1 and the given time.
            if (null == _data)
            {
                //没有的话 插入数据
                _data = new Sys_dataUpdateInfo();
                _data.Datatype = 1;
                _data.Tablename = typeEnum.ToString();
                _data.Updatetime = time;

                CreateSession().Insert<Sys_dataUpdateInfo>(_data);
            }
            else
            {
                // Later writes overwrite the stored time with whatever is passed in; it is not
                // checked to be later.
                _data.Updatetime = time;

                CreateSession().UpdateByKey(_data);
            }
        }

        #endregion

        #region 私有查找方法
        /// <summary>
        /// 根据 Id 获得在原有的
        /// </summary>
        /// <param name="list"></param>
        /// <param name="model"></param>
        /// <returns></returns>
        private Pic_directory GetHavePicDirectory(IList<Pic_directory> list, Pic_directory model)
        {
            // Empty or null lists give no match, which sends the caller to its insert branch.
            if (null == list||list.Count<=0)
            {
                return null;
            }

            // Linear search by Id; the first row with an equal Id wins.
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].Id == model.Id)
                {
                    return list[i];
                }
            }

            return null;
        }
        /// <summary>
        /// 在数据库中获得已有的店铺信息
        /// </summary>
        /// <param name="list"></param>
        /// <param name="shop"></param>
        /// <returns></returns>
        private Sys_shop GetHaveShop(IList<Sys_shop> list, Sys_shop shop)
        {
            // A null list, empty list or null shop all return null, meaning "not found".
            if (null == list || list.Count <= 0||null==shop)
            {
                return null;
            }

            for (int i = 0; i < list.Count; i++)
            {
                // string.Compare with ignoreCase true treats "Abc" and "abc" as the same user
                // name; Sysid must be exactly equal.
                if(string.Compare(list[i].Username,shop.Username,true)==0&&
                    list[i].Sysid==shop.Sysid)
                {
                    return list[i];
                }
            }

            return null;
        }

        /// <summary>
        /// 在数据库中获得已有的类目信息
        /// </summary>
        /// <param name="list"></param>
        /// <param name="productSort"></param>
        /// <returns></returns>
        private Tool_productSort GetHaveToolProductSort(IList<Tool_productSort> list, Tool_productSort productSort)
        {
            // Null or empty inputs return null, which the caller treats as a new category row.
            if (null == list || list.Count <= 0 || null == productSort)
            {
                return null;
            }

            for (int i = 0; i < list.Count; i++)
            {
                // Matches on Id only; the first equal Id is returned.
                if (list[i].Id==productSort.Id)
                {
                    return list[i];
                }
            }

            return null;
        }

        /// <summary>
        /// 在数据库中获得已有的关系信息
        /// </summary>
        /// <param name="list"></param>
        /// <param name="rel"></param>
        /// <returns></returns>
        private Tool_rel GetHaveToolRel(IList<Tool_rel> list, Tool_rel rel)
        {
            // Same Id lookup as the category finder, for relation rows; null inputs give null.
            if (null == list || list.Count <= 0 || null == rel)
            {
                return null;
            }

            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].Id == rel.Id)
                {
                    return list[i];
                }
            }

            return null;
        }

        /// <summary>
        /// 在数据库中获得已有的副表信息
        /// </summary>
        /// <param name="list"></param>
        /// <param name="sys"></param>
        /// <returns></returns>
        private Tool_SysInfo GetHaveToolSys(IList<Tool_SysInfo> list, Tool_SysInfo sys)
        {
            // Same Id lookup, for side-table rows; null inputs give null.
            if (null == list || list.Count <= 0 || null == sys)
            {
                return null;
            }

            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].Id == sys.Id)
                {
                    return list[i];
                }
            }

            return null;
        }
        #endregion

        #region 数据包相关

        /// <summary>
        /// 更新从远程服务端返回的类目数据
        /// 1. 有则更新，无则插入，本次更新中没有的则删除。
        /// </summary>
        /// <param name="list"></param>
        public void UpdateToolProductSort(IList<Tool_productSort> list,IList<string> toolCodeList)
        {
            // Sync is limited to the given tool codes; with none, nothing is read or written.
            if (null == toolCodeList || toolCodeList.Count <= 0)
            {
                return;
            }

            // The joined codes are placed straight into an IN (...) clause below, so only local
            // rows for these tools are compared, updated or deleted.
            string spno = ValuesConnectUtil.ConnectValuesWithComma(toolCodeList, WrapCharType.SingleQuotation, true);

            // An empty joined string would make "in ()", so the method returns before opening a
            // transaction.
            if (string.IsNullOrEmpty(spno))
            {
                return;
            }

            Session session = CreateSession();
            try
            {
                session.BeginTransaction();

                //这是所有的
                string strWhere = "where Tool_code in (" + spno + ")";
                // Loads the local categories of these tools; rows of other tools are never
                // touched.
                IList<Tool_productSort> list_database = session.GetEntityListByWhere<Tool_productSort>(strWhere, new object[0]);
                Tool_productSort pSort = null;

                if (null != list)
                {
                    //插入和更新
                    for (int i = 0; i < list.Count; i++)
                    {

                        // Id lookup into the local set; a miss falls through to the insert branch.
                        pSort = GetHaveToolProductSort(list_database, list[i]);

                        //服务端的数据当前数据库没有，插入表
                        if (null == pSort)
                        {
                            // Del is cleared and Modifytime stamped on the caller's object before
                            // it is written.
                            list[i].Del = 0;//设为没有删除
                       
                            list[i].Modifytime = DateTime.Now;

                            // Uses insert-or-update rather than a plain insert, so a row with this
                            // key that lies outside the loaded tool-code set is updated instead of
                            // added twice.
                            session.InsertOrUpdateByKey<Tool_productSort>(list[i]);

                        }//服务记录更新
                        else
                        {
                            // Matched rows are updated by key and then taken out of the leftover
                            // set.
                            list[i].Id = pSort.Id;
                            list[i].Del = 0;//设为没有删除
                         
                            list[i].Modifytime = DateTime.Now;
                            session.UpdateByKey<Tool_productSort>(list[i]);
                            list_database.Remove(pSort);//移除已更新的
                        }

                    }

                }

                //列表里还存在的为要删除
                if (null != list_database && list_database.Count > 0)
                {
                    // Leftovers are categories of these tools that the server no longer returned;
                    // unlike the shop and directory syncs, they are removed outright.
                    for (int i = 0; i < list_database.Count; i++)
                    {                        
                        // Deleted by key one at a time inside the same transaction.
                        session.DeleteByKey<Tool_productSort>(list_database[i]);
                    }
                }

                session.Commit();
            }
            catch (Exception ex)
            {
                // Rolls back all changes of this sync, logs, and throws again.
                session.Rollback();
                Log.WriteLog("UpdateToolProductSort方法异常", ex);
                throw ex;
            }
        }


        /// <summary>
        /// 更新从远程服务端返回的处理关系数据
        /// 1. 有则更新，无则插入，本次更新中没有的则删除。
        /// </summary>
        /// <param name="list"></param>
        public void UpdateToolRel(IList<Tool_rel> list, IList<string> toolCodeList)
        {
           

            // Same pattern as UpdateToolProductSort, for relation rows: with no tool codes the
            // method does nothing.
            if (null == toolCodeList || toolCodeList.Count <= 0)
            {
                return;
            }

            // Joined codes feed the IN clause that scopes the local rows to these tools.
            string spno = ValuesConnectUtil.ConnectValuesWithComma(toolCodeList, WrapCharType.SingleQuotation, true);

            if (string.IsNullOrEmpty(spno))
            {
                return;
            }
            Session session = CreateSession();
            try
            {
                session.BeginTransaction();

                //这是所有的
                string strWhere = "where Tool_code in (" + spno + ")";
                // Local relation rows for these tools are the comparison set and, after removals,
                // the delete set.
                IList<Tool_rel> list_database = session.GetEntityListByWhere<Tool_rel>(strWhere,spno);
                Tool_rel pSort = null;

                if (null != list)
                {
                    //插入和更新
                    for (int i = 0; i < list.Count; i++)
                    {

                        pSort = GetHaveToolRel(list_database, list[i]);

                        //服务端的数据当前数据库没有，插入表
                        if (null == pSort)
                        {    
                            list[i].Modifytime = DateTime.Now;
                            
                            // Unmatched rows are stamped with Modifytime and upserted by key; no
                            // Del field is set here.
                            session.InsertOrUpdateByKey<Tool_rel>(list[i]);
                        }//服务记录更新
                        else
                        {
                            // Matched rows keep the local Id, get a new Modifytime, and are
                            // updated by key.
                            list[i].Id = pSort.Id;
                          
                            list[i].Modifytime = DateTime.Now;
                            
                            session.UpdateByKey<Tool_rel>(list[i]);

                            list_database.Remove(pSort);//移除已更新的
                        }

                    }

                }

                //列表里还存在的为要删除
                if (null != list_database && list_database.Count > 0)
                {
                    // Each local relation not returned by the server is removed by key.
                    for (int i = 0; i < list_database.Count; i++)
                    {
                        session.DeleteByKey<Tool_rel>(list_database[i]);
                    }
                }

                session.Commit();
            }
            catch (Exception ex)
            {
                // Any failure undoes the whole batch before being logged and rethrown.
                session.Rollback();
                Log.WriteLog("UpdateToolRel方法异常", ex);
                throw ex;
            }
        }

        /// <summary>
        /// 更新从远程服务端返回的副表数据
        /// 1. 有则更新，无则插入，本次更新中没有的则删除。
        /// </summary>
        /// <param name="list"></param>
        public void UpdateToolSys(IList<Tool_SysInfo> list,IList<string> toolCodeList)
        {


            // Same pattern again, for side-table rows; an empty or null code list returns at once.
            if (null == toolCodeList || toolCodeList.Count <= 0)
            {
                return;
            }

            string spno = ValuesConnectUtil.ConnectValuesWithComma(toolCodeList, WrapCharType.SingleQuotation, true);

            if (string.IsNullOrEmpty(spno))
            {
                return;
            }

            Session session = CreateSession();
            try
            {
                session.BeginTransaction();

                //这是所有的
                string strWhere = "where Tool_code in (" + spno + ")";
                // Local side-table rows for the given tools form the comparison set.
                IList<Tool_SysInfo> list_database = session.GetEntityListByWhere<Tool_SysInfo>(strWhere,spno);
                Tool_SysInfo pSort = null;

                if (null != list)
                {
                    //插入和更新
                    for (int i = 0; i < list.Count; i++)
                    {

                        pSort = GetHaveToolSys(list_database, list[i]);

                        //服务端的数据当前数据库没有，插入表
                        if (null == pSort)
                        {
                            // New rows get Modifytime and are upserted by key, as in
                            // UpdateToolRel.
                            list[i].Modifytime = DateTime.Now;
                      
                            session.InsertOrUpdateByKey<Tool_SysInfo>(list[i]);
                        }//服务记录更新
                        else
                        {
                            list[i].Id = pSort.Id;                        
                            list[i].Modifytime = DateTime.Now;

                            session.UpdateByKey<Tool_SysInfo>(list[i]);

                            list_database.Remove(pSort);//移除已更新的
                        }

                    }

                }

                //列表里还存在的为要删除
                if (null != list_database && list_database.Count > 0)
                {
                    for (int i = 0; i < list_database.Count; i++)
                    {
                        // Rows the server no longer returned are hard-deleted by key.
                        session.DeleteByKey<Tool_SysInfo>(list_database[i]);
                    }
                }

                session.Commit();
            }
            catch (Exception ex)
            {
                session.Rollback();
                Log.WriteLog("UpdateToolSys方法异常", ex);
                throw ex;
            }
        }
        #endregion
        #region 其他相关方法
        /// <summary>
        /// 删除无效的产品（工具已经删除的）
        /// </summary>
        public void DeleteToolProductWhichHasDel()
        {
            // Removes every product row with del=0 and, first, all rows in the dependent tool
            // tables that share those products' tool codes.
            Session session = CreateSession();

            string strProduct = "where del=0";

            // Loads all products with del=0; with none, the method returns without opening a
            // transaction.
            IList<Tool_productsInfo> productList = session.GetEntityListByWhere<Tool_productsInfo>(strProduct, new object[0], "Toolid","Toolcode");

            if (null == productList || productList.Count <= 0)
            {
                return;
            }

            // The tool codes are gathered before any delete, because once the products are gone
            // they can no longer be read to scope the dependent deletes.
            string spno = Tool_productsInfo.ConnectValuesWithChar(productList, "Toolcode", WrapCharType.SingleQuotation, true);

            if (string.IsNullOrEmpty(spno))
            {
                return;
            }
            try
            {

                // All the deletes below share one transaction, so dependent rows and products go
                // together or not at all.
                session.BeginTransaction();
                //删除产品对应的类目
                session.DeleteByWhere<Tool_productSort>("where Tool_code in(" + spno + ")", null);

                //删除产品对应的副表
                session.DeleteByWhere<Tool_SysInfo>("where Tool_code in ("+ spno+")", null);

                //删除产品对应的关系
                session.DeleteByWhere<Tool_rel>("where Tool_code in ("+ spno+")", null);
                session.DeleteByWhere<Tool_rel>("where Tool_code in ("+ spno+")", null);

                //删除工具的历史记录
                session.DeleteByWhere<Tool_useHistory>("where Tool_code in ("+ spno+")", null);

                //删除工具的版本记录信息
                session.DeleteByWhere<Tool_version>("where Tool_code in ("+ spno+")", null);

                //常用工具信息
                session.DeleteByWhere<Tool_files>("where Tool_code in ("+ spno+")", null);

                //最近使用记录
                session.DeleteByWhere<Tool_latestUse>("where Tool_code in ("+ spno+")", null);

                //常用工具
                session.DeleteByWhere<Tool_Often>("where Tool_code in ("+ spno+")", null);

                //删除产品
                session.DeleteByWhere<Tool_productsInfo>("where del=0", null);


                // Commit follows the last delete, which removes the products themselves with the
                // same del=0 condition used to pick them.
                session.Commit();
            }
            catch (Exception ex)
            {
                // On failure every delete is undone, then the error is logged and rethrown.
                session.Rollback();

                Renrafen.CommonUtil.Log.WriteLog("删除无效的产品（工具已经删除的）异常！", ex);

                throw ex;
            }

        }

        /// <summary>
        /// 删除类目
        /// </summary>
        public void DeleteToolSortWhichHasDel()
        {
            // Removes categories with del=0 and, first, the product-category links that point at
            // them.
            Session session = CreateSession();

            //删除类目
            string strSort = "where del=0";

            // Ids of categories with del=0 are gathered to remove the product-category
            // links whose Tool_sortid matches them.
            IList<Tool_sort> sortList = session.GetEntityListByWhere<Tool_sort>(strSort, new object[0], "Toolid", "Toolcode");

            if (null == sortList || sortList.Count <= 0)
            {
                return;
            }

            // Ids come from each category's Toolid property, quoted and joined for the IN clause
            // below.
            string sortIdStr = Tool_sort.ConnectValuesWithChar(sortList, "Toolid", WrapCharType.SingleQuotation, true);

            if (string.IsNullOrEmpty(sortIdStr))
            {
                return;
            }         
            try
            {

                // Links are deleted before the categories within one transaction, so neither
                // change is kept alone.
                session.BeginTransaction();
                //删除类目对应关系
                session.DeleteByWhere<Tool_productSort>("where Tool_sortid in (" + sortIdStr + ")", null);

                //产品类目无效数据
                session.DeleteByWhere<Tool_sort>("where del=0", null);

             
                session.Commit();
            }
            catch (Exception ex)
            {
                session.Rollback();

                Renrafen.CommonUtil.Log.WriteLog("删除无效的产品（工具已经删除的）异常！", ex);

                throw ex;
            }

        }

        public void SaveTool_pubScopUser(Renrafen.ApiClient.Upgrade.Tool_pubScopUser[] sortList)
        {
            // A new dictionary replaces the old one on every call, so null or empty input leaves
            // an empty cache, and a reference taken earlier from GetPubScopeUsers keeps the old
            // contents.
            pubScopeUsers = new Dictionary<string, IList<string>>();

            // The check comes after the reset, so the previous contents are dropped even when
            // nothing is passed in.
            if (null == sortList || sortList.Length <= 0)
            {
                return;
            }

            string toolCode = string.Empty;

            for (int i = 0; i < sortList.Length; i++)
            {
                toolCode = sortList[i].Toolcode;

                IList<string> list = null;                

                // Groups entries by Toolcode, creating the list the first time a code appears.
                // Example: (T1,a), (T1,b), (T2,c) gives T1 → [a, b] and T2 → [c].
                if (pubScopeUsers.ContainsKey(toolCode))
                {
                    list = pubScopeUsers[toolCode];
                }
                else
                {
                    list = new List<string>();
                    pubScopeUsers[toolCode] = list;
                }

                // Names are appended as they come; a repeated name for one tool appears twice.
                list.Add(sortList[i].AllowUserName);
            }
        }

        public void DeleteErrorShipCompany()
        {
            // Sys_delivery rows with an empty RenrafenUserName are counted first. They are only
            // deleted once there are more than 100; up to 100 such rows are left in place.
            int i = CreateSession().ExecuteScalarToInt("select count(*) from Sys_delivery where RenrafenUserName=''", null);

            if (i > 100)
            {
                // Once the count passes 100, every empty-name row is deleted, not only the extra
                // ones; a count of 150 removes all 150.
                CreateSession().ExecuteNonQuery("delete from Sys_delivery where RenrafenUserName=''");
            }
        }

        #endregion

        /// <summary>
        /// Static, so one cache is shared by every ToolBoxDao instance; SaveTool_pubScopUser
        /// replaces it rather than clearing it.
        /// </summary>
        private static Dictionary<string, IList<string>> pubScopeUsers = new Dictionary<string, IList<string>>();
        /// <summary>
        /// 获得可以访问该工具的用户名
        /// </summary>
        /// <returns></returns>
        public static Dictionary<string, IList<string>> GetPubScopeUsers()
        {
            // Returns the live dictionary, not a copy, so callers can change the shared cache.
            return pubScopeUsers;
        }
        #endregion

    }
}
