/*
 * Checks, on a background thread, whether each entity in a list already exists in a shop by item
 * name and code, while a modal dialog shows progress. CheckRepeatSpitemList stores the inputs,
 * starts a 300 ms timer and a worker thread running CheckList, then blocks in ShowDialog. The
 * worker and the UI timer share _curIndex, _inCheck and _err. The worker advances the index and
 * clears _inCheck when it ends. Each tick redraws progress, and once _inCheck is false it reports
 * any stored error, passes the found entities to the presenter and closes with OK or Cancel.
 */
namespace Renrafen.Tool.ComModule.TransSort.View
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Threading;
    using System.Windows.Forms;
    using Renrafen.CommonUtil;
    using Renrafen.Tool.ComModule.TransSort;
    using Renrafen.Tool.ComModule.TransSort.Presenter;
    using Renrafen.Tool.ComModule.TransSort.ViewEntity;
    using Renrafen.ToolBox.Controls;
    using Renrafen.ToolBox.Tool;
    using DevExpress.XtraEditors;

    public class CheckRepeatSpitemView : XtraForm
    {
        private TransSortPresenter _presenter;
        private IList<CheckRepeatSpitemViewEntity> _viewEntityList;
        /// <summary>
        /// Entities found to exist already in the shop; filled by the worker in list order and
        /// handed to the presenter when the dialog closes or is cancelled.
        /// </summary>
        private IList<CheckRepeatSpitemViewEntity> _itemIsExistList;
        private int _shopId;
        /// <summary>
        /// Number of '&gt;' marks GetDotStr appends on the next tick; CheckList resets it to 0 for
        /// each item.
        /// </summary>
        private int _dot = 0;
        private int _maxCount;
        private int _curIndex;
        /// <summary>
        /// Written by both the worker and the UI thread and polled by the worker's loop and each
        /// timer tick; volatile so each read sees the latest write.
        /// </summary>
        private volatile bool _inCheck;
        private Exception _err;
        private IContainer components;
        private SimpleButton btnCancel;
        private RenrafenProgressBar renrafenProgressBar;
        private System.Windows.Forms.Timer timer1;

        public CheckRepeatSpitemView()
        {
            this.InitializeComponent();
            this._itemIsExistList = new List<CheckRepeatSpitemViewEntity>();
            this.Icon = ToolServer.ToolBoxIcon;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Clearing the flag makes CheckList leave its loop before the next item; stopping the
            // timer keeps timer1_Tick from also calling the presenter and closing.
            _inCheck = false;
            this.timer1.Enabled = false;
            base.DialogResult = DialogResult.Cancel;
            // The presenter receives the items found up to this point.
            this._presenter.SetCheckViewEntity(this._itemIsExistList);
            base.Close();
        }

        private void CheckList()
        {
            try
            {
                bool flag = false;
                _inCheck = true;
                _curIndex = 0;
                foreach (CheckRepeatSpitemViewEntity entity in this._viewEntityList)
                {
                    if (!_inCheck)
                    {
                        break;
                    }
                    _dot = 0;
                    _curIndex++;
                    // One shop lookup per entity; an entity is kept only when the lookup returns
                    // true.
                    flag = ToolServer.ShopData.ItemIsExistInShop(this._shopId, entity.ItemName, entity.ItemCode);
                    if (flag)
                    {
                        this._itemIsExistList.Add(entity);
                    }
                }
            }
            catch (Exception exception)
            {
                // The worker cannot show UI, so the exception is kept for timer1_Tick to log and
                // show on the UI thread.
                _err = exception;
            }
            finally
            {
                // Clearing the flag here signals the timer that work has ended, whether the loop
                // finished, was cancelled or threw.
                _inCheck = false;
                Thread.CurrentThread.Abort();
            }
        }

        internal void CheckRepeatSpitemList(TransSortPresenter presenter, IList<CheckRepeatSpitemViewEntity> viewEntityList, int shopId)
        {
            // With no presenter or no items there is nothing to check, so the dialog is closed
            // with Cancel and never shown.
            if ((presenter == null) || ((viewEntityList == null) || (viewEntityList.Count <= 0)))
            {
                base.DialogResult = DialogResult.Cancel;
                base.Close();
                return;
            }
            this._presenter = presenter;
            this._viewEntityList = viewEntityList;
            this._shopId = shopId;
            _maxCount = this._viewEntityList.Count;
            _curIndex = 0;
            _err = null;
            // Set before the thread starts so an early timer tick does not take the check as
            // already finished.
            _inCheck = true;
            this.timer1.Interval = 300;
            this.timer1.Enabled = true;
            this.renrafenProgressBar.Initial("检测重复商品", viewEntityList.Count, 0);
            Thread thread = new Thread(new ThreadStart(this.CheckList));
            // A background thread does not keep the process alive if the application exits
            // mid-check.
            thread.IsBackground = true;
            thread.Start();
            // Blocks the caller until timer1_Tick or the cancel button closes the dialog.
            base.ShowDialog();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Returns _dot '&gt;' characters, then advances _dot and wraps it at 10, so successive
        /// ticks show 0 to 9 marks and restart; e.g. _dot 3 returns "&gt;&gt;&gt;" and leaves 4.
        /// </summary>
        private string GetDotStr()
        {
            string str = string.Empty;
            for (int i = 0; i < _dot; i++)
            {
                str = str + ">";
            }
            _dot++;
            if (_dot >= 10)
            {
                _dot = 0;
            }
            return str;
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.btnCancel = new SimpleButton();
            this.renrafenProgressBar = new RenrafenProgressBar();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            base.SuspendLayout();
            this.btnCancel.Location = new Point(0xa9, 0x79);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(0x58, 0x22);
            this.btnCancel.TabIndex = 0x21;
            this.btnCancel.Text = "停止检测";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.renrafenProgressBar.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.renrafenProgressBar.Location = new Point(-1, 0x1c);
            this.renrafenProgressBar.Name = "renrafenProgressBar";
            this.renrafenProgressBar.Size = new Size(0x1ac, 0x4b);
            this.renrafenProgressBar.TabIndex = 0x20;
            this.timer1.Tick += new EventHandler(this.timer1_Tick);
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x1ab, 0xb2);
            base.ControlBox = false;
            base.Controls.Add(this.btnCancel);
            base.Controls.Add(this.renrafenProgressBar);
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            base.Name = "CheckRepeatSpitemView";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "正在检测重复商品";
            base.ResumeLayout(false);
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Progress comes from _curIndex, which the worker may have moved several items since
            // the last tick.
            this.renrafenProgressBar.SetCurrentProgress(_curIndex, "共有" + _maxCount + "条商品需要检测，当前正在检测第" + _curIndex + "条商品，请稍候" + this.GetDotStr());
            if (!_inCheck)
            {
                this.timer1.Enabled = false;
                if (_err != null)
                {
                    Log.WriteLog("检测重复商品时出现错误", _err);
                    MessageBox.Show("检测重复商品时出现错误," + _err.Message);
                    _err = null;
                    base.DialogResult = DialogResult.Cancel;
                }
                else
                {
                    base.DialogResult = DialogResult.OK;
                }
                // The found list goes to the presenter on both the success and the error path.
                this._presenter.SetCheckViewEntity(this._itemIsExistList);
                base.Close();
            }
        }
    }
}
