/*
 * Dialog for choosing which source-category property matches one target property. The constructor
 * fills the list with a "no match" entry and then the parent row's source properties. It
 * preselects whichever property the row's upload dictionary already pairs with the target. OK or a
 * double-click stores the choice in _selectedSysPro and closes with DialogResult.OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.Tool.ComModule.CommOperate.ViewEntity;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.ComModule.CommOperate.View
{
    /// <summary>
    /// 选择源属性对话框：为目标类目的一个属性，在源类目的属性中选择对应的属性；
    /// 确定时 _selectedSysPro 为所选的属性（选择“不对应”时为 null）。
    /// </summary>
    public class SelectPropertyView : XtraForm
    {
        private LabelControl lblTarget;
        private ListBox lbSourcePro;
        private SimpleButton btnOk;
        private SimpleButton btnCancel;

        /// <summary>
        /// 所选的源属性
        /// </summary>
        public Sys_sysProperty _selectedSysPro;

        /// <summary>
        /// This first list item is a string, so the as-cast in btnOk_Click turns choosing it into a
        /// null _selectedSysPro.
        /// </summary>
        private const string NoMatch = "（不对应）";

        public SelectPropertyView(TransSortPropertyViewEntity parentRowItem, Sys_sysProperty targetProperty)
        {
            InitializeComponent();
            this.Icon = ToolServer.ToolBoxIcon;
            this.lblTarget.Text = "目标属性“" + (targetProperty == null ? string.Empty : targetProperty.Name) + "”对应的源属性（" + parentRowItem.SourceSortName + "）：";
            this.lbSourcePro.Items.Add(NoMatch);
            foreach (Sys_sysProperty property in parentRowItem.SourceSortProList)
            {
                this.lbSourcePro.Items.Add(property);
                Sys_sysProperty current;
                // Compares by reference (==) with the property already paired with the target. A
                // null target or a missing key selects nothing.
                if (targetProperty != null && parentRowItem.UploadDicTarProAndSouPro.TryGetValue(targetProperty, out current) && current == property)
                {
                    this.lbSourcePro.SelectedItem = property;
                }
            }
            // With no existing pairing, index 0, the no-match entry, is selected so the dialog
            // opens with a choice made.
            if (this.lbSourcePro.SelectedIndex < 0)
            {
                this.lbSourcePro.SelectedIndex = 0;
            }
        }

        private void InitializeComponent()
        {
            this.lblTarget = new LabelControl();
            this.lbSourcePro = new ListBox();
            this.btnOk = new SimpleButton();
            this.btnCancel = new SimpleButton();
            this.SuspendLayout();

            this.lblTarget.Location = new Point(15, 12);
            this.lblTarget.Size = new Size(330, 20);

            this.lbSourcePro.Location = new Point(15, 38);
            this.lbSourcePro.Size = new Size(330, 220);
            this.lbSourcePro.DisplayMember = "Name";
            this.lbSourcePro.DoubleClick += new EventHandler(this.btnOk_Click);

            this.btnOk.Location = new Point(175, 268);
            this.btnOk.Size = new Size(80, 26);
            this.btnOk.Text = "确定";
            this.btnOk.Click += new EventHandler(this.btnOk_Click);

            this.btnCancel.Location = new Point(265, 268);
            this.btnCancel.Size = new Size(80, 26);
            this.btnCancel.Text = "取消";
            this.btnCancel.DialogResult = DialogResult.Cancel;

            this.Controls.Add(this.lblTarget);
            this.Controls.Add(this.lbSourcePro);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(360, 305);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "选择对应属性";
            this.Name = "SelectPropertyView";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Handles both the OK button and the list's DoubleClick, so double-clicking an item
        /// accepts it at once.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            _selectedSysPro = this.lbSourcePro.SelectedItem as Sys_sysProperty;
            this.DialogResult = DialogResult.OK;
        }
    }
}
