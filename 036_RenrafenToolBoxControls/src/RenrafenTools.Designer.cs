namespace Renrafen.ToolBox.Controls
{
    partial class RenrafenTools
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RenrafenTools));
            this.panelWhole = new DevExpress.XtraEditors.PanelControl();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.lnkAdd = new DevExpress.XtraEditors.HyperLinkEdit();
            this.picAdd = new DevExpress.XtraEditors.PictureEdit();
            this.lblName = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.panelWhole)).BeginInit();
            this.panelWhole.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lnkAdd.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picAdd.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panelWhole
            // 
            this.panelWhole.BackgroundImage = Properties.Resources.bg;
            this.panelWhole.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelWhole.Controls.Add(this.splitContainer1);
            this.panelWhole.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelWhole.Location = new System.Drawing.Point(0, 0);
            this.panelWhole.Margin = new System.Windows.Forms.Padding(0);
            this.panelWhole.MaximumSize = new System.Drawing.Size(90, 90);
            this.panelWhole.MinimumSize = new System.Drawing.Size(90, 90);
            this.panelWhole.Name = "panelWhole";
            this.panelWhole.Padding = new System.Windows.Forms.Padding(3);
            this.panelWhole.Size = new System.Drawing.Size(90, 90);
            this.panelWhole.TabIndex = 7;
            this.panelWhole.MouseLeave += new System.EventHandler(this.RenrafenTools_MouseLeave);
            this.panelWhole.MouseMove += new System.Windows.Forms.MouseEventHandler(this.RenrafenTools_MouseMove);
            this.panelWhole.Click += new System.EventHandler(this.RenrafenTools_Click);
            this.panelWhole.MouseHover += new System.EventHandler(this.RenrafenTools_MouseHover);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new System.Drawing.Point(3, 3);
            this.splitContainer1.Margin = new System.Windows.Forms.Padding(0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.splitContainer1.Panel1.Controls.Add(this.lnkAdd);
            this.splitContainer1.Panel1.Controls.Add(this.picAdd);
            this.splitContainer1.Panel1.MouseLeave += new System.EventHandler(this.RenrafenTools_MouseLeave);
            this.splitContainer1.Panel1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.RenrafenTools_MouseMove);
            this.splitContainer1.Panel1.Click += new System.EventHandler(this.RenrafenTools_Click);
            this.splitContainer1.Panel1.MouseHover += new System.EventHandler(this.RenrafenTools_MouseHover);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.lblName);
            this.splitContainer1.Panel2.Click += new System.EventHandler(this.RenrafenTools_Click);
            this.splitContainer1.Panel2MinSize = 19;
            this.splitContainer1.Size = new System.Drawing.Size(84, 84);
            this.splitContainer1.SplitterDistance = 64;
            this.splitContainer1.SplitterWidth = 1;
            this.splitContainer1.TabIndex = 6;
            this.splitContainer1.Click += new System.EventHandler(this.RenrafenTools_Click);
            this.splitContainer1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.RenrafenTools_MouseMove);
            this.splitContainer1.MouseLeave += new System.EventHandler(this.RenrafenTools_MouseLeave);
            this.splitContainer1.MouseHover += new System.EventHandler(this.RenrafenTools_MouseHover);
            // 
            // lnkAdd
            // 
            this.lnkAdd.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lnkAdd.EditValue = "添加工具";
            this.lnkAdd.Location = new System.Drawing.Point(27, 29);
            this.lnkAdd.Name = "lnkAdd";
            this.lnkAdd.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.lnkAdd.Properties.Appearance.Options.UseBackColor = true;
            this.lnkAdd.Properties.Appearance.Options.UseFont = true;
            this.lnkAdd.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.lnkAdd.Size = new System.Drawing.Size(53, 19);
            this.lnkAdd.TabIndex = 5;
            this.lnkAdd.MouseHover += new System.EventHandler(this.RenrafenTools_MouseHover);
            this.lnkAdd.MouseMove += new System.Windows.Forms.MouseEventHandler(this.RenrafenTools_MouseMove);
            this.lnkAdd.MouseLeave += new System.EventHandler(this.RenrafenTools_MouseLeave);
            this.lnkAdd.Click += new System.EventHandler(this.RenrafenTools_Click);
            // 
            // picAdd
            // 
            this.picAdd.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picAdd.EditValue = resources.GetObject("picAdd.EditValue");
            this.picAdd.Location = new System.Drawing.Point(8, 27);
            this.picAdd.Name = "picAdd";
            this.picAdd.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.picAdd.Properties.Appearance.Options.UseBackColor = true;
            this.picAdd.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.picAdd.Size = new System.Drawing.Size(17, 22);
            this.picAdd.TabIndex = 4;
            this.picAdd.MouseMove += new System.Windows.Forms.MouseEventHandler(this.RenrafenTools_MouseMove);
            this.picAdd.MouseLeave += new System.EventHandler(this.RenrafenTools_MouseLeave);
            this.picAdd.MouseHover += new System.EventHandler(this.RenrafenTools_MouseHover);
            this.picAdd.Click += new System.EventHandler(this.RenrafenTools_Click);
            // 
            // lblName
            // 
            this.lblName.Appearance.Options.UseTextOptions = true;
            this.lblName.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lblName.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lblName.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblName.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.lblName.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblName.Location = new System.Drawing.Point(0, 0);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(84, 19);
            this.lblName.TabIndex = 2;
            this.lblName.Text = "工具名称";
            this.lblName.MouseLeave += new System.EventHandler(this.RenrafenTools_MouseLeave);
            this.lblName.MouseMove += new System.Windows.Forms.MouseEventHandler(this.RenrafenTools_MouseMove);
            this.lblName.Click += new System.EventHandler(this.RenrafenTools_Click);
            this.lblName.MouseHover += new System.EventHandler(this.RenrafenTools_MouseHover);
            // 
            // RenrafenTools
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.panelWhole);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.MaximumSize = new System.Drawing.Size(90, 90);
            this.MinimumSize = new System.Drawing.Size(90, 90);
            this.Name = "RenrafenTools";
            this.Size = new System.Drawing.Size(90, 90);
            this.MouseLeave += new System.EventHandler(this.RenrafenTools_MouseLeave);
            this.Click += new System.EventHandler(this.RenrafenTools_Click);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.RenrafenTools_MouseMove);
            this.MouseHover += new System.EventHandler(this.RenrafenTools_MouseHover);
            ((System.ComponentModel.ISupportInitialize)(this.panelWhole)).EndInit();
            this.panelWhole.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lnkAdd.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picAdd.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl lblName;
        private DevExpress.XtraEditors.PictureEdit picAdd;
        private DevExpress.XtraEditors.HyperLinkEdit lnkAdd;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private DevExpress.XtraEditors.PanelControl panelWhole;
    }
}
