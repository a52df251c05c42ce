namespace Renrafen.Tool.UploadMoGuJie.View
{
    public partial class PropertyView
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnSelectSort = new DevExpress.XtraEditors.SimpleButton();
            this.dgvProperty = new System.Windows.Forms.DataGridView();
            this.cobSort = new System.Windows.Forms.ComboBox();
            this.fullNameToolTip = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.dgvProperty)).BeginInit();
            this.SuspendLayout();
            // 
            // btnSelectSort
            // 
            this.btnSelectSort.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSelectSort.Location = new System.Drawing.Point(143, 6);
            this.btnSelectSort.Name = "btnSelectSort";
            this.btnSelectSort.Size = new System.Drawing.Size(40, 21);
            this.btnSelectSort.TabIndex = 9;
            this.btnSelectSort.Text = "选择";
            // 
            // dgvProperty
            // 
            this.dgvProperty.AllowUserToAddRows = false;
            this.dgvProperty.AllowUserToDeleteRows = false;
            this.dgvProperty.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvProperty.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvProperty.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvProperty.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvProperty.GridColor = System.Drawing.Color.White;
            this.dgvProperty.Location = new System.Drawing.Point(6, 34);
            this.dgvProperty.Name = "dgvProperty";
            this.dgvProperty.RowTemplate.Height = 23;
            this.dgvProperty.Size = new System.Drawing.Size(177, 321);
            this.dgvProperty.TabIndex = 10;
            // 
            // cobSort
            // 
            this.cobSort.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cobSort.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cobSort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cobSort.FormattingEnabled = true;
            this.cobSort.ImeMode = System.Windows.Forms.ImeMode.KatakanaHalf;
            this.cobSort.Location = new System.Drawing.Point(6, 6);
            this.cobSort.Name = "cobSort";
            this.cobSort.Size = new System.Drawing.Size(131, 22);
            this.cobSort.TabIndex = 8;
            this.cobSort.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.cobSort_DrawItem);
            this.cobSort.DropDownClosed += new System.EventHandler(this.cobSort_DropDownClosed);
            // 
            // PropertyView
            // 
            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dgvProperty);
            this.Controls.Add(this.btnSelectSort);
            this.Controls.Add(this.cobSort);
            this.Name = "PropertyView";
            this.Size = new System.Drawing.Size(189, 358);
            ((System.ComponentModel.ISupportInitialize)(this.dgvProperty)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.SimpleButton btnSelectSort;
        private System.Windows.Forms.DataGridView dgvProperty;
        private System.Windows.Forms.ComboBox cobSort;
        private System.Windows.Forms.ToolTip fullNameToolTip;
    }
}
