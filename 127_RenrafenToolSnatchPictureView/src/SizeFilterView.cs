/*
 * A modal settings dialog for picture size filters. It has one row per picture type, each with an
 * enable check box and four boxes for minimum and maximum width and height. ShowView loads every
 * row from user settings and then shows the dialog. OK checks all twenty boxes before writing
 * anything, so one invalid entry means nothing is saved.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.Tool.SnatchPicture.IView;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.SnatchPicture.View
{
    /// <summary>
    /// 图片尺寸过滤设置：每类图片（主图、描述图、手机描述图、颜色图、角标图）可设宽、高的最小值和最大值，
    /// 保存在用户设置 AppConfig/SizeFiter（isFiterXxxPic；第n类图片的 Width(2n-1)/Width(2n)、
    /// Height(2n-1)/Height(2n)，空为不限）。不在范围内的图片在图片处理中标出，导出时不导出。
    /// </summary>
    public class SizeFilterView : XtraForm, ISizeFilterView, IViewBase
    {
        /// <summary>
        /// The five-element control arrays below use the same row index as these two arrays, so
        /// adding a picture type means growing all of them together.
        /// </summary>
        private static readonly string[] PicTypeNames = { "主图", "描述图", "手机描述图", "颜色图", "角标图" };
        private static readonly string[] FilterKeys = { "isFiterMainPic", "isFiterDescPic", "isFiterPhonePic", "isFiterColorPic", "isFiterTagPic" };

        private CheckEdit[] chkFilters = new CheckEdit[5];
        private TextEdit[] txtMinWidths = new TextEdit[5];
        private TextEdit[] txtMaxWidths = new TextEdit[5];
        private TextEdit[] txtMinHeights = new TextEdit[5];
        private TextEdit[] txtMaxHeights = new TextEdit[5];
        private SimpleButton btnOk;
        private SimpleButton btnCancel;

        public SizeFilterView()
        {
            InitializeComponent();
            this.Icon = ToolServer.ToolBoxIcon;
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            string[] titles = { "过滤", "最小宽", "最大宽", "最小高", "最大高" };
            int[] columnX = { 16, 140, 220, 300, 380 };
            for (int i = 0; i < titles.Length; i++)
            {
                LabelControl lblTitle = new LabelControl();
                lblTitle.AutoSize = true;
                lblTitle.Location = new Point(columnX[i], 14);
                lblTitle.Text = titles[i];
                this.Controls.Add(lblTitle);
            }
            for (int i = 0; i < PicTypeNames.Length; i++)
            {
                int y = 40 + i * 30;
                this.chkFilters[i] = new CheckEdit();
                this.chkFilters[i].Location = new Point(16, y);
                this.chkFilters[i].Size = new Size(110, 20);
                this.chkFilters[i].Text = PicTypeNames[i];
                this.txtMinWidths[i] = NewSizeBox(columnX[1], y);
                this.txtMaxWidths[i] = NewSizeBox(columnX[2], y);
                this.txtMinHeights[i] = NewSizeBox(columnX[3], y);
                this.txtMaxHeights[i] = NewSizeBox(columnX[4], y);
                this.Controls.AddRange(new Control[] { this.chkFilters[i], this.txtMinWidths[i], this.txtMaxWidths[i], this.txtMinHeights[i], this.txtMaxHeights[i] });
            }
            this.btnOk = new SimpleButton();
            this.btnOk.Location = new Point(290, 200);
            this.btnOk.Size = new Size(80, 26);
            this.btnOk.Text = "确定";
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            this.btnCancel = new SimpleButton();
            this.btnCancel.Location = new Point(380, 200);
            this.btnCancel.Size = new Size(80, 26);
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.ClientSize = new Size(476, 240);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "SizeFilterView";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "图片尺寸过滤（单位：像素，空为不限）";
            this.ResumeLayout(false);
        }

        private static TextEdit NewSizeBox(int x, int y)
        {
            TextEdit txt = new TextEdit();
            txt.Location = new Point(x, y);
            txt.Size = new Size(64, 21);
            return txt;
        }

        #region ISizeFilterView 成员

        /// <summary>
        /// 读出设置并显示
        /// </summary>
        public void ShowView()
        {
            for (int i = 0; i < PicTypeNames.Length; i++)
            {
                // Row index i reads keys 2i+1 for the minimum and 2i+2 for the maximum; for
                // example, index 2 uses Width5/Width6 and Height5/Height6. A key that is not set
                // reads as an empty box.
                this.chkFilters[i].Checked = DataConvert.ToBoolean(GetConfig(FilterKeys[i]));
                this.txtMinWidths[i].Text = GetConfig("Width" + (2 * i + 1));
                this.txtMaxWidths[i].Text = GetConfig("Width" + (2 * i + 2));
                this.txtMinHeights[i].Text = GetConfig("Height" + (2 * i + 1));
                this.txtMaxHeights[i].Text = GetConfig("Height" + (2 * i + 2));
            }
            this.ShowDialog();
        }

        #endregion

        private static string GetConfig(string key)
        {
            return ToolServer.ConfigData.GetUserConfig("AppConfig", "SizeFiter", key, "");
        }

        private static void SetConfig(string key, string value)
        {
            ToolServer.ConfigData.SetUserConfig("AppConfig", "SizeFiter", key, value);
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            TextEdit[][] boxes = { this.txtMinWidths, this.txtMaxWidths, this.txtMinHeights, this.txtMaxHeights };
            foreach (TextEdit[] column in boxes)
            {
                foreach (TextEdit txt in column)
                {
                    int size;
                    // Blank boxes are accepted, and anything else must parse as an int that is 0
                    // or more. For example, " 120 " passes and is saved trimmed, while "-5" or
                    // "12.5" stops the save and focuses that box.
                    if (txt.Text.Trim() != string.Empty && (!int.TryParse(txt.Text.Trim(), out size) || size < 0))
                    {
                        XtraMessageBox.Show("尺寸请输入不小于0的整数", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        txt.Focus();
                        return;
                    }
                }
            }
            for (int i = 0; i < PicTypeNames.Length; i++)
            {
                // The flag is stored as bool.ToString(), which is "True" or "False", and ShowView
                // reads it back through DataConvert.ToBoolean.
                SetConfig(FilterKeys[i], this.chkFilters[i].Checked.ToString());
                SetConfig("Width" + (2 * i + 1), this.txtMinWidths[i].Text.Trim());
                SetConfig("Width" + (2 * i + 2), this.txtMaxWidths[i].Text.Trim());
                SetConfig("Height" + (2 * i + 1), this.txtMinHeights[i].Text.Trim());
                SetConfig("Height" + (2 * i + 2), this.txtMaxHeights[i].Text.Trim());
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Cancel closes without writing, so any edits made since ShowView are dropped.
            this.Close();
        }
    }
}
