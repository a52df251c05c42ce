/*
 * Modal dialog that collects watermark settings and applies them to the items passed to ShowView.
 * The watermark is either text, with a font and colour, or an image, plus a position, a shrink
 * ratio and an opacity. ShowView stores the item ids and the caller's grid row indexes, then
 * blocks in ShowDialog until the dialog closes. On OK the presenter adds the watermark for those
 * ids and refreshes the caller's rows by index, and then the dialog closes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.Tool.ComModule.Commom;
using Renrafen.Tool.SnatchPicture.IPresenter;
using Renrafen.Tool.SnatchPicture.IView;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.SnatchPicture.View
{
    /// <summary>
    /// 批量给所选商品的图片加文字水印或图片水印
    /// </summary>
    public class PictureWaterMarkView : XtraForm, IPictureWaterMarkView, IViewBase
    {
        private System.ComponentModel.IContainer components = null;
        private RadioButton rdbText;
        private RadioButton rdbPic;
        private TextEdit txtWaterText;
        private SimpleButton btnFont;
        private Panel plColor;
        private SimpleButton btnSelectPic;
        private PictureBox picWater;
        private LabelControl lblLocation;
        private ComboBox cbLocation;
        private LabelControl lblCompress;
        private ComboBox cbCompressSize;
        private LabelControl lblTransparence;
        private SpinEdit numTransparence;
        private CheckEdit chkAddWaterToo;
        private SimpleButton btnOk;
        private SimpleButton btnCancel;
        private FontDialog fontDialog;
        private ColorDialog colorDialog;
        private OpenFileDialog openFileDialog;

        /// <summary>
        /// Set by ShowView. While it is still null, or if it is empty, OK does nothing.
        /// </summary>
        private List<int> _itemIdList;
        private List<int> _rowIndexList;

        public PictureWaterMarkView()
        {
            this.InitializeComponent();
            this.Icon = ToolServer.ToolBoxIcon;
        }

        #region IPictureWaterMarkView 成员

        public IPictureWaterMarkPresenter Presenter { get; set; }

        public void ShowView(List<int> itemIdList, List<int> rowIndexList, IList<int> batchEditTypeList)
        {
            _itemIdList = itemIdList;
            _rowIndexList = rowIndexList;
            this.ShowDialog();
        }

        #endregion

        private void btnFont_Click(object sender, EventArgs e)
        {
            if (this.fontDialog.ShowDialog() == DialogResult.OK)
            {
                // The caption shows the chosen font, e.g. "Arial 12". OK always passes
                // fontDialog.Font, even if the user never opened the dialog.
                this.btnFont.Text = this.fontDialog.Font.Name + " " + this.fontDialog.Font.Size;
            }
        }

        private void plColor_Click(object sender, EventArgs e)
        {
            // The panel's back colour holds the current watermark colour. The dialog opens on that
            // colour and writes the new choice back to the panel.
            this.colorDialog.Color = this.plColor.BackColor;
            if (this.colorDialog.ShowDialog() == DialogResult.OK)
            {
                this.plColor.BackColor = this.colorDialog.Color;
            }
        }

        private void btnSelectPic_Click(object sender, EventArgs e)
        {
            if (this.openFileDialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    this.picWater.Image = Image.FromFile(this.openFileDialog.FileName);
                    // Loading an image switches the mode to image watermark. If loading throws,
                    // the mode and the preview stay as they were.
                    this.rdbPic.Checked = true;
                }
                catch (Exception)
                {
                    XtraMessageBox.Show("选择的文件不是图片", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (_itemIdList == null || _itemIdList.Count <= 0)
            {
                return;
            }
            // Turns the spin value of 0–100 into a fraction, e.g. 60 → 0.6. Per the label, 100
            // means fully opaque.
            float transparence = (float)this.numTransparence.Value / 100;
            // The combo boxes hold the enum values themselves, so SelectedItem casts straight
            // back. InitializeComponent preselects middle and no shrink, so neither cast sees
            // null.
            MarkLocation markLocation = (MarkLocation)this.cbLocation.SelectedItem;
            CompressSize compressSize = (CompressSize)this.cbCompressSize.SelectedItem;
            if (this.rdbText.Checked)
            {
                if (string.IsNullOrEmpty(this.txtWaterText.Text.Trim()))
                {
                    XtraMessageBox.Show("请输入水印文字", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                this.Presenter.AddTextWaterMark(_itemIdList, this.txtWaterText.Text.Trim(), this.fontDialog.Font, this.plColor.BackColor, transparence, markLocation, this.chkAddWaterToo.Checked, compressSize);
            }
            else
            {
                if (this.picWater.Image == null)
                {
                    XtraMessageBox.Show("请选择水印图片", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                this.Presenter.AddPicWaterMark(_itemIdList, this.picWater.Image, transparence, markLocation, this.chkAddWaterToo.Checked, compressSize);
            }
            // Runs only after the watermark call returns. A validation return above skips it and
            // keeps the dialog open for correction.
            this.Presenter.RefreshViewByWaterMarkByRowIndex(_rowIndexList);
            XtraMessageBox.Show("水印添加完成", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.rdbText = new RadioButton();
            this.rdbPic = new RadioButton();
            this.txtWaterText = new TextEdit();
            this.btnFont = new SimpleButton();
            this.plColor = new Panel();
            this.btnSelectPic = new SimpleButton();
            this.picWater = new PictureBox();
            this.lblLocation = new LabelControl();
            this.cbLocation = new ComboBox();
            this.lblCompress = new LabelControl();
            this.cbCompressSize = new ComboBox();
            this.lblTransparence = new LabelControl();
            this.numTransparence = new SpinEdit();
            this.chkAddWaterToo = new CheckEdit();
            this.btnOk = new SimpleButton();
            this.btnCancel = new SimpleButton();
            this.fontDialog = new FontDialog();
            this.colorDialog = new ColorDialog();
            this.openFileDialog = new OpenFileDialog();
            this.SuspendLayout();
            //
            // 文字水印
            //
            this.rdbText.Checked = true;
            this.rdbText.Location = new Point(16, 14);
            this.rdbText.Size = new Size(100, 20);
            this.rdbText.Text = "添加文字水印";
            this.txtWaterText.Location = new Point(120, 13);
            this.txtWaterText.Size = new Size(180, 21);
            this.btnFont.Location = new Point(308, 12);
            this.btnFont.Size = new Size(100, 23);
            this.btnFont.Text = "字体";
            this.btnFont.Click += new EventHandler(this.btnFont_Click);
            this.plColor.BackColor = Color.Black;
            this.plColor.BorderStyle = BorderStyle.FixedSingle;
            this.plColor.Cursor = Cursors.Hand;
            this.plColor.Location = new Point(416, 12);
            this.plColor.Size = new Size(23, 23);
            this.plColor.Click += new EventHandler(this.plColor_Click);
            //
            // 图片水印
            //
            this.rdbPic.Location = new Point(16, 50);
            this.rdbPic.Size = new Size(100, 20);
            this.rdbPic.Text = "添加图片水印";
            this.btnSelectPic.Location = new Point(120, 48);
            this.btnSelectPic.Size = new Size(100, 23);
            this.btnSelectPic.Text = "选择水印图片";
            this.btnSelectPic.Click += new EventHandler(this.btnSelectPic_Click);
            this.picWater.BorderStyle = BorderStyle.FixedSingle;
            this.picWater.Location = new Point(228, 44);
            this.picWater.Size = new Size(60, 60);
            this.picWater.SizeMode = PictureBoxSizeMode.Zoom;
            //
            // 位置、缩小、不透明度
            //
            this.lblLocation.AutoSize = true;
            this.lblLocation.Location = new Point(16, 120);
            this.lblLocation.Text = "位置";
            this.cbLocation.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbLocation.Items.AddRange(new object[] { MarkLocation.左上角, MarkLocation.左下角, MarkLocation.右上角, MarkLocation.右下角, MarkLocation.中间 });
            this.cbLocation.Location = new Point(80, 117);
            this.cbLocation.Size = new Size(100, 20);
            this.lblCompress.AutoSize = true;
            this.lblCompress.Location = new Point(200, 120);
            this.lblCompress.Text = "缩小水印";
            this.cbCompressSize.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbCompressSize.Items.AddRange(new object[] { CompressSize.不缩小, CompressSize.原图的1_4, CompressSize.原图的1_9, CompressSize.原图的1_16, CompressSize.原图的1_25, CompressSize.原图的1_36 });
            this.cbCompressSize.Location = new Point(264, 117);
            this.cbCompressSize.Size = new Size(110, 20);
            this.lblTransparence.AutoSize = true;
            this.lblTransparence.Location = new Point(16, 152);
            this.lblTransparence.Text = "不透明度(100为不透明)";
            this.numTransparence.Location = new Point(160, 150);
            this.numTransparence.Maximum = 100;
            this.numTransparence.Minimum = 0;
            this.numTransparence.Size = new Size(60, 21);
            this.numTransparence.Value = 100;
            this.chkAddWaterToo.Checked = true;
            this.chkAddWaterToo.Location = new Point(16, 184);
            this.chkAddWaterToo.Size = new Size(300, 20);
            this.chkAddWaterToo.Text = "已经添加水印的图片，不再继续添加水印";
            this.btnOk.Location = new Point(270, 220);
            this.btnOk.Size = new Size(90, 26);
            this.btnOk.Text = "添加水印";
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            this.btnCancel.Location = new Point(368, 220);
            this.btnCancel.Size = new Size(72, 26);
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.openFileDialog.Filter = "图片文件|*.jpg;*.jpeg;*.png;*.gif;*.bmp";
            //
            // PictureWaterMarkView
            //
            this.ClientSize = new Size(456, 260);
            this.Controls.AddRange(new Control[] { this.rdbText, this.txtWaterText, this.btnFont, this.plColor, this.rdbPic, this.btnSelectPic, this.picWater,
                this.lblLocation, this.cbLocation, this.lblCompress, this.cbCompressSize, this.lblTransparence, this.numTransparence, this.chkAddWaterToo, this.btnOk, this.btnCancel });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "PictureWaterMarkView";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "批量添加水印";
            this.cbLocation.SelectedIndex = 4;
            this.cbCompressSize.SelectedIndex = 0;
            this.ResumeLayout(false);
        }
    }
}
