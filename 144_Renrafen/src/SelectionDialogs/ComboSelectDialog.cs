/*
 * A modal picker that shows a list of image-bearing items in a drop-down and returns the chosen
 * item's value as an integer. ShowViewUseDialog binds the list to the combo box, shows the form
 * modally, and reads the selected value only when the form was closed with OK. The OK handler
 * checks the selection. It either reports an error through a lazily created ShopConfig linked to
 * the combo box, or closes with OK. Cancel closes without OK, so the caller gets 0.
 */
namespace SelectionDialogs
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using DevExpress.Utils;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using Resources2;
    using ShopConfiguration;
    using App.UseDialogs;
    using Renrafen.CommonUtil;
    using Renrafen.ToolBox.Common;
    using Renrafen.ToolBox.Controls;
    using Renrafen.ToolBox.Tool;
    using App.Startup;

    internal class ComboSelectDialog : XtraForm, IDialogForm, IViewBase
    {
        /// <summary>
        /// Null until GetShopConfig first runs, which happens only when the OK button refuses a
        /// selection.
        /// </summary>
        private ShopConfig shopConfig;
        private IContainer components;
        private LabelControl labelPrompt;
        private RenrafenComboBoxWithImg comboItems;
        private SimpleButton buttonOk;
        private GroupControl groupMain;
        private SimpleButton buttonCancel;
        private PictureEdit pictureLine;
        private LabelControl labelNote;
        private LabelControl labelTip;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ComboSelectDialog()
        {
            StartupHook.Initialize();
            this.shopConfig = null;
            this.components = null;
            this.InitializeComponent();
            base.Icon = ToolServer.ToolBoxIcon;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int ShowViewUseDialog(IList<BeanWithImg> items)
        {
            // With exactly one item there is nothing to choose, so its value is returned without
            // showing the dialog. A null or empty list still goes through the modal path.
            if ((items != null) && (items.Count == 1))
            {
                base.DialogResult = DialogResult.OK;
                base.Close();
                return DataConvert.ToInt(items[0].Value);
            }
            this.comboItems.DataSource = items;
            base.ShowDialog();
            if (base.DialogResult == DialogResult.OK)
            {
                return DataConvert.ToInt(this.comboItems.SelectedValue);
            }
            // Cancel or closing the window returns 0, while values accepted by the OK button are
            // always positive.
            return 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ButtonOk_Click(object sender, EventArgs e)
        {
            // Values of 0 or below, and the value 2, are refused with an error message. The form
            // stays open so the user can choose again.
            int num = DataConvert.ToInt(this.comboItems.SelectedValue);
            if (num <= 0)
            {
                this.GetShopConfig().SetErrInfo(StringTable.GetText2(0x19808), StringTable.GetText2(0x197fa));
                ErrInfoShow.ShowError(this.GetShopConfig());
            }
            else if (num == 2)
            {
                this.GetShopConfig().SetErrInfo(StringTable.GetText2(0x192c8), StringTable.GetText2(0x197fa));
                ErrInfoShow.ShowError(this.GetShopConfig());
            }
            else
            {
                base.DialogResult = DialogResult.OK;
                base.Close();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ButtonCancel_Click(object sender, EventArgs e)
        {
            // In a modal form, closing without setting DialogResult leaves it as Cancel, so
            // ShowViewUseDialog returns 0.
            base.Close();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if ((disposing && (this.components != null)))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ComboSelectDialog));
            this.labelPrompt = new LabelControl();
            this.buttonOk = new SimpleButton();
            this.groupMain = new GroupControl();
            this.labelTip = new LabelControl();
            this.labelNote = new LabelControl();
            this.pictureLine = new PictureEdit();
            this.buttonCancel = new SimpleButton();
            this.comboItems = new RenrafenComboBoxWithImg();
            this.groupMain.BeginInit();
            this.groupMain.SuspendLayout();
            this.pictureLine.Properties.BeginInit();
            base.SuspendLayout();
            this.labelPrompt.AutoSizeMode = LabelAutoSizeMode.Horizontal;
            this.labelPrompt.Location = new Point(0x13, 0x24);
            this.labelPrompt.Name = StringTable.GetText2(0xce18);
            this.labelPrompt.Size = new Size(0x90, 14);
            this.labelPrompt.TabIndex = 0;
            this.labelPrompt.Text = StringTable.GetText2(0x19822);
            this.buttonOk.Location = new Point(0x10d, 0xee);
            this.buttonOk.Name = StringTable.GetText2(0x17648);
            this.buttonOk.Size = new Size(0x4b, 0x17);
            this.buttonOk.TabIndex = 2;
            this.buttonOk.Text = StringTable.GetText2(0x1983e);
            this.buttonOk.Click += new EventHandler(this.ButtonOk_Click);
            this.groupMain.BorderStyle = BorderStyles.NoBorder;
            this.groupMain.Controls.Add(this.labelTip);
            this.groupMain.Controls.Add(this.labelNote);
            this.groupMain.Controls.Add(this.pictureLine);
            this.groupMain.Controls.Add(this.labelPrompt);
            this.groupMain.Controls.Add(this.comboItems);
            this.groupMain.Location = new Point(2, 0);
            this.groupMain.Name = StringTable.GetText2(0x161c2);
            this.groupMain.Size = new Size(0x1b6, 0xe9);
            this.groupMain.TabIndex = 3;
            this.labelTip.Appearance.ForeColor = Color.Blue;
            this.labelTip.Appearance.Options.UseForeColor = true;
            this.labelTip.AutoSizeMode = LabelAutoSizeMode.None;
            this.labelTip.Location = new Point(0x15, 0x7e);
            this.labelTip.Name = StringTable.GetText2(0x171fa);
            this.labelTip.Size = new Size(0x24, 14);
            this.labelTip.TabIndex = 4;
            this.labelTip.Tag = "";
            this.labelTip.Text = StringTable.GetText2(0x19848);
            this.labelNote.AutoSizeMode = LabelAutoSizeMode.None;
            this.labelNote.Location = new Point(0x17, 0x92);
            this.labelNote.Name = StringTable.GetText2(0x171b8);
            this.labelNote.Size = new Size(0x193, 0x2a);
            this.labelNote.TabIndex = 3;
            this.labelNote.Text = StringTable.GetText2(0x19852);
            this.pictureLine.Dock = DockStyle.Bottom;
            this.pictureLine.Location = new Point(0, 0xe8);
            this.pictureLine.Name = StringTable.GetText2(0x158fa);
            this.pictureLine.Properties.ShowMenu = false;
            this.pictureLine.Size = new Size(0x1b6, 1);
            this.pictureLine.TabIndex = 2;
            this.buttonCancel.Location = new Point(0x163, 0xed);
            this.buttonCancel.Name = StringTable.GetText2(0xcd3c);
            this.buttonCancel.Size = new Size(0x4b, 0x17);
            this.buttonCancel.TabIndex = 4;
            this.buttonCancel.Text = StringTable.GetText2(0xcd52);
            this.buttonCancel.Click += new EventHandler(this.ButtonCancel_Click);
            this.comboItems.DataSource = null;
            this.comboItems.DisplayMember = StringTable.GetText2(0x175a4);
            this.comboItems.DrawMode = DrawMode.OwnerDrawVariable;
            this.comboItems.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboItems.FormattingEnabled = true;
            this.comboItems.Location = new Point(0x15, 0x3d);
            this.comboItems.Name = StringTable.GetText2(0x19900);
            this.comboItems.Size = new Size(0xba, 0x16);
            this.comboItems.TabIndex = 1;
            this.comboItems.ValueMember = StringTable.GetText2(0x19918);
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x1bc, 0x110);
            base.Controls.Add(this.buttonCancel);
            base.Controls.Add(this.groupMain);
            base.Controls.Add(this.buttonOk);
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            base.Icon = (Icon) resources.GetObject(StringTable.GetText2(0xce6e));
            base.MaximizeBox = false;
            this.MaximumSize = new Size(450, 300);
            base.MinimizeBox = false;
            this.MinimumSize = new Size(450, 300);
            base.Name = StringTable.GetText2(0x19926);
            base.Padding = new Padding(3);
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = StringTable.GetText2(0x1994c);
            this.groupMain.EndInit();
            this.groupMain.ResumeLayout(false);
            this.pictureLine.Properties.EndInit();
            base.ResumeLayout(false);
        }

        [MethodImpl(MethodImplOptions.NoInlining), SpecialName]
        private ShopConfig GetShopConfig()
        {
            if (this.shopConfig == null)
            {
                this.shopConfig = new ShopConfig();
                // Built once and linked to the combo box under the same text key that
                // ButtonOk_Click passes as the second argument of SetErrInfo.
                this.shopConfig.RelativePropertyToControl(StringTable.GetText2(0x197fa), this.comboItems);
            }
            return this.shopConfig;
        }
    }
}
