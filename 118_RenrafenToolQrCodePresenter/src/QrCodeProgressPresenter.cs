/*
 * Runs QR code generation for the items the service returns and reports progress to a view. Start
 * clears earlier matched codes, opens the view, resets the counters in a shared view entity and
 * starts a background thread. That thread handles one item per second and adds each result to the
 * success or fail count. After every item, an event is raised on the thread that owns
 * ToolServer.InvokeLabel: a progress-changed event until success plus fail reach the total, then
 * an end event that updates the bar and starts the item presenter. Start must run first, because
 * it creates the shared entity and subscribes both handlers.
 */
using System.Collections.Generic;
using System.Threading;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.QrCode.Common;
using Renrafen.Tool.QrCode.IPresenter;
using Renrafen.Tool.QrCode.IService;
using Renrafen.Tool.QrCode.IView;
using Renrafen.Tool.QrCode.ViewEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.QrCode.Presenter
{
    public class QrCodeProgressPresenter : IQrCodeProgressPresenter
    {
        #region 参数
        /// <summary>
        /// Supplies the list of items to process and generates the QR code for each one.
        /// </summary>
        private QrCode.IService.IQrCodeProgressService _qrCodeProgressService;
        private IQrCodeProgressView _qrCodeProgressView;
        private IQrCodeItemPresenter _qrCodeItemPresenter;

        /// <summary>
        /// Replaced on every Start; the worker thread writes its counters and the event handlers
        /// read them back.
        /// </summary>
        private CreateQRCodeViewEntity _viewEntity;
        #endregion

        #region 构造函数
        public QrCodeProgressPresenter(IQrCodeProgressService qrCodeProgressService, IQrCodeProgressView qrCodeProgressView)
        {
            _qrCodeProgressService = qrCodeProgressService;
            _qrCodeProgressView = qrCodeProgressView;
        }
        #endregion

        #region 获取IQrCodeItemPresenter
        public IQrCodeItemPresenter QrCodeItemPresenter
        {
            get
            {
                // Fetched from ObjectGetter on first use and cached for later calls.
                if (_qrCodeItemPresenter == null)
                {
                    _qrCodeItemPresenter = ObjectGetter.GetPresenter<IQrCodeItemPresenter>();
                }
                return _qrCodeItemPresenter;
            }
        }
        #endregion

        #region IQrCodeProgressPresenter 成员
        /// <summary>
        /// 开始生成二维码
        /// 2014-10-15
        /// </summary>
        public void Start()
        {
            //先清除之前的匹配二维码列表
            QrCodeItemPresenter.ClearAllSpqrcode();

            //获取生成二维码的商品集合
            IList<Sp_item> itemList = _qrCodeProgressService.GetSpItemList();

            // Nothing to generate: the method returns before the view opens, handlers are bound or
            // a thread starts, but the earlier matched codes have already been cleared.
            if (itemList == null || itemList.Count <= 0)
            {
                return;
            }
            //打开窗口
            _qrCodeProgressView.ShowView(this);

            //绑定监听
            FireProgressChanged -= new FireProgressHandler(QrCodeProgressPresenter_FireProgressChanged);
            // Removing each handler before adding it keeps one subscription per handler when Start
            // is called again; otherwise each item would update the bar several times and the end
            // would start the item list more than once.
            ProgressEnd -= new ProgressEndHandler(QrCodeProgressPresenter_ProgressEnd);
            FireProgressChanged += new FireProgressHandler(QrCodeProgressPresenter_FireProgressChanged);
            ProgressEnd += new ProgressEndHandler(QrCodeProgressPresenter_ProgressEnd);

            //总数，进度条最大值和消息提示
            _viewEntity = new CreateQRCodeViewEntity();
            _viewEntity.FailCount = 0;
            _viewEntity.SuccessCount = 0;
            // The total is the end condition checked after every item in CreateQrCode.
            _viewEntity.TotalCount = itemList.Count;

            _qrCodeProgressView.InitialProgressBar(_viewEntity);
            
            //开始线程生成二维码
            Thread t = new Thread(StartCreate);
            // As a background thread, it does not keep the process alive once the foreground
            // threads end.
            t.IsBackground = true;
            // The list travels as the thread's object argument and is cast back in StartCreate.
            t.Start(itemList);
        }
        /// <summary>
        /// 开始生成二维码
        /// 2014-10-15
        /// </summary>
        /// <param name="obj"></param>
        private void StartCreate(object obj)
        {
            // The as-cast yields null for any other type, and then the loop is skipped.
            IList<Sp_item> itemList = obj as IList<Sp_item>;
            if (itemList != null && itemList.Count > 0)
            {
                foreach (var item in itemList)
                {
                    //生成二维码
                    
                    CreateQrCode(item);
                }
               
            }    
        }

        /// <summary>
        /// 2014-10-15
        /// </summary>
        /// <param name="item"></param>
        private void CreateQrCode(Sp_item item)
        {

            // The one-second sleep runs before every item, so N items take at least N seconds.
            try
            {
                //采用休眠的方式防止程序休眠
                Thread.Sleep(1000);
                
                //生成二维码
                if (_qrCodeProgressService.GenerateQrCode(item))
                {
                    //处理成功数
                    _viewEntity.SuccessCount += 1;
                }
                else
                {
                    //处理失败数
                    _viewEntity.FailCount += 1;
                }              
            }
            catch (System.Exception ex)
            {
                //处理失败数
                _viewEntity.FailCount += 1;

                // An exception counts as a failure and is logged, so the loop continues with the
                // next item.
                Log.WriteLog(ex);
     
            }
            finally
            {
                // The finally block runs whether generation succeeded, failed or threw, so each
                // item raises exactly one event. For example, with a total of 3, the sums after
                // items one and two are 1 and 2, which give progress events, and after item three
                // the sum is 3, which gives the end event.
                if (_viewEntity.FailCount + _viewEntity.SuccessCount >= _viewEntity.TotalCount)
                {
                    FireProgressEndSafe(_viewEntity);
                }
                else
                {
                    FriePrsgressSafe(_viewEntity);
                }
            }
           
        }
        /// <summary>
        /// 进度条走完后消息通知事件
        /// 2014-10-15
        /// </summary>
        /// <param name="viewEntity"></param>
        private void QrCodeProgressPresenter_ProgressEnd(CreateQRCodeViewEntity viewEntity)
        {

            // The bar gets its final counts before the matched-code list opens.
            _qrCodeProgressView.SetProgressBar(viewEntity);
            //打开匹配列表
            QrCodeItemPresenter.Start();
        }
        /// <summary>
        /// 进度条改变的消息通知事件
        /// 2014-10-15
        /// </summary>
        /// <param name="viewEntity"></param>
        void QrCodeProgressPresenter_FireProgressChanged(CreateQRCodeViewEntity viewEntity)
        {
            _qrCodeProgressView.SetProgressBar(viewEntity);
        }
        #region 事件
        private void FireProgress(CreateQRCodeViewEntity viewEntity)
        {
            // The event is raised only when it has subscribers.
            if (FireProgressChanged != null)
            {
                FireProgressChanged(viewEntity);
            }
        }

        private void FriePrsgressSafe(CreateQRCodeViewEntity viewEntity)
        {
            // On the worker thread, Invoke runs the raiser on the label's owning thread and waits
            // for it, so the worker pauses until the view has been updated.
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                FireProgressDel del = FireProgress;
                ToolServer.InvokeLabel.Invoke(del, viewEntity);
            }
            else
            {
                FireProgress(viewEntity);
            }
        }

        private void FireProgressEnd(CreateQRCodeViewEntity viewEntity)
        {
            if (ProgressEnd != null)
            {
                ProgressEnd(viewEntity);
            }
        }

        private void FireProgressEndSafe(CreateQRCodeViewEntity viewEntity)
        {
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                ProgressEndDel del = FireProgressEnd;
                ToolServer.InvokeLabel.Invoke(del, viewEntity);
            }
            else
            {
                FireProgressEnd(viewEntity);
            }
        }
        #endregion

        /// <summary>
        /// Set by the presenter that creates this one.
        /// </summary>
        public string ToolCode { get;set; }

        public event FireProgressHandler FireProgressChanged;

        public event ProgressEndHandler ProgressEnd;
        #endregion
    }
}
