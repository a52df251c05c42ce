/*
 * Gathers brand words for a list of category ids on background threads, stores them through the
 * injected DAO, and reports progress and completion through two events. StartGather hands the list
 * to GatherData on a new thread. GatherData deals the ids round-robin into five lists and starts
 * one worker per non-empty list, and each worker runs GatherSortBrandBySortId for its ids, which
 * reads the category's brand property values, joins them with the separator and saves them. The
 * coordinator and the workers share the counters and the _inExc flag; the counters are changed
 * with Interlocked, and Stop clears the flag so no further ids are processed. Events are raised on
 * the thread that owns ToolServer.InvokeLabel when invoking is required, and the remaining public
 * methods read the category table, filter it by user text, and read or clear saved results.
 */
using System;
using System.Text;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.GatherSortBrand.ViewEntity;
using System.Collections.Generic;
using Renrafen.Tool.GatherSortBrand.IDao;
using System.Data;
using System.Threading;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.GatherSortBrand.IService;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.Tool.GatherSortBrand.Service
{
    /// <summary>
    /// 挖掘类目品牌词服务
    /// </summary>
    public class GSBService : BaseService, IGSBService
    {
        /// <summary>
        /// 挖掘任务进度改变事件
        /// </summary>
        public event GatherSortIdProgressChangedEventHandler GatherSortIdProgressChanged;
        /// <summary>
        /// 挖掘任务完成事件
        /// </summary>
        public event GatherSortIdCompletedEventHandler GatherSortIdCompleted;

        /// <summary>
        /// 分割类目表中品牌属性词字符
        /// </summary>
        string _brandSepChar = string.Empty;
        /// <summary>
        /// 导入总数
        /// </summary>
        int _totalSortIdCount = 0;
        /// <summary>
        /// 已完成数
        /// </summary>
        int _finishItemCount = 0;
        /// <summary>
        /// 导入成功数据
        /// </summary>
        int _successCount;
        /// <summary>
        /// 导入失败数
        /// </summary>
        int _errorCount;
        /// <summary>
        ///中断任务时，退出循环 
        /// </summary>
        bool _inExc;
        /// <summary>
        /// 工具数据操作
        /// </summary>
        IGSBDao _dao;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dao">工具数据操作</param>
        public GSBService(IGSBDao dao)
        {
            _dao = dao;
        }

        /// <summary>
        /// 中断任务
        /// </summary>
        public void Stop()
        {
            // Only clears the flag: the split loop and the wait loop in GatherData stop, and
            // workers skip their remaining ids because GatherSortBrandBySortId returns early when
            // InExc is false.
            _inExc = false;
        }
        /// <summary>
        /// 执行标志
        /// </summary>
        public bool InExc { get { return _inExc; } }

        /// <summary>
        /// 开始挖掘品牌词
        /// </summary>
        /// <param name="sortIdLst">类目Id列表</param>
        public void StartGather(IList<int> sortIdLst, String brandSepChar)
        {
            // Stored before the null/empty check, so it is kept even when no thread starts; the
            // worker threads read it later in GatherSortBrandBySortIds.
            _brandSepChar = brandSepChar;

            if (sortIdLst != null && sortIdLst.Count > 0)
            {
                // The coordinator runs on its own background thread, so StartGather returns at
                // once. A null or empty list starts nothing and raises no completion event.
                Thread gatherThread = new Thread(new ParameterizedThreadStart(GatherData)) { IsBackground = true };
                gatherThread.Start(sortIdLst);
            }
        }

        /// <summary>
        /// 挖掘类目品牌词，多线程同时挖掘下载
        /// </summary>
        /// <param name="obj"></param>
        private void GatherData(object obj)
        {
            // Set on the coordinator thread, so InExc stays false until this thread actually
            // begins.
            _inExc = true;
            IList<int> sortIdLst = obj as IList<int>;

            try
            {
                try
                {
                    // The counters are reset for each run because the same instance can be started
                    // again, and the workers only increment or decrement them.
                    _errorCount = 0;
                    _successCount = 0;
                    _finishItemCount = 0;

                    _totalSortIdCount = sortIdLst.Count;

                    if (_totalSortIdCount > 0)
                    {
                        IList<int> sortIdLstA = new List<int>();
                        IList<int> sortIdLstB = new List<int>();
                        IList<int> sortIdLstC = new List<int>();
                        IList<int> sortIdLstD = new List<int>();
                        IList<int> sortIdLstE = new List<int>();

                        // Deals ids round-robin by index modulo 5. For seven ids, A gets indices 0
                        // and 5, B gets 1 and 6, and C, D and E get 2, 3 and 4.
                        for (int i = 0; i < sortIdLst.Count; i++)
                        {
                            // A Stop during the split leaves the later ids out of every list,
                            // while _totalSortIdCount still counts them.
                            if (!_inExc) break;
                            if (i % 5 == 0)
                            {
                                sortIdLstA.Add(sortIdLst[i]);
                                continue;
                            }
                            if (i % 5 == 1)
                            {
                                sortIdLstB.Add(sortIdLst[i]);
                                continue;
                            }
                            if (i % 5 == 2)
                            {
                                sortIdLstC.Add(sortIdLst[i]);
                                continue;
                            }
                            if (i % 5 == 3)
                            {
                                sortIdLstD.Add(sortIdLst[i]);
                                continue;
                            }
                            sortIdLstE.Add(sortIdLst[i]);
                        }
                        // Starts one worker per non-empty list, so at most five run at once, and
                        // fewer than five ids start fewer threads.
                        if (sortIdLstA.Count > 0)
                        {
                            Thread threadA = new Thread(new ParameterizedThreadStart(BeginDownloadUseOtherThread)) { IsBackground = true };
                            threadA.Start(sortIdLstA);
                        }
                        if (sortIdLstB.Count > 0)
                        {
                            Thread threadB = new Thread(new ParameterizedThreadStart(BeginDownloadUseOtherThread)) { IsBackground = true };
                            threadB.Start(sortIdLstB);
                        }
                        if (sortIdLstC.Count > 0)
                        {
                            Thread threadC = new Thread(new ParameterizedThreadStart(BeginDownloadUseOtherThread)) { IsBackground = true };
                            threadC.Start(sortIdLstC);
                        }
                        if (sortIdLstD.Count > 0)
                        {
                            Thread threadD = new Thread(new ParameterizedThreadStart(BeginDownloadUseOtherThread)) { IsBackground = true };
                            threadD.Start(sortIdLstD);
                        }
                        if (sortIdLstE.Count > 0)
                        {
                            Thread threadE = new Thread(new ParameterizedThreadStart(BeginDownloadUseOtherThread)) { IsBackground = true };
                            threadE.Start(sortIdLstE);
                        }

                        // Polls once a second until the finished count reaches the total or Stop
                        // has cleared _inExc.
                        while (sortIdLst != null && sortIdLst.Count > 0)
                        {
                            // _finishItemCount is raised in the finally of
                            // GatherSortBrandBySortId, so failed ids still count toward
                            // completion; ids skipped early for a bad id or after Stop do not.
                            if (_finishItemCount >= _totalSortIdCount) _inExc = false;
                            if (!_inExc) break;
                            Thread.Sleep(1000);
                        }

                        // Completion is reported with the totals counted by the workers.
                        FireImportCompletedThreadSafe(_successCount, _errorCount);
                    }
                }
                catch (Exception ex)
                {
                    Log.WriteLog(ex);
                    // The _inExc check keeps the completion event from being raised twice, because
                    // whichever path reports first clears the flag.
                    if (_inExc)
                    {
                        _inExc = false;
                        FireImportCompletedThreadSafe(_successCount, _errorCount);
                    }
                }

                // Reports completion once if the inner block ended with _inExc still set. After a
                // normal run the flag is already false and nothing is raised here.
                if (InExc)
                {
                    _inExc = false;
                    FireImportCompletedThreadSafe(_successCount, _errorCount);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
                if (_inExc)
                {
                    _inExc = false;
                    FireImportCompletedThreadSafe(_successCount, _errorCount);
                }
            }
            finally
            {
                // InvokeRequired is true when this is not InvokeLabel's owning thread; in that
                // case the coordinator thread is aborted after reporting.
                if (ToolServer.InvokeLabel.InvokeRequired)
                    Thread.CurrentThread.Abort();
            }
        }

        #region 异步多线程导入
        /// <summary>
        /// 通过另外线程挖掘类目品牌词
        /// </summary>
        /// <param name="objSortIdListInfo">类目Id列表</param>
        private void BeginDownloadUseOtherThread(object objSortIdListInfo)
        {
            try
            {
                IList<int> sortIdListInfo = objSortIdListInfo as IList<int>;

                // An argument that is not an IList<int> ends the worker without changing any
                // counter.
                if (sortIdListInfo == null) return;

                foreach (int sortId in sortIdListInfo)
                {
                    GatherSortBrandBySortId(sortId);

                    // Progress is reported after every id, including ids skipped after a Stop.
                    FireProgress();
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("从店铺中删除商品出现异常！" + ex);
            }
            finally
            {
                if (Thread.CurrentThread.ThreadState != ThreadState.Stopped)
                    Thread.CurrentThread.Abort();
            }
        }

        /// <summary>
        /// 根据类目Id从淘宝平台上挖掘品牌词

        /// </summary>
        /// <param name="sortIdInfo"></param>
        private void GatherSortBrandBySortId(object sortIdInfo)
        {
            int sortId = DataConvert.ToInt(sortIdInfo);

            // A non-positive id counts as an error and returns before the try, so it does not add
            // to _finishItemCount.
            if (sortId <= 0)
            {
                Interlocked.Increment(ref _errorCount);
                return;
            }

            // After Stop the id is skipped without changing any counter.
            if (!InExc) return;

            try
            {
                string sortBrandInfo = GatherSortBrandBySortIds(sortId);

                // An empty result means either no brand values were found or the lookup threw;
                // both count as errors.
                if (string.IsNullOrEmpty(sortBrandInfo))
                {
                    Interlocked.Increment(ref _errorCount);
                    return;
                }

                Sp_itemContent sp_itemContent = _dao.SaveSortBrandBySInfo(sortBrandInfo, sortId);
                // Success is judged by the returned record having a positive Id.
                if (sp_itemContent == null || sp_itemContent.Id <= 0)
                {
                    //当修改的商品跟数据库相同时，返回的影响行数为0
                    Interlocked.Decrement(ref _successCount);
                }
                else
                {
                    Interlocked.Increment(ref _successCount);
                }
            }
            catch (Exception ex)
            {
                Interlocked.Increment(ref _errorCount);
                Log.WriteLog(ex);
            }
            finally
            {
                // Runs on every path past the early returns, including caught errors, so the wait
                // loop in GatherData can reach the total.
                Interlocked.Increment(ref _finishItemCount);
            }
        }

        /// <summary>
        /// 触发已完成条数
        /// </summary>
        private void FireProgress()
        {
            // Builds a new entity on each call, so each handler gets its own snapshot; CurValue is
            // errors plus successes, not _finishItemCount.
            ProgressBarViewEntity progressBarViewEntity = new ProgressBarViewEntity();
            progressBarViewEntity.TaskInfo = "正在从淘宝平台上挖掘品牌信息，请稍候...";
            progressBarViewEntity.MaxValue = _totalSortIdCount;
            progressBarViewEntity.CurValue = _errorCount + _successCount;
            // For 20 categories with 7 successes and 1 error, CurValue is 8 and restCount is 12.
            int restCount = progressBarViewEntity.MaxValue - progressBarViewEntity.CurValue;
            progressBarViewEntity.ProgressInfo = string.Format("共{0}个类目，已挖掘{1}个，剩余{2}个", progressBarViewEntity.MaxValue, progressBarViewEntity.CurValue, restCount);
            FireProgressChangedThreadSafe(progressBarViewEntity);
        }
        #endregion

        #region 触发委托事件

        /// <summary>
        /// Delegate types used only to pass the private raisers to InvokeLabel.Invoke.
        /// </summary>
        private delegate void FireProgressChangedDel(ProgressBarViewEntity viewEntity);

        private delegate void FireImportCompletedDel(int successCount, int failureCount);

        /// <summary> 
        /// 触发挖掘完成事件
        /// </summary> 
        /// <param name="successCount">成功数</param>
        /// <param name="failureCount">失败数</param>  
        private void FireImportCompleted(int successCount, int failureCount)
        {
            // The null check covers the case with no subscribers; otherwise the handlers run on
            // the current thread.
            if (GatherSortIdCompleted != null)
                GatherSortIdCompleted(successCount, failureCount);
        }
        /// <summary> 
        /// 从非UI线程触发挖掘完成事件
        /// </summary> 
        /// <param name="successCount">成功数</param>
        /// <param name="failureCount">失败数</param>  
        private void FireImportCompletedThreadSafe(int successCount, int failureCount)
        {
            // InvokeLabel is the marshaling target: when the caller is not its owning thread,
            // Invoke runs FireImportCompleted on that thread with the two counts boxed in the
            // argument array.
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                //当调用线程和创建线程不是同一线程时 
                FireImportCompletedDel fireImportCompletedDel = new FireImportCompletedDel(FireImportCompleted);
                //调用委托进行设置 
                ToolServer.InvokeLabel.Invoke(fireImportCompletedDel, new object[] { successCount, failureCount }); 
            }
            else
            {
                //当在创建线程中运行该代码时 
                //直接触发事件 
                FireImportCompleted(successCount, failureCount); 
            }
        }

        /// <summary> 
        /// 触发进度更改事件
        /// </summary> 
        /// <param name="viewEntity">进度信息</param> 
        private void FireProgressChanged(ProgressBarViewEntity viewEntity)
        {
            if (GatherSortIdProgressChanged != null)
                GatherSortIdProgressChanged(viewEntity);
        }
        /// <summary> 
        /// 从非UI线程触发进度更改事件
        /// </summary> 
        /// <param name="viewEntity">进度信息</param> 
        private void FireProgressChangedThreadSafe(ProgressBarViewEntity viewEntity)
        {
            // Uses the same marshaling as FireImportCompletedThreadSafe, here for each per-id
            // progress update from the worker threads.
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                //当调用线程和创建线程不是同一线程时 
                FireProgressChangedDel fireProgressChangedDel = new FireProgressChangedDel(FireProgressChanged);
                //调用委托进行设置 
                ToolServer.InvokeLabel.Invoke(fireProgressChangedDel, new object[] { viewEntity });
            }
            else
            {
                //当在创建线程中运行该代码时 
                //直接触发事件 
                FireProgressChanged(viewEntity);
            }
        }
        #endregion

        /// <summary>
        /// 根据类目Id从淘宝平台上挖掘品牌词
        /// </summary>
        /// <param name="sortId"></param>
        ///<return></return>
        private string GatherSortBrandBySortIds(int sortId)
        {
            string brandInfo = string.Empty;

            // A non-positive id returns the empty string, which the caller counts as an error.
            if (sortId <= 0) return brandInfo;
            try
            {
                IList<Sys_sysProperty> sortSysProLst = ToolServer.ProductData.GetPropertyBySortId(sortId);

                if (sortSysProLst != null && sortSysProLst.Count > 0)
                {
                    // Takes the first property named 品牌 whose Valuetype is 0 and Sysid is 1; when
                    // there is none, brandInfo stays empty.
                    Sys_sysProperty sysP = (sortSysProLst as List<Sys_sysProperty>).Find(sp => (sp.Name == "品牌" && sp.Valuetype == 0 && sp.Sysid == 1));
                    int brandPropertyId = 0;
                    if (sysP != null && sysP.Id > 0)
                    {
                        brandPropertyId = sysP.Id;
                        IList<Sys_sysPropertyValue> sortPropertyVLst = ToolServer.ProductData.GetPropertyValuesByPropertyId(brandPropertyId);

                        if (sortPropertyVLst != null && sortPropertyVLst.Count > 0)
                        {
                            foreach (Sys_sysPropertyValue viewEntity in sortPropertyVLst)
                            {
                                // Each name is appended with a trailing separator and is skipped
                                // when it already occurs anywhere in the built string. With ','
                                // and the values Red Sun, Sun and Moon, the string becomes 'Red
                                // Sun,', then skips Sun because it occurs inside, then becomes
                                // 'Red Sun,Moon,'.
                                if (!string.IsNullOrEmpty(viewEntity.Name) && !brandInfo.Contains(viewEntity.Name))
                                    brandInfo = brandInfo + viewEntity.Name + _brandSepChar;
                            }
                        }
                    }
                }
                
                // TrimEnd drops the trailing separator, giving 'Red Sun,Moon'. Convert.ToChar
                // needs the separator to be exactly one character; otherwise it throws into the
                // catch below and the untrimmed string is returned.
                if (!string.IsNullOrEmpty(brandInfo))
                    brandInfo = brandInfo.TrimEnd(Convert.ToChar(_brandSepChar));
            }
            catch (Exception ex)
            {
                Log.WriteLog("挖掘类目指定类目集合品牌词异常!" + ex);
            }

            return brandInfo;
        }

        /// <summary>
        /// 查询系统类目数据源列表
        /// </summary>
        /// <returns>返回系统类目数据源列表</returns>
        public DataTable GetSortDataTable()
        {
            // Returns the categories of the system chosen by EnSys with the listed columns;
            // GetUserNewGatherSortLst reads the name, path, levels, id and parentId columns from
            // this table.
            return ToolServer.ProductData.GetSortDtBySysId((int)EnSys.淘宝, "id,keys,name,parentKey,parentId,levels,path");
        }

        /// <summary>
        /// 组装用户填写的需要挖掘的类目
        /// </summary>
        /// <param name="sysAllSortDT"></param>
        /// <param name="searchStr"></param>
        /// <returns></returns>
        public Dictionary<int, int> GetUserNewGatherSortLst(DataTable sysAllSortDT, string searchStr)
        {
            Dictionary<int, int> newGatherSortIdLst = new Dictionary<int, int>();

            try
            {
                // A null table or empty search text gives an empty dictionary.
                if (sysAllSortDT != null && !string.IsNullOrEmpty(searchStr))
                {
                    // Escaping keeps the user text from breaking the filter expression or acting
                    // as a wildcard.
                    string filterValue = EscapeFilterLikeValue(searchStr);
                    // Matches the text anywhere in the category name or in its path.
                    DataRow[] allRow = sysAllSortDT.Select("name like '%" + filterValue + "%' or path like '%" + filterValue + "%'");

                    int allCount = allRow.Length;
                    int tmparentId = 0;
                    for (int i = 0; i < allCount; i++)
                    {
                        // Keeps a row when its path is non-empty or its level is not 1, so a
                        // level-1 row with an empty path is dropped even when its name matches.
                        if (!string.IsNullOrEmpty(DataConvert.ToString(allRow[i]["path"])) || DataConvert.ToInt(allRow[i]["levels"]) != 1)
                        {
                            tmparentId = DataConvert.ToInt(allRow[i]["parentId"]);
                            // Keys are category ids and values are their parent ids; the indexer
                            // lets a repeated id overwrite rather than throw.
                            newGatherSortIdLst[DataConvert.ToInt(allRow[i]["id"])] = tmparentId;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // On an error, the entries collected so far are still returned.
                Log.WriteLog("查询指定类目信息集合异常!" + ex);
            }
            return newGatherSortIdLst;
        }

        /// <summary>
        /// 转义筛选表达式中 like 比较的值
        /// </summary>
        /// <param name="value">用户输入的值</param>
        /// <returns>转义后的值</returns>
        private static string EscapeFilterLikeValue(string value)
        {
            // Wildcard and bracket characters are wrapped in brackets and single quotes are
            // doubled, so 50%'s becomes 50[%]''s.
            StringBuilder escaped = new StringBuilder(value.Length);
            foreach (char ch in value)
            {
                if (ch == '*' || ch == '%' || ch == '[' || ch == ']')
                    escaped.Append('[').Append(ch).Append(']');
                else if (ch == '\'')
                    escaped.Append("''");
                else
                    escaped.Append(ch);
            }
            return escaped.ToString();
        }

        /// <summary>
        /// 查询挖掘到的类目属性
        /// </summary>
        /// <returns></returns>
        public IList<Sp_itemContent> GetSpItemContentLst()
        {
            return _dao.GetSpItemContentLst();
        }

        /// <summary>
        /// 清空收集品牌列表
        /// </summary>
        public void ClearSpItemContent()
        {
            _dao.ClearGatherBrand();
        }
    }
}
