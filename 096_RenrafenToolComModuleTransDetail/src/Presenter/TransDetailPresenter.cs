/*
 * Converts the detail data of product transfer records in a WinForms tool. Start loads the
 * records, shows a progress bar and builds the shop category auto-match maps. It then deals the
 * records round-robin onto up to five background threads. Each thread takes a conversion service
 * for every record type from a dictionary they share, using a lock, and sends one record at a time
 * to it while advancing a shared counter and the progress view. When the counter reaches the
 * total, the result view is shown and AutoTransEnd fires; StopTrans clears _inExc so records not
 * yet reached are only counted. Result-view actions go to a result presenter that is created on
 * first use.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.ItemCheck.Common;
using Renrafen.Tool.ComModule.ItemCheck.IService;
using Renrafen.Tool.ComModule.TransDetail.IPresenter;
using Renrafen.Tool.ComModule.TransDetail.IService;
using Renrafen.Tool.ComModule.TransDetail.IView;
using Renrafen.Tool.ComModule.TransDetail.Service;
using Renrafen.Tool.ComModule.TransDetail.ViewEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Renrafen.Tool.ComModule.TransDetail.Dao;
using static Renrafen.ToolBox.Tool.ToolServer;

namespace Renrafen.Tool.ComModule.TransDetail.Presenter
{
    internal class TransDetailPresenter
        : CommonBasePresenter, ITransDetailPresenter
    {
        /// <summary>
        /// Read by every worker thread before each record, and by FireAutoTransEndSafe, which fires
        /// the end event only while it is true. Start sets it, and StopTrans and FireAutoTransEnd
        /// clear it.
        /// </summary>
        private bool _inExc; //正在被自动转换的商品所执行的对象，点击暂停 时会把它设成FALSE
        private ITransDetailView _transDetailView;
        private ICommonTransDetailService _commonTransDetailService;
        private IItemCheckService _itemCheckService;
        /// <summary>
        /// Returns the injected check service when one has been set. Otherwise it looks one up by
        /// the enum's integer value as a string, without caching the result, so each call does a
        /// new lookup.
        /// </summary>
        private IItemCheckService GetItemValidCheckService(ItemValidCheckTypeEnum itemValidCheckTypeEnum)
        {
            if (_itemCheckService == null)
            {
                return ObjectGetter.GetServiceByName<IItemCheckService>(((int)itemValidCheckTypeEnum).ToString());
            }
            return _itemCheckService;
        }
        public void SetItemValidCheckService(IItemCheckService itemValidCheckService)
        {
            _itemCheckService = itemValidCheckService;
        }
        public void SetTransDetailService(ICommonTransDetailService transDetailService)
        {
            _commonTransDetailService = transDetailService;
        }

        private ITransDetailResultPresenter _transDetailResultPresenter;
        private IPresenter.IProgressBarPresenter _progressBarPresenter;
        /// <summary>
        /// Created and given this presenter's ToolCode on first read, so ToolCode must be set
        /// before then. A value assigned through the setter does not get ToolCode copied.
        /// </summary>
        public ITransDetailResultPresenter TransDetailResultPresenter
        {
            get
            {
                if (_transDetailResultPresenter == null)
                {
                    _transDetailResultPresenter = ObjectGetter.GetPresenter<ITransDetailResultPresenter>();
                    _transDetailResultPresenter.ToolCode = ToolCode;
                }
                return _transDetailResultPresenter;
            }
            set { _transDetailResultPresenter = value; }
        }
        /// <summary>
        /// Lazily created like TransDetailResultPresenter, taking ToolCode only at creation. Start
        /// shows its view and the worker threads report progress to it.
        /// </summary>
        public IProgressBarPresenter ProgressBarPresenter
        {
            get
            {
                if (_progressBarPresenter == null)
                {
                    _progressBarPresenter = ObjectGetter.GetPresenter<IProgressBarPresenter>();
                    _progressBarPresenter.ToolCode = ToolCode;
                }
                return _progressBarPresenter;
            }
            set { _progressBarPresenter = value; }
        }
        /// <summary>
        /// Links the view back to this presenter and registers the service with the base presenter
        /// before keeping it for record loading and validation.
        /// </summary>
        public TransDetailPresenter(ITransDetailView transDetailView, ITransDetailService transDetailService)
        {
            _transDetailView = transDetailView;
            _transDetailView.TransDetailPresenter = this;
            RegisterService(transDetailService);
            _transDetailService = transDetailService;
        }

        private int _targetSysId;
        public int TargetSysId
        {
            get { return _targetSysId; }
            set { _targetSysId = value; }
        }
        public UserControl TransDetailView { get { return _transDetailView as UserControl; } }

        void transDetailService_TransEnded(IList<Sp_transferRecord> transferResultList)
        {
            {
                TransDetailResultPresenter.Start(_batchEditTypeList);
                _transDetailView.ShowTransDetailResult(TransDetailResultPresenter.TransDetailResultView);
                if (AutoTransEnd != null)
                {
                    AutoTransEnd(null, null);
                }
            }
        }

        /// <summary>
        /// Forwards only the batch edit type list to the single-argument Start.
        /// </summary>
        public void Start(int sourceSysId, int targetSysId, IList<int> batchEditTypeList)
        {
            this.Start(batchEditTypeList);
        }

        private IList<int> _batchEditTypeList;
        private ITransDetailService _transDetailService;
        /// <summary>
        /// Maps each record type to the conversion service reused for it. Start makes a new one
        /// each run, and the worker threads fill it under lock(this).
        /// </summary>
        private Dictionary<Sp_transferRecord.TransDetailTypeEnum, ICommonTransDetailService> _dicTransDetailTypeAndCommonTransDetailService;

        /// <summary>
        /// Reads the records to convert, then either ends at once or starts the worker threads. It
        /// returns as soon as the threads are started; completion is reported later through
        /// AutoTransEnd.
        /// </summary>
        public void Start(IList<int> batchEditTypeList)
        {
            _dicTransDetailTypeAndCommonTransDetailService = new Dictionary<Sp_transferRecord.TransDetailTypeEnum, ICommonTransDetailService>();
            _transDetailView.ShowProcessBar(ProgressBarPresenter.ProgressBarView);
            _batchEditTypeList = batchEditTypeList;
            var sptfl = _transDetailService.GetSpTransferRecordList();
            // With no records, _inExc is set first so that FireAutoTransEndSafe passes its guard
            // and shows the (empty) result view and raises AutoTransEnd right away.
            if (sptfl == null || sptfl.Count <= 0)
            {
                _inExc = true;
                FireAutoTransEndSafe();
                return;
            }

            ProgressBarPresenter.InitialView("正在转换商品详情", sptfl.Count, 0);
            // The first record decides the target system, the source shop and the target shop for
            // the whole run.
            _targetSysId = sptfl[0].Targetsysid;
            // Counters shared by all threads; a run ends when _curValue reaches _maxValue and
            // _hasTransEnd is still false.
            _curValue = 0;
            _maxValue = sptfl.Count;
            _inExc = true;
            _hasTransEnd = false;


            IList<Sp_transferRecord> sptfl1 = new List<Sp_transferRecord>();
            IList<Sp_transferRecord> sptfl2 = new List<Sp_transferRecord>();
            IList<Sp_transferRecord> sptfl3 = new List<Sp_transferRecord>();
            IList<Sp_transferRecord> sptfl4 = new List<Sp_transferRecord>();
            IList<Sp_transferRecord> sptfl5 = new List<Sp_transferRecord>();
            Dictionary<int, int> dicAutoMatchIds = null;
            Dictionary<int, string> dicTargetIdAndName = null;
            // Deals records round-robin by index modulo 5. For example, 12 records give list 1
            // indices 0,5,10, list 2 indices 1,6,11, list 3 indices 2,7, list 4 indices 3,8 and
            // list 5 indices 4,9.
            for (int i = 0; i < _maxValue; i++)
            {
                if (i % 5 == 0)
                {
                    sptfl1.Add(sptfl[i]);
                }
                else if (i % 5 == 1)
                {
                    sptfl2.Add(sptfl[i]);
                }
                else if (i % 5 == 2)
                {
                    sptfl3.Add(sptfl[i]);
                }
                else if (i % 5 == 3)
                {
                    sptfl4.Add(sptfl[i]);
                }
                else
                {
                    sptfl5.Add(sptfl[i]);
                }
            }
            var fromShopId = _transDetailService.GetShopIdByItemId(sptfl[0].Sourceitemid);
            var toShopId = sptfl[0].Targetshopid;
            // One pair of category maps is built here and shared, unchanged, by every thread's
            // TransDetailInfo.
            GetAutoMatchDic(fromShopId, toShopId, out dicAutoMatchIds, out dicTargetIdAndName);
            TransDetailInfo transParm1 = new TransDetailInfo { TransferRecordList = sptfl1, DicTargetIdAndName = dicTargetIdAndName, DicAutoMatchIds = dicAutoMatchIds };
            TransDetailInfo transParm2 = new TransDetailInfo { TransferRecordList = sptfl2, DicTargetIdAndName = dicTargetIdAndName, DicAutoMatchIds = dicAutoMatchIds };
            TransDetailInfo transParm3 = new TransDetailInfo { TransferRecordList = sptfl3, DicTargetIdAndName = dicTargetIdAndName, DicAutoMatchIds = dicAutoMatchIds };
            TransDetailInfo transParm4 = new TransDetailInfo { TransferRecordList = sptfl4, DicTargetIdAndName = dicTargetIdAndName, DicAutoMatchIds = dicAutoMatchIds };
            TransDetailInfo transParm5 = new TransDetailInfo { TransferRecordList = sptfl5, DicTargetIdAndName = dicTargetIdAndName, DicAutoMatchIds = dicAutoMatchIds };

            // Threads start only for non-empty lists, so 3 records start 3 threads. They are
            // background threads and do not keep the process alive.
            if (sptfl1.Count > 0)
                new Thread(BeginTransDetailUseOtherThread) { IsBackground = true }.Start(transParm1);
            if (sptfl2.Count > 0)
                new Thread(BeginTransDetailUseOtherThread) { IsBackground = true }.Start(transParm2);
            if (sptfl3.Count > 0)
                new Thread(BeginTransDetailUseOtherThread) { IsBackground = true }.Start(transParm3);
            if (sptfl4.Count > 0)
                new Thread(BeginTransDetailUseOtherThread) { IsBackground = true }.Start(transParm4);
            if (sptfl5.Count > 0)
                new Thread(BeginTransDetailUseOtherThread) { IsBackground = true }.Start(transParm5);
        }

        //根据上传的店铺ID获得要上传的店铺分类ID
        private void GetAutoMatchDic(int fromShopId, int toShopId, out Dictionary<int, int> dicAutoMatchIds, out Dictionary<int, string> dicTargetIdAndName)
        {
            dicAutoMatchIds = new Dictionary<int, int>();
            dicTargetIdAndName = new Dictionary<int, string>();
            if (fromShopId <= 0 || toShopId <= 0)
            {
                return;
            }
            //读取来源店铺的自定义分类
            var shopSortsBySourceItemId = ShopData.GetShopSortsByShopId(fromShopId);
            //读取该商品将要被PUT到店铺的自定义分类
            var shopSortsByTargetShopId = ShopData.GetShopSortsByShopId(toShopId);
            var dicShopSortIds = new Dictionary<int, string>();
            // Keyed by sort id, so a repeated id keeps the last name read.
            foreach (Sys_shopSort item in shopSortsBySourceItemId)
            {
                dicShopSortIds[item.Id] = item.Sortname;
            }
            foreach (Sys_shopSort item in shopSortsByTargetShopId)
            {
                dicTargetIdAndName[item.Id] = item.Sortname;
            }
            bool isMatch = false;
            //先检测店铺分类名一样的项，如果有名字一样的项就将它放字典DicAutoMatchIds将自已分类映射目的店铺的自定义分类
            foreach (var source in dicShopSortIds)
            {
                isMatch = false;
                foreach (var target in dicTargetIdAndName)
                {
                    isMatch = IsSame(source.Value, target.Value);
                    if (isMatch)
                    {
                        dicAutoMatchIds[source.Key] = target.Key;
                        break;
                    }
                }
                //如果没有分类名字一样的项，就去检测分类名相似的项
                if (!isMatch)
                {
                    foreach (var target in dicTargetIdAndName)
                    {
                        isMatch = IsMatch(source.Value, target.Value);
                        if (isMatch)
                        {
                            dicAutoMatchIds[source.Key] = target.Key;
                            break;
                        }
                    }
                    //如果没有分类名相似的项，该项的值-1
                    if (!isMatch)
                    {
                        dicAutoMatchIds[source.Key] = -1;
                    }
                }
            }
        }

        //字符串中含有目标字符串
        private bool IsMatch(string sourceName, string targetName)
        {
            if (string.IsNullOrEmpty(sourceName) || string.IsNullOrEmpty(targetName))
            {
                return false;
            }
            if (sourceName.IndexOf(targetName, StringComparison.OrdinalIgnoreCase) >= 0
                || targetName.IndexOf(sourceName, StringComparison.OrdinalIgnoreCase) >= 0)
            {
                return true;
            }
            return false;
        }
        //两个字符串相等
        private bool IsSame(string sourceName, string targetName)
        {
            if (string.IsNullOrEmpty(sourceName) || string.IsNullOrEmpty(targetName))
            {
                return false;
            }
            if (sourceName.Trim().ToLower() == targetName.Trim().ToLower())
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Worker thread body: converts its records one by one and, when the shared counter reaches
        /// the total, triggers the end of the run once.
        /// </summary>
        private void BeginTransDetailUseOtherThread(object parm)
        {
            try
            {
                var transDetailInfo = parm as TransDetailInfo;
                if (transDetailInfo == null)
                {
                    return;
                }
                var sptfl = transDetailInfo.TransferRecordList;
                var dicAutoMatchIds = transDetailInfo.DicAutoMatchIds;
                var dicTargetIdAndName = transDetailInfo.DicTargetIdAndName;
                ICommonTransDetailService curTransDetailService = null;
                TransDetailInfo curTransParm = null;
                foreach (Sp_transferRecord item in sptfl)
                {
                    // After StopTrans, the remaining records are skipped but still counted, so
                    // that _curValue can still reach _maxValue.
                    if (!_inExc)
                    {
                        Interlocked.Increment(ref _curValue);
                        continue;
                    }
                    try
                    {

                        // The five converting threads share the service dictionary: one at a time.
                        lock (this)
                        {
                            if (_dicTransDetailTypeAndCommonTransDetailService == null)
                            {
                                _dicTransDetailTypeAndCommonTransDetailService = new Dictionary<Sp_transferRecord.TransDetailTypeEnum, ICommonTransDetailService>();
                            }
                            //先从字典中读取是否创建过此上传对象，如果创建过直接重用
                            if (!_dicTransDetailTypeAndCommonTransDetailService.ContainsKey(item.TransDetailType))
                            {
                                curTransDetailService = ObjectGetter.GetServiceByName<ICommonTransDetailService>(item.TransDetailType.ToString());
                                if (curTransDetailService == null)
                                {
                                    Interlocked.Increment(ref _curValue);
                                    continue;
                                }
                                _dicTransDetailTypeAndCommonTransDetailService[item.TransDetailType] = curTransDetailService;
                                curTransDetailService.ToolCode = ToolCode;
                            }
                            else if (item.TransDetailType == Sp_transferRecord.TransDetailTypeEnum.Taobao2Alibaba)
                            {
                                //淘宝转阿里的时候不复用
                                curTransDetailService = new TransTaobaoToAlibabaService(new CommonTransDetailDao());
                                curTransDetailService.ToolCode = ToolCode;
                            }
                            else
                            {
                                curTransDetailService = _dicTransDetailTypeAndCommonTransDetailService[item.TransDetailType];
                            }
                        }
                        // Each record is passed to the service as a one-item list with the shared
                        // category maps.
                        curTransParm = new TransDetailInfo { TransferRecordList = new List<Sp_transferRecord>() { item }, DicTargetIdAndName = dicTargetIdAndName, DicAutoMatchIds = dicAutoMatchIds };
                        curTransDetailService.TransDetail(curTransParm);
                    }
                    catch (Exception exc)
                    {
                        Log.WriteLog("转换商品" + item.Sourceitemname + "出现异常", exc);
                    }
                    Interlocked.Increment(ref _curValue);
                    try
                    {
                        // The counters may be changed by other threads while the text is built.
                        // For example, with 12 records and 5 done, it reads 12 in total, 5
                        // converted and 7 remaining.
                        string curTaskInfo = string.Format("共{0}条商品,已转换{1}条,剩余{2}条",
                            _maxValue, _curValue, _maxValue - _curValue);
                        SetCurrentProgressSafe(_curValue, curTaskInfo);
                    }
                    catch (Exception exc)
                    {
                        Log.WriteLog(exc);
                    }
                }
                // Checked after a thread finishes its list; _hasTransEnd is set here so that other
                // threads finishing afterwards skip firing again.
                if (_curValue >= _maxValue && !_hasTransEnd)
                {
                    _hasTransEnd = true;
                    FireAutoTransEndSafe();
                }
            }
            catch (Exception exc)
            {
                Log.WriteLog("转换商品详情时出错", exc);
            }
            finally
            {
                Thread.CurrentThread.Abort();
            }
        }

        /// <summary>
        /// 自动匹配完之后，所有商品必须通过检查
        /// </summary>
        /// <returns></returns>
        public bool AllItemsValid()
        {
            var sptfl = _transDetailService.GetSpTransferRecordList();
            if (sptfl == null || sptfl.Count <= 0)
            {
                return true;
            }
            IList<int> itemIdList = new List<int>();
            foreach (Sp_transferRecord item in sptfl)
            {
                if (item.Targetitemid > 0 && item.Integrity != 1)
                {
                    itemIdList.Add(item.Targetitemid);
                }
            }
            TransDetailResultPresenter.OnItemCheck(itemIdList);
            return _transDetailService.AllItemsValid();
        }

        private int _maxValue;
        private int _curValue;
        private bool _hasTransEnd;
        public event EventHandler AutoTransEnd;
        /// <summary>
        /// Only clears the flag; running threads see it before their next record, so a record
        /// already being converted finishes.
        /// </summary>
        public void StopTrans()
        {
            _inExc = false;
        }
        public void HidePicMoveButton()
        {
            TransDetailResultPresenter.HidePicMoveButton();
        }

        /// <summary>
        /// Forwards only non-empty id lists to the result presenter.
        /// </summary>
        public void SignNameRepItem(IList<int> itemIds)
        {
            if (itemIds.Count > 0)
            {
                TransDetailResultPresenter.SignNameRepItem(itemIds);
            }
        }
        public void RefreshTransDetailResult(IList<int> modifyItemIdList)
        {
            TransDetailResultPresenter.RefreshTransDetailResult(modifyItemIdList);
        }

        private void SetCurrentProgress(int curValue, string curTaskInfo)
        {
            ProgressBarPresenter.SetCurrentProgress(curValue, curTaskInfo);
        }

        delegate void SetCurrentProgressDel(int curValue, string curTaskInfo);
        /// <summary>
        /// When called on a thread other than the one that owns InvokeLabel, the call goes through
        /// Invoke so that the progress bar is updated on that thread; otherwise it runs directly.
        /// </summary>
        private void SetCurrentProgressSafe(int curValue, string curTaskInfo)
        {
            if (InvokeLabel.InvokeRequired)
            {
                SetCurrentProgressDel d = SetCurrentProgress;
                InvokeLabel.Invoke(d, new object[]
        {
            curValue,
            curTaskInfo
        });
            }
            else
            {
                SetCurrentProgress(curValue, curTaskInfo);
            }
        }

        delegate void FireAutoTransEndDelegate();

        /// <summary>
        /// Does nothing once _inExc is false, so after StopTrans or a run that has already ended,
        /// no result view or AutoTransEnd follows. Otherwise it runs FireAutoTransEnd on the thread
        /// that owns InvokeLabel.
        /// </summary>
        private void FireAutoTransEndSafe()
        {
            if (!_inExc)
            {
                return;
            }
            if (InvokeLabel.InvokeRequired)
            {
                FireAutoTransEndDelegate d = FireAutoTransEnd;
                InvokeLabel.Invoke(d);
            }
            else
            {
                FireAutoTransEnd();
            }
        }

        /// <summary>
        /// Clears _inExc first, so a later FireAutoTransEndSafe returns early. It then loads and
        /// shows the result view for the batch edit types and raises AutoTransEnd with null
        /// arguments, logging any exception instead of throwing.
        /// </summary>
        private void FireAutoTransEnd()
        {
            try
            {
                _inExc = false;
                TransDetailResultPresenter.Start(_batchEditTypeList);
                _transDetailView.ShowTransDetailResult(TransDetailResultPresenter.TransDetailResultView);
                if (AutoTransEnd != null)
                {
                    AutoTransEnd(null, null);
                }
            }
            catch (Exception exc)
            {
                Log.WriteLog(exc);
            }
        }

        /// <summary>
        /// Forwards to the result presenter, which it creates on first use.
        /// </summary>
        public void ShowControls()
        {
            TransDetailResultPresenter.ShowControls();
        }

        /// <summary>
        /// Returns the item ids selected in the result view, as reported by the result presenter.
        /// </summary>
        public List<int> GetSelectedItemIdList()
        {
            return TransDetailResultPresenter.GetSelectedItemIdList();
        }
    }
}
