/*
 * Shows one picture category as a checkbox, with its id kept in a hidden label. Setting
 * PicCateName updates the checkbox text: names up to 10 characters are shown as they are. Longer
 * names are cut to 10 characters plus "..", with the full name in a balloon tooltip. Each toggle
 * of the checkbox raises CheckedChangedChkBoxCateInfo with 1 for checked and 0 for unchecked. The
 * box starts checked, and no event is raised for that initial state.
 */
namespace Renrafen.Tool.SpacePictureClear.View
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    public class PictureSpaceCat : UserControl
    {
        /// <summary>
        /// Backing delegate for the CheckedChangedChkBoxCateInfo event; it is null until a handler
        /// subscribes.
        /// </summary>
        private CheckedChangedChkBoxCateInfoEventHandler CheckedChangedChkBoxCateInfoEvent;
        private IContainer components;
        private Label lblPicCategoryId;
        public CheckBox chkBoxCateInfo;
        private string _picCateId;
        private string _picCateName;

        public event CheckedChangedChkBoxCateInfoEventHandler CheckedChangedChkBoxCateInfo
        {
            // MethodImplOptions.Synchronized locks on the instance, so concurrent subscribe and
            // unsubscribe calls do not lose a combined delegate.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.CheckedChangedChkBoxCateInfoEvent = (CheckedChangedChkBoxCateInfoEventHandler) Delegate.Combine(this.CheckedChangedChkBoxCateInfoEvent, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.CheckedChangedChkBoxCateInfoEvent = (CheckedChangedChkBoxCateInfoEventHandler) Delegate.Remove(this.CheckedChangedChkBoxCateInfoEvent, value);
            }
        }

        public PictureSpaceCat()
        {
            this._picCateName = string.Empty;
            this._picCateId = string.Empty;
            this.InitializeComponent();
        }

        /// <summary>
        /// Nothing is raised when no handler is attached. The initial Checked = true in
        /// InitializeComponent is set before this handler is wired, so that value produces no call.
        /// </summary>
        private void chkBoxCateInfo_CheckedChanged(object sender, EventArgs e)
        {
            if (this.CheckedChangedChkBoxCateInfoEvent != null)
            {
                if (this.chkBoxCateInfo.Checked)
                {
                    this.CheckedChangedChkBoxCateInfoEvent(1);
                }
                else
                {
                    this.CheckedChangedChkBoxCateInfoEvent(0);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.chkBoxCateInfo = new CheckBox();
            this.lblPicCategoryId = new Label();
            base.SuspendLayout();
            this.chkBoxCateInfo.Checked = true;
            this.chkBoxCateInfo.CheckState = CheckState.Checked;
            this.chkBoxCateInfo.FlatAppearance.BorderColor = Color.Black;
            this.chkBoxCateInfo.FlatAppearance.CheckedBackColor = Color.Transparent;
            this.chkBoxCateInfo.FlatStyle = FlatStyle.Flat;
            this.chkBoxCateInfo.Font = new Font("宋体", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.chkBoxCateInfo.ForeColor = Color.FromArgb(0, 0, 6, 0x66);
            this.chkBoxCateInfo.Location = new System.Drawing.Point(0x1a, 5);
            this.chkBoxCateInfo.Name = "chkBoxCateInfo";
            this.chkBoxCateInfo.Size = new System.Drawing.Size(0xae, 0x11);
            this.chkBoxCateInfo.TabIndex = 0;
            this.chkBoxCateInfo.Text = "示例促销_横幅素材(勿删)";
            this.chkBoxCateInfo.UseVisualStyleBackColor = true;
            this.chkBoxCateInfo.CheckedChanged += new EventHandler(this.chkBoxCateInfo_CheckedChanged);
            this.lblPicCategoryId.Location = new System.Drawing.Point(0xce, 8);
            this.lblPicCategoryId.Name = "lblPicCategoryId";
            this.lblPicCategoryId.Size = new System.Drawing.Size(14, 14);
            this.lblPicCategoryId.TabIndex = 1;
            this.lblPicCategoryId.Text = "1";
            this.lblPicCategoryId.Visible = false;
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Transparent;
            base.Controls.Add(this.lblPicCategoryId);
            base.Controls.Add(this.chkBoxCateInfo);
            base.Name = "PictureSpaceCat";
            base.Size = new System.Drawing.Size(0xf2, 0x1a);
            base.ResumeLayout(false);
        }

        public string PicCateName
        {
            get
            {
                return this._picCateName;
            }
            set
            {
                this._picCateName = value;
                // The value must not be null, because Length is read. Example: a 12-character name
                // shows its first 10 characters followed by "..". A new ToolTip is created on each
                // long-name assignment.
                if (this._picCateName.Length > 10)
                {
                    ToolTip toolTip1 = new ToolTip();
                    toolTip1.InitialDelay = 200;
                    toolTip1.AutoPopDelay = 0x2710;
                    toolTip1.ReshowDelay = 200;
                    toolTip1.ShowAlways = true;
                    toolTip1.IsBalloon = true;
                    toolTip1.SetToolTip(this.chkBoxCateInfo, this._picCateName);
                    // Substring(0, 10) cannot go out of range here, because Length is greater than
                    // 10.
                    this.chkBoxCateInfo.Text = this._picCateName.Substring(0, 10) + "..";
                }
                else
                {
                    this.chkBoxCateInfo.Text = this._picCateName;
                }
            }
        }

        public string PicCateId
        {
            get
            {
                return this._picCateId;
            }
            set
            {
                this._picCateId = value;
                // Mirrors the id into the hidden label so the label and the field stay in step.
                this.lblPicCategoryId.Text = this._picCateId;
            }
        }

        /// <summary>
        /// isChecked is 1 when the box is checked and 0 when it is not.
        /// </summary>
        public delegate void CheckedChangedChkBoxCateInfoEventHandler(int isChecked);
    }
}
