/*
 * Modal dialog that checks the presenter's item list for duplicate names on a background thread
 * and asks the presenter to delete matches. A progress bar shows how many items have been checked.
 * ShowView starts the worker only after the form is shown. The worker sends each progress update
 * and the final close back to the UI thread through Invoke. Both completion and the stop button
 * set _isStopExe and close the dialog.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.CommOperate.IPresenter;
using Renrafen.Tool.ComModule.CommOperate.IView;
using Renrafen.Tool.ComModule.Export.ViewEntity;
using Renrafen.ToolBox.Tool;
using System.Threading;

namespace Renrafen.Tool.ComModule.CommOperate.View
{
    public partial class CheckUploadRepeatView : XtraForm,ICheckUploadRepeatView
    {
        public CheckUploadRepeatView()
        {
            InitializeComponent();
            this.Icon = ToolServer.ToolBoxIcon;
        }

        public ICheckUploadRepeatPresenter Presenter { get; set; }

        public void ShowView()
        {
            Thread thread = new Thread(this.StartCheckRepeatThread);
            thread.IsBackground = true;
            System.EventHandler startOnShown = null;
            // The handler unsubscribes itself, so the thread starts only once. Waiting for Shown
            // ensures the form's handle exists before the worker calls Invoke.
            startOnShown = (s, e) => { this.Shown -= startOnShown; thread.Start(); };
            this.Shown += startOnShown;
            // ShowDialog blocks the caller until either EndCheckProgress or the stop button closes
            // the form.
            this.ShowDialog();
        }

        /// <summary>
        /// Written on the UI thread by the stop button and by EndCheckProgress, and read by the
        /// worker before each name comparison.
        /// </summary>
        private bool _isStopExe;///一旦为TRUE,停止后续线程的开始
        private void StartCheckRepeatThread()
        {//检测并删除本次商品中名称重复的记录
            ProgressBarViewEntity progress = new ProgressBarViewEntity();
            var spItemList = Presenter.GetSpItemList();
            progress.TaskInfo = "正在检测本次商品重复数据,请稍候";
            progress.MaxValue = spItemList.Count;
            progress.CurValue = 0;
            progress.ProgressInfo = "共"+DataConvert.ToString(progress.MaxValue)+"条商品,";
            progress.ProgressInfo += "已检测"+DataConvert.ToString(progress.CurValue)+"条,";
            progress.ProgressInfo += "剩余" + DataConvert.ToString(progress.MaxValue - progress.CurValue) + "条待检测";
            RenrafenSetCurrentProgressSafe(progress);//第一进度显示
             
            // Each item p is compared with every later item. On a name match, the earlier item's
            // Id goes to DeleteItem, once per later match. Example: names A, B, A gives one
            // DeleteItem call with item 0's Id, and item 2 is left.
            for (var p = 0; p < spItemList.Count; p++)
            { 
                for(var p2=p+1;p2<spItemList.Count;p2++)
                {
                    // This break leaves only the inner loop; the outer loop still advances and
                    // reports progress.
                    if(_isStopExe)
                        break;

                    if (spItemList[p].Name == spItemList[p2].Name)
                    {
                        Presenter.DeleteItem(spItemList[p].Id);
                    }
                }
                
           

                // Count is re-read each pass, so MaxValue follows spItemList as it stands at that
                // moment.
                progress.MaxValue = spItemList.Count;
                progress.CurValue = p + 1;
                progress.ProgressInfo = "共" + DataConvert.ToString(progress.MaxValue) + "条商品,";
                progress.ProgressInfo += "已检测" + DataConvert.ToString(progress.CurValue) + "条,";
                progress.ProgressInfo += "剩余" + DataConvert.ToString(progress.MaxValue - progress.CurValue) + "条待检测";
                RenrafenSetCurrentProgressSafe(progress);
                 
                // Only the last outer pass reaches this branch. With an empty list the loop never
                // runs, so the dialog stays open until the user presses stop.
                if (progress.CurValue >=progress.MaxValue)
                {
                    // The short pause lets the final 100% state stay on screen before the form
                    // closes.
                    Thread.Sleep(500);
                    EndCheckProgressSafe();
                }
            }
        

        }
        private delegate void RenrafenSetCurrentProgressDel(ProgressBarViewEntity viewEntity);
        private void RenrafenSetCurrentProgress(ProgressBarViewEntity viewEntity)
        {
            renrafenProgressBar1.SetCurrentProgress(viewEntity.MaxValue, viewEntity.CurValue, viewEntity.ProgressInfo, viewEntity.TaskInfo);
        }
        private void RenrafenSetCurrentProgressSafe(ProgressBarViewEntity viewEntity)
        {
            // Invoke is synchronous, so the worker waits until the bar has read the shared
            // progress object before mutating it again.
            if (renrafenProgressBar1.InvokeRequired)
            {
                RenrafenSetCurrentProgressDel del = new RenrafenSetCurrentProgressDel(RenrafenSetCurrentProgress);
                renrafenProgressBar1.Invoke(del, new object[] { viewEntity });
            }
            else
            {
                RenrafenSetCurrentProgress(viewEntity);
            }
        }

        private void btnStopCheckChk_Click(object sender, System.EventArgs e)
        {
             _isStopExe = true;
             this.Close();
        }

        private delegate void RenrafenEndProgressDel();
        private void EndCheckProgressSafe()
        {
            if (renrafenProgressBar1.InvokeRequired)
            {
                RenrafenEndProgressDel del = new RenrafenEndProgressDel(EndCheckProgress);
                renrafenProgressBar1.Invoke(del);
            }
            else
            {
                EndCheckProgress();
            }
        }

        private void EndCheckProgress()
        { 
            _isStopExe = true;
            this.Close();
        }
    }
}
