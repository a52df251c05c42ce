/*
 * Runs a category-property matching pass on its own thread and reports progress and a final list
 * of TransSortPropertyViewEntity results through two events. StartTrans spawns the thread.
 * StartTransProperty reads the transfer records from the DAO and groups them into distinct id
 * pairs. It loads top-level properties per category id through ToolServer.ProductData, using
 * per-run caches, and calls GetTransSortProResult for each pair to map properties across the two
 * categories. The _inExc flag marks a run as active, is read through InExc to stop the outer loop
 * early, and decides whether the end event fires. Both events are raised through the ThreadSafe
 * helpers, which move the call onto the thread owning ToolServer.InvokeLabel when needed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.CommOperate.Common;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.CommOperate.IDao;
using Renrafen.Tool.ComModule.CommOperate.IService;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.ViewEntity;
using Renrafen.ToolBox.Tool;
using System.Threading;
using Renrafen.ToolBox.DbEntity;
using System.Xml.XPath;

namespace Renrafen.Tool.ComModule.CommOperate.Service
{
    /// <summary>
    /// 设置类目属性服务
    /// </summary>
    public class SetTransSortPropertyService : BaseService, ISetTransSortPropertyService
    {

        /// <summary>
        /// 转化进度改变代理
        /// </summary>
        private delegate void FireProgressChangedDelegate(int maxValue, int currentValue,
                                                              string currentProgressInfo, string taskInfo);

        /// <summary>
        /// 转化完成代理
        /// </summary>
        private delegate void FireTransEndedDelegate(List<TransSortPropertyViewEntity> viewEntityList);

        /// <summary>
        /// Set true when a run starts and false just before the end event. If it reads false
        /// between categories, the outer loop stops, and a run that ends with it already false
        /// raises no end event.
        /// </summary>
        private bool _inExc;

        /// <summary>
        /// Supplies the transfer records that drive each run; it is the only DAO this service
        /// passes to RegisterDao.
        /// </summary>
        private ISetTransSortPropertyDao _setTransSortPropertyDao;

        /// <summary>
        /// 转化进度改变事件
        /// </summary>
        private TransSortPropertyChangedEvent _transSortPropertyChangedEvent;

        /// <summary>
        /// 转化完成事件
        /// </summary>
        private TransSortPropertyEndEvent _transSortPropertyEndEvent;

        #region ISetTransSortPropertyService 成员

        /// <summary>
        /// 设置类目属性服务
        /// </summary>
        /// <param name="setTransSortPropertyDao"></param>
        public SetTransSortPropertyService(ISetTransSortPropertyDao setTransSortPropertyDao)
        {
            _setTransSortPropertyDao = setTransSortPropertyDao;

            this.RegisterDao(_setTransSortPropertyDao);
        }

        /// <summary>
        /// 导出产品属性进度改变事件
        /// </summary>
        public event TransSortPropertyChangedEvent TransSortPropertyChangedEvent
        {
            // Handlers are combined into the private delegate field, which FireProgressChanged
            // null-checks before invoking.
            add { _transSortPropertyChangedEvent += value; }
            remove { _transSortPropertyChangedEvent -= value; }
        }

        /// <summary>
        /// 导出产品属性进度完成事件
        /// </summary>
        public event TransSortPropertyEndEvent TransSortPropertyEndEvent
        {
            // Handlers are combined into the private delegate field, which
            // FireTransSortPropertyCompleted null-checks before invoking.
            add { _transSortPropertyEndEvent += value; }
            remove { _transSortPropertyEndEvent -= value; }
        }

        /// <summary>
        /// 开始转换类目属性对应
        /// </summary>
        public void StartTrans()
        {
            // The work runs on a new thread, so StartTrans returns at once; results arrive only
            // through TransSortPropertyChangedEvent and TransSortPropertyEndEvent.
            Thread thd = new Thread(StartTransProperty);
            thd.Start();
        }

        /// <summary>
        /// Thread body started by StartTrans; obj receives null from Start() and is not read.
        /// </summary>
        private void StartTransProperty(object obj)
        {
            List<TransSortPropertyViewEntity> viewEntityList = new List<TransSortPropertyViewEntity>();
            TransSortPropertyViewEntity viewEntity = null;
            int transSortCount = 0;
            // Set before the try so that both the normal end and the catch path can see the flag
            // and clear it.
            _inExc = true;
            try
            {
                // Maps each record's Targetsortid to its distinct Sourcesortid values. Example:
                // records (target 10, source 3), (10, 3), (10, 5), (12, 3) and (0, 4) give {10:
                // [3, 5], 12: [3]} and transSortCount 3. The pair with id 0 is skipped and the
                // repeated pair is counted once.
                Dictionary<int, List<int>> dicTransferedSort = new Dictionary<int, List<int>>();
                IList<Sp_transferRecord> spTransferRecordList = _setTransSortPropertyDao.GetSpTransferRecordList();
                if (spTransferRecordList != null && spTransferRecordList.Count > 0)
                {
                    foreach (Sp_transferRecord record in spTransferRecordList)
                    {
                        if (record.Sourcesortid <= 0 || record.Targetsortid <= 0)
                        {
                            continue;
                        }
                        if (!dicTransferedSort.ContainsKey(record.Targetsortid))
                        {
                            dicTransferedSort[record.Targetsortid] = new List<int>();
                        }
                        if (!dicTransferedSort[record.Targetsortid].Contains(record.Sourcesortid))
                        {
                            // transSortCount counts distinct pairs and becomes the maximum value
                            // in every progress report.
                            transSortCount++;
                            dicTransferedSort[record.Targetsortid].Add(record.Sourcesortid);
                        }
                    }
                }

                if (dicTransferedSort != null && dicTransferedSort.Count > 0)
                {
                    // Per-run caches. dictionarySort holds Sys_sysSort by id for
                    // GetTransSortProResult, and dicSortIdAndProerty holds top-level properties by
                    // category id; both are dropped when the run ends.
                    Dictionary<int, Sys_sysSort> dictionarySort = new Dictionary<int, Sys_sysSort>();
                    List<int> targetSortArray = null;//目标平台类目转换ID集合
                    List<Sys_sysProperty> targetSortResultList = null;//目标平台类目转换属性集合
                    IList<Sys_sysProperty> sourceSortPro = null;
                    Dictionary<int, IList<Sys_sysProperty>> dicSortIdAndProerty = new Dictionary<int, IList<Sys_sysProperty>>();
                    // The enumerator is advanced by hand inside a counted loop, so the walk ends
                    // when either MoveNext fails or InExc turns false.
                    Dictionary<int, List<int>>.Enumerator enumerator = dicTransferedSort.GetEnumerator();
                    int loopCount = 0;
                    for (int transferedCount = 0; transferedCount < dicTransferedSort.Count; transferedCount++)
                    {
                        if (!enumerator.MoveNext())
                        {
                            break;
                        }
                        // Checked once per dictionary key, not per pair, so a stop takes effect
                        // only after the current key's pairs are done.
                        if (!InExc)
                        {
                            break;
                        }
                        // sourceSortId holds the dictionary key, which is a record's Targetsortid,
                        // and targetSortArray holds that key's distinct Sourcesortid values.
                        int sourceSortId = enumerator.Current.Key;
                        targetSortArray = new List<int>();
                        targetSortArray = enumerator.Current.Value;

                        targetSortResultList = new List<Sys_sysProperty>();//目标平台类目属性集合
                        if (dicSortIdAndProerty.ContainsKey(sourceSortId))
                        {
                            targetSortResultList = dicSortIdAndProerty[sourceSortId] as List<Sys_sysProperty>;
                        }
                        else
                        {
                            // The key's properties are sorted in place by Allownull before
                            // caching, so the list passed on as targetSortProList follows that
                            // flag's CompareTo order. An empty result is not cached and is fetched
                            // again if the id recurs.
                            targetSortResultList = ToolServer.ProductData.GetBasicPropertyBySortIdOnlyTopLevel(sourceSortId) as List<Sys_sysProperty>;
                            targetSortResultList.Sort(delegate(Sys_sysProperty first, Sys_sysProperty next)
                            {
                                return first.Allownull.CompareTo(next.Allownull);
                            });
                            if (targetSortResultList.Count > 0)
                            {
                                dicSortIdAndProerty[sourceSortId] = targetSortResultList;
                            }
                        }
                        // Pairs are tried only when the key has properties. A key with none is
                        // skipped without raising loopCount, so no progress is reported for its
                        // pairs.
                        if (targetSortResultList.Count > 0 && targetSortArray != null && targetSortArray.Count > 0)
                        {
                            sourceSortPro = new List<Sys_sysProperty>();
                            foreach (int targetSortId in targetSortArray)
                            {
                                if (dicSortIdAndProerty.ContainsKey(targetSortId))
                                {
                                    sourceSortPro = dicSortIdAndProerty[targetSortId];
                                }
                                else
                                {
                                    // Each listed id's properties are loaded unsorted and cached
                                    // only when non-empty. An id with an empty list is skipped by
                                    // the continue below, which sits outside the try, so no
                                    // progress is reported for it.
                                    sourceSortPro = ToolServer.ProductData.GetBasicPropertyBySortIdOnlyTopLevel(targetSortId);
                                    if (sourceSortPro.Count > 0)
                                    {
                                        dicSortIdAndProerty[targetSortId] = sourceSortPro;
                                    }
                                }
                                if (sourceSortPro.Count <= 0)
                                {
                                    continue;
                                }
                                try
                                {
                                    // loopCount rises before the call. The finally block then
                                    // reports progress after each attempt, whether it produced an
                                    // entity, returned null or threw.
                                    loopCount++;
                                    // The listed id, a Sourcesortid, goes in as
                                    // GetTransSortProResult's sourceSortId and the key as its
                                    // targetSortId. The listed id's properties become
                                    // sourceSortProList and the key's sorted properties become
                                    // targetSortProList.
                                    viewEntity = GetTransSortProResult(targetSortId, sourceSortId, sourceSortPro,
                                                                       targetSortResultList, dictionarySort);
                                    // Null results, from a missing sort or an empty property list,
                                    // are dropped here.
                                    if (viewEntity != null && !viewEntityList.Contains(viewEntity))
                                    {
                                        viewEntityList.Add(viewEntity);
                                    }
                                }
                                catch (Exception e)
                                {
                                    // A failure for one pair is logged and the loop moves on; the
                                    // finally block still reports progress for it.
                                    Log.WriteLog(e);
                                    continue;
                                }
                                finally
                                {
                                    // Example: with transSortCount 3 and loopCount 2, the message
                                    // gives total 3, current 2 and remaining 1. Skipped pairs
                                    // never raise loopCount, so the last report can stay below the
                                    // maximum.
                                    FireProgressChangedThreadSafe(transSortCount, loopCount, "共有" + transSortCount + "条类目需要转化，正在转化第" + loopCount + "条类目，剩余" + (transSortCount - loopCount) + "条...",
                                                               "正在转换类目属性，请稍候...");
                                }
                            }
                        }
                    }
                }
                // The end event fires only when the run was not stopped early. Clearing the flag
                // first means InExc already reads false inside the end handlers.
                if (_inExc)
                {
                    _inExc = false;
                    FireTransEndedThreadSafe(viewEntityList);
                }
            }
            catch (Exception e)
            {
                // An error outside the per-pair try is logged. If the run was still active, the
                // entities gathered so far are delivered through the end event just as on a normal
                // finish.
                Log.WriteLog(e);
                if (_inExc)
                {
                    _inExc = false;
                    FireTransEndedThreadSafe(viewEntityList);
                }
            }
            finally
            {
                // When this runs on a thread other than the one owning ToolServer.InvokeLabel, the
                // thread ends itself with Thread.Abort after the events above have been raised.
                if (ToolServer.InvokeLabel.InvokeRequired)
                {
                    Thread.CurrentThread.Abort();
                }
            }
        }

        /// <summary>
        /// 获取属性转化数据
        /// </summary>
        /// <param name="sourceSortId">源ID</param>
        /// <param name="targetSortId">目标ID</param>
        /// <param name="sourceSortProList">源属性集合</param>
        /// <param name="targetSortProList">目标属性集合</param>
        /// <param name="dicSortIdAndSort">平台类目字典集合</param>
        /// <returns></returns>
        private TransSortPropertyViewEntity GetTransSortProResult(int sourceSortId, int targetSortId,
                                                                  IList<Sys_sysProperty> sourceSortProList,
                                                                  IList<Sys_sysProperty> targetSortProList,
                                                                  Dictionary<int, Sys_sysSort> dicSortIdAndSort)
        {
            // Returns null when either id is not positive, either property list is null or empty,
            // or either sort cannot be loaded. Otherwise the entity carries both sorts' Id, Name
            // and Sysid, both property lists, and the property map.
            TransSortPropertyViewEntity viewEntity = new TransSortPropertyViewEntity();
            if (sourceSortId <= 0 || targetSortId <= 0 || sourceSortProList == null || sourceSortProList.Count <= 0 || targetSortProList == null || targetSortProList.Count <= 0)
            {
                return null;
            }

            Sys_sysSort sourorSort = null;
            Sys_sysSort targetSort = null;
            // dicSortIdAndSort is the caller's per-run cache, so a sort that loads is fetched from
            // ToolServer.ProductData once per run; an id that loads as null is fetched again on
            // every call.
            if (dicSortIdAndSort.ContainsKey(sourceSortId))
            {
                sourorSort = dicSortIdAndSort[sourceSortId];
            }
            else
            {
                sourorSort = ToolServer.ProductData.GetSortById(sourceSortId);
                if (sourorSort != null)
                {
                    dicSortIdAndSort[sourceSortId] = sourorSort;
                }
            }
            if (dicSortIdAndSort.ContainsKey(targetSortId))
            {
                targetSort = dicSortIdAndSort[targetSortId];
            }
            else
            {
                targetSort = ToolServer.ProductData.GetSortById(targetSortId);
                if (targetSort != null)
                {
                    dicSortIdAndSort[targetSortId] = targetSort;
                }
            }
            if ((null == targetSort) || (null == sourorSort))
            {
                return null;
            }

            #region 类目基本信息

            viewEntity.SourceSortId = sourorSort.Id;
            viewEntity.SourceSortName = sourorSort.Name;
            viewEntity.SourceSysId = sourorSort.Sysid;

            viewEntity.TargetSortId = targetSort.Id;
            viewEntity.TargetSortName = targetSort.Name;
            viewEntity.TargetSysId = targetSort.Sysid;

            viewEntity.SourceSortProList = sourceSortProList;
            viewEntity.TargetSortProList = targetSortProList;

            #endregion

            // Indexes the source properties by Id. Ids of zero or less are left out, and the first
            // property wins when an id repeats.
            Dictionary<int, Sys_sysProperty> dicSysPro = new Dictionary<int, Sys_sysProperty>();//源属性ID与源属性Model对应字典集合
            foreach (Sys_sysProperty sysPro in sourceSortProList)
            {
                if (sysPro.Id <= 0) { continue; }
                if (!dicSysPro.ContainsKey(sysPro.Id))
                {
                    dicSysPro[sysPro.Id] = sysPro;
                }
            }
            // Keys are the target property objects themselves. A target property with no match
            // gets no entry, so the map can hold fewer entries than targetSortProList.
            Dictionary<Sys_sysProperty, Sys_sysProperty> dicTargetSouProValue = new Dictionary<Sys_sysProperty, Sys_sysProperty>();
            //目标属性与源属性对应字典集合
            Sys_sysProperty targetSortPro = null;
            IList<Sys_sysProperty> convertProList = null;
            for (int k = 0; k < targetSortProList.Count; k++)//逐条属性匹配
            {
                targetSortPro = targetSortProList[k];
                // Converts each target property toward sourceSortId and takes the first converted
                // property, in returned order, whose positive Id is among the source properties.
                // Example: conversions with ids 0, 42 and 55, where the source list holds 42 and
                // 55, map the target property to source property 42.
                convertProList = ToolServer.ProductData.ConvertPropertyToOtherSort(targetSortPro.Id, null, sourceSortId, 0, string.Empty);//属性转换
                if (convertProList != null && convertProList.Count > 0)
                {
                    foreach (Sys_sysProperty temp in convertProList)
                    {
                        if ((temp.Id > 0) && (dicSysPro.ContainsKey(temp.Id)))
                        {
                            dicTargetSouProValue[targetSortPro] = dicSysPro[temp.Id];
                            break;
                        }
                    }
                }
            }
            viewEntity.DicTarProAndSouPro = dicTargetSouProValue;
            return viewEntity;
        }

        #endregion

        #region 代理委托

        /// <summary>
        /// 转化是否进行中
        /// </summary>
        public bool InExc
        {
            // Exposes _inExc; the worker loop reads it through this property between keys.
            get { return _inExc; }
        }

        /// <summary>
        /// 当转化完成时由线程安全调用
        /// </summary>
        private void FireTransEndedThreadSafe(List<TransSortPropertyViewEntity> viewEntityList)
        {
            // Off the thread owning ToolServer.InvokeLabel, the completion handler runs on that
            // thread through Invoke with a FireTransEndedDelegate; otherwise it runs directly on
            // the caller.
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                FireTransEndedDelegate transEndedDelegate = FireTransSortPropertyCompleted;
                ToolServer.InvokeLabel.Invoke(transEndedDelegate, new object[] { viewEntityList });
            }
            else
            {
                FireTransSortPropertyCompleted(viewEntityList);
            }
        }

        /// <summary>
        /// 导出产品属性进度完成事件
        /// </summary>
        /// <param name="viewEntityList"></param>
        private void FireTransSortPropertyCompleted(List<TransSortPropertyViewEntity> viewEntityList)
        {
            // With no handler attached, the result list is discarded without error.
            if (_transSortPropertyEndEvent != null)
            {
                _transSortPropertyEndEvent(viewEntityList);
            }
        }

        /// <summary>
        /// 当转化进度改变时由线程安全调用
        /// </summary>
        /// <param name="maxValue">最大值</param>
        /// <param name="currentValue">当前进度</param>
        /// <param name="currentProgressInfo">导出进度信息</param>
        /// <param name="taskInfo">任务信息</param>
        private void FireProgressChangedThreadSafe(int maxValue, int currentValue, string currentProgressInfo,
                                                   string taskInfo)
        {
            // Same pattern as the completion path; the four values go to Invoke in an object
            // array, in the delegate's parameter order.
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                FireProgressChangedDelegate transingDelegate = FireProgressChanged;
                ToolServer.InvokeLabel.Invoke(transingDelegate, new object[] { maxValue, currentValue, currentProgressInfo, taskInfo });
            }
            else
            {
                FireProgressChanged(maxValue, currentValue, currentProgressInfo, taskInfo);
            }
        }

        /// <summary>
        /// 导出产品属性进度改变事件
        /// </summary>
        /// <param name="maxValue">进度最大值</param>
        /// <param name="currentValue">当前进度</param>
        /// <param name="currentProgressInfo">当前进度提示信息</param>
        /// <param name="taskInfo">当前任务信息</param>
        private void FireProgressChanged(int maxValue, int currentValue, string currentProgressInfo,
                                         string taskInfo)
        {
            // With no handler attached, progress reports are dropped without error.
            if (_transSortPropertyChangedEvent != null)
            {
                _transSortPropertyChangedEvent(maxValue, currentValue, currentProgressInfo, taskInfo);
            }
        }

        #endregion
    }
}
