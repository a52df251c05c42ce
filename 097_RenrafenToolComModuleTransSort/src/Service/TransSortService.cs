/*
 * Assigns target categories to transfer records that have none, on a worker thread, and serves the
 * lists the UI shows afterwards. StartTrans starts TransSort, which loads the unassigned records
 * and caches precedence rows for the target shop. For each record it gets candidate categories and
 * writes a match through the DAO: a recommendation list or the general conversion for target
 * system QqSysId, and the general conversion for other systems. One candidate is taken as is,
 * several are narrowed by the item name, and none triggers keyword-weighted name matching against
 * the precedence rows. Progress and end events are raised on the UI thread through
 * ToolServer.InvokeLabel, and _inExc is the run flag shared with Stop and InExc.
 * GetItemSortTransResult reads the candidate lists a run left in _dicIlistBean, so it offers
 * choices only after a run on the same instance.
 */
using System;
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using System.Collections;
using Renrafen.Tool.ComModule.TransSort.ViewEntity;
using Renrafen.CommonUtil;
using System.Threading;
using Renrafen.ToolBox.Tool;
using Renrafen.Tool.ComModule.TransSort.IDao;
using Renrafen.Tool.ComModule.TransSort.IService;
using System.Runtime.CompilerServices;
using Renrafen.ToolBox.DbEntity;
using System.Windows.Forms;
using Renrafen.ToolBox.Common;
using Autofac;
using Renrafen.ApiClient.SortMapping;
using Renrafen.ApiClient.Response.Sort;


namespace Renrafen.Tool.ComModule.TransSort.Service
{
    internal class TransSortService : CommonBaseService, ITransSortService
    {
        /// <summary>
        /// Signature matches FireProgressChanged, so that method can be handed to Control.Invoke on
        /// ToolServer.InvokeLabel.
        /// </summary>
        delegate void FireProgressChangedDelegate(int transferedCount, string transProgressInfo);

        /// <summary>
        /// Signature matches FireTransSortCompleted, for the same Control.Invoke use.
        /// </summary>
        delegate void FireTransEndedDelegate();

        /// <summary>
        /// QQ分销系统编号
        /// </summary>
        private const int QqSysId = 8;

        /// <summary>
        /// Database access for transfer records, precedence rows and items, including every write
        /// of an assigned target category.
        /// </summary>
        private ITransSortDao _transSortDao;

        /// <summary>
        /// 执行分配类目开关
        /// </summary>
        private bool _inExc = false;

        /// <summary>
        /// Recommendation list fetched by GetPP2QQSortRel on first use and kept for the life of the
        /// instance; an empty list stands for a null or empty response, so the service is not asked
        /// again.
        /// </summary>
        private List<Sys_sysSort2sysSortRelDTO> _pp2QQSortRel = null;

        /// <summary>
        /// Thread of the most recent run; StartTrans reads it to refuse a second start and hands it
        /// to the next run to join.
        /// </summary>
        private Thread _transThread;

        /// <summary>
        /// Fuzzy-match cache used by AutoSelectQQSort, mapping source category id to chosen target
        /// id. It is created lazily, keyed by source id only, and kept across runs on this
        /// instance.
        /// </summary>
        private Dictionary<int, int> _sortIdRelDic;

        /// <summary>
        /// Target category id to name, filled together with _sortIdRelDic so a cache hit can
        /// restore the name as well as the id.
        /// </summary>
        private Dictionary<int, string> _targetSortNameDic;

        /// <summary>
        /// Candidate lists keyed by "source_targetSys_targetShop", for example "120_8_35".
        /// TransSort stores a list here when a record has more than one candidate, and
        /// GetItemSortTransResult reads it.
        /// </summary>
        private Dictionary<string, IList<Bean>> _dicIlistBean = new Dictionary<string, IList<Bean>>();

        /// <summary>
        /// Precedence rows keyed by Syssortid, holding only ids above zero. SelectInQQSort filters
        /// candidates against its keys, and the four Select matchers scan its values.
        /// </summary>
        private Dictionary<int, Qq_precedence> _dicQQPrecedence = new Dictionary<int, Qq_precedence>();

        public TransSortService(ITransSortDao transSortDao)
        {
            _transSortDao = transSortDao;
            RegisterDao(_transSortDao);
        }

        #region 同步类目事件
        /// <summary>
        /// Private backing event; the public accessor below wraps subscription changes in a lock.
        /// </summary>
        private event TransSortProgressChanged ProgressChangedEvent;
        public event TransSortProgressChanged ProgressChanged
        {
            // Synchronized makes add and remove lock on this instance, so concurrent subscription
            // changes from different threads are serialised.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.ProgressChangedEvent += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.ProgressChangedEvent -= value;
            }
        }

        /// <summary>
        /// Private backing event for the end-of-run notification, wrapped the same way as
        /// ProgressChanged.
        /// </summary>
        private event TransSortEnded TransEndedEvent;
        public event TransSortEnded TransEnded
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.TransEndedEvent += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.TransEndedEvent -= value;
            }
        }
        #endregion

        #region 开始分配
        /// <summary>
        /// 开始分配
        /// </summary>
        public void StartTrans()
        {
            // The run happens on a new foreground thread. Progress and end events are marshalled
            // onto the UI thread through ToolServer.InvokeLabel.
            // A run still going on is not started twice. A stopped run may still be finishing
            // its record; the new run waits for it, so the two never run at once.
            if (_transThread != null && _transThread.IsAlive && _inExc)
            {
                return;
            }
            Thread previous = _transThread;
            Thread thread = new Thread(delegate()
            {
                if (previous != null)
                {
                    previous.Join();
                }
                TransSort();
            });
            _transThread = thread;
            thread.Start();
        }

        /// <summary>
        /// 同步类目方法
        /// </summary>
        private void TransSort()
        {
            // Set at the top of the worker body, after any join of the previous run, so InExc
            // reads false while the new thread waits for the old one.
            _inExc = true;

            try
            {
                // Local to the run, so each new run recomputes every lookup; each value is the
                // candidate target list for one key.
                Dictionary<string, IList<Renrafen.ToolBox.DbEntity.Sys_sysSort>> sortIdRelDic = new Dictionary<string, IList<Renrafen.ToolBox.DbEntity.Sys_sysSort>>();
                // Only records without an assigned category are loaded, so records assigned
                // earlier are left untouched.
                IList<Sp_transferRecord> sptrlist = _transSortDao.GetNotAssingedSortTranferRecords();//获取未进行类目分配的记录

                //获得当前类目分配的目标店铺，获得目标店铺QQ分销类目与平台销售属性优先级设置，并存到字典
                foreach (Sp_transferRecord item in sptrlist)
                {
                    // The loop breaks after the first record that targets QqSysId, so
                    // _dicQQPrecedence is filled from that record's shop. Rows with Syssortid of
                    // zero or below are ignored, and later rows with the same Syssortid overwrite
                    // earlier ones.
                    if (item.Targetsysid == QqSysId)
                    {
                        int _shopid = item.Targetshopid;
                        IList<Qq_precedence> p_list = new List<Qq_precedence>();
                        p_list = _transSortDao.GetQQPrecedenceList(_shopid);
                        foreach (Qq_precedence p_node in p_list)
                        {
                            if (p_node.Syssortid > 0)
                            {
                                this._dicQQPrecedence[p_node.Syssortid] = p_node;
                            }
                        }
                        break;
                    }
                }
                Sp_transferRecord sptr = new Sp_transferRecord();
                int transferedCount = 0;

                int failureCount = 0;
                #region 遍历列表进行自动分配
                for (int i = 0; i < sptrlist.Count; i++)
                {
                    // Stop clears _inExc. The flag is checked only before each record, so the
                    // record in progress is finished and written before the loop exits.
                    if (!_inExc)
                    {
                        break;
                    }
                    try
                    {
                        sptr = sptrlist[i];

                        // The first argument is the 1-based position of the record, for example 3
                        // for the third, not the count assigned so far. Through Control.Invoke the
                        // worker waits until the UI handlers return.
                        FireProgressChangedThreadSafe(i + 1, "正在转换第" + (i + 1).ToString() + "条类目");

                        IList<Sys_sysSort> oneRow = new List<Sys_sysSort>();
                        // sortIdRelDic caches the lookup result per source category and target
                        // system and shop for this run only, so every such pair goes through the
                        // conversion or the recommendation lookup at most once.
                        string sortKey = sptr.Sourcesortid + "_" + sptr.Targetsysid + "_" + sptr.Targetshopid;
                        if (sortIdRelDic.ContainsKey(sortKey))
                        {
                            oneRow = sortIdRelDic[sortKey];
                        }
                        else
                        {
                            ////针对QQ分销类目特殊处理
                            if (sptr.Targetsysid == QqSysId)
                            {
                                //通过PP根类目推荐的QQ类目路径匹配
                                oneRow = GetSysSortRelForQQ(sptr.Sourcesortid, sptr.Targetsysid);
                                // An empty recommendation result falls back to
                                // ConvertSortToOtherSys. SelectInQQSort then drops candidates
                                // whose ids are not precedence keys and keeps the order of the
                                // rest.
                                if (oneRow == null || oneRow.Count <= 0)
                                {
                                    oneRow = ToolServer.ProductData.ConvertSortToOtherSys(sptr.Sourcesortid, sptr.Targetsysid);
                                    //结果集中存在该店铺里的QQ类目
                                    oneRow = SelectInQQSort(oneRow);
                                }
                            }
                            else
                            {
                                // For other target systems the conversion result is used as is,
                                // with no precedence filter.
                                oneRow = ToolServer.ProductData.ConvertSortToOtherSys(sptr.Sourcesortid, sptr.Targetsysid);
                            }
                            // Empty results are cached too, so a source category with no
                            // candidates is not looked up again in this run.
                            sortIdRelDic[sortKey] = oneRow;
                        }

                        // Exactly one candidate: it is written to the record and counted as
                        // transferred.
                        if (oneRow.Count == 1)
                        {
                            transferedCount++;
                            sptr.Targetsortid = oneRow[0].Id;
                            sptr.Targetsortname = oneRow[0].Name;
                            _transSortDao.UpdateTransDetail(sptr);
                        }
                        else if (oneRow.Count > 1)
                        {
                            //商品宝贝名字包含的关键字分配
                            Bean bean = null;
                            // With several candidates, the first one whose Name occurs in
                            // Sourceitemname is written. The loop still runs to the end, so
                            // beanlist holds every candidate for a later manual choice. Example:
                            // with candidates "coat" then "long coat" and item name "red long
                            // coat", both names occur, and "coat" wins because it comes first.
                            IList<Bean> beanlist = new List<Bean>();
                            bool isFind = false;
                            if (oneRow != null)
                            {
                                foreach (Sys_sysSort item in oneRow)
                                {
                                    bean = new Bean();
                                    bean.Name = item.Name;
                                    bean.Value = DataConvert.ToString(item.Id);
                                    beanlist.Add(bean);

                                    // !isFind keeps only the first match; later matching
                                    // candidates are only added to beanlist.
                                    if (sptr.Sourceitemname.Contains(item.Name) && !isFind)
                                    {
                                        sptr.Targetsortid = item.Id;
                                        sptr.Targetsortname = item.Name;
                                        _transSortDao.UpdateTransDetail(sptr);
                                        transferedCount++;
                                        isFind = true;
                                    }
                                }
                            }

                            if (beanlist.Count == 1)
                            {
                                sptr.Targetitemid = DataConvert.ToInt(beanlist[0].Value);
                                sptr.Targetsortname = beanlist[0].Name;
                                _transSortDao.UpdateTransDetail(sptr);
                            }

                            // The candidate list is kept per source category and target.
                            // GetItemSortTransResult uses it to offer choices for records that are
                            // still unassigned.
                            _dicIlistBean[sortKey] = beanlist;



                            // With no name match the record stays unassigned and counts as a
                            // failure.
                            if (!isFind)
                            {
                                failureCount++;
                            }
                        }
                        else
                        {
                            // No candidates at all. For QqSysId targets, AutoSelectQQSort matches
                            // names against the precedence rows and, on success, writes the target
                            // to the record itself through UpdateTransDetail.
                            bool isFind = false;
                            ////针对QQ分销类目特殊处理
                            if (sptr.Targetsysid == QqSysId)
                            {
                                //添加模糊匹配
                                AutoSelectQQSort(sptr);
                            }
                            if (!isFind)
                            {
                                failureCount++;
                            }
                            else
                            {
                                transferedCount++;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failure on one record is logged and counted, and the loop goes on with
                        // the next record.
                        failureCount++;
                        Log.WriteLog(ex);
                    }
                }
                #endregion
                // TransEnded is raised only when the loop reached the end with _inExc still set.
                // After Stop the flag is already false, so no end event fires.
                if (_inExc)
                {
                    _inExc = false;
                    FireTransEndedThreadSafe();
                }
            }
            catch (Exception e)
            {
                Log.WriteLog(e);
                // Errors outside the per-record handler, such as while loading records or
                // precedence rows, also end the run and raise TransEnded unless the run was
                // stopped.
                if (_inExc)
                {
                    _inExc = false;
                    FireTransEndedThreadSafe();
                }
            }
            finally
            {
                if (ToolServer.InvokeLabel.InvokeRequired)
                {
                    System.Threading.Thread.CurrentThread.Abort();
                }
            }
        }
        #endregion

        /// <summary>
        /// 获取PP类目向QQ类目的推荐类目列表
        /// </summary>
        /// <returns></returns>
        private List<Sys_sysSort2sysSortRelDTO> GetPP2QQSortRel()
        {
            // Domain is set from AppConfig.GetConfig before the first and only request.
            if (_pp2QQSortRel == null)
            {
                SortMappingService.Domain = Renrafen.CommonUtil.AppConfig.GetConfig("AppConfig", "Domain", "Login");
                Sys_sysSort2sysSortRelResponse context = SortMappingService.GetSys_sysSort2sysSortRel(CurrentLoginUser.Sequence);

                // A null response, a null list and an empty list all become an empty list. That
                // list is non-null, so the lazy check above skips later requests.
                if (context == null || context.NodeList == null || context.NodeList.Count <= 0)
                {
                    _pp2QQSortRel = new List<Sys_sysSort2sysSortRelDTO>();
                }
                else
                {
                    _pp2QQSortRel = context.NodeList;
                }
            }
            return _pp2QQSortRel;
        }


        /// <summary>
        /// 过滤得到平台销售属性优先级里存在的类目,从第一个，依次考虑
        /// </summary>
        /// <param name="targetSorts"></param>
        private IList<Sys_sysSort> SelectInQQSort(IList<Sys_sysSort> targetSorts)
        {
            // Returns a new list and never null. Input order is kept, and items with Id zero or
            // below are dropped. Example: input ids [5, 9, 0] with precedence keys {9} gives [9].
            IList<Sys_sysSort> returnInQQSorts = new List<Sys_sysSort>();
            if (targetSorts == null || targetSorts.Count <= 0)
            {
                return returnInQQSorts;
            }
            foreach (Sys_sysSort item in targetSorts)
            {
                if (item.Id > 0 && this._dicQQPrecedence.ContainsKey(item.Id))
                {
                    //存在
                    returnInQQSorts.Add(item);
                }
            }

            return returnInQQSorts;
        }

        /// <summary>
        /// 通过PP根类目获取QQ_sortId
        /// </summary>
        /// <param name="sourceSortId"></param>
        /// <param name="targetSysid"></param>
        /// <returns></returns>
        private IList<Sys_sysSort> GetSysSortRelForQQ(int sourceSortId, int targetSysid)
        {
            // The result holds at most one item: the first relation row that matches both source
            // and target and whose Targetsortid resolves through GetSortById. Rows that don't
            // resolve are skipped, and the search goes on.
            IList<Sys_sysSort> returnIlist = new List<Sys_sysSort>();
            if (sourceSortId <= 0)
            {
                return returnIlist;
            }

            //获取PP与QQ的推荐类目
            List<Sys_sysSort2sysSortRelDTO> sort2sortList = this.GetPP2QQSortRel();
            if (sort2sortList == null || sort2sortList.Count <= 0)
            {
                return returnIlist;
            }
            for (int i = 0; i < sort2sortList.Count; i++)
            {
                if (sort2sortList[i].Sourcesortid == sourceSortId && sort2sortList[i].Targetsysid == targetSysid)
                {
                    Sys_sysSort syssort = ToolServer.ProductData.GetSortById(sort2sortList[i].Targetsortid);
                    if (syssort != null)
                    {
                        returnIlist.Add(syssort);
                        break;
                    }
                }
            }
            // The found category must also be a precedence key. Otherwise the result is empty and
            // TransSort falls back to the general conversion.
            return SelectInQQSort(returnIlist);
        }

        /// <summary>
        /// 判断类目名字和销售属性名是否包含关键字
        /// </summary>
        /// <param name="tr"></param>
        /// <param name="keyWord"></param>
        /// <returns></returns>
        private bool ContainKeyWord(Sp_transferRecord tr, string keyWord)
        {
            // A null record or an empty keyword gives false, so that keyword counts as not found.
            if (tr == null || string.IsNullOrEmpty(keyWord))
            {
                return false;
            }

            // Either the category path or the item name containing the keyword is enough.
            if ((tr.Sourcesortname != null && tr.Sourcesortname.IndexOf(keyWord) >= 0) ||
                (tr.Sourceitemname != null && tr.Sourceitemname.IndexOf(keyWord) >= 0)
                )
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 获得当前类目关键字，用于确定匹配优先级，参考同事代码
        /// </summary>
        /// <param name="tr"></param>
        /// <returns></returns>
        private string GetSortKeyWord(Sp_transferRecord tr)
        {
            //关键词，包含该关键词的平台销售属性列表优先级高
            string[] keyWordArr = new string[] { "男", "女", "童" };
            // Keywords are tried in array order, and the first one found in the record is
            // returned. An empty result means no keyword, and the matchers then take the first
            // matching row with no preference.
            for (int i = 0; i < keyWordArr.Length; i++)
            {
                //商品销售属性或类目路径
                if (ContainKeyWord(tr, keyWordArr[i]))
                {
                    return keyWordArr[i];
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// 销售属性包含QQ销售属性
        /// </summary>
        /// <param name="tr"></param>
        /// <param name="sortKeyWord"></param>
        /// <param name="targetSortid"></param>
        /// <param name="targetSortname"></param>
        /// <returns></returns>
        private bool SelectContainItemName(Sp_transferRecord tr, string sortKeyWord, out int targetSortid, out string targetSortname)
        {
            // Outputs start at 0 and empty. Precedence keys are above zero, so a targetSortid
            // above zero later means a fallback row was recorded.
            bool isFind = false;
            targetSortid = 0;
            targetSortname = string.Empty;
            if (tr == null)
            {
                return false;
            }
            // Rows are scanned in dictionary order. On a row's first hit: with no keyword the row
            // is taken at once; if the keyword is in its Sortname or Sortpath it is taken at once;
            // otherwise the first such row becomes a fallback and the scan moves on. Example: row
            // A hits without the keyword and row B hits with it, so B is returned; with no B, A is
            // returned.
            foreach (KeyValuePair<int, Qq_precedence> item in this._dicQQPrecedence)
            {
                if (isFind)
                {
                    break;
                }
                //目标QQ类目纯名称,包含斜线长度的处理，仅限两个长度，处理类似(长袖/衬衫、长袖T恤等)
                string qqSortName = item.Value.Sortname;
                // Text from the first "(" onward is dropped unless the "(" is at index 0. For
                // example, "ab/c (x)" becomes "ab/c".
                if (qqSortName.IndexOf("(") > 0)
                {
                    //去掉类似汗衫/背心(小套装、小套装汗衫、小套装背心 )
                    qqSortName = qqSortName.Substring(0, qqSortName.IndexOf("(")).Trim();
                }
                string[] qqSortNameArr = qqSortName.Split(new char[] { '/', ' ' }, StringSplitOptions.RemoveEmptyEntries);
                // One-character parts borrow the prefix of the last longer part. "ab/c d" splits
                // to ["ab","c","d"], and then "c" becomes "ac" and "d" becomes "ad". A part of two
                // or more characters becomes the new base, and nothing is expanded when the first
                // part has one character.
                if (qqSortNameArr.Length > 1 && qqSortNameArr[0].Length > 1)
                {
                    string firstPart = qqSortNameArr[0];
                    for (int k = 1; k < qqSortNameArr.Length; k++)
                    {
                        if (qqSortNameArr[k].Length > 0)
                        {
                            if (qqSortNameArr[k].Length == 1)
                            {
                                qqSortNameArr[k] = firstPart.Substring(0, firstPart.Length - 1) + qqSortNameArr[k];
                            }
                            else
                            {
                                firstPart = qqSortNameArr[k];
                            }
                        }
                    }
                }
                //商品销售属性或类目路径
                if (tr.Sourceitemname != null)
                {
                    // Each normalised part is tested as a substring of Sourceitemname; a null item
                    // name means no row can match.
                    for (int j = 0; j < qqSortNameArr.Length; j++)
                    {
                        //属性包含
                        if (tr.Sourceitemname.Contains(qqSortNameArr[j]))
                        {
                            if (!string.IsNullOrEmpty(sortKeyWord))
                            {
                                if (item.Value.Sortname.Contains(sortKeyWord) || (item.Value.Sortpath != null && item.Value.Sortpath.Contains(sortKeyWord)))
                                {
                                    //优先章级别
                                    isFind = true;
                                }
                                else
                                {
                                    //第一次进来，且不含该关键字
                                    if (targetSortid <= 0)
                                    {
                                        targetSortid = item.Value.Syssortid;
                                        targetSortname = item.Value.Sortname;
                                    }
                                }
                            }
                            else
                            {
                                isFind = true;
                            }
                            // A hit without the keyword leaves the part loop, so this row is not
                            // taken, and the outer scan goes on to the next row.
                            if (!isFind)
                            {
                                break;
                            }
                            // A taken row overwrites any fallback recorded earlier.
                            targetSortid = item.Value.Syssortid;
                            targetSortname = item.Value.Sortname;
                            break;
                        }
                    }
                }
            }
            // No keyword row was taken but a fallback exists, so the fallback is returned as a
            // success.
            if (!isFind && targetSortid > 0)
            {
                isFind = true;
            }
            return isFind;
        }

        /// <summary>
        /// 类目路径名称包含平台QQ类目名称
        /// </summary>
        /// <param name="tr"></param>
        /// <param name="oldSortNameArr"></param>
        /// <param name="sortKeyWord"></param>
        /// <param name="targetSortid"></param>
        /// <param name="targetSortname"></param>
        /// <returns></returns>
        private bool SelectContainSortName(Sp_transferRecord tr, string[] oldSortNameArr, string sortKeyWord, out int targetSortid, out string targetSortname)
        {
            bool isFind = false;
            targetSortid = 0;
            targetSortname = string.Empty;
            // A null or empty path gives false. AutoSelectQQSort passes null when the record has
            // no Sourcesortname.
            if (tr == null || oldSortNameArr == null || oldSortNameArr.Length <= 0)
            {
                return false;
            }
            foreach (KeyValuePair<int, Qq_precedence> item in this._dicQQPrecedence)
            {
                if (isFind)
                {
                    break;
                }
                //目标QQ类目纯名称,包含斜线长度的处理，仅限两个长度，处理类似(长袖/衬衫、长袖T恤等)
                string qqSortName = item.Value.Sortname;
                if (qqSortName.IndexOf("(") > 0)
                {
                    //去掉类似汗衫/背心(小套装、小套装汗衫、小套装背心 )
                    qqSortName = qqSortName.Substring(0, qqSortName.IndexOf("(")).Trim();
                }
                // Row names are normalised the same way as in SelectContainItemName before
                // comparison.
                string[] qqSortNameArr = qqSortName.Split(new char[] { '/', ' ' }, StringSplitOptions.RemoveEmptyEntries);
                if (qqSortNameArr.Length > 1 && qqSortNameArr[0].Length > 1)
                {
                    string firstPart = qqSortNameArr[0];
                    for (int k = 1; k < qqSortNameArr.Length; k++)
                    {
                        if (qqSortNameArr[k].Length > 0)
                        {
                            if (qqSortNameArr[k].Length == 1)
                            {
                                qqSortNameArr[k] = firstPart.Substring(0, firstPart.Length - 1) + qqSortNameArr[k];
                            }
                            else
                            {
                                firstPart = qqSortNameArr[k];
                            }
                        }
                    }
                }
                for (int j = 0; j < qqSortNameArr.Length; j++)
                {
                    if (isFind)
                    {
                        break;
                    }
                    for (int i = 0; i < oldSortNameArr.Length; i++)
                    {
                        //属性包含
                        if (oldSortNameArr[i].Contains(qqSortNameArr[j]) || qqSortNameArr[j].Contains(oldSortNameArr[i]))
                        {
                            if (!string.IsNullOrEmpty(sortKeyWord))
                            {
                                if (item.Value.Sortname.Contains(sortKeyWord) || (item.Value.Sortpath != null && item.Value.Sortpath.Contains(sortKeyWord)))
                                {
                                    //优先章级别
                                    isFind = true;
                                }
                                else
                                {
                                    //第一次进来，且不含该关键字
                                    if (targetSortid <= 0)
                                    {
                                        targetSortid = item.Value.Syssortid;
                                        targetSortname = item.Value.Sortname;
                                    }
                                }
                            }
                            else
                            {
                                isFind = true;
                            }
                            // A hit without the keyword ends only the inner loop. The remaining
                            // parts of the same row are still compared, but the fallback is kept
                            // only once.
                            if (!isFind)
                            {
                                break;
                            }
                            targetSortid = item.Value.Syssortid;
                            targetSortname = item.Value.Sortname;
                            break;
                        }
                    }
                }
            }
            if (!isFind && targetSortid > 0)
            {
                isFind = true;
            }
            return isFind;
        }

        /// <summary>
        /// 类目路径名称和平台QQ类目名称相等
        /// </summary>
        /// <param name="tr"></param>
        /// <param name="oldSortNameArr"></param>
        /// <param name="sortKeyWord"></param>
        /// <param name="targetSortid"></param>
        /// <param name="targetSortname"></param>
        /// <returns></returns>
        private bool SelectEqualOldSortNameSplit(Sp_transferRecord tr, string[] oldSortNameArr, string sortKeyWord, out int targetSortid, out string targetSortname)
        {
            bool isFind = false;
            targetSortid = 0;
            targetSortname = string.Empty;
            if (tr == null || oldSortNameArr == null || oldSortNameArr.Length <= 0)
            {
                return false;
            }
            foreach (KeyValuePair<int, Qq_precedence> item in this._dicQQPrecedence)
            {
                if (isFind)
                {
                    break;
                }
                //目标QQ类目纯名称,包含斜线长度的处理，仅限两个长度，处理类似(长袖/衬衫、长袖T恤等)
                string qqSortName = item.Value.Sortname;
                if (qqSortName.IndexOf("(") > 0)
                {
                    //去掉类似汗衫/背心(小套装、小套装汗衫、小套装背心 )
                    qqSortName = qqSortName.Substring(0, qqSortName.IndexOf("(")).Trim();
                }
                string[] qqSortNameArr = qqSortName.Split(new char[] { '/', ' ' }, StringSplitOptions.RemoveEmptyEntries);
                if (qqSortNameArr.Length > 1 && qqSortNameArr[0].Length > 1)
                {
                    string firstPart = qqSortNameArr[0];
                    for (int k = 1; k < qqSortNameArr.Length; k++)
                    {
                        if (qqSortNameArr[k].Length > 0)
                        {
                            if (qqSortNameArr[k].Length == 1)
                            {
                                qqSortNameArr[k] = firstPart.Substring(0, firstPart.Length - 1) + qqSortNameArr[k];
                            }
                            else
                            {
                                firstPart = qqSortNameArr[k];
                            }
                        }
                    }
                }
                for (int j = 0; j < qqSortNameArr.Length; j++)
                {
                    if (isFind)
                    {
                        break;
                    }
                    for (int i = 0; i < oldSortNameArr.Length; i++)
                    {
                        //名称相等
                        if (oldSortNameArr[i] == qqSortNameArr[j])
                        {
                            if (!string.IsNullOrEmpty(sortKeyWord))
                            {
                                if (item.Value.Sortname.Contains(sortKeyWord) || (item.Value.Sortpath != null && item.Value.Sortpath.Contains(sortKeyWord)))
                                {
                                    //优先章级别
                                    isFind = true;
                                }
                                else
                                {
                                    //第一次进来，且不含该关键字
                                    if (targetSortid <= 0)
                                    {
                                        targetSortid = item.Value.Syssortid;
                                        targetSortname = item.Value.Sortname;
                                    }
                                }
                            }
                            else
                            {
                                isFind = true;
                            }
                            if (!isFind)
                            {
                                break;
                            }
                            targetSortid = item.Value.Syssortid;
                            targetSortname = item.Value.Sortname;
                            break;
                        }
                    }
                }
            }
            if (!isFind && targetSortid > 0)
            {
                isFind = true;
            }
            return isFind;
        }

        /// <summary>
        /// 判断类目名称是否相等
        /// </summary>
        /// <param name="tr"></param>
        /// <param name="oldSortNameArr"></param>
        /// <param name="sortKeyWord"></param>
        /// <param name="targetSortid"></param>
        /// <param name="targetSortname"></param>
        /// <returns></returns>
        private bool SelectEqualOldSortName(Sp_transferRecord tr, string[] oldSortNameArr, string sortKeyWord, out int targetSortid, out string targetSortname)
        {
            bool isFind = false;
            targetSortid = 0;
            targetSortname = string.Empty;
            if (tr == null || oldSortNameArr == null || oldSortNameArr.Length <= 0)
            {
                return false;
            }
            foreach (KeyValuePair<int, Qq_precedence> item in this._dicQQPrecedence)
            {
                if (isFind)
                {
                    break;
                }
                //目标QQ类目纯名称
                string qqSortName = item.Value.Sortname;
                // Only the "(" suffix is removed and the row name is not split. A path part must
                // equal the whole remaining name, for example "coat" for a row named "coat (x)".
                if (qqSortName.IndexOf("(") > 0)
                {
                    //去掉类似汗衫/背心(小套装、小套装汗衫、小套装背心 )
                    qqSortName = qqSortName.Substring(0, qqSortName.IndexOf("(")).Trim();
                }
                for (int i = 0; i < oldSortNameArr.Length; i++)
                {
                    //名称相等
                    if (oldSortNameArr[i] == qqSortName)
                    {
                        if (!string.IsNullOrEmpty(sortKeyWord))
                        {
                            if (item.Value.Sortname.Contains(sortKeyWord) || (item.Value.Sortpath != null && item.Value.Sortpath.Contains(sortKeyWord)))
                            {
                                //优先章级别
                                isFind = true;
                            }
                            else
                            {
                                //第一次进来，且不含该关键字
                                if (targetSortid <= 0)
                                {
                                    targetSortid = item.Value.Syssortid;
                                    targetSortname = item.Value.Sortname;
                                }
                            }
                        }
                        else
                        {
                            isFind = true;
                        }
                        // A hit without the keyword is kept as a fallback only, and the scan moves
                        // to the next row.
                        if (!isFind)
                        {
                            break;
                        }
                        targetSortid = item.Value.Syssortid;
                        targetSortname = item.Value.Sortname;
                        break;
                    }
                }
            }
            if (!isFind && targetSortid > 0)
            {
                isFind = true;
            }
            return isFind;
        }

        /// <summary>
        /// 通过类目字符串进行模糊分配，增加指定关键词“男”、“女”等，混合类目路径
        /// </summary>
        /// <param name="tr"></param>
        private bool AutoSelectQQSort(Sp_transferRecord tr)
        {

            // Both caches are created on first use and survive later runs on this instance.
            if (_sortIdRelDic == null)
            {
                _sortIdRelDic = new Dictionary<int, int>();
            }
            if (_targetSortNameDic == null)
            {
                _targetSortNameDic = new Dictionary<int, string>();
            }

            int targetSortid = 0;
            string targetSortname = string.Empty;

            // A source category matched before, in this or an earlier run, reuses that target
            // without matching again. The record is written and true is returned.
            if (_sortIdRelDic.ContainsKey(tr.Sourcesortid))
            {
                targetSortid = _sortIdRelDic[tr.Sourcesortid];
                if (_targetSortNameDic.ContainsKey(targetSortid))
                {
                    targetSortname = _targetSortNameDic[targetSortid];
                }
                tr.Targetsortid = targetSortid;
                tr.Targetsortname = targetSortname;
                _transSortDao.UpdateTransDetail(tr);
                return true;
            }

            //取得类目分类路径和销售属性名值对
            ////////////类目路径
            string[] oldSortNameArr = null;//老分类名称
            // The keyword is chosen once, so all four matchers prefer the same keyword.
            string sortKeyWord = this.GetSortKeyWord(tr);//关键词，包含该关键词的平台销售属性列表优先级高
            if (tr.Sourcesortname != null)
            {
                //源类目路径,包含斜线长度的处理，仅限两个长度，处理类似(长袖/衬衫、长袖T恤等)
                string sourceSortName = tr.Sourcesortname;
                if (sourceSortName.IndexOf("(") > 0)
                {
                    //去掉类似汗衫/背心(小套装、小套装汗衫、小套装背心 )
                    sourceSortName = sourceSortName.Substring(0, sourceSortName.IndexOf("(")).Trim();
                }
                oldSortNameArr = tr.Sourcesortname.Split(new char[] { '/', ' ' }, StringSplitOptions.RemoveEmptyEntries);
                // Path parts get the same one-character expansion as the row names, for example
                // "ab/c" becomes ["ab","ac"], so both sides are compared in the same form.
                if (oldSortNameArr.Length > 1 && oldSortNameArr[0].Length > 1)
                {
                    string firstPart = oldSortNameArr[0];
                    for (int j = 1; j < oldSortNameArr.Length; j++)
                    {
                        if (oldSortNameArr[j].Length > 0)
                        {
                            if (oldSortNameArr[j].Length == 1)
                            {
                                oldSortNameArr[j] = firstPart.Substring(0, firstPart.Length - 1) + oldSortNameArr[j];
                            }
                            else
                            {
                                firstPart = oldSortNameArr[j];
                            }
                        }
                    }
                }
            }
            ////////////判断优先级

            bool isFind = false;


            //类目路径名称和平台QQ类目名称相等
            if (!isFind)
            {
                // Matchers run from strictest to loosest: whole-name equality, part equality,
                // containment against path parts, then containment in the item name. The first
                // success stops the chain.
                isFind = SelectEqualOldSortName(tr, oldSortNameArr, sortKeyWord, out targetSortid, out targetSortname);
            }
            //类目路径名称的分级名称和平台QQ类目名称相等
            if (!isFind)
            {
                isFind = SelectEqualOldSortNameSplit(tr, oldSortNameArr, sortKeyWord, out targetSortid, out targetSortname);
            }
            //路径名称包含平台QQ类目名称
            if (!isFind)
            {
                isFind = SelectContainSortName(tr, oldSortNameArr, sortKeyWord, out targetSortid, out targetSortname);
            }
            //销售属性名称包含平台QQ类目名称
            if (!isFind)
            {
                isFind = SelectContainItemName(tr, sortKeyWord, out targetSortid, out targetSortname);
            }

            if (isFind)
            {
                // Only positive source ids are cached, so records without a source category are
                // matched again every time.
                if (tr.Sourcesortid > 0)
                {
                    _sortIdRelDic[tr.Sourcesortid] = targetSortid;
                    _targetSortNameDic[targetSortid] = targetSortname;
                }
                // On success the target goes straight to the database; on failure the record is
                // left as it was.
                tr.Targetsortid = targetSortid;
                tr.Targetsortname = targetSortname;
                _transSortDao.UpdateTransDetail(tr);
            }
            return isFind;
        }

        /// <summary>
        /// 停止分配方法
        /// </summary>
        public void Stop()
        {
            // Only clears the flag. The worker notices it before its next record, and a later
            // StartTrans joins that thread before starting again.
            this._inExc = false;
        }

        /// <summary>
        /// 执行分配类目开关
        /// </summary>
        public bool InExc
        {
            // True from the start of a run's body until the run finishes, fails, or Stop is
            // called.
            get { return this._inExc; }
        }

        #region private methods
        private void FireTransSortCompleted()
        {
            // Handlers run on whatever thread calls this, which is the UI thread when it is
            // reached through FireTransEndedThreadSafe.
            if (TransEndedEvent != null)
            {
                TransEndedEvent();
            }
        }

        private void FireTransEndedThreadSafe()
        {
            // On the worker thread InvokeRequired is true, and the handlers run on the UI thread
            // through a blocking Invoke; on the UI thread they run directly.
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                FireTransEndedDelegate trans = new FireTransEndedDelegate(FireTransSortCompleted);
                ToolServer.InvokeLabel.Invoke(trans);
            }
            else
            {
                FireTransSortCompleted();
            }
        }

        private void FireProgressChanged(int transferedCount, string transProgressInfo)
        {
            if (ProgressChangedEvent != null)
            {
                ProgressChangedEvent(transferedCount, transProgressInfo);
            }
        }

        private void FireProgressChangedThreadSafe(int transferedCount, string transProgressInfo)
        {
            // Same marshalling as FireTransEndedThreadSafe, with the two arguments boxed into the
            // Invoke array.
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                FireProgressChangedDelegate trans = new FireProgressChangedDelegate(FireProgressChanged);
                ToolServer.InvokeLabel.Invoke(trans, new object[] { transferedCount, transProgressInfo });
            }
            else
            {
                FireProgressChanged(transferedCount, transProgressInfo);
            }
        }
        #endregion

        /// <summary>
        /// 获取转换记录条数
        /// </summary>
        /// <returns></returns>
        public int GetTransferRecordCount()
        {
            return _transSortDao.GetTransferRecordCount();
        }

        public bool AllAssignedSort()
        {
            bool result = false;
            // Both counts come from the DAO; the result is true only when they are equal,
            // including when both are zero.
            int transferRecord = _transSortDao.GetTransferRecordCount();

            int hasAssignedSort = _transSortDao.GetHasAssignedSortItemCount();

            if (transferRecord == hasAssignedSort)
            {
                result = true;
            }
            else
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// 类目分配信息列表
        /// </summary>
        /// <returns></returns>
        public IList<AssignSortItemViewEntity> GetItemSortTransResult()
        {
            IList<Sp_transferRecord> sptrlist = _transSortDao.GetAllTranferRecord();

            IList<AssignSortItemViewEntity> iList = new List<AssignSortItemViewEntity>();

            AssignSortItemViewEntity vitem;

            Sp_transferRecord sptr = null;
            int insertItemCount = 0;//插入了多少个，用来判断什么时候插在没有插入的前面
            for (int i = 0; i < sptrlist.Count; i++)
            {
                sptr = sptrlist[i];
                vitem = new AssignSortItemViewEntity();
                vitem.ItemId = sptr.Sourceitemid;
                vitem.ItemName = sptr.Sourceitemname;
                vitem.BeforeSortName = sptr.Sourcesortname;
                vitem.AfterSortName = sptr.Targetsortname;
                vitem.SourceItemShowUrl = sptr.Sourceitemshowurl;

                int sourceSortId = sptr.Sourcesortid;
                int targetSysid = sptr.Targetsysid;

                IList<Bean> oneRow = new List<Bean>();
                Bean oneBean = null;
                // A record with no target id takes its choices from the candidate list stored in
                // _dicIlistBean, which stays empty when none was stored. An assigned record gets
                // one option, its current target.
                if (sptr.Targetsortid <= 0)
                {
                    string sortKey = sourceSortId + "_" + targetSysid + "_" + sptr.Targetshopid;
                    if (_dicIlistBean.ContainsKey(sortKey))
                    {
                        oneRow = _dicIlistBean[sortKey];
                    }
                }
                else
                {
                    oneBean = new Bean();
                    oneBean.Name = sptr.Targetsortname;
                    oneBean.Value = sptr.Targetsortid.ToString();
                    oneRow.Add(oneBean);
                }
                vitem.OptionalSorts = oneRow;
                vitem.Delete = "删除";
                vitem.OperateName = "设置类目";
                // Unassigned rows with several options go to the front, and other unassigned rows
                // go to the end of the unassigned block; assigned rows are appended. Example: S1,
                // M1, S2, M2, A1 gives [M2, M1, S1, S2, A1].
                if (string.IsNullOrEmpty(vitem.AfterSortName))
                {
                    if (vitem.OptionalSorts.Count > 1)
                    {
                        iList.Insert(0, vitem);
                        insertItemCount++;
                    }
                    else
                    {
                        iList.Insert(insertItemCount, vitem);
                        insertItemCount++;
                    }
                }
                else
                {
                    iList.Add(vitem);
                }
            }
            return iList;
        }

        /// <summary>
        /// 获取分配的目标系统
        /// </summary>
        /// <returns></returns>
        public int GetSysId()
        {
            return _transSortDao.GetSysId();
        }

        /// <summary>
        /// 获取分配的目标店铺
        /// </summary>
        /// <returns></returns>
        public int GetShopId()
        {
            return _transSortDao.GetShopId();
        }

        /// <summary>
        ///  获取类目分配了的记录中重复的商品
        /// </summary>
        /// <returns></returns>
        public IList<CheckRepeatSpitemViewEntity> GetCheckRepeatSpitemViewEntity()
        {
            // Only Sourceitemid is requested for each record.
            string[] proplist = new string[] { "Sourceitemid" };
            IList<Sp_transferRecord> iList = _transSortDao.GetAllTranferRecord(proplist);
            if (iList == null || iList.Count <= 0)
            {
                return null;
            }
            // Ids are joined into one string by ConnectValuesWithChar. Null, not an empty list, is
            // returned when there are no records or the string is empty.
            string broc = Sp_transferRecord.ConnectValuesWithChar(iList, "Sourceitemid", WrapCharType.NoChar, true);
            if (string.IsNullOrEmpty(broc))
            {
                return null;
            }
            // Items are fetched by that id string and mapped to the smaller view entity.
            IList<Sp_item> spitemlist = _transSortDao.GetSpItemListByItemIdList(broc);
            return TransferToCheckViewEntityList(spitemlist);
        }

        /// <summary>
        /// 将完整的实体装换成只有部分字段得实体
        /// </summary>
        /// <param name="spItemList"></param>
        /// <returns></returns>
        private IList<CheckRepeatSpitemViewEntity> TransferToCheckViewEntityList(IList<Sp_item> spItemList)
        {
            // Null is returned for a null or empty item list, matching the null result of the
            // caller.
            if (spItemList == null || spItemList.Count <= 0)
            {
                return null;
            }
            IList<CheckRepeatSpitemViewEntity> returnList = new List<CheckRepeatSpitemViewEntity>();
            foreach (Sp_item item in spItemList)
            {
                CheckRepeatSpitemViewEntity one = new CheckRepeatSpitemViewEntity();
                one.ItemId = item.Id;
                one.ItemName = item.Name;
                one.ItemCode = item.Code;
                one.Photo = item.Photo;
                returnList.Add(one);
            }
            return returnList;
        }

        /// <summary>
        /// 删除重复的商品
        /// </summary>
        /// <param name="iList"></param>
        public void DeleteRepeatSpitemList(IList<CheckRepeatSpitemViewEntity> iList)
        {
            if (iList == null || iList.Count <= 0)
            {
                return;
            }
            // Ids are joined with commas, for example items 5, 7 and 9 give "5,7,9".
            string idStr = string.Empty;
            foreach (CheckRepeatSpitemViewEntity item in iList)
            {
                if (string.IsNullOrEmpty(idStr))
                {
                    idStr = item.ItemId + string.Empty;
                }
                else
                {
                    idStr = idStr + "," + item.ItemId;
                }
            }
            if (string.IsNullOrEmpty(idStr))
            {
                return;
            }
            // Delete errors are logged and not rethrown, so the caller gets no sign of a failure.
            try
            {
                _transSortDao.DeleteRepeatSpitemList(idStr);
            }
            catch (Exception ex)
            {
                Log.WriteLog("删除重复商品失败", ex);
            }
        }
    }
}
