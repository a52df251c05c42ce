/*
 * Shows a modal progress dialog while each item id is checked through the presenter on up to three
 * background threads. CheckItems validates its input, resets the shared counters, deals the ids
 * round-robin into three lists, starts one thread per non-empty list and then blocks in
 * ShowDialog. Each worker calls OnCheckOneItem per id and atomically advances _curIndex, while the
 * UI timer polls _curIndex, _inCheck and _err to redraw the bar. Once _inCheck turns false, the
 * timer closes the form with OK or Cancel. The cancel button clears _inCheck so workers stop
 * before their next id.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.TransDetail.IPresenter;
using Renrafen.Tool.ComModule.TransDetail.ViewEntity;
using Renrafen.ToolBox.Controls;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.ComModule.TransDetail.View
{
    /// <summary>
    /// 检测商品是否完整的界面
    /// </summary>
    public class CheckItemView : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// 页面需要用到的逻辑对象
        /// </summary>
        private ITransDetailResultPresenter _presenter;

        /// <summary>
        /// 要检测的商品需要的商品列表
        /// </summary>
        private IList<int> _itemList;

        /// <summary>
        /// 检测的位置，在使用哪个系统的时候检测
        /// </summary>
        private SysEnum _sysEnum;
        /// <summary>
        /// 需要检测的总数
        /// </summary>
        private int _maxCount;

        /// <summary>
        /// 已经检测的数量
        /// </summary>
        private int _curIndex;
        /// <summary>
        /// 如果需要停止检测，则设置该值为假
        /// </summary>
        private bool _inCheck;

        /// <summary>
        /// 记录可能会出现的异常
        /// </summary>
        private Exception _err;

        /// <summary>
        /// 在提示信息后应当显示的“>”的次数
        /// </summary>
        private int _dot;

        private IContainer components;
        private RenrafenProgressBar renrafenProgressBar;
        private SimpleButton btnCancel;
        private System.Windows.Forms.Timer timer1;

        public CheckItemView()
        {
            InitializeComponent();
            Icon = ToolServer.ToolBoxIcon;
        }

        /// <summary>
        /// 检测商品是否完整的方法入口
        /// </summary>
        /// <param name="presenter">逻辑关系对象，由上一个页面传递过来</param>
        /// <param name="itemidList">需要验证的单个商品列表数据</param>
        /// <param name="sysEnum">执行这个方法的时候，是在那个系统介面来执行</param>
        public void CheckItems(ITransDetailResultPresenter presenter, IList<int> itemidList, SysEnum sysEnum)
        {
            // A null presenter, a null list or an empty list ends at once with Cancel, before any
            // timer or thread is started.
            if (presenter == null || itemidList == null || itemidList.Count <= 0)
            {
                DialogResult = DialogResult.Cancel;
                Close();
                return;
            }

            // These fields are read by the worker threads and the timer, so they are set before
            // either one starts.
            _presenter = presenter;
            _itemList = itemidList;
            _maxCount = _itemList.Count;
            _sysEnum = sysEnum;
            _curIndex = 0;
            _err = null;
            _inCheck = true;

            //界面运行时的执行类
            timer1.Interval = 300;//每一次间隔都是300毫秒
            // The timer does all the progress drawing and closing, and the workers never touch
            // controls.
            timer1.Enabled = true;

            //界面初始化赋值
            renrafenProgressBar.Initial("检测商品的完整性", itemidList.Count, 0);

            //采用多线程的方法进行处理，把商品轮流分配给三个线程
            IList<int> itemListOne = new List<int>();
            IList<int> itemListTwo = new List<int>();
            IList<int> itemListThree = new List<int>();

            // Example: seven ids at positions 0 to 6 give list one 0, 3, 6, list two 1, 4 and list
            // three 2, 5. With fewer than three ids, some lists stay empty and get no thread.
            for (int i = 0; i < itemidList.Count; i++)
            {
                if (i % 3 == 0)
                {
                    itemListOne.Add(itemidList[i]);
                }
                else if (i % 3 == 1)
                {
                    itemListTwo.Add(itemidList[i]);
                }
                else
                {
                    itemListThree.Add(itemidList[i]);
                }
            }

            //正在启动检测，并且只有这种情况下才会设置定时器轮循
            _inCheck = true;

            _curIndex = 0;
            _maxCount = itemidList.Count;

            //启动线程进行处理
            if (itemListOne.Count > 0)
            {
                // A background thread does not keep the process alive after the form has gone.
                Thread thread = new Thread(CheckItemList) { IsBackground = true };
                thread.Start(itemListOne);
            }
            if (itemListTwo.Count > 0)
            {
                Thread thread = new Thread(CheckItemList) { IsBackground = true };
                thread.Start(itemListTwo);
            }
            if (itemListThree.Count > 0)
            {
                Thread thread = new Thread(CheckItemList) { IsBackground = true };
                thread.Start(itemListThree);
            }

            // Blocks until the timer or the cancel button closes the form, and the caller then
            // reads DialogResult.
            ShowDialog();
        }

        /// <summary>
        /// 执行对某一个商品的合法性检测
        /// </summary>
        /// <param name="obj">商品列表，是List(int)的类型</param>
        private void CheckItemList(object obj)
        {
            try
            {
                // obj is the List<int> handed to Thread.Start in CheckItems.
                IList<int> itemList = obj as List<int>;
                if (itemList == null || itemList.Count <= 0)
                {
                    return;
                }

                // 开始逻辑处理

                foreach (int itemid in itemList)
                {
                    if (!_inCheck)
                    {
                        break;
                    }

                    // Ids of zero or below are skipped but still counted, so progress can still
                    // reach _maxCount.
                    if (itemid > 0)
                    {
                        try
                        {
                            _presenter.OnCheckOneItem(itemid, _sysEnum);
                        }
                        catch (Exception err)
                        {
                            // A failure on one item is logged and the loop moves on. An exception
                            // thrown outside this call is stored in _err instead.
                            Log.WriteLog("检测商品" + itemid + "出现异常", err);
                        }
                    }

                    // Interlocked keeps the shared count exact when up to three threads increment
                    // it at the same time.
                    Interlocked.Increment(ref _curIndex);
                }
            }
            catch (Exception e)
            {
                _err = e;
            }
            finally
            {
                // When the count has reached _maxCount, _inCheck is cleared. On its next tick the
                // timer then closes the form.
                if (_curIndex >= _maxCount)
                {
                    _inCheck = false;
                }

                Thread.CurrentThread.Abort();
            }
        }

        /// <summary>
        /// 发送停止检测的通知
        /// </summary>
        /// <param name="sender">将引发窗体需要执行的动作</param>
        /// <param name="e">窗体动作的信息</param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Each worker sees the cleared flag before its next id. An item already inside
            // OnCheckOneItem is not interrupted here.
            _inCheck = false;
            timer1.Enabled = false;
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// 窗体上设置的定时器的操作类
        /// </summary>
        /// <param name="sender">引发需要处理的动作</param>
        /// <param name="e">动作的基本信息</param>
        private void timer1_Tick(object sender, EventArgs e)
        {
            // Example: with 10 items and 4 done, the text reads "共有10条商品需要检测，当前正在检测第4条商品，请稍候"
            // followed by the current run of '>' characters.
            renrafenProgressBar.SetCurrentProgress(_curIndex, "共有" + _maxCount + "条商品需要检测，当前正在检测第" + _curIndex + "条商品，请稍候" + GetDotStr());
            if (!_inCheck)
            {
                timer1.Enabled = false;
                // A stored worker error is logged and shown, then cleared, and the form closes
                // with Cancel. Without an error it closes with OK.
                if (_err != null)
                {
                    Log.WriteLog("检测商品时出现错误", _err);
                    MessageBox.Show("检测商品时出现错误," + _err.Message);
                    _err = null;
                    DialogResult = DialogResult.Cancel;
                }
                else
                {
                    DialogResult = DialogResult.OK;
                }
                Close();
            }
        }

        /// <summary>
        /// 在提示信息后应当显示的“>”
        /// </summary>
        /// <returns>返回值</returns>
        private string GetDotStr()
        {
            string msg = string.Empty;
            // _dot cycles from 0 to 9, so successive ticks append 0, 1, …, 9 '>' characters and
            // then start again from none.
            for (int i = 0; i < _dot; i++)
            {
                msg += ">";
            }
            _dot++;

            if (_dot >= 10)
            {
                _dot = 0;
            }

            return msg;
        }

        protected override void Dispose(bool disposing)
        {
            // The timer is created with components, so it is disposed together with the form.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: the progress bar, the stop button wired to btnCancel_Click, and the
        /// timer wired to timer1_Tick. The form has no control box, so the stop button is the way
        /// for the user to close it.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            renrafenProgressBar = new RenrafenProgressBar();
            btnCancel = new SimpleButton();
            timer1 = new System.Windows.Forms.Timer(components);
            SuspendLayout();
            // 
            // renrafenProgressBar
            // 
            renrafenProgressBar.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            renrafenProgressBar.Location = new Point(1, 45);
            renrafenProgressBar.Name = "renrafenProgressBar";
            renrafenProgressBar.Size = new Size(383, 74);
            renrafenProgressBar.TabIndex = 1;
            // 
            // btnCancel
            // 
            btnCancel.Location = new Point(142, 141);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(88, 34);
            btnCancel.TabIndex = 31;
            btnCancel.Text = "停止检测";
            btnCancel.Click += btnCancel_Click;
            // 
            // timer1
            // 
            timer1.Tick += timer1_Tick;
            // 
            // CheckItemView
            // 
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(387, 197);
            ControlBox = false;
            Controls.Add(btnCancel);
            Controls.Add(renrafenProgressBar);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            Name = "CheckItemView";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "检测商品完整性";
            ResumeLayout(false);
        }
    }
}
