namespace Renrafen.Tool.Print.View
{
    partial class TemplateSetView
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label1 = new System.Windows.Forms.Label();
            this.txtTemplateWidth = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.txtTemplateHeigth = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.txtVtOff = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.txtHztoff = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.butPvw = new DevExpress.XtraEditors.SimpleButton();
            this.label9 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.butAddTemplate = new DevExpress.XtraEditors.SimpleButton();
            this.butSave = new DevExpress.XtraEditors.SimpleButton();
            this.butCanel = new DevExpress.XtraEditors.SimpleButton();
            this.gbPrintItem = new System.Windows.Forms.GroupBox();
            this.label13 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.dy_userDefine = new System.Windows.Forms.CheckBox();
            this.checkBox2 = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.dy_orderId = new System.Windows.Forms.CheckBox();
            this.dy_productBrife = new System.Windows.Forms.CheckBox();
            this.dy_orderPrice = new System.Windows.Forms.CheckBox();
            this.dy_productName = new System.Windows.Forms.CheckBox();
            this.dy_orderNum = new System.Windows.Forms.CheckBox();
            this.dy_sellPro = new System.Windows.Forms.CheckBox();
            this.tvTemplate = new System.Windows.Forms.TreeView();
            this.cmsFolderMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.删除ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.更名ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label10 = new System.Windows.Forms.Label();
            this.butChangeFont = new DevExpress.XtraEditors.SimpleButton();
            this.butDefalutSize = new DevExpress.XtraEditors.SimpleButton();
            this.gbPrintItem.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.cmsFolderMenu.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(143, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(43, 14);
            this.label1.TabIndex = 1;
            this.label1.Text = "模板宽";
            // 
            // txtTemplateWidth
            // 
            this.txtTemplateWidth.Location = new System.Drawing.Point(201, 10);
            this.txtTemplateWidth.Name = "txtTemplateWidth";
            this.txtTemplateWidth.Size = new System.Drawing.Size(79, 21);
            this.txtTemplateWidth.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(288, 13);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(27, 14);
            this.label2.TabIndex = 3;
            this.label2.Text = "mm";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(490, 13);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(27, 14);
            this.label3.TabIndex = 6;
            this.label3.Text = "mm";
            // 
            // txtTemplateHeigth
            // 
            this.txtTemplateHeigth.Location = new System.Drawing.Point(404, 10);
            this.txtTemplateHeigth.Name = "txtTemplateHeigth";
            this.txtTemplateHeigth.Size = new System.Drawing.Size(79, 21);
            this.txtTemplateHeigth.TabIndex = 5;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(345, 13);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(43, 14);
            this.label4.TabIndex = 4;
            this.label4.Text = "模板高";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(490, 53);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(27, 14);
            this.label5.TabIndex = 12;
            this.label5.Text = "mm";
            // 
            // txtVtOff
            // 
            this.txtVtOff.Location = new System.Drawing.Point(404, 50);
            this.txtVtOff.Name = "txtVtOff";
            this.txtVtOff.Size = new System.Drawing.Size(79, 21);
            this.txtVtOff.TabIndex = 11;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(345, 53);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(55, 14);
            this.label6.TabIndex = 10;
            this.label6.Text = "纵向偏移";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(288, 53);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(27, 14);
            this.label7.TabIndex = 9;
            this.label7.Text = "mm";
            // 
            // txtHztoff
            // 
            this.txtHztoff.Location = new System.Drawing.Point(201, 50);
            this.txtHztoff.Name = "txtHztoff";
            this.txtHztoff.Size = new System.Drawing.Size(79, 21);
            this.txtHztoff.TabIndex = 8;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(143, 53);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(55, 14);
            this.label8.TabIndex = 7;
            this.label8.Text = "横向偏移";
            // 
            // butPvw
            // 
            this.butPvw.Location = new System.Drawing.Point(532, 7);
            this.butPvw.Name = "butPvw";
            this.butPvw.Size = new System.Drawing.Size(75, 25);
            this.butPvw.TabIndex = 13;
            this.butPvw.Text = "预览";
            this.butPvw.Click += new System.EventHandler(this.butPvw_Click);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(491, 56);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(327, 14);
            this.label9.TabIndex = 14;
            this.label9.Text = "正数“向右”移；负数“向左”移，调整运单纸张放偏或尺寸误差";
            // 
            // panel1
            // 
            this.panel1.Location = new System.Drawing.Point(145, 77);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(803, 486);
            this.panel1.TabIndex = 15;
            // 
            // butAddTemplate
            // 
            this.butAddTemplate.Location = new System.Drawing.Point(13, 587);
            this.butAddTemplate.Name = "butAddTemplate";
            this.butAddTemplate.Size = new System.Drawing.Size(104, 25);
            this.butAddTemplate.TabIndex = 16;
            this.butAddTemplate.Text = "新建模板";
            this.butAddTemplate.Click += new System.EventHandler(this.butAddTemplate_Click);
            // 
            // butSave
            // 
            this.butSave.Location = new System.Drawing.Point(744, 585);
            this.butSave.Name = "butSave";
            this.butSave.Size = new System.Drawing.Size(75, 25);
            this.butSave.TabIndex = 17;
            this.butSave.Text = "保存";
            this.butSave.Click += new System.EventHandler(this.butSave_Click);
            // 
            // butCanel
            // 
            this.butCanel.Location = new System.Drawing.Point(873, 585);
            this.butCanel.Name = "butCanel";
            this.butCanel.Size = new System.Drawing.Size(75, 25);
            this.butCanel.TabIndex = 18;
            this.butCanel.Text = "取消";
            this.butCanel.Click += new System.EventHandler(this.butCanel_Click);
            // 
            // gbPrintItem
            // 
            this.gbPrintItem.Controls.Add(this.label13);
            this.gbPrintItem.Controls.Add(this.label12);
            this.gbPrintItem.Controls.Add(this.label11);
            this.gbPrintItem.Controls.Add(this.groupBox2);
            this.gbPrintItem.Controls.Add(this.groupBox1);
            this.gbPrintItem.Location = new System.Drawing.Point(954, 77);
            this.gbPrintItem.Name = "gbPrintItem";
            this.gbPrintItem.Size = new System.Drawing.Size(154, 486);
            this.gbPrintItem.TabIndex = 0;
            this.gbPrintItem.TabStop = false;
            this.gbPrintItem.Text = "打印数据项";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(13, 405);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(138, 28);
            this.label13.TabIndex = 26;
            this.label13.Text = "3.订单明细仅当快递单信\r\n息中相应列有值时有效";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(13, 375);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(126, 14);
            this.label12.TabIndex = 25;
            this.label12.Text = "2.双击控件可调整尺寸";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(13, 331);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(138, 28);
            this.label11.TabIndex = 24;
            this.label11.Text = "1.勾选数据项将显示在模\r\n板相应控件位置";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.checkBox1);
            this.groupBox2.Controls.Add(this.dy_userDefine);
            this.groupBox2.Controls.Add(this.checkBox2);
            this.groupBox2.Location = new System.Drawing.Point(16, 24);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(124, 97);
            this.groupBox2.TabIndex = 23;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "基本信息";
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Checked = true;
            this.checkBox1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox1.Enabled = false;
            this.checkBox1.Location = new System.Drawing.Point(24, 21);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(74, 18);
            this.checkBox1.TabIndex = 19;
            this.checkBox1.Text = "发货信息";
            this.checkBox1.UseVisualStyleBackColor = true;
            // 
            // dy_userDefine
            // 
            this.dy_userDefine.AutoSize = true;
            this.dy_userDefine.Location = new System.Drawing.Point(24, 70);
            this.dy_userDefine.Name = "dy_userDefine";
            this.dy_userDefine.Size = new System.Drawing.Size(50, 18);
            this.dy_userDefine.TabIndex = 16;
            this.dy_userDefine.Text = "备注";
            this.dy_userDefine.UseVisualStyleBackColor = true;
            this.dy_userDefine.CheckedChanged += new System.EventHandler(this.dy_userDefine_CheckedChanged);
            // 
            // checkBox2
            // 
            this.checkBox2.AutoSize = true;
            this.checkBox2.Checked = true;
            this.checkBox2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox2.Enabled = false;
            this.checkBox2.Location = new System.Drawing.Point(24, 46);
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.Size = new System.Drawing.Size(74, 18);
            this.checkBox2.TabIndex = 20;
            this.checkBox2.Text = "收货信息";
            this.checkBox2.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.dy_orderId);
            this.groupBox1.Controls.Add(this.dy_productBrife);
            this.groupBox1.Controls.Add(this.dy_orderPrice);
            this.groupBox1.Controls.Add(this.dy_productName);
            this.groupBox1.Controls.Add(this.dy_orderNum);
            this.groupBox1.Controls.Add(this.dy_sellPro);
            this.groupBox1.Location = new System.Drawing.Point(16, 133);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(124, 177);
            this.groupBox1.TabIndex = 22;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "订单明细";
            // 
            // dy_orderId
            // 
            this.dy_orderId.AutoSize = true;
            this.dy_orderId.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dy_orderId.Location = new System.Drawing.Point(24, 21);
            this.dy_orderId.Name = "dy_orderId";
            this.dy_orderId.Size = new System.Drawing.Size(62, 18);
            this.dy_orderId.TabIndex = 14;
            this.dy_orderId.Text = "订单号";
            this.dy_orderId.UseVisualStyleBackColor = true;
            this.dy_orderId.CheckedChanged += new System.EventHandler(this.ckbPrintItem_CheckedChanged);
            // 
            // dy_productBrife
            // 
            this.dy_productBrife.AutoSize = true;
            this.dy_productBrife.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dy_productBrife.Location = new System.Drawing.Point(25, 117);
            this.dy_productBrife.Name = "dy_productBrife";
            this.dy_productBrife.Size = new System.Drawing.Size(74, 18);
            this.dy_productBrife.TabIndex = 10;
            this.dy_productBrife.Text = "商品简介";
            this.dy_productBrife.UseVisualStyleBackColor = true;
            this.dy_productBrife.CheckedChanged += new System.EventHandler(this.ckbPrintItem_CheckedChanged);
            // 
            // dy_orderPrice
            // 
            this.dy_orderPrice.AutoSize = true;
            this.dy_orderPrice.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dy_orderPrice.Location = new System.Drawing.Point(25, 45);
            this.dy_orderPrice.Name = "dy_orderPrice";
            this.dy_orderPrice.Size = new System.Drawing.Size(74, 18);
            this.dy_orderPrice.TabIndex = 13;
            this.dy_orderPrice.Text = "订单金额";
            this.dy_orderPrice.UseVisualStyleBackColor = true;
            this.dy_orderPrice.CheckedChanged += new System.EventHandler(this.ckbPrintItem_CheckedChanged);
            // 
            // dy_productName
            // 
            this.dy_productName.AutoSize = true;
            this.dy_productName.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dy_productName.Location = new System.Drawing.Point(25, 93);
            this.dy_productName.Name = "dy_productName";
            this.dy_productName.Size = new System.Drawing.Size(74, 18);
            this.dy_productName.TabIndex = 11;
            this.dy_productName.Text = "商品名称";
            this.dy_productName.UseVisualStyleBackColor = true;
            this.dy_productName.CheckedChanged += new System.EventHandler(this.ckbPrintItem_CheckedChanged);
            // 
            // dy_orderNum
            // 
            this.dy_orderNum.AutoSize = true;
            this.dy_orderNum.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dy_orderNum.Location = new System.Drawing.Point(25, 69);
            this.dy_orderNum.Name = "dy_orderNum";
            this.dy_orderNum.Size = new System.Drawing.Size(74, 18);
            this.dy_orderNum.TabIndex = 12;
            this.dy_orderNum.Text = "订单数量";
            this.dy_orderNum.UseVisualStyleBackColor = true;
            this.dy_orderNum.CheckedChanged += new System.EventHandler(this.ckbPrintItem_CheckedChanged);
            // 
            // dy_sellPro
            // 
            this.dy_sellPro.AutoSize = true;
            this.dy_sellPro.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dy_sellPro.Location = new System.Drawing.Point(25, 141);
            this.dy_sellPro.Name = "dy_sellPro";
            this.dy_sellPro.Size = new System.Drawing.Size(74, 18);
            this.dy_sellPro.TabIndex = 18;
            this.dy_sellPro.Text = "销售属性";
            this.dy_sellPro.UseVisualStyleBackColor = true;
            this.dy_sellPro.CheckedChanged += new System.EventHandler(this.ckbPrintItem_CheckedChanged);
            // 
            // tvTemplate
            // 
            this.tvTemplate.Location = new System.Drawing.Point(18, 13);
            this.tvTemplate.Name = "tvTemplate";
            this.tvTemplate.Size = new System.Drawing.Size(121, 550);
            this.tvTemplate.TabIndex = 19;
            this.tvTemplate.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.tvTemplate_AfterLabelEdit);
            this.tvTemplate.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvTemplate_AfterSelect);
            this.tvTemplate.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tvTemplate_MouseDown);
            this.tvTemplate.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tvTemplate_NodeMouseClick);
            // 
            // cmsFolderMenu
            // 
            this.cmsFolderMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.删除ToolStripMenuItem,
            this.更名ToolStripMenuItem});
            this.cmsFolderMenu.Name = "cmsFolderMenu";
            this.cmsFolderMenu.Size = new System.Drawing.Size(101, 48);
            // 
            // 删除ToolStripMenuItem
            // 
            this.删除ToolStripMenuItem.Name = "删除ToolStripMenuItem";
            this.删除ToolStripMenuItem.Size = new System.Drawing.Size(100, 22);
            this.删除ToolStripMenuItem.Text = "删除";
            this.删除ToolStripMenuItem.Click += new System.EventHandler(this.删除ToolStripMenuItem_Click);
            // 
            // 更名ToolStripMenuItem
            // 
            this.更名ToolStripMenuItem.Name = "更名ToolStripMenuItem";
            this.更名ToolStripMenuItem.Size = new System.Drawing.Size(100, 22);
            this.更名ToolStripMenuItem.Text = "更名";
            this.更名ToolStripMenuItem.Click += new System.EventHandler(this.更名ToolStripMenuItem_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.label10);
            this.groupBox3.Controls.Add(this.label9);
            this.groupBox3.Location = new System.Drawing.Point(142, -3);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(969, 571);
            this.groupBox3.TabIndex = 0;
            this.groupBox3.TabStop = false;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(491, 16);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(403, 14);
            this.label10.TabIndex = 5;
            this.label10.Text = "修改模板宽度或高度后，点击预览将修改后的值应用到模板。便于查看效果";
            // 
            // butChangeFont
            // 
            this.butChangeFont.Location = new System.Drawing.Point(134, 587);
            this.butChangeFont.Name = "butChangeFont";
            this.butChangeFont.Size = new System.Drawing.Size(68, 25);
            this.butChangeFont.TabIndex = 20;
            this.butChangeFont.Text = "改变字体";
            this.butChangeFont.Click += new System.EventHandler(this.butChangeFont_Click);
            // 
            // butDefalutSize
            // 
            this.butDefalutSize.Location = new System.Drawing.Point(221, 587);
            this.butDefalutSize.Name = "butDefalutSize";
            this.butDefalutSize.Size = new System.Drawing.Size(68, 25);
            this.butDefalutSize.TabIndex = 21;
            this.butDefalutSize.Text = "默认字体";
            this.butDefalutSize.Click += new System.EventHandler(this.butDefalutSize_Click);
            // 
            // TemplateSetView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1117, 619);
            this.Controls.Add(this.butDefalutSize);
            this.Controls.Add(this.butChangeFont);
            this.Controls.Add(this.tvTemplate);
            this.Controls.Add(this.gbPrintItem);
            this.Controls.Add(this.butCanel);
            this.Controls.Add(this.butSave);
            this.Controls.Add(this.butAddTemplate);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.butPvw);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.txtVtOff);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.txtHztoff);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtTemplateHeigth);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtTemplateWidth);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.groupBox3);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "TemplateSetView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "快递单模板设置";
            this.gbPrintItem.ResumeLayout(false);
            this.gbPrintItem.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.cmsFolderMenu.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtTemplateWidth;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtTemplateHeigth;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtVtOff;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtHztoff;
        private System.Windows.Forms.Label label8;
        private DevExpress.XtraEditors.SimpleButton butPvw;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Panel panel1;
        private DevExpress.XtraEditors.SimpleButton butAddTemplate;
        private DevExpress.XtraEditors.SimpleButton butSave;
        private DevExpress.XtraEditors.SimpleButton butCanel;
        private System.Windows.Forms.GroupBox gbPrintItem;
        private System.Windows.Forms.CheckBox dy_userDefine;
        private System.Windows.Forms.CheckBox dy_orderId;
        private System.Windows.Forms.CheckBox dy_orderPrice;
        private System.Windows.Forms.CheckBox dy_orderNum;
        private System.Windows.Forms.CheckBox dy_productName;
        private System.Windows.Forms.CheckBox dy_productBrife;
        private System.Windows.Forms.CheckBox dy_sellPro;
        private System.Windows.Forms.TreeView tvTemplate;
        private System.Windows.Forms.CheckBox checkBox2;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.ContextMenuStrip cmsFolderMenu;
        private System.Windows.Forms.ToolStripMenuItem 删除ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 更名ToolStripMenuItem;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label11;
        private DevExpress.XtraEditors.SimpleButton butChangeFont;
        private DevExpress.XtraEditors.SimpleButton butDefalutSize;
    }
}
