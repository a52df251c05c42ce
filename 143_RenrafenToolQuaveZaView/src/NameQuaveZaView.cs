/*
 * Modal dialog that rewrites the names of the items passed to ShowView, then saves them through
 * BatchEditPresenter and asks it to check them again. The items are edited in place, and there is
 * no input to validate.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.QuaveZa.IPresenter;
using Renrafen.Tool.QuaveZa.IView;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.QuaveZa.View
{
    /// <summary>
    /// 批量修改名称：加前缀、后缀，查找替换
    /// </summary>
    public class NameQuaveZaView : XtraForm, INameQuaveZaView
    {
        private IList<Sp_item> _spItemList = new List<Sp_item>();
        private TextBox txtPrefix;
        private TextBox txtSuffix;
        private TextBox txtFind;
        private TextBox txtReplace;
        private SimpleButton btnOk;
        private SimpleButton btnCancel;

        public NameQuaveZaView()
        {
            InitializeComponent();
        }

        public IBatchEditPresenter BatchEditPresenter { get; set; }

        public void ShowView(IList<Sp_item> spItemList)
        {
            _spItemList = spItemList ?? new List<Sp_item>();
            this.Icon = ToolServer.ToolBoxIcon;
            this.Text = "批量修改名称（已选" + _spItemList.Count + "个商品）";
            this.ShowDialog();
        }

        /// <summary>
        /// 名称 = 前缀 + 原名称（查找的文字换成替换的文字）+ 后缀
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            foreach (Sp_item spItem in _spItemList)
            {
                string name = DataConvert.ToString(spItem.Name);
                // String.Replace throws on an empty search string, so an empty find box skips
                // replacement instead.
                if (!string.IsNullOrEmpty(this.txtFind.Text))
                {
                    // Replacement is case-sensitive and changes every occurrence.
                    name = name.Replace(this.txtFind.Text, this.txtReplace.Text);
                }
                // Example: name "Red cup A", find "A", replace "B", prefix "New " and suffix " 2"
                // give "New Red cup B 2". Prefix and suffix are added on every run, so applying
                // the dialog twice adds them twice.
                spItem.Name = this.txtPrefix.Text + name + this.txtSuffix.Text;
            }
            BatchEditPresenter.OnSaveChange(_spItemList);
            // The integrity check runs after the save, on the same edited items.
            BatchEditPresenter.NewCheckIntegrity(_spItemList);
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private T Add<T>(T control, string text, int x, int y, int width) where T : Control
        {
            control.Location = new Point(x, y);
            control.Size = new Size(width, 22);
            control.Text = text;
            this.Controls.Add(control);
            return control;
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            Add(new Label(), "前缀", 10, 13, 40);
            this.txtPrefix = Add(new TextBox(), string.Empty, 55, 10, 100);
            Add(new Label(), "后缀", 170, 13, 40);
            this.txtSuffix = Add(new TextBox(), string.Empty, 215, 10, 100);
            Add(new Label(), "查找", 10, 48, 40);
            this.txtFind = Add(new TextBox(), string.Empty, 55, 45, 100);
            Add(new Label(), "替换为", 170, 48, 45);
            this.txtReplace = Add(new TextBox(), string.Empty, 215, 45, 100);
            this.btnOk = Add(new SimpleButton(), "确定", 150, 110, 80);
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            this.btnCancel = Add(new SimpleButton(), "取消", 240, 110, 80);
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.ClientSize = new Size(340, 150);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Name = "NameQuaveZaView";
            this.ResumeLayout(false);
        }
    }
}
