namespace Renrafen.Tool.Weidian.View
{
    partial class DataSetView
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
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.btnRefresh = new DevExpress.XtraEditors.SimpleButton();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.chkMergeDesc = new System.Windows.Forms.CheckBox();
            this.label18 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.textEnd = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.textStart = new System.Windows.Forms.TextBox();
            this.rdCancelCheck = new System.Windows.Forms.RadioButton();
            this.rdCheckItemCode = new System.Windows.Forms.RadioButton();
            this.rdCheckItemName = new System.Windows.Forms.RadioButton();
            this.label7 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtAdd = new System.Windows.Forms.TextBox();
            this.txtRide = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.chkIsPrice = new System.Windows.Forms.CheckBox();
            this.chkIsFillCode = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.imgcmbShopList = new Renrafen.ToolBox.Controls.RenrafenComboBoxWithImg();
            this.lnkAddShop = new System.Windows.Forms.LinkLabel();
            this.label2 = new System.Windows.Forms.Label();
            this.btnBeforeStep = new DevExpress.XtraEditors.SimpleButton();
            this.btnNext = new DevExpress.XtraEditors.SimpleButton();
            this.chkCx = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.labelControl1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
            this.splitContainer1.Size = new System.Drawing.Size(967, 573);
            this.splitContainer1.SplitterDistance = 40;
            this.splitContainer1.TabIndex = 4;
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelControl1.Appearance.Options.UseFont = true;
            this.labelControl1.Location = new System.Drawing.Point(16, 15);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(170, 12);
            this.labelControl1.TabIndex = 1;
            this.labelControl1.Text = "共6步，当前第3步，参数设置";
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.groupBox3);
            this.splitContainer2.Panel1.Controls.Add(this.groupBox2);
            this.splitContainer2.Panel1.Controls.Add(this.groupBox1);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.btnBeforeStep);
            this.splitContainer2.Panel2.Controls.Add(this.btnNext);
            this.splitContainer2.Size = new System.Drawing.Size(967, 529);
            this.splitContainer2.SplitterDistance = 474;
            this.splitContainer2.TabIndex = 0;
            // 
            // groupBox3
            // 
            this.groupBox3.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.groupBox3.Controls.Add(this.label6);
            this.groupBox3.Controls.Add(this.label5);
            this.groupBox3.Controls.Add(this.btnRefresh);
            this.groupBox3.Controls.Add(this.flowLayoutPanel2);
            this.groupBox3.Location = new System.Drawing.Point(76, 306);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(835, 163);
            this.groupBox3.TabIndex = 2;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "所属分类";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(398, 45);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(91, 14);
            this.label6.TabIndex = 29;
            this.label6.Text = "当前无分类信息";
            this.label6.Visible = false;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.ForeColor = System.Drawing.Color.Red;
            this.label5.Location = new System.Drawing.Point(149, 21);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(247, 14);
            this.label5.TabIndex = 28;
            this.label5.Text = "选择店铺后请点击刷新，以获取最新分类信息";
            // 
            // btnRefresh
            // 
            this.btnRefresh.Location = new System.Drawing.Point(87, 18);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(53, 23);
            this.btnRefresh.TabIndex = 27;
            this.btnRefresh.Text = "刷新";
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // flowLayoutPanel2
            // 
            this.flowLayoutPanel2.AutoScroll = true;
            this.flowLayoutPanel2.Location = new System.Drawing.Point(97, 45);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            this.flowLayoutPanel2.Size = new System.Drawing.Size(231, 108);
            this.flowLayoutPanel2.TabIndex = 1;
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.groupBox2.Controls.Add(this.chkCx);
            this.groupBox2.Controls.Add(this.chkMergeDesc);
            this.groupBox2.Controls.Add(this.label18);
            this.groupBox2.Controls.Add(this.label17);
            this.groupBox2.Controls.Add(this.textEnd);
            this.groupBox2.Controls.Add(this.label16);
            this.groupBox2.Controls.Add(this.textStart);
            this.groupBox2.Controls.Add(this.rdCancelCheck);
            this.groupBox2.Controls.Add(this.rdCheckItemCode);
            this.groupBox2.Controls.Add(this.rdCheckItemName);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.txtAdd);
            this.groupBox2.Controls.Add(this.txtRide);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.chkIsPrice);
            this.groupBox2.Controls.Add(this.chkIsFillCode);
            this.groupBox2.Location = new System.Drawing.Point(76, 90);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(835, 210);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "数据处理设置";
            // 
            // chkMergeDesc
            // 
            this.chkMergeDesc.AutoSize = true;
            this.chkMergeDesc.Location = new System.Drawing.Point(102, 165);
            this.chkMergeDesc.Name = "chkMergeDesc";
            this.chkMergeDesc.Size = new System.Drawing.Size(134, 18);
            this.chkMergeDesc.TabIndex = 59;
            this.chkMergeDesc.Text = "描述图合并到主图中";
            this.chkMergeDesc.UseVisualStyleBackColor = true;
            // 
            // label18
            // 
            this.label18.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(100, 144);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(111, 14);
            this.label18.TabIndex = 58;
            this.label18.Text = "抓取主图范围     第";
            // 
            // label17
            // 
            this.label17.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(431, 144);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(352, 14);
            this.label17.TabIndex = 57;
            this.label17.Text = "张（例如：输入从第1张到第3张，则所有商品只抓取前3张主图）";
            // 
            // textEnd
            // 
            this.textEnd.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.textEnd.Location = new System.Drawing.Point(380, 141);
            this.textEnd.Name = "textEnd";
            this.textEnd.Size = new System.Drawing.Size(45, 21);
            this.textEnd.TabIndex = 56;
            this.textEnd.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textEnd_KeyPress);
            // 
            // label16
            // 
            this.label16.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(291, 144);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(59, 14);
            this.label16.TabIndex = 55;
            this.label16.Text = "张    -  第";
            // 
            // textStart
            // 
            this.textStart.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.textStart.Location = new System.Drawing.Point(240, 141);
            this.textStart.Name = "textStart";
            this.textStart.Size = new System.Drawing.Size(45, 21);
            this.textStart.TabIndex = 54;
            this.textStart.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textStart_KeyPress);
            // 
            // rdCancelCheck
            // 
            this.rdCancelCheck.AutoSize = true;
            this.rdCancelCheck.Checked = true;
            this.rdCancelCheck.Location = new System.Drawing.Point(133, 115);
            this.rdCancelCheck.Name = "rdCancelCheck";
            this.rdCancelCheck.Size = new System.Drawing.Size(73, 18);
            this.rdCancelCheck.TabIndex = 1;
            this.rdCancelCheck.TabStop = true;
            this.rdCancelCheck.Text = "跳过检测";
            this.rdCancelCheck.UseVisualStyleBackColor = true;
            // 
            // rdCheckItemCode
            // 
            this.rdCheckItemCode.AutoSize = true;
            this.rdCheckItemCode.Location = new System.Drawing.Point(375, 115);
            this.rdCheckItemCode.Name = "rdCheckItemCode";
            this.rdCheckItemCode.Size = new System.Drawing.Size(109, 18);
            this.rdCheckItemCode.TabIndex = 1;
            this.rdCheckItemCode.Text = "按商品编码检测";
            this.rdCheckItemCode.UseVisualStyleBackColor = true;
            this.rdCheckItemCode.Visible = false;
            // 
            // rdCheckItemName
            // 
            this.rdCheckItemName.AutoSize = true;
            this.rdCheckItemName.Location = new System.Drawing.Point(236, 115);
            this.rdCheckItemName.Name = "rdCheckItemName";
            this.rdCheckItemName.Size = new System.Drawing.Size(109, 18);
            this.rdCheckItemName.TabIndex = 1;
            this.rdCheckItemName.Text = "按商品名称检测";
            this.rdCheckItemName.UseVisualStyleBackColor = true;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(128, 92);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(303, 14);
            this.label7.TabIndex = 30;
            this.label7.Text = "重复商品检测     检查线上已有商品是否与抓取商品重名";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.Red;
            this.label1.Location = new System.Drawing.Point(206, 39);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(504, 14);
            this.label1.TabIndex = 2;
            this.label1.Text = "注意:因微店单个商品最多支持30个sku ，若原商品数据中销售属性项>30条，则默认取前30项";
            this.label1.Visible = false;
            // 
            // txtAdd
            // 
            this.txtAdd.Enabled = false;
            this.txtAdd.Location = new System.Drawing.Point(312, 64);
            this.txtAdd.Name = "txtAdd";
            this.txtAdd.Size = new System.Drawing.Size(51, 21);
            this.txtAdd.TabIndex = 5;
            this.txtAdd.Text = "0";
            // 
            // txtRide
            // 
            this.txtRide.Enabled = false;
            this.txtRide.Location = new System.Drawing.Point(232, 64);
            this.txtRide.Name = "txtRide";
            this.txtRide.Size = new System.Drawing.Size(51, 21);
            this.txtRide.TabIndex = 4;
            this.txtRide.Text = "1";
            this.txtRide.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtRide_KeyPress);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Enabled = false;
            this.label4.Location = new System.Drawing.Point(290, 66);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(15, 14);
            this.label4.TabIndex = 3;
            this.label4.Text = "+";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Enabled = false;
            this.label3.Location = new System.Drawing.Point(128, 66);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(97, 14);
            this.label3.TabIndex = 2;
            this.label3.Text = "销售价=淘宝价×";
            // 
            // chkIsPrice
            // 
            this.chkIsPrice.AutoSize = true;
            this.chkIsPrice.Location = new System.Drawing.Point(102, 39);
            this.chkIsPrice.Name = "chkIsPrice";
            this.chkIsPrice.Size = new System.Drawing.Size(98, 18);
            this.chkIsPrice.TabIndex = 1;
            this.chkIsPrice.Text = "使用价格公式";
            this.chkIsPrice.UseVisualStyleBackColor = true;
            this.chkIsPrice.CheckedChanged += new System.EventHandler(this.chkIsPrice_CheckedChanged);
            // 
            // chkIsFillCode
            // 
            this.chkIsFillCode.AutoSize = true;
            this.chkIsFillCode.Location = new System.Drawing.Point(102, 13);
            this.chkIsFillCode.Name = "chkIsFillCode";
            this.chkIsFillCode.Size = new System.Drawing.Size(281, 18);
            this.chkIsFillCode.TabIndex = 0;
            this.chkIsFillCode.Text = "商品货号自动填充(取自原商品中商家编码/货号)";
            this.chkIsFillCode.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.groupBox1.Controls.Add(this.imgcmbShopList);
            this.groupBox1.Controls.Add(this.lnkAddShop);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Location = new System.Drawing.Point(76, 15);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(835, 69);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "请选择网店";
            // 
            // imgcmbShopList
            // 
            this.imgcmbShopList.DataSource = null;
            this.imgcmbShopList.DisplayMember = "Name";
            this.imgcmbShopList.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.imgcmbShopList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.imgcmbShopList.FormattingEnabled = true;
            this.imgcmbShopList.Location = new System.Drawing.Point(102, 27);
            this.imgcmbShopList.Name = "imgcmbShopList";
            this.imgcmbShopList.Size = new System.Drawing.Size(170, 22);
            this.imgcmbShopList.TabIndex = 10;
            this.imgcmbShopList.ValueMember = "Value";
            this.imgcmbShopList.SelectedValueChanged += new System.EventHandler(this.imgcmbShopList_SelectedValueChanged);
            this.imgcmbShopList.SizeChanged += new System.EventHandler(this.imgcmbShopList_SizeChanged);
            // 
            // lnkAddShop
            // 
            this.lnkAddShop.AutoSize = true;
            this.lnkAddShop.Location = new System.Drawing.Point(294, 31);
            this.lnkAddShop.Name = "lnkAddShop";
            this.lnkAddShop.Size = new System.Drawing.Size(55, 14);
            this.lnkAddShop.TabIndex = 2;
            this.lnkAddShop.TabStop = true;
            this.lnkAddShop.Text = "新建网店";
            this.lnkAddShop.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkAddShop_LinkClicked);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(33, 30);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(43, 14);
            this.label2.TabIndex = 0;
            this.label2.Text = "上传到";
            // 
            // btnBeforeStep
            // 
            this.btnBeforeStep.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnBeforeStep.Location = new System.Drawing.Point(407, 15);
            this.btnBeforeStep.Name = "btnBeforeStep";
            this.btnBeforeStep.Size = new System.Drawing.Size(75, 23);
            this.btnBeforeStep.TabIndex = 18;
            this.btnBeforeStep.Text = "上一步";
            this.btnBeforeStep.Click += new System.EventHandler(this.btnBeforeStep_Click);
            // 
            // btnNext
            // 
            this.btnNext.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnNext.Location = new System.Drawing.Point(490, 15);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(75, 23);
            this.btnNext.TabIndex = 17;
            this.btnNext.Text = "下一步";
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // chkCx
            // 
            this.chkCx.AutoSize = true;
            this.chkCx.Location = new System.Drawing.Point(102, 187);
            this.chkCx.Name = "chkCx";
            this.chkCx.Size = new System.Drawing.Size(110, 18);
            this.chkCx.TabIndex = 60;
            this.chkCx.Text = "自动过滤促销图";
            this.chkCx.UseVisualStyleBackColor = true;
            // 
            // DataSetView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Name = "DataSetView";
            this.Size = new System.Drawing.Size(967, 573);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private DevExpress.XtraEditors.SimpleButton btnNext;
        private Renrafen.ToolBox.Controls.RenrafenComboBoxWithImg imgcmbShopList;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.RadioButton rdCheckItemName;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TextBox txtAdd;
        private System.Windows.Forms.TextBox txtRide;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox chkIsPrice;
        private System.Windows.Forms.CheckBox chkIsFillCode;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.LinkLabel lnkAddShop;
        private DevExpress.XtraEditors.SimpleButton btnBeforeStep;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.PictureEdit pictureEdit3;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraEditors.PictureEdit pictureEdit2;
        private DevExpress.XtraEditors.PictureEdit pictureEdit1;
        private System.Windows.Forms.GroupBox groupBox3;
        private DevExpress.XtraEditors.SimpleButton btnRefresh;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.RadioButton rdCheckItemCode;
        private System.Windows.Forms.RadioButton rdCancelCheck;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox textEnd;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox textStart;
        private System.Windows.Forms.CheckBox chkMergeDesc;
        private System.Windows.Forms.CheckBox chkCx;
    }
}
