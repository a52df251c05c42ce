/*
 * Downloads a sort's property data and its property default values from the NetShop API and writes
 * them into the local SQL CE database through IPropertyDao. Each public entry point skips sort ids
 * it has already finished, takes a static lock, and then runs the work either inline or through a
 * progress-bar callback. The worker picks a full download when no state record exists (or a reset
 * is asked for), and otherwise an incremental update since the stored time; each API call is tried
 * up to four times. SetDownloadInfo parses the reply XML, writes or deletes rows and returns the
 * server's new update time. That time is saved in a Sys_downloadPropertyInfo record with Sorttype
 * 0 for properties and 1 for default values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.CommonUtil;
using System.Xml;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Business.Service;
using Renrafen.ToolBox.Tool;
using ErikEJ.SqlCe;
using PropertyCopying;
using App.Property.Download;
using App.Property.Data;
using Resources2;

namespace PropertySync
{
    /// <summary>
    /// 属性下载服务实现类
    /// </summary>
    class PropertySyncService : PropertyCopier, IPropertyDownloadService, Renrafen.ToolBox.Common.IServiceBase
    {
        #region 字段声明

        /// <summary>
        /// 已下载属性和属性值的类目id集合
        /// </summary>
        private IList<int> _sysSortIds;
        /// <summary>
        /// 已下载属性默认值的类目id集合
        /// </summary>
        private IList<int> _sysSortIds2;
        /// <summary>
        /// 属性基础数据库操作接口
        /// </summary>
        private IPropertyDao _propertyBaseService;
        /// <summary>
        /// 属性下载锁
        /// </summary>
        private static object _lockObject = new object();
        /// <summary>
        /// 属性默认值下载锁
        /// </summary>
        private static object _lockObject2 = new object();

        /// <summary>
        /// 构造函数
        /// </summary>
        public PropertySyncService(IPropertyDao o)
        {
            _sysSortIds = null;
            _sysSortIds2 = null;
            _propertyBaseService = null;
            // The id lists belong to this instance, while both lock objects are static and so
            // shared by every instance; a new instance starts with empty lists and relies on the
            // stored state records instead.
            _sysSortIds = new List<int>();
            _sysSortIds2 = new List<int>();
            _propertyBaseService = o;
        }

        #endregion

        #region IPropertyDownloadService 成员

        /// <summary>
        /// 下载属性和属性值
        /// </summary>
        /// <param name="o"></param>
        public void DownloadOrUpdateSysProperty(int o)
        {
            //先检测需下载的类目是否已被下载过，已下载就跳过。
            if (_sysSortIds.Contains(o))
            {
                // This check runs without the lock, so an id that a successful DownloadProperty
                // already recorded in _sysSortIds returns at once.
                return;
            }
            // Every property download in every instance, including ReDownloadSortProperty, waits
            // on this lock. The second Contains check catches an id that another caller finished
            // while this one was waiting.
            lock (_lockObject)
            {
                if (_sysSortIds.Contains(o))
                {
                    return;
                }
                // When InvokeRequired is true the download runs inline on the current thread.
                // Otherwise ExcuteUseProgessBar.Excute receives DownloadPropertyCallback and the
                // arguments packed as { id, false }, where false means the existing data is not
                // reset.
                if (ToolServer.InvokeLabel.InvokeRequired)
                {
                    DownloadProperty(o, false);
                }
                else
                {
                    Renrafen.ToolBox.Common.ExcuteUseProgessBar.Excute(StringTable.GetText2(49658), new ExcuteDelegate(DownloadPropertyCallback), new object[] { o, false });
                }
            }
        }

        /// <summary>
        /// 下载属性默认值
        /// </summary>
        /// <param name="o"></param>
        public void DownloadOrUpdatePropertyDefaultValue(int o)
        {
            //先检测需下载的类目是否已被下载过，已下载就跳过。
            if (_sysSortIds2.Contains(o))
            {
                // This is the same fast path, but it checks _sysSortIds2, which only
                // DownloadDefaultValue fills after a successful run.
                return;
            }
            // _lockObject2 is separate from _lockObject, so a default-value download can run while
            // a property download for the same id is in progress.
            lock (_lockObject2)
            {
                if (_sysSortIds2.Contains(o))
                {
                    return;
                }
                // The dispatch works as in DownloadOrUpdateSysProperty, but the callback gets only
                // { id }.
                if (ToolServer.InvokeLabel.InvokeRequired)
                {
                    DownloadDefaultValue(o);
                }
                else
                {
                    Renrafen.ToolBox.Common.ExcuteUseProgessBar.Excute(StringTable.GetText2(49674), new ExcuteDelegate(DownloadDefaultValueCallback), new object[] { o });
                }
            }
        }

        /// <summary>
        /// 重新下载属性和属性值
        /// </summary>
        /// <param name="o"></param>
        /// <returns></returns>
        public bool ReDownloadSortProperty(int o)
        {
            // There is no cache check here, so a forced reload always runs. It passes true, which
            // makes DownloadProperty take the full-download path and makes SetDownloadInfo delete
            // the sort's old properties and values before inserting.
            lock (_lockObject)
            {
                try
                {
                    if (ToolServer.InvokeLabel.InvokeRequired)
                    {
                        DownloadProperty(o, true);
                    }
                    else
                    {
                        Renrafen.ToolBox.Common.ExcuteUseProgessBar.Excute(StringTable.GetText2(49696), new ExcuteDelegate(DownloadPropertyCallback), new object[] { o, true });
                    }
                    // True only means that no exception escaped. API and parse failures are caught
                    // and retried inside DownPropertyInfo and show up only as state not being
                    // saved, so they do not change this result.
                    return true;
                }
                catch (Exception ex)
                {
                    Log.WriteLog(StringTable.GetText2(49718) + o + StringTable.GetText2(49734), ex);
                    return false;
                }
            }
        }
        #endregion

        #region 获取类目属性数据库操作
        /// <summary>
        /// 按类目id下载属性默认值数据
        /// </summary>
        /// <param name="parms"></param>
        /// <returns></returns>
        private object DownloadDefaultValueCallback(params object[] parms)
        {
            // This guards the progress-bar path; parms[0] is the boxed sort id packed by
            // DownloadOrUpdatePropertyDefaultValue.
            if (parms == null || parms.Length <= 0)
            {
                return null;
            }
            int SysSortId = DataConvert.ToInt(parms[0]);
            DownloadDefaultValue(SysSortId);
            return null;
        }

        /// <summary>
        /// 按类目id下载属性默认值数据
        /// </summary>
        /// <param name="o"></param>
        private void DownloadDefaultValue(int o)
        {
            bool res = false;
            Sys_downloadPropertyInfo entity = null;
            DateTime oldUpdateTime = DateTime.MinValue;
            DateTime newUpdateTime = DateTime.MinValue;
            // Type 1 selects the default-value state record. A null result means this sort has no
            // saved default-value state, so a full download follows.
            entity = _propertyBaseService.GetDownloadPropertyInfo(o, 1);
            #region 先去下载，再去更新
            if (entity == null)
            {
                res = DownProductDefaultValueInfo(o, 0, out newUpdateTime);
            }
            else
            {
                oldUpdateTime = entity.Latestupdatetime;
                // The incremental update asks only for changes after the stored Latestupdatetime.
                res = UpdateProductDefaultValueInfo(o, oldUpdateTime, 0, out newUpdateTime);
            }
            #endregion
            // The id is cached and the state saved only on success. After a failure nothing is
            // written, so the next call tries again, and an update retries from the same old time.
            if (res)
            {
                if (!_sysSortIds2.Contains(o))
                {
                    _sysSortIds2.Add(o);
                }

                // A new record is stamped with the sort id and Sorttype 1. An existing record
                // keeps its id and type and only gets a new time and new flags.
                if (entity == null)
                {
                    entity = new Sys_downloadPropertyInfo();
                    entity.Downloadstate = 1;
                    entity.Latestupdatetime = newUpdateTime;
                    entity.Modifytime = DateTime.Now;
                    entity.Sortid = o;
                    entity.Sorttype = 1;
                    entity.Updatestate = 1;
                }
                else
                {
                    entity.Downloadstate = 1;
                    entity.Latestupdatetime = newUpdateTime;
                    entity.Modifytime = DateTime.Now;
                    entity.Updatestate = 1;
                }
                _propertyBaseService.SaveDownloadPropertyInfo(entity);
            }
        }

        /// <summary>
        /// 按类目id下载属性数据
        /// </summary>
        /// <param name="parms"></param>
        /// <returns></returns>
        private object DownloadPropertyCallback(params object[] parms)
        {
            if (parms == null || parms.Length <= 0)
            {
                return null;
            }
            // Both callers pack the arguments as { id, resetFlag }.
            int SysSortId = DataConvert.ToInt(parms[0]);
            bool isReset = DataConvert.ToBoolean(parms[1]);
            DownloadProperty(SysSortId, isReset);
            return null;
        }

        /// <summary>
        /// 按类目id下载属性数据
        /// </summary>
        /// <param name="o"></param>
        private void DownloadProperty(int o, bool isReset)
        {
            // Ids of zero or below return before any database or API call.
            if (o <= 0)
            {
                return;
            }
            bool res = false;
            Sys_downloadPropertyInfo entity = null;
            DateTime oldUpdateTime = DateTime.MinValue;
            DateTime newUpdateTime = DateTime.MinValue;
            // Type 0 selects the property state record, kept apart from the default-value record
            // that uses type 1.
            entity = _propertyBaseService.GetDownloadPropertyInfo(o, 0);
            #region 先去下载，再去更新
            // isReset forces a full download even when a record exists. The existing record is
            // then updated in place below, not duplicated.
            if (entity == null || isReset)
            {
                res = DownPropertyInfo(o, isReset, 0, out newUpdateTime);
            }
            else
            {
                oldUpdateTime = entity.Latestupdatetime;
                res = UpdatePropertyInfo(o, oldUpdateTime, 0, out newUpdateTime);
            }
            #endregion
            if (res)
            {
                if (!_sysSortIds.Contains(o))
                {
                    _sysSortIds.Add(o);
                }
                // A new record is stamped with Sorttype 0 so later calls to
                // GetDownloadPropertyInfo(o, 0) find it.
                if (entity == null)
                {
                    entity = new Sys_downloadPropertyInfo();
                    entity.Downloadstate = 1;
                    entity.Latestupdatetime = newUpdateTime;
                    entity.Modifytime = DateTime.Now;
                    entity.Sortid = o;
                    entity.Sorttype = 0;
                    entity.Updatestate = 1;
                }
                else
                {
                    entity.Downloadstate = 1;
                    entity.Latestupdatetime = newUpdateTime;
                    entity.Modifytime = DateTime.Now;
                    entity.Updatestate = 1;
                }
                _propertyBaseService.SaveDownloadPropertyInfo(entity);
            }
        }

        /// <summary>
        /// 下载类目属性默认值
        /// </summary>
        /// <param name="_curSysSortId"></param>
        private bool DownProductDefaultValueInfo(int _curSysSortId, int tryCount, out DateTime newUpdateTime)
        {
            // The out value starts as MinValue, which is what the caller gets if all attempts
            // fail.
            newUpdateTime = DateTime.MinValue;
            bool blSuccess = false;
            try
            {
                string infoXml = Renrafen.ApiClient.NetShop.NetShopService.DownloadPropertyDefValueBySysSortId(CurrentLoginUser.Sequence, _curSysSortId);
                // An error reply becomes an exception here, so it goes through the retry logic in
                // the catch block.
                CheckTrycatchMessages(infoXml);

                // Passing false for formUpdate selects the bulk-insert path. That path clears old
                // default values when the reply contains the default-value table.
                newUpdateTime = SetDownloadInfo(infoXml, false, _curSysSortId, false);

                blSuccess = true;
            }
            catch (Exception ex)
            {
                // Worked trace: attempts run with tryCount 0, 1, 2 and 3, so there are four in
                // all. After the fourth failure the error is logged and false is returned with
                // newUpdateTime still MinValue.
                if (tryCount < 3)
                {
                    tryCount += 1;
                    return DownProductDefaultValueInfo(_curSysSortId, tryCount, out newUpdateTime);
                }
                Log.WriteLog(StringTable.GetText2(49754) + _curSysSortId + StringTable.GetText2(49766), ex);
            }
            return blSuccess;
        }

        /// <summary>
        /// 更新类目属性默认值
        /// </summary>
        /// <param name="_curSysSortId"></param>
        private bool UpdateProductDefaultValueInfo(int _curSysSortId, DateTime latestupdatetime, int tryCount, out DateTime newUpdateTime)
        {
            newUpdateTime = DateTime.MinValue;
            bool blSuccess = false;
            try
            {
                // The stored time is sent so the server can return only the rows changed after it.
                string infoXml = Renrafen.ApiClient.NetShop.NetShopService.UpdatePropertyDefValueBySysSortId(CurrentLoginUser.Sequence, latestupdatetime, _curSysSortId);
                CheckTrycatchMessages(infoXml);

                newUpdateTime = SetDownloadInfo(infoXml, false, _curSysSortId, true);
                // An empty reply yields MinValue, so the old time is kept instead. For example, a
                // stored 10:00 with no changes stays 10:00 rather than being reset.
                if (newUpdateTime == DateTime.MinValue)
                    newUpdateTime = latestupdatetime;

                blSuccess = true;
            }
            catch (Exception ex)
            {
                // Every retry sends the same latestupdatetime and gets the same four-attempt
                // limit.
                if (tryCount < 3)
                {
                    tryCount += 1;
                    return UpdateProductDefaultValueInfo(_curSysSortId, latestupdatetime, tryCount, out newUpdateTime);
                }
                Log.WriteLog(StringTable.GetText2(49796) + _curSysSortId + StringTable.GetText2(49766), ex);
            }
            return blSuccess;
        }

        /// <summary>
        /// 下载属性
        /// </summary>
        /// <param name="_curSysSortId"></param>
        private bool DownPropertyInfo(int _curSysSortId, bool deleteOldData, int tryCount, out DateTime newUpdateTime)
        {
            newUpdateTime = DateTime.MinValue;
            bool blSuccess = false;
            try
            {
                string retXml = Renrafen.ApiClient.NetShop.NetShopService.DownloadPropertyBySysSortId(CurrentLoginUser.Sequence, _curSysSortId);
                CheckTrycatchMessages(retXml);

                // deleteOldData is true only for a reset. In that case SetDownloadInfo deletes the
                // sort's properties and values before writing the new rows.
                newUpdateTime = SetDownloadInfo(retXml, deleteOldData, _curSysSortId, false);

                blSuccess = true;
            }
            catch (Exception ex)
            {
                if (tryCount < 3)
                {
                    tryCount += 1;
                    return DownPropertyInfo(_curSysSortId, deleteOldData, tryCount, out newUpdateTime);
                }
                Log.WriteLog(StringTable.GetText2(49754) + _curSysSortId + StringTable.GetText2(49808), ex);
            }
            return blSuccess;
        }

        /// <summary>
        /// 更新属性
        /// </summary>
        /// <param name="_curSysSortId"></param>
        private bool UpdatePropertyInfo(int _curSysSortId, DateTime latestupdatetime, int tryCount, out DateTime newUpdateTime)
        {
            newUpdateTime = DateTime.MinValue;
            bool blSuccess = false;
            try
            {
                string retXml = Renrafen.ApiClient.NetShop.NetShopService.UpdatePropertyBySysSortId(CurrentLoginUser.Sequence, latestupdatetime, _curSysSortId);
                CheckTrycatchMessages(retXml);

                // The update path passes formUpdate true, so rows are upserted one by one instead
                // of bulk inserted.
                newUpdateTime = SetDownloadInfo(retXml, false, _curSysSortId, true);
                if (newUpdateTime == DateTime.MinValue)
                    newUpdateTime = latestupdatetime;

                blSuccess = true;
            }
            catch (Exception ex)
            {
                // Failures are retried as in DownProductDefaultValueInfo: four attempts, then a
                // log entry and false.
                if (tryCount < 3)
                {
                    tryCount += 1;
                    return UpdatePropertyInfo(_curSysSortId, latestupdatetime, tryCount, out newUpdateTime);
                }
                Log.WriteLog(StringTable.GetText2(49796) + _curSysSortId + StringTable.GetText2(49808), ex);
            }
            return blSuccess;
        }
        #endregion

        #region 辅助方法

        /// <summary>
        /// A reply counts as an error only if it begins exactly with the marker text, since IndexOf
        /// must return 0. Null or empty content, or a marker found later in the text, returns
        /// without effect.
        /// </summary>
        private void CheckTrycatchMessages(string xmlContent)
        {
            if (xmlContent == null || xmlContent.Length <= 0 || xmlContent.IndexOf(StringTable.GetText2(47596)) != 0)
            {
                return;
            }
            // The text after the marker becomes the exception message, which the caller's catch
            // logs on the last attempt.
            string msg = xmlContent.Substring(xmlContent.IndexOf(StringTable.GetText2(47596)) + StringTable.GetText2(47596).Length);
            if (msg != null)
            {
                throw new Exception(msg);
            }
        }

        /// <summary>
        /// Sql写入辅助方法（基本实体类）
        /// </summary>
        /// <param name="list"></param>
        private void InsertOrUpdateEntities(IList<BaseEntity> list)
        {
            // This is the row-by-row write used for incremental updates. Each entity goes to the
            // IPropertyDao upsert that matches its runtime type, and entities of any other type
            // are skipped without notice.
            if (list == null || list.Count <= 0)
            {
                return;
            }
            BaseEntity entity = null;
            for (int i = 0; i < list.Count; i++)
            {
                entity = list[i];
                if (entity is Sys_sysProperty)
                {
                    _propertyBaseService.InsertOrUpdateProperty(entity as Sys_sysProperty);
                }
                else if (entity is Sys_sysPropertyValue)
                {
                    _propertyBaseService.InsertOrUpdatePropertyValue(entity as Sys_sysPropertyValue);
                }
                else if (entity is Sys_customProperty)
                {
                    _propertyBaseService.InsertOrUpdateCustomProperty(entity as Sys_customProperty);
                }
                else if (entity is Sp_sysSortLog)
                {
                    _propertyBaseService.InsertOrUpdateSysSortLog(entity as Sp_sysSortLog);
                }
                else if (entity is Sys_prdPropertyRel)
                {
                    _propertyBaseService.InsertOrUpdatePropertyRel(entity as Sys_prdPropertyRel);
                }
                else if (entity is Sys_productDefaultValue)
                {
                    _propertyBaseService.InsertOrUpdatePropertyDefValue(entity as Sys_productDefaultValue);
                }
            }
        }

        /// <summary>
        /// Sql批量写入辅助方法（基本实体类）
        /// </summary>
        /// <param name="list"></param>
        private void BulkInsertEntities(IList<BaseEntity> list)
        {
            if (list == null || list.Count <= 0)
            {
                return;
            }
            // Rows are grouped by runtime type so that each group maps to one destination table.
            // The type name is logged before each group is written.
            var result = list.GroupBy(p => p.GetType());
            foreach (var one in result)
            {
                Log.WriteLog(StringTable.GetText2(49832)
                                            + one.Key.FullName);
                var temp = one.ToList();
                // Groups under 1000 rows use InsertPropertys. For example, 999 rows go through the
                // DAO, while 1000 or more use SqlCeBulkCopy.
                if (temp.Count < 1000)
                {
                    _propertyBaseService.InsertPropertys(temp);
                }
                else
                {
                    // KeepIdentity writes the source identity values as they are, and KeepNulls
                    // keeps nulls instead of column defaults. With BatchSize 3000, 7000 rows are
                    // sent as 3000, 3000 and 1000. The table name is the type's short Name, so
                    // each entity class name must match its table.
                    using (SqlCeBulkCopy sbc = new SqlCeBulkCopy(AppConfig.SqlServerCe_Conn, SqlCeBulkCopyOptions.KeepIdentity | SqlCeBulkCopyOptions.KeepNulls))
                    {
                        sbc.BatchSize = 3000;
                        sbc.DestinationTableName = one.Key.Name;
                        sbc.WriteToServer(temp, one.Key);
                    }
                }
            }
        }

        /// <summary>
        /// Sql批量删除辅助方法（EntityCustom类）
        /// </summary>
        /// <param name="list"></param>
        private void DeleteCustomEntities(IList<EntityCustom> list)
        {
            // One delete statement is built for each entity whose name ends with the suffix and
            // equals one of seven known names. Each statement is fixed text joined with one or two
            // integers read by GetInt; names that match nothing add no statement.
            if (list == null || list.Count <= 0)
            {
                return;
            }
            IList<string> lst = new List<string>();
            EntityCustom entity = null;
            string key = string.Empty;
            string sqlDel = string.Empty;
            for (int i = 0; i < list.Count; i++)
            {
                entity = list[i];
                // Lowercasing the name makes the suffix and name checks ignore case.
                key = entity.Name.ToLower();
                if (key.EndsWith(StringTable.GetText2(31128)))
                {
                    sqlDel = string.Empty;
                    if (key == StringTable.GetText2(49862))
                    {
                        sqlDel = StringTable.GetText2(49902) + entity.GetInt(StringTable.GetText2(49980));
                    }
                    else if (key == StringTable.GetText2(50010))
                    {
                        sqlDel = StringTable.GetText2(50050) + entity.GetInt(StringTable.GetText2(50128));
                    }
                    else if (key == StringTable.GetText2(50158))
                    {
                        sqlDel = StringTable.GetText2(50204)
                                               + entity.GetInt(StringTable.GetText2(50300)) + StringTable.GetText2(50320)
                                               + entity.GetInt(StringTable.GetText2(50352));
                    }
                    else if (key == StringTable.GetText2(50372))
                    {
                        sqlDel = StringTable.GetText2(50422)
                                               + entity.GetInt(StringTable.GetText2(50510));
                    }
                    else if (key == StringTable.GetText2(50550))
                    {
                        sqlDel = StringTable.GetText2(50600)
                                               + entity.GetInt(StringTable.GetText2(50688));
                    }
                    else if (key == StringTable.GetText2(50728))
                    {
                        sqlDel = StringTable.GetText2(50784)
                                               + entity.GetInt(StringTable.GetText2(50900))
                                               + StringTable.GetText2(50930) + entity.GetInt(StringTable.GetText2(50972));
                    }
                    else if (key == StringTable.GetText2(51002))
                    {
                        sqlDel = StringTable.GetText2(51058)
                                               + entity.GetInt(StringTable.GetText2(51152));
                    }
                    if (!string.IsNullOrEmpty(sqlDel))
                    {
                        lst.Add(sqlDel);
                    }
                }
            }
            if (lst != null && lst.Count >= 0)
            {
                // All collected statements are handed to DeleteDataBySql in a single call.
                _propertyBaseService.DeleteDataBySql(lst);
            }
        }

        /// <summary>
        /// 解析xml下载数据的方法（属性和属性值）
        /// </summary>
        /// <param name="content"></param>
        /// <param name="deleteOldPropertys"></param>
        /// <param name="curSysSortId"></param>
        /// <returns></returns>
        private DateTime SetDownloadInfo(string content, bool deleteOldPropertys, int curSysSortId, bool formUpdate = true)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                XmlNode node = null;
                // The whole reply must be well-formed XML. A load failure goes to the catch below
                // and is rethrown to the retry loop.
                doc.LoadXml(content);

                XmlGetter g = new XmlGetter(doc);

                // If the root node has no children, nothing is written. An incremental update
                // returns DateTime.MinValue so the caller keeps its last update time; a full
                // download returns the local clock.
                var lst = g.GetSelectedNodeChildren(StringTable.GetText2(47494));
                if (lst == null || lst.Length <= 0)
                {  return formUpdate ? DateTime.MinValue : DateTime.Now; }
                string entityName = null;
                string[] opArray = null;
                bool IsDefaultValueScope = false;
                IList<BaseEntity> entitys = new List<BaseEntity>();
                IList<EntityCustom> entitys2 = new List<EntityCustom>();
                for (int i = 0; i < lst.Length; i++)
                {
                    node = lst[i];
                    // Only children with the expected element name, compared in lower case, are
                    // treated as table nodes. Each one carries a table name attribute and an
                    // operation list split on '|'.
                    if (node.Name.ToLower() != StringTable.GetText2(47506)) { continue; }
                    //table
                    entityName = node.Attributes[StringTable.GetText2(47518)].Value;
                    // Once any node carries the default-value table name, the flag stays set for
                    // the rest of the reply. That selects the default-value delete before the bulk
                    // insert.
                    if (entityName == StringTable.GetText2(51198)) { IsDefaultValueScope = true; }
                    opArray = node.Attributes[StringTable.GetText2(47540)].Value.Split('|');
                    // IsEntityName decides where parsed rows go. Known entity types go to entitys,
                    // which are written; everything else goes to entitys2, which only drives the
                    // deletions.
                    if (CommonUpdateDataService.IsEntityName(entityName))
                    {
                        #region 具体实体信息
                        CommonUpdateDataService.OperateUpdateData(entityName, opArray, node.InnerText, ref entitys);
                        #endregion
                    }
                    else
                    {
                        CommonUpdateDataService.OperateUpdateData(entityName, opArray, node.InnerText, ref entitys2);
                    }
                }
                // A reset deletes the sort's properties and values before any rows are written, so
                // the reload replaces the old data instead of adding to it.
                if (deleteOldPropertys)
                {
                    _propertyBaseService.DeletePropertyAndValue(curSysSortId);
                }
                if (formUpdate)
                {
                    InsertOrUpdateEntities(entitys);
                }
                else
                {
                    // The bulk insert does not look for existing rows, so the matching data is
                    // cleared first. When deleteOldPropertys is true that clearing already
                    // happened above, which is why the second branch requires it to be false.
                    if (IsDefaultValueScope)
                    {
                        _propertyBaseService.DeletePropertyDefaultValue(curSysSortId);
                    }
                    else if (!deleteOldPropertys && entitys != null && entitys.Count > 0)
                    {
                        //以前这里没有清空Sys_sysPropertyValue，会导致重复数据意外跳出
                        _propertyBaseService.DeletePropertyAndValue(curSysSortId);
                    }
                    BulkInsertEntities(entitys);
                }
                // Deletions from the custom entries run in both modes, after the inserts.
                DeleteCustomEntities(entitys2);
                node = g.GetSelectedNode(StringTable.GetText2(47562));
                // If this text cannot be parsed, Convert.ToDateTime throws and the catch below
                // rethrows. The caller then retries even though rows have already been written.
                string newUpdateTime = node.InnerText;
                return Convert.ToDateTime(newUpdateTime);
            }
            catch (Exception ex)
            {
                Log.WriteLog(StringTable.GetText2(51248), ex);

                // Only the first 2000 characters of the reply are logged, which keeps each log
                // entry bounded.
                if (content != null && content.Length > 2000) content = content.Substring(0, 2000);
                Log.WriteLog(StringTable.GetText2(51274) + content);

                // The exception is rethrown so the calling download or update method can count it
                // as a failed attempt and retry.
                throw ex;
            }
        }
        #endregion
    }
}
