/*
 * Modal window for the picture-moving step: it lists the items, starts the move when the button is
 * pressed, then shows per-item messages and overall progress until CompleteMoveTast closes it.
 * ShowView blocks in ShowDialog until the window closes. The update methods may be called from
 * another thread and move themselves onto the UI thread.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.Tool.Weidian.IPresenter;
using Renrafen.Tool.Weidian.IView;
using Renrafen.Tool.Weidian.ViewEntity;
using Renrafen.ToolBox.Controls;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.Weidian.View
{
    /// <summary>
    /// 图片搬家窗口：列出要上传的宝贝，开始搬家后显示进度，全部搬完后关闭
    /// </summary>
    public class VDPicMoveView : XtraForm, IVDPicMoveView
    {
        private DataGridView grdItems;
        private RenrafenProgressBar progressBar;
        private SimpleButton btnMove;

        public VDPicMoveView()
        {
            InitializeComponent();
        }

        public IVDPicMovePresenter Presenter { get; set; }

        public void ShowView(IList<UploadTaskDetail> uploadTaskDetailList)
        {
            this.grdItems.Rows.Clear();
            foreach (UploadTaskDetail uploadTaskDetail in uploadTaskDetailList ?? new List<UploadTaskDetail>())
            {
                this.grdItems.Rows.Add(DataConvert.ToInt(uploadTaskDetail.Uploadentityid), uploadTaskDetail.Uploadentityname, "等待搬家");
            }
            // With no rows the dialog is never shown, so the call returns at once.
            if (this.grdItems.Rows.Count > 0)
            {
                this.ShowDialog();
            }
        }

        public void ShowView(IList<UploadTaskDetail> uploadTaskDetailList, bool isCloseFlag)
        {
            ShowView(uploadTaskDetailList);
        }

        /// <summary>
        /// 搬家服务在自己的线程里报告，以下方法都转到界面线程
        /// </summary>
        public void RefreshMoveInfo(VDPicMoveItemViewEntity picMoveItem)
        {
            if (this.InvokeRequired)
            {
                // Invoke, unlike BeginInvoke, waits for the UI thread to finish, so the reporting
                // thread continues only after the row has changed.
                this.Invoke(new Action<VDPicMoveItemViewEntity>(RefreshMoveInfo), picMoveItem);
                return;
            }
            foreach (DataGridViewRow row in this.grdItems.Rows)
            {
                // Every row whose itemId matches gets the message; a report for an unlisted item
                // changes nothing.
                if (DataConvert.ToInt(row.Cells["itemId"].Value) == picMoveItem.ItemId)
                {
                    row.Cells["movedMsg"].Value = picMoveItem.MovedMsg;
                }
            }
        }

        public void CompleteMoveTast()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(CompleteMoveTast));
                return;
            }
            // Closing ends ShowDialog, so ShowView returns to its caller.
            this.Close();
        }

        public void InitialView(string taskInfo, int maxValue, int minValue)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<string, int, int>(InitialView), taskInfo, maxValue, minValue);
                return;
            }
            this.progressBar.Initial(taskInfo, maxValue, minValue);
        }

        public void SetCurrentProgress(int currentCount, string progressInfo)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<int, string>(SetCurrentProgress), currentCount, progressInfo);
                return;
            }
            this.progressBar.SetCurrentProgress(currentCount, progressInfo);
        }

        private void btnMove_Click(object sender, EventArgs e)
        {
            IDictionary<int, string> itemIdToNames = new Dictionary<int, string>();
            foreach (DataGridViewRow row in this.grdItems.Rows)
            {
                // Ids become dictionary keys, so if two rows share an Id, the later row's name is
                // kept.
                itemIdToNames[DataConvert.ToInt(row.Cells["itemId"].Value)] = DataConvert.ToString(row.Cells["itemName"].Value);
            }
            // The button is disabled before the presenter starts, so a second click cannot start
            // the move again.
            this.btnMove.Enabled = false;
            Presenter.OnMoveItemsPics(itemIdToNames);
        }

        private void InitializeComponent()
        {
            this.grdItems = new DataGridView();
            this.progressBar = new RenrafenProgressBar();
            this.btnMove = new SimpleButton();
            this.SuspendLayout();

            this.grdItems.Location = new Point(10, 10);
            this.grdItems.Size = new Size(560, 220);
            this.grdItems.AllowUserToAddRows = false;
            this.grdItems.ReadOnly = true;
            this.grdItems.RowHeadersVisible = false;
            this.grdItems.Columns.Add(new DataGridViewTextBoxColumn() { Name = "itemId", HeaderText = "编号", Width = 60 });
            this.grdItems.Columns.Add(new DataGridViewTextBoxColumn() { Name = "itemName", HeaderText = "宝贝名称", Width = 280 });
            this.grdItems.Columns.Add(new DataGridViewTextBoxColumn() { Name = "movedMsg", HeaderText = "搬家信息", Width = 200 });

            this.progressBar.Location = new Point(10, 240);
            this.progressBar.Size = new Size(560, 74);

            this.btnMove.Location = new Point(480, 325);
            this.btnMove.Size = new Size(90, 26);
            this.btnMove.Text = "开始搬家";
            this.btnMove.Click += new EventHandler(this.btnMove_Click);

            this.Controls.Add(this.grdItems);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.btnMove);
            this.Icon = ToolServer.ToolBoxIcon;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ClientSize = new Size(580, 360);
            this.Text = "共6步，当前第5步，图片搬家：把宝贝图片上传到微店";
            this.Name = "VDPicMoveView";
            this.ResumeLayout(false);
        }
    }
}
