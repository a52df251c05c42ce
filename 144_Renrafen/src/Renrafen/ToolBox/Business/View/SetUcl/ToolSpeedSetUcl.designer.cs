using DevExpress.XtraEditors;
using Resources2;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Renrafen.ToolBox.Business.View.SetUcl
{
	public partial class ToolSpeedSetUcl
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
			this.rbThread5 = new RadioButton();
			this.rbThread10 = new RadioButton();
			this.rbThread15 = new RadioButton();
			this.rbThread20 = new RadioButton();
			this.labelThreadNum = new LabelControl();
			this.labelOptions = new LabelControl();
			this.chkSnatch = new CheckEdit();
			this.chkCopyToAlibaba = new CheckEdit();
			this.chkSnatchJd = new CheckEdit();
			((System.ComponentModel.ISupportInitialize)this.chkSnatch.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.chkCopyToAlibaba.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.chkSnatchJd.Properties).BeginInit();
			base.SuspendLayout();
			this.rbThread5.AutoSize = true;
			this.rbThread5.Checked = true;
			this.rbThread5.Location = new System.Drawing.Point(35, 65);
			this.rbThread5.Name = StringTable.GetText2(97926);
			this.rbThread5.Size = new System.Drawing.Size(44, 18);
			this.rbThread5.TabIndex = 0;
			this.rbThread5.TabStop = true;
			this.rbThread5.Tag = StringTable.GetText2(21898);
			this.rbThread5.Text = StringTable.GetText2(97950);
			this.rbThread5.UseVisualStyleBackColor = true;
			this.rbThread10.AutoSize = true;
			this.rbThread10.Location = new System.Drawing.Point(90, 65);
			this.rbThread10.Name = StringTable.GetText2(97958);
			this.rbThread10.Size = new System.Drawing.Size(51, 18);
			this.rbThread10.TabIndex = 1;
			this.rbThread10.Tag = StringTable.GetText2(21898);
			this.rbThread10.Text = StringTable.GetText2(97970);
			this.rbThread10.UseVisualStyleBackColor = true;
			this.rbThread15.AutoSize = true;
			this.rbThread15.Location = new System.Drawing.Point(145, 65);
			this.rbThread15.Name = StringTable.GetText2(97980);
			this.rbThread15.Size = new System.Drawing.Size(51, 18);
			this.rbThread15.TabIndex = 2;
			this.rbThread15.Tag = StringTable.GetText2(21898);
			this.rbThread15.Text = StringTable.GetText2(97994);
			this.rbThread15.UseVisualStyleBackColor = true;
			this.rbThread20.AutoSize = true;
			this.rbThread20.Location = new System.Drawing.Point(200, 65);
			this.rbThread20.Name = StringTable.GetText2(98004);
			this.rbThread20.Size = new System.Drawing.Size(51, 18);
			this.rbThread20.TabIndex = 3;
			this.rbThread20.Tag = StringTable.GetText2(21898);
			this.rbThread20.Text = StringTable.GetText2(98018);
			this.rbThread20.UseVisualStyleBackColor = true;
			this.labelThreadNum.Location = new System.Drawing.Point(14, 26);
			this.labelThreadNum.Name = StringTable.GetText2(94714);
			this.labelThreadNum.Size = new System.Drawing.Size(132, 14);
			this.labelThreadNum.TabIndex = 11;
			this.labelThreadNum.Text = StringTable.GetText2(98028);
			this.labelOptions.Location = new System.Drawing.Point(14, 107);
			this.labelOptions.Name = StringTable.GetText2(94648);
			this.labelOptions.Size = new System.Drawing.Size(72, 14);
			this.labelOptions.TabIndex = 12;
			this.labelOptions.Text = StringTable.GetText2(98054);
			this.chkSnatch.Location = new System.Drawing.Point(33, 139);
			this.chkSnatch.Name = StringTable.GetText2(98070);
			this.chkSnatch.Properties.Caption = StringTable.GetText2(98092);
			this.chkSnatch.Size = new System.Drawing.Size(83, 19);
			this.chkSnatch.TabIndex = 13;
			this.chkCopyToAlibaba.Location = new System.Drawing.Point(33, 170);
			this.chkCopyToAlibaba.Name = StringTable.GetText2(98104);
			this.chkCopyToAlibaba.Properties.Caption = StringTable.GetText2(98140);
			this.chkCopyToAlibaba.Size = new System.Drawing.Size(113, 19);
			this.chkCopyToAlibaba.TabIndex = 14;
			this.chkSnatchJd.Location = new System.Drawing.Point(33, 200);
			this.chkSnatchJd.Name = StringTable.GetText2(98158);
			this.chkSnatchJd.Properties.Caption = StringTable.GetText2(98184);
			this.chkSnatchJd.Size = new System.Drawing.Size(83, 19);
			this.chkSnatchJd.TabIndex = 15;
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			base.Controls.Add(this.chkSnatchJd);
			base.Controls.Add(this.chkCopyToAlibaba);
			base.Controls.Add(this.chkSnatch);
			base.Controls.Add(this.labelOptions);
			base.Controls.Add(this.labelThreadNum);
			base.Controls.Add(this.rbThread20);
			base.Controls.Add(this.rbThread15);
			base.Controls.Add(this.rbThread10);
			base.Controls.Add(this.rbThread5);
			base.Name = StringTable.GetText2(98196);
			base.Size = new System.Drawing.Size(260, 285);
			((System.ComponentModel.ISupportInitialize)this.chkSnatch.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)this.chkCopyToAlibaba.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)this.chkSnatchJd.Properties).EndInit();
			base.ResumeLayout(false);
			base.PerformLayout();
		}

		private System.ComponentModel.IContainer components;

		private RadioButton rbThread5;

		private RadioButton rbThread10;

		private RadioButton rbThread15;

		private RadioButton rbThread20;

		private LabelControl labelThreadNum;

		private LabelControl labelOptions;

		private CheckEdit chkSnatch;

		private CheckEdit chkCopyToAlibaba;

		private CheckEdit chkSnatchJd;
	}
}
