/*
 * A dialog that sets which source sites are searched and in what order. ShowView asks the
 * presenter to check the user's settings, loads them into _sourceList and shows one checkable item
 * per site. The up and down buttons move an entry in both the list and the box, so their indexes
 * stay aligned. OK writes the order, the on/off state and the time back into the entries, saves
 * them through the presenter and, after closing, runs the callback passed to ShowView.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.Tool.BookGather.DbEntity;
using Renrafen.Tool.BookGather.IPresenter;
using Renrafen.Tool.BookGather.IView;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.BookGather.View
{
    /// <summary>
    /// 采集来源网站设置：按顺序到哪些网站找图书（上移、下移改变顺序）
    /// </summary>
    public class GatheSourceSetView : XtraForm, IGatheSourceSetView, IViewBase
    {
        private CheckedListBox lstSources;
        /// <summary>
        /// Callback stored by ShowView and run with no arguments after a save; null means there is
        /// none.
        /// </summary>
        private Delegate _dele;
        private IList<Sp_gatherSourceSet> _sourceList;

        public GatheSourceSetView()
        {
            this.lstSources = new CheckedListBox { Location = new Point(12, 12), Size = new Size(200, 120), CheckOnClick = true };
            SimpleButton btnUp = new SimpleButton { Location = new Point(222, 12), Size = new Size(70, 24), Text = "上移" };
            btnUp.Click += delegate { Move(-1); };
            SimpleButton btnDown = new SimpleButton { Location = new Point(222, 42), Size = new Size(70, 24), Text = "下移" };
            btnDown.Click += delegate { Move(1); };
            SimpleButton btnOk = new SimpleButton { Location = new Point(132, 142), Size = new Size(80, 26), Text = "确定" };
            btnOk.Click += new EventHandler(this.btnOk_Click);
            SimpleButton btnCancel = new SimpleButton { Location = new Point(222, 142), Size = new Size(70, 26), Text = "取消" };
            btnCancel.Click += delegate { this.Close(); };
            this.Controls.AddRange(new Control[] { this.lstSources, btnUp, btnDown, btnOk, btnCancel });
            this.ClientSize = new Size(304, 180);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "采集来源设置";
            this.Icon = ToolServer.ToolBoxIcon;
        }

        public IGatheSourceSetPresenter GatheSourceSetPresenter { get; set; }

        public void ShowView(Delegate dele)
        {
            _dele = dele;
            // Runs before the settings are read; its result is not used here.
            GatheSourceSetPresenter.IsSetUserGatherInfo();
            _sourceList = GatheSourceSetPresenter.GetUserGatherSetInfo();
            this.lstSources.Items.Clear();
            foreach (Sp_gatherSourceSet source in _sourceList)
            {
                // A site shows as checked when Isuse is non-zero or Priceset is positive.
                this.lstSources.Items.Add(source.SysName, source.Isuse != 0 || source.Priceset > 0);
            }
            this.ShowDialog();
        }

        private void Move(int offset)
        {
            int index = this.lstSources.SelectedIndex;
            int target = index + offset;
            // With no selection, or when the move would pass either end, nothing happens; for
            // example, moving the first item up gives a target of -1.
            if (index < 0 || target < 0 || target >= _sourceList.Count)
            {
                return;
            }
            Sp_gatherSourceSet source = _sourceList[index];
            // The check state is read before removal, because removing the item discards it.
            bool isChecked = this.lstSources.GetItemChecked(index);
            _sourceList.RemoveAt(index);
            _sourceList.Insert(target, source);
            this.lstSources.Items.RemoveAt(index);
            this.lstSources.Items.Insert(target, source.SysName);
            this.lstSources.SetItemChecked(target, isChecked);
            // Keeping the moved item selected lets repeated clicks keep moving the same entry.
            this.lstSources.SelectedIndex = target;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < _sourceList.Count; i++)
            {
                // Sysindex is the one-based position in the box, so the third row gets 3.
                _sourceList[i].Sysindex = i + 1;
                _sourceList[i].Isuse = this.lstSources.GetItemChecked(i) ? 1 : 0;
                // Priceset is set equal to Isuse, so both fields give the same on/off answer after
                // a save.
                _sourceList[i].Priceset = _sourceList[i].Isuse;
                _sourceList[i].Modifytime = DateTime.Now;
            }
            GatheSourceSetPresenter.UpdateUserGatherSetInfo(_sourceList);
            this.DialogResult = DialogResult.OK;
            this.Close();
            // The callback runs after Close, when the settings have already been saved.
            if (_dele != null)
            {
                _dele.DynamicInvoke();
            }
        }
    }
}
