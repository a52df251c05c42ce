/*
 * Keeps a local store of category properties, and of their optional default values, in step with
 * the NetShop service. The public entry points check a per-instance list of categories already
 * handled, take a lock, and run the internal worker either directly or through
 * ExcuteUseProgessBar.Excute, depending on InvokeLabel.InvokeRequired. The worker reads a
 * Sys_downloadPropertyInfo record through the DAO. When there is no record, or a redownload is
 * forced, it asks for a full download; otherwise it asks for an incremental update since the
 * stored time. Each request is retried up to three times. OperateDownloadData then parses the XML
 * reply, writes the rows and returns the server's update time, which is saved back into the record
 * for the next incremental call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.ToolBox.IService.ToolServer;
using Renrafen.ToolBox.IDao.ToolServer;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using static Renrafen.ToolBox.Tool.ToolServer;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.ApiUtil;
using System.Xml;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Business.Service;
using NetShop = Renrafen.ApiClient.NetShop;

namespace Renrafen.ToolBox.Service.ToolServer
{
    class DownloadOrUpdatePropertyService : BaseServiceForDataUpdate, IDownloadOrUpdatePropertyService, global::App.Property.Download.IPropertyDownloadService
    {
        /// <summary>
        /// _lockObj1 serializes property downloads, both DownloadOrUpdateSysProperty and
        /// ReDownloadSortProperty. _lockObj2 serializes default-value downloads. Both locks are
        /// static, so every instance of the service shares them.
        /// </summary>
        private static readonly object _lockObj1 = new object();
        private static readonly object _lockObj2 = new object();
        /// <summary>
        /// Category ids whose properties were fetched successfully through this instance. Once an
        /// id is here, DownloadOrUpdateSysProperty does nothing for it, and no code here removes
        /// entries.
        /// </summary>
        private IList<int> sortListWhichUpdateProperty = null;
        /// <summary>
        /// Category ids whose default values were fetched successfully through this instance.
        /// DownloadOrUpdatePropertyDefaultValue skips every id in this list.
        /// </summary>
        private IList<int> sortListWhichUpdateDefaultValue = null;
        private IDownloadOrUpdatePropertyDao _dao = null;
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dao"></param>
        public DownloadOrUpdatePropertyService(IDownloadOrUpdatePropertyDao dao)
        {
            sortListWhichUpdateProperty = new List<int> ();
            sortListWhichUpdateDefaultValue = new List<int>();
            _dao = dao;
        }

        #region IDownloadOrUpdatePropertyService 成员

        /// <summary>
        /// 下载或更新属性
        /// </summary>
        /// <param name="sysSortId">系统分类的编号</param>
        /// <returns></returns>
        public void DownloadOrUpdateSysProperty(int sysSortId)
        {
            // Fast path without the lock: a category that is already handled returns at once.
            if (sortListWhichUpdateProperty.Contains(sysSortId))
            {
            }
            else
            {
                lock (_lockObj1) 
                {
                    // Checked again under the lock, because another thread may have finished the
                    // same category while this one was waiting.
                    if (sortListWhichUpdateProperty.Contains(sysSortId))
                    {
                        return;
                    }
                    // When InvokeRequired is true, the worker runs directly on the calling thread.
                    // Otherwise it is handed to ExcuteUseProgessBar.Excute with a caption, the
                    // object[] overload of the worker, and the arguments sysSortId and false.
                    if (InvokeLabel.InvokeRequired)
                    {
                        DownloadOrUpdateSysPropertyInternal(sysSortId, false);
                    }
                    else
                    {
                        ExcuteUseProgessBar.Excute("更新类目属性", DownloadOrUpdateSysPropertyInternal, sysSortId, false);
                    }
                }
            }
        }

        /// <summary>
        /// 下载或更新类目属性的可选值
        /// </summary>
        /// <param name="sysSortId"></param>
        public void DownloadOrUpdatePropertyDefaultValue(int sysSortId)
        {
            if (sortListWhichUpdateDefaultValue.Contains(sysSortId))
            {
            }
            else
            {
                lock (_lockObj2) 
                {
                    // Same double check as for properties, but against the default-value list and
                    // _lockObj2.
                    if (sortListWhichUpdateDefaultValue.Contains(sysSortId))
                    {
                        return;
                    }
                    if (InvokeLabel.InvokeRequired)
                    {
                        DownloadOrUpdatePropertyDefaultValueInternal(sysSortId);
                    }
                    else
                    {
                        ExcuteUseProgessBar.Excute("更新类目属性默认值", DownloadOrUpdatePropertyDefaultValueInternal, sysSortId);
                    }
                }
            }
        }

        /// <summary>
        /// 重新下载分类的属性
        /// </summary>
        /// <param name="sortId"></param>
        /// <returns></returns>
        public bool ReDownloadSortProperty(int sortId)
        {
            // Takes _lockObj1 but skips the cache check, so the category is always fetched again
            // with reDownload true. That deletes its existing properties and values before the new
            // set is inserted.
            lock (_lockObj1)
            {
                try
                {
                    if (InvokeLabel.InvokeRequired) //工具栏调用
                    {
                        DownloadOrUpdateSysPropertyInternal(sortId,true);
                    }
                    else
                    {
                        ExcuteUseProgessBar.Excute("重新下载类目的属性", DownloadOrUpdateSysPropertyInternal, sortId,true); //重新下载类目属性，进度条子线程中调用 
                    }
                    // The inner worker catches and logs its own download failures, so true here
                    // means that no exception escaped, not that new data was stored.
                    return true;
                }
                catch (Exception ex)
                {
                    Log.WriteLog("重新下载类目" + sortId + "的属性时出现异常", ex);
                    return false;
                }
            }
        }

        #endregion

        #region 下载或更新类目属性

        /// <summary>
        /// 下载或更新类目属性
        /// </summary>
        /// <param name="parms"></param>
        /// <returns></returns>
        private object DownloadOrUpdatePropertyDefaultValueInternal(params object[] parms)
        {
            // Adapter with the object[] signature that ExcuteUseProgessBar.Excute needs. A null or
            // empty array does nothing; otherwise parms[0] is converted to the category id.
            if (parms == null || parms.Length <= 0)
            {
                return null;
            }
            int sysSortId = DataConvert.ToInt(parms[0]);
            DownloadOrUpdatePropertyDefaultValueInternal(sysSortId);
            return null;
        }

        /// <summary>
        /// 下载或更新属性的可选值
        /// </summary>
        /// <param name="sysSortId"></param>
        private void DownloadOrUpdatePropertyDefaultValueInternal(int sysSortId)
        {
            bool flag = false;
            DateTime lastUpdateTime = DateTime.MinValue;
            DateTime thisUpdateTime = DateTime.MinValue;
            // Sort type 1 selects the default-value record for this category; property records use
            // 0.
            Sys_downloadPropertyInfo downloadInfo = _dao.GetDownloadPropertyInfo(sysSortId, 1);
            if (downloadInfo == null)
            {
                // With no record, a full download is done; with a record, an incremental update
                // starts from its Latestupdatetime.
                flag = DownloadPropertyDefValue(sysSortId, 0, out thisUpdateTime);
            }
            else
            {
                lastUpdateTime = downloadInfo.Latestupdatetime;
                flag = UpdatePropertyDefValue(sysSortId, lastUpdateTime, 0, out thisUpdateTime);
            }
            // Only a successful fetch marks the category as handled and moves the stored time
            // forward. On failure the record is left as it was, so the next call starts again from
            // the old time.
            if (flag)
            {
                if (!sortListWhichUpdateDefaultValue.Contains(sysSortId))
                {
                    sortListWhichUpdateDefaultValue.Add(sysSortId);
                }
                // A new record gets Sorttype 1 so that the lookup above finds it next time. An
                // existing record keeps its id and sort fields, and only its states and times
                // change.
                if (downloadInfo == null)
                {
                    downloadInfo = new Sys_downloadPropertyInfo();
                    downloadInfo.Downloadstate = 1;
                    downloadInfo.Latestupdatetime = thisUpdateTime;
                    downloadInfo.Modifytime = DateTime.Now;
                    downloadInfo.Sortid = sysSortId;
                    downloadInfo.Sorttype = 1;
                    downloadInfo.Updatestate = 1;
                }
                else
                {
                    downloadInfo.Downloadstate = 1;
                    downloadInfo.Latestupdatetime = thisUpdateTime;
                    downloadInfo.Modifytime = DateTime.Now;
                    downloadInfo.Updatestate = 1;
                }
                this._dao.SaveDownloadPropertyInfo(downloadInfo);
            }
        }

        /// <summary>
        /// 下载或更新类目属性
        /// </summary>
        /// <param name="parms"></param>
        /// <returns></returns>
        private object DownloadOrUpdateSysPropertyInternal(params object[] parms)
        {
            if (parms == null || parms.Length <= 0)
            {
                return null;
            }

            // parms[0] is the category id and parms[1] is the redownload flag, in the order passed
            // through ExcuteUseProgessBar.Excute.
            int sysSortId = DataConvert.ToInt(parms[0]);
            bool reDownload = DataConvert.ToBoolean(parms[1]);
            DownloadOrUpdateSysPropertyInternal(sysSortId,reDownload);

            return null;
        }

        /// <summary>
        /// 下载或更新系统属性
        /// </summary>
        /// <param name="sysSortId"></param>
        /// <param name="reDownload">是否重新计算属性</param>
        private void DownloadOrUpdateSysPropertyInternal(int sysSortId,bool reDownload)
        {
            // Non-positive ids are ignored, and the download record is not touched.
            if (sysSortId <= 0)
            {
                return;
            }
            bool flag = false;
            DateTime lastUpdateTime = DateTime.MinValue;
            DateTime thisUpdateTime = DateTime.MinValue;
            // Sort type 0 selects the property record for this category.
            Sys_downloadPropertyInfo downloadInfo = _dao.GetDownloadPropertyInfo(sysSortId, 0);
            
            if (downloadInfo == null || reDownload) //属性未曾下载或者要求重新下载属性时，执行下载
            {
                flag = DownloadSysProperty(sysSortId, reDownload, 0, out thisUpdateTime);
            }
            else
            {
                lastUpdateTime = downloadInfo.Latestupdatetime;
                flag = UpdateSysProperty(sysSortId, lastUpdateTime, 0, out thisUpdateTime);
            }
            // Example: a record with Latestupdatetime T gets an update reply whose updateTime is
            // T2. The record is saved with T2, and the id is added to sortListWhichUpdateProperty.
            if (flag)
            {
                if (!sortListWhichUpdateProperty.Contains(sysSortId))
                {
                    sortListWhichUpdateProperty.Add(sysSortId);
                }
                if (downloadInfo == null)
                {
                    downloadInfo = new Sys_downloadPropertyInfo();
                    downloadInfo.Downloadstate = 1;
                    downloadInfo.Latestupdatetime = thisUpdateTime;
                    downloadInfo.Modifytime = DateTime.Now;
                    downloadInfo.Sortid = sysSortId;
                    downloadInfo.Sorttype = 0;
                    downloadInfo.Updatestate = 1;
                }
                else
                {
                    downloadInfo.Downloadstate = 1;
                    downloadInfo.Latestupdatetime = thisUpdateTime;
                    downloadInfo.Modifytime = DateTime.Now;
                    downloadInfo.Updatestate = 1;
                }
                this._dao.SaveDownloadPropertyInfo(downloadInfo);
            }
        }

        /// <summary>
        /// Fetches all default values of the category and writes them as a full download
        /// (reDownload false, update false). Any exception, including an error reply raised by
        /// OpeResult, causes a recursive retry. retryNum goes 0, 1, 2, 3, so there are at most four
        /// attempts before the error is logged and false is returned.
        /// </summary>
        private bool DownloadPropertyDefValue(int sysSortId,int retryNum, out DateTime thisUpdateTime)
        {
            thisUpdateTime = DateTime.MinValue;
            bool flag = false;
            try
            {
                string rs = NetShop.NetShopService.DownloadPropertyDefValueBySysSortId(CurrentLoginUser.Sequence, sysSortId); 
                OpeResult(rs);
                thisUpdateTime = OperateDownloadData(rs, false,sysSortId,false);
                flag = true;
            }
            catch(Exception ex) 
            {
                if (retryNum < 3)
                {
                    retryNum++;
                    return DownloadPropertyDefValue(sysSortId,retryNum,out thisUpdateTime);
                }
                else
                {
                    Log.WriteLog("下载类目" + sysSortId + "的属性默认值数据时出现异常", ex);
                }
            }
            return flag;
        }

        /// <summary>
        /// Incremental fetch since lastUpdateTime. OperateDownloadData runs in update mode, so rows
        /// are upserted one by one. An empty reply yields DateTime.MinValue, which is replaced with
        /// lastUpdateTime so that the stored time does not fall back to MinValue.
        /// </summary>
        private bool UpdatePropertyDefValue(int sysSortId,DateTime lastUpdateTime, int retryNum, out DateTime thisUpdateTime)
        {
            thisUpdateTime = DateTime.MinValue;
            bool flag = false;
            try
            {
                string rs = NetShop.NetShopService.UpdatePropertyDefValueBySysSortId(CurrentLoginUser.Sequence, lastUpdateTime, sysSortId); 
                OpeResult(rs);
                thisUpdateTime = OperateDownloadData(rs, false, sysSortId);
                if (thisUpdateTime == DateTime.MinValue)
                    thisUpdateTime = lastUpdateTime;
                flag = true;
            }
            catch (Exception ex)
            {
                if (retryNum < 3)
                {
                    retryNum++;
                   return UpdatePropertyDefValue(sysSortId,lastUpdateTime, retryNum, out thisUpdateTime);
                }
                else
                {
                    Log.WriteLog("更新类目" + sysSortId + "的属性默认值数据时出现异常", ex);
                }
            }
            return flag;
        }

        /// <summary>
        /// Full property download. redownload is passed through, so OperateDownloadData first
        /// deletes the category's existing properties and values when it is true. The same retry
        /// rule allows at most four attempts.
        /// </summary>
        private bool DownloadSysProperty(int sysSortId,bool redownload,int retryNum, out DateTime thisUpdateTime)
        {
            thisUpdateTime = DateTime.MinValue;
            bool flag = false;
            try
            {
                string rs = NetShop.NetShopService.DownloadPropertyBySysSortId(CurrentLoginUser.Sequence, sysSortId); 
                OpeResult(rs);
                thisUpdateTime = OperateDownloadData(rs,redownload,sysSortId,false);
                flag = true;
            }
            catch (Exception ex)
            {
                if (retryNum < 3)
                {
                    retryNum++;
                    return DownloadSysProperty(sysSortId,redownload,retryNum, out thisUpdateTime);
                }
                else
                {
                    Log.WriteLog("下载类目" + sysSortId + "的属性数据时出现异常", ex);
                }
            }
            return flag;
        }

        /// <summary>
        /// Incremental property update; it follows UpdatePropertyDefValue but calls the property
        /// endpoint.
        /// </summary>
        private bool UpdateSysProperty(int sysSortId,DateTime lastUpdateTime, int retryNum, out DateTime thisUpdateTime)
        {
            thisUpdateTime = DateTime.MinValue;
            bool flag = false;
            try
            {
                string rs = NetShop.NetShopService.UpdatePropertyBySysSortId(CurrentLoginUser.Sequence,lastUpdateTime,sysSortId); 
                OpeResult(rs);
                thisUpdateTime = OperateDownloadData(rs, false,sysSortId);
                if (thisUpdateTime == DateTime.MinValue)
                    thisUpdateTime = lastUpdateTime;
                flag = true;
            }
            catch (Exception ex)
            {
                if (retryNum < 3)
                {
                    retryNum++;
                    return UpdateSysProperty(sysSortId,lastUpdateTime, retryNum, out thisUpdateTime);
                }
                else
                {
                    Log.WriteLog("更新类目" + sysSortId + "的属性数据时出现异常", ex);
                }
            }
            return flag;
        }
        #endregion

        #region 单据处理方法

        /// <summary>
        /// 下载数据后对结果返回的处理
        /// </summary>
        /// <param name="rs"></param>
        private void OpeResult(string rs)
        {
            // A reply that starts with "error:" throws with the text after the prefix:
            // "error:timeout" gives the message "timeout". Every other reply, including null or
            // empty, passes. The exception lands in the caller's catch and counts as a failed
            // attempt.
            if (rs != null && rs.Length > 0)
            {
                if (rs.IndexOf("error:") == 0)
                {
                    string str = rs.Substring(rs.IndexOf("error:") + "error:".Length);

                    if (str != null)
                        throw new Exception(str);
                }
            }
        }

        /// <summary>
        /// 单个保存下载的数据
        /// </summary>
        /// <param name="listEntity"></param>
        private void SaveDownloadData(IList<BaseEntity> listEntity)
        {
            // Upsert path for incremental updates. Each entity goes to the DAO method for its
            // runtime type, and types other than the six listed are skipped.
            if (listEntity == null || listEntity.Count <= 0)
            {
                return;
            }
            BaseEntity entity = null;
            for (int i = 0; i < listEntity.Count; i++)
            {
                entity = listEntity[i];
                if (entity is Sys_sysProperty)
                {
                    this._dao.InsertOrUpdateProperty((Sys_sysProperty)entity);
                }
                else if (entity is Sys_sysPropertyValue)
                {
                    this._dao.InsertOrUpdatePropertyValue((Sys_sysPropertyValue)entity);
                }
                else if (entity is Sys_customProperty)
                {
                    this._dao.InsertOrUpdateCustomProperty((Sys_customProperty)entity);
                }
                else if (entity is Sp_sysSortLog)
                {
                    this._dao.InsertOrUpdateSysSortLog((Sp_sysSortLog)entity);
                }
                else if (entity is Sys_prdPropertyRel)
                {
                    this._dao.InsertOrUpdatePropertyRel((Sys_prdPropertyRel)entity);
                }
                else if (entity is Sys_productDefaultValue)
                {
                    this._dao.InsertOrUpdatePropertyDefValue((Sys_productDefaultValue)entity);
                }
            }
        }

        /// <summary>
        /// 批量处理下载的数据，批量插入
        /// </summary>
        /// <param name="listEntity"></param>
        private void InsertDownloadData(IList<BaseEntity> listEntity)
        {
            // Insert path for full downloads. Entities are grouped by runtime type, so each group
            // maps to one table.
            if (listEntity == null || listEntity.Count <= 0)
            {
                return;
            }

            var entityGroups=listEntity.GroupBy(e=>e.GetType());
            foreach(var entityGroup in entityGroups)  //对属性，值，自定义值分组处理,SQL CE 批量插入不能插入主键自增的表
            {
                Log.WriteLog("entity type: "+entityGroup.Key.FullName);
                var list = entityGroup.ToList();
                // Groups of fewer than 1000 rows go through the DAO; larger groups use
                // SqlCeBulkCopy.
                if (list.Count < 1000) //小于1000条数据，不用批量插入方法
                {
                    this._dao.InsertPropertys(list);
                }
                else  //使用批量插入数据（ErikEJ.SqlCe是开源项目）
                {
                    // KeepIdentity keeps the downloaded key values, and TableLock locks the table
                    // for the copy. Rows are sent in batches of 3000. The destination table name
                    // is the entity class name, so each class must be named like its table.
                    using (ErikEJ.SqlCe.SqlCeBulkCopy bulk = new ErikEJ.SqlCe.SqlCeBulkCopy(AppConfig.SqlServerCe_Conn, ErikEJ.SqlCe.SqlCeBulkCopyOptions.KeepIdentity |
                                      ErikEJ.SqlCe.SqlCeBulkCopyOptions.TableLock))
                    {  
                        bulk.BatchSize = 3000;
                        bulk.DestinationTableName =entityGroup.Key.Name;
                        bulk.WriteToServer(list,entityGroup.Key);
                    }
                }
            }
            
        }

        /// <summary>
        /// 批量处理下载的自定义实体数据
        /// </summary>
        /// <param name="listEntityCus"></param>
        private void SaveDownloadData(IList<EntityCustom> listEntityCus)
        {
            // Handles the non-entity rows from the reply. Only names that end in "del" and match
            // one of the seven known tables build a delete statement, using ids read with GetInt.
            // Example: an entity named Sys_prdPropertyRelDel with sysProId 5 and prdProId 9 gives
            // "delete from sys_prdpropertyrel where sysProId=5 and prdProId=9".
            if (listEntityCus == null || listEntityCus.Count <= 0)
            {
                return;
            }

            IList<string> sqlList = new List<string>();
            EntityCustom entity = null;
            string tableName = string.Empty;
            string sql = string.Empty;
            for (int i = 0; i < listEntityCus.Count; i++)
            {
                entity = listEntityCus[i];
                tableName = entity.Name.ToLower ();
                if (tableName.EndsWith("del"))  //删除的数据
                {
                    sql = string.Empty;
                    if (tableName == "sys_syspropertydel")
                    {
                        sql = "delete from sys_sysproperty where id=" + entity.GetInt("sysPropertyId");
                    }
                    else if (tableName == "sys_prdpropertydel")
                    {
                        sql = "delete from sys_prdproperty where id=" + entity.GetInt("prdpropertyId");
                    }
                    else if (tableName == "sys_prdpropertyreldel")
                    {
                        sql = "delete from sys_prdpropertyrel where sysProId=" + entity.GetInt("sysProId") + " and prdProId=" 
                            + entity.GetInt("prdProId");
                    }
                    else if (tableName == "sys_syspropertyvaluedel")
                    {
                        sql = "delete from sys_syspropertyvalue where id=" + entity.GetInt("sysPropertyValueId");
                    }
                    else if (tableName == "sys_prdpropertyvaluedel")
                    {
                        sql = "delete from sys_prdpropertyvalue where id=" + entity.GetInt("prdPropertyValueId");
                    }
                    else if (tableName == "sys_prdpropertyvaluereldel")
                    {
                        sql = "delete from sys_prdpropertyvaluerel where prdProValueId=" + entity.GetInt("prdProValueId") 
                            + " and sysProValueId=" + entity.GetInt("sysProValueId");
                    }
                    else if (tableName == "sys_productdefaultvaluedel")
                    {
                        sql = "delete from sys_productdefaultvalue where id=" + entity.GetInt("productDefaultValueId");
                    }

                    if (!string.IsNullOrEmpty(sql))
                    {
                        sqlList.Add(sql);
                    }
                }
            }
            if (sqlList != null && sqlList.Count >= 0)
            {
                this._dao.DeleteDataBySql(sqlList);
            }
        }

        /// <summary>
        /// 处理下载数据
        /// </summary>
        /// <param name="rs"></param>
        /// <returns></returns>
        private DateTime OperateDownloadData(string rs,bool reDownload,int sysSortId,bool update=true)
        {
            // Parses a reply whose root holds data children and an updateTime node. Each data
            // child carries tableName and fieldName attributes, with the fields split on '|' and
            // the rows held as inner text. With update true (incremental), entities are upserted;
            // with update false (full download), old rows are cleared and new ones inserted. The
            // parsed updateTime is returned.
            try
            {
                XmlDocument xmldoc = new XmlDocument();
                // Stops LoadXml from fetching any external resources that the reply refers to.
                xmldoc.XmlResolver = null;
                XmlNode node = null;
                xmldoc.LoadXml(rs);
                XmlGetter xmlGetter = new XmlGetter(xmldoc);
                XmlNode[] xmlChidren = xmlGetter.GetSelectedNodeChildren("root");

                if (xmlChidren == null || xmlChidren.Length <= 0)
                {
                    // With no child nodes under root, nothing is written. An incremental update
                    // returns DateTime.MinValue so the caller keeps its last-update time; a full
                    // download returns the local clock.
                    return update ? DateTime.MinValue : DateTime.Now; 
                }

                string tableName = null;
                string[] fields=null;
                bool isDefValueData = false;
                
                IList<BaseEntity> list = new List<BaseEntity>();
                IList<EntityCustom> listCus = new List<EntityCustom>();
               
                for (int i = 0; i < xmlChidren.Length; i++)
                {
                    node = xmlChidren[i];
                    // Children other than data, compared case-insensitively, are ignored. A data
                    // node without tableName or fieldName throws a NullReferenceException, which
                    // the catch below logs and rethrows.
                    if (node.Name.ToLower() != "data")
                    {
                        continue;
                    }
                    tableName = node.Attributes["tableName"].Value;
                    // A single sys_productdefaultvalue node marks the whole reply as default-value
                    // data, which changes what is deleted before the insert.
                    if (tableName == "sys_productdefaultvalue")//类目可选值
                    {
                        isDefValueData = true;
                    }
                    fields = node.Attributes["fieldName"].Value.Split('|');
                    // IsEntityName decides whether rows become BaseEntity objects in list or
                    // EntityCustom objects in listCus; both lists are filled by ref.
                    if (CommonUpdateDataService.IsEntityName(tableName))
                    {
                        CommonUpdateDataService.OperateUpdateData(tableName, fields, node.InnerText, ref list);
                    }
                    else
                    {
                        CommonUpdateDataService.OperateUpdateData(tableName, fields, node.InnerText, ref listCus);
                    }
                }
                if (reDownload) //重新下载，先删除旧的属性及属性值
                {
                    _dao.DeletePropertyAndValue(sysSortId);
                }
                // Example: on a first property download (reDownload false, update false) with 50
                // entities, nothing is deleted above. DeletePropertyAndValue runs in the else
                // branch, and then the 50 entities are inserted.
                if (update)
                {
                    //更新，需要更新或插入记录
                    SaveDownloadData(list);
                }
                else 
                {
                    if (isDefValueData) //下载类目属性默认值，先删除旧的默认值
                    {
                        _dao.DeletePropertyDefaultValue(sysSortId);
                    }
                    else if(!reDownload && list!=null && list.Count>0) //初次下载，1，没有重新下载之前记录删除；2，新下载的列表里包含属性
                    {
                        _dao.DeletePropertyAndValue(sysSortId); //删除已经存在的属性数据
                    }
                    //初次下载，直接插入数据
                    InsertDownloadData(list);
                }
               
                // Deletion rows are applied in both modes, after the inserts or upserts.
                SaveDownloadData(listCus);
                //获取时间
                node=xmlGetter.GetSelectedNode("root.updateTime");
                string nowStr = node.InnerText;
                // Convert.ToDateTime parses with the current culture. A missing updateTime node or
                // unparseable text ends in the catch, so the attempt is reported as failed and
                // retried.
                return Convert.ToDateTime(nowStr);
            }
            catch (Exception ex)
            {
                Log.WriteLog("处理下载属性时出现异常", ex);
                // The reply is cut to 2000 characters before it is logged. The exception is then
                // rethrown so that the retry helper sees it.
                if (rs != null && rs.Length > 2000)
                    rs = rs.Substring(0, 2000);

                Log.WriteLog("处理下载属性时出现异常,属性串：" + rs);
                throw ex;
            }
        }
        #endregion
    }
}
