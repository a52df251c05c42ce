using Renrafen.Tool.ItemQuery.Entity;

namespace Renrafen.Tool.ItemQuery.View
{
    partial class DisplayItemQueryView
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

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DisplayItemQueryView));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.panel1 = new DevExpress.XtraEditors.XtraUserControl();
            this.btn_mobile_search = new DevExpress.XtraEditors.SimpleButton();
            this.dgv_orderInfo = new System.Windows.Forms.DataGridView();
            this.dgv_ItemInfo = new System.Windows.Forms.DataGridView();
            this.label6 = new DevExpress.XtraEditors.LabelControl();
            this.lblSearchProgress = new DevExpress.XtraEditors.LabelControl();
            this.btn_pc_search = new DevExpress.XtraEditors.SimpleButton();
            this.lb_warningKeywords = new DevExpress.XtraEditors.LabelControl();
            this.txtBox_itemUrl = new DevExpress.XtraEditors.TextEdit();
            this.label4 = new DevExpress.XtraEditors.LabelControl();
            this.label1 = new DevExpress.XtraEditors.LabelControl();
            this.label3 = new DevExpress.XtraEditors.LabelControl();
            this.label8 = new DevExpress.XtraEditors.LabelControl();
            this.label7 = new DevExpress.XtraEditors.LabelControl();
            this.label5 = new DevExpress.XtraEditors.LabelControl();
            this.label2 = new DevExpress.XtraEditors.LabelControl();
            this.txtBox_KeyWords = new DevExpress.XtraEditors.TextEdit();
            this.rb_autoSelect = new System.Windows.Forms.RadioButton();
            this.rb_inputSelect = new System.Windows.Forms.RadioButton();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_orderInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_ItemInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBox_itemUrl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBox_KeyWords.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.panel1.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // btn_mobile_search
            // 
            resources.ApplyResources(this.btn_mobile_search, "btn_mobile_search");
            this.btn_mobile_search.Name = "btn_mobile_search";
            this.btn_mobile_search.Click += new System.EventHandler(this.btn_mobile_search_Click);
            // 
            // dgv_orderInfo
            // 
            resources.ApplyResources(this.dgv_orderInfo, "dgv_orderInfo");
            this.dgv_orderInfo.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgv_orderInfo.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgv_orderInfo.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgv_orderInfo.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_orderInfo.Name = "dgv_orderInfo";
            this.dgv_orderInfo.RowTemplate.Height = 23;
            this.dgv_orderInfo.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_orderInfo_CellClick);
            // 
            // dgv_ItemInfo
            // 
            resources.ApplyResources(this.dgv_ItemInfo, "dgv_ItemInfo");
            this.dgv_ItemInfo.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgv_ItemInfo.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgv_ItemInfo.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            this.dgv_ItemInfo.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgv_ItemInfo.Name = "dgv_ItemInfo";
            this.dgv_ItemInfo.RowTemplate.Height = 23;
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.label6.Appearance.ForeColor = System.Drawing.Color.Red;
            this.label6.Appearance.Options.UseBackColor = true;
            this.label6.Appearance.Options.UseForeColor = true;
            this.label6.Name = "label6";
            // 
            // lblSearchProgress
            // 
            resources.ApplyResources(this.lblSearchProgress, "lblSearchProgress");
            this.lblSearchProgress.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.lblSearchProgress.Appearance.Options.UseForeColor = true;
            this.lblSearchProgress.Name = "lblSearchProgress";
            // 
            // btn_pc_search
            // 
            resources.ApplyResources(this.btn_pc_search, "btn_pc_search");
            this.btn_pc_search.Name = "btn_pc_search";
            this.btn_pc_search.Click += new System.EventHandler(this.btn_search_Click);
            // 
            // lb_warningKeywords
            // 
            resources.ApplyResources(this.lb_warningKeywords, "lb_warningKeywords");
            this.lb_warningKeywords.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.lb_warningKeywords.Appearance.Options.UseBackColor = true;
            this.lb_warningKeywords.Name = "lb_warningKeywords";
            // 
            // txtBox_itemUrl
            // 
            resources.ApplyResources(this.txtBox_itemUrl, "txtBox_itemUrl");
            this.txtBox_itemUrl.Name = "txtBox_itemUrl";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.label4.Appearance.Font = new System.Drawing.Font("宋体", 9F);
            this.label4.Appearance.ForeColor = System.Drawing.Color.RoyalBlue;
            this.label4.Appearance.Options.UseBackColor = true;
            this.label4.Appearance.Options.UseFont = true;
            this.label4.Appearance.Options.UseForeColor = true;
            this.label4.Name = "label4";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.label1.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.label1.Appearance.Options.UseBackColor = true;
            this.label1.Appearance.Options.UseForeColor = true;
            this.label1.Name = "label1";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.label3.Appearance.Font = new System.Drawing.Font("宋体", 9F);
            this.label3.Appearance.ForeColor = System.Drawing.Color.RoyalBlue;
            this.label3.Appearance.Options.UseBackColor = true;
            this.label3.Appearance.Options.UseFont = true;
            this.label3.Appearance.Options.UseForeColor = true;
            this.label3.Name = "label3";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.label8.Appearance.Options.UseBackColor = true;
            this.label8.Name = "label8";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.label7.Appearance.Options.UseBackColor = true;
            this.label7.Name = "label7";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.label5.Appearance.Options.UseBackColor = true;
            this.label5.Name = "label5";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.label2.Appearance.Options.UseBackColor = true;
            this.label2.Name = "label2";
            // 
            // txtBox_KeyWords
            // 
            resources.ApplyResources(this.txtBox_KeyWords, "txtBox_KeyWords");
            this.txtBox_KeyWords.Name = "txtBox_KeyWords";
            // 
            // rb_autoSelect
            // 
            resources.ApplyResources(this.rb_autoSelect, "rb_autoSelect");
            this.rb_autoSelect.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.rb_autoSelect.Checked = true;
            this.rb_autoSelect.ForeColor = System.Drawing.SystemColors.ControlText;
            this.rb_autoSelect.Name = "rb_autoSelect";
            this.rb_autoSelect.TabStop = true;
            this.rb_autoSelect.UseVisualStyleBackColor = false;
            this.rb_autoSelect.CheckedChanged += new System.EventHandler(this.rb_autoSelect_CheckedChanged);
            // 
            // rb_inputSelect
            // 
            resources.ApplyResources(this.rb_inputSelect, "rb_inputSelect");
            this.rb_inputSelect.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.rb_inputSelect.Name = "rb_inputSelect";
            this.rb_inputSelect.TabStop = true;
            this.rb_inputSelect.UseVisualStyleBackColor = false;
            this.rb_inputSelect.CheckedChanged += new System.EventHandler(this.rb_inputSelect_CheckedChanged);
            // 
            // labelControl1
            // 
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.labelControl1.Appearance.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelControl1.Appearance.Options.UseBackColor = true;
            this.labelControl1.Appearance.Options.UseForeColor = true;
            this.labelControl1.Name = "labelControl1";
            // 
            // DisplayItemQueryView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.Controls.Add(this.lblSearchProgress);
            this.Controls.Add(this.btn_mobile_search);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.dgv_orderInfo);
            this.Controls.Add(this.rb_inputSelect);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.rb_autoSelect);
            this.Controls.Add(this.dgv_ItemInfo);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.txtBox_KeyWords);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btn_pc_search);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.lb_warningKeywords);
            this.Controls.Add(this.txtBox_itemUrl);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.panel1);
            this.Name = "DisplayItemQueryView";
            ((System.ComponentModel.ISupportInitialize)(this.dgv_orderInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_ItemInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBox_itemUrl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBox_KeyWords.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.XtraUserControl panel1;
        private System.Windows.Forms.RadioButton rb_inputSelect;
        private System.Windows.Forms.RadioButton rb_autoSelect;
        private DevExpress.XtraEditors.TextEdit txtBox_itemUrl;
        private DevExpress.XtraEditors.TextEdit txtBox_KeyWords;
        private System.Windows.Forms.DataGridView dgv_orderInfo;
        private System.Windows.Forms.DataGridView dgv_ItemInfo;
        private DevExpress.XtraEditors.SimpleButton btn_pc_search;
        private DevExpress.XtraEditors.SimpleButton btn_mobile_search;
        private DevExpress.XtraEditors.LabelControl label4;
        private DevExpress.XtraEditors.LabelControl label1;
        private DevExpress.XtraEditors.LabelControl label3;
        private DevExpress.XtraEditors.LabelControl label2;
        private DevExpress.XtraEditors.LabelControl lb_warningKeywords;
        private DevExpress.XtraEditors.LabelControl label5;
        private DevExpress.XtraEditors.LabelControl lblSearchProgress;
        private DevExpress.XtraEditors.LabelControl label6;
        private DevExpress.XtraEditors.LabelControl label7;
        private DevExpress.XtraEditors.LabelControl label8;
        private DevExpress.XtraEditors.LabelControl labelControl1;
    }
}
