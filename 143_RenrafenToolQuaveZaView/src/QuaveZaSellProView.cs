/*
 * Hosts one sales-spec row: a lookup of spec names read from system config, a flow panel of check
 * boxes holding that spec's values, and a text box with an add button. The owner sets SellProName,
 * which fills the lookup and selects the name, and then SellProValues, which builds the check
 * boxes. Color and size specs merge config default values with the stored values, while other
 * specs show only the stored values. Picking another spec in the lookup clears the panel and, for
 * color or size, refills it with the defaults. User actions are not acted on here; they are raised
 * through four events that carry the new check box, the spec name, or the change args.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using DevExpress.XtraEditors;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.Tool.QuaveZa.IPresenter;
using Renrafen.CommonUtil;
namespace Renrafen.Tool.QuaveZa.View
{
    public class QuaveZaSellProView : DevExpress.XtraEditors.XtraUserControl
    {
        private System.ComponentModel.IContainer components;
        private Panel pnlSellPro;
        private TextEdit txtProName;
        private PictureBox picAddProValue;
        private PictureBox picExit;
        public FlowLayoutPanel flpQuaveZaSellProValues;
        private Label lblError;
        public Label lblProNameError;
        public LookUpEdit cmbSort;

        /// <summary>
        /// Both start empty rather than null because BindCheckBox calls _sellProName.Trim() even
        /// when only SellProValues has been set.
        /// </summary>
        private string _sellProName = string.Empty;
        private string _sellProValues = string.Empty;
        
        public QuaveZaSellProView()
        {
            InitializeComponent();
        }

        public string SellProName
        {
            get { return _sellProName; }
            // Setting the name rebuilds the lookup list and assigns EditValue, which can fire the
            // lookup's change handlers and clear the value panel, so set this before
            // SellProValues.
            set { _sellProName = value; InitComboxData(); }
        }

        public string SellProValues
        {
            get { return _sellProValues; }
            // Takes comma-separated stored values and builds check boxes for the current name, so
            // SellProName should already hold the spec name.
            set { _sellProValues = value; BindCheckBox(); }
        }

        private IItemQuaveZaPresenter _itemQuaveZaPresenter;

        private IItemQuaveZaPresenter ItemQuaveZaPresenter
        {
            // Resolved through ObjectGetter on first read and cached; the setter lets a presenter
            // be supplied instead.
            get { return _itemQuaveZaPresenter ?? (_itemQuaveZaPresenter = ObjectGetter.GetPresenter<IItemQuaveZaPresenter>()); }
            set { _itemQuaveZaPresenter = value; }
        }

        public delegate void AddSellProValueEventHandler(CheckEdit checkEdit, string sellProName);

        public delegate void ClearSellProViewEventHandler(string sellProName);

        public delegate void SelectComboxCheckedEventHandler(bool proNameIfChange);

        public delegate void SelectedSellNameEventHandler(DevExpress.XtraEditors.Controls.ChangingEventArgs e);

        /// <summary>
        /// Each public event wraps a private delegate field so the class can null-check and raise
        /// it directly.
        /// </summary>
        private event AddSellProValueEventHandler _clickAddSellProValue;

        public event AddSellProValueEventHandler ClickAddSellProValue
        {
            add { _clickAddSellProValue += value; }
            remove { _clickAddSellProValue -= value; }
        }

        private event SelectedSellNameEventHandler _clickSelectedSellName;

        public event SelectedSellNameEventHandler ClickSelectedSellName
        {
            add { _clickSelectedSellName += value; }
            remove { _clickSelectedSellName -= value; }
        }

        private event SelectComboxCheckedEventHandler _clickSelectComboxChecked;

        public event SelectComboxCheckedEventHandler ClickSelectComboxChecked
        {
            add { _clickSelectComboxChecked += value; }
            remove { _clickSelectComboxChecked -= value; }
        }

        private event ClearSellProViewEventHandler _clickClearSellProView;

        public event ClearSellProViewEventHandler ClickClearSellProView
        {
            add { _clickClearSellProView += value; }
            remove { _clickClearSellProView -= value; }
        }
        #region foundation methods

        private void InitComboxData()
        {
            // Spec names come from a comma-separated system setting; an empty setting still splits
            // into one empty entry, so the list always holds the placeholder plus at least one
            // item.
            string proNames = DataConvert.ToString(ToolServer.ConfigData.GetSysConfig("AppConfig", "QuaveZa", "GetSellType", ""));
            string[] proNamess = proNames.Split(',');
            List<string> proNamesList = new List<string>();

            foreach (string str in proNamess)
            {
                proNamesList.Add(str);
            }

            // Index 0 is the placeholder prompt that picAddProValue_Click rejects; a setting of
            // "A,B" yields placeholder, A, B.
            proNamesList.Insert(0, "请选择规格");

            cmbSort.Properties.DataSource = proNamesList;
            cmbSort.Properties.ImmediatePopup = true;
            // The popup is at least as wide as the editor and 160 pixels tall.
            cmbSort.Properties.PopupFormMinSize = new Size(cmbSort.Width, 160);
            cmbSort.Properties.ShowHeader = false;

            #region 赋值规格名称

            // An empty name falls back to the placeholder so the lookup never starts blank.
            if (!string.IsNullOrEmpty(_sellProName))
            {
                cmbSort.EditValue = _sellProName;
            }
            else
            {
                cmbSort.EditValue = proNamesList[0];
            }
            #endregion
        }

        /// <summary>
        /// Shared slot reused by every builder below; it only holds the most recently created check
        /// box.
        /// </summary>
        private CheckEdit checkEdit;

        private void BindCheckBox()
        {

            // With no stored values nothing is built and the panel is left as it was.
            if (!string.IsNullOrEmpty(_sellProValues))
            {
                string[] sellProValuess = _sellProValues.Split(',');

                // Color, color-category and size specs have default values in config, so they take
                // the merging path, which clears the panel first.
                if (_sellProName.Trim().Equals("颜色") || _sellProName.Trim().Equals("颜色分类") || _sellProName.Trim().Equals("尺码"))
                {
                    BindDefaultSizeOrColorSellValues();
                    return;
                }

                // Other specs get one checked box per stored value, appended after whatever the
                // panel already holds, because this path does not clear it.
                for (int i = 0; i < sellProValuess.Length; i++)
                {
                    checkEdit = new CheckEdit();
                    checkEdit.Properties.AutoWidth = true;
                    checkEdit.Checked = true;
                    checkEdit.Text = sellProValuess[i].Trim();
                    checkEdit.CheckedChanged += new EventHandler(checkEdit_CheckedChanged);
                    flpQuaveZaSellProValues.Controls.Add(checkEdit);
                }
            }
        }

        #endregion

        #region event

        private void picAddProValue_Click(object sender, EventArgs e)
        {
            // Checks run in order: a real spec must be selected, the value must be non-blank, and
            // no existing box may have the same text; the first failure shows its message and
            // stops.
            if (cmbSort.Text.Trim().Equals("请选择规格"))
            {
                lblError.Text = "请先选中规格！";
                lblError.Visible = true;
                return;
            }
            if (string.IsNullOrEmpty(txtProName.Text.Trim()))
            {
                lblError.Text = "属性值不允许为空！";
                lblError.Visible = true;
                return;
            }

            // The comparison is exact and case-sensitive against the trimmed input, so "M" and "m"
            // count as different values.
            for (int i = 0; i < flpQuaveZaSellProValues.Controls.Count; i++)
            {
                CheckEdit chk = flpQuaveZaSellProValues.Controls[i] as CheckEdit;
                if (chk.Text == txtProName.Text.Trim())
                {
                    lblError.Text = "已添加相同的属性值！";
                    lblError.Visible = true;
                    return;
                }
            }

            lblError.Visible = false;

            // Without a subscriber no box is created and the typed value stays in the text box.
            if (_clickAddSellProValue != null)
            {
                // The box is built checked and wired to the shared change handler but is not added
                // to the panel here; it is handed to the subscriber together with the trimmed spec
                // name.
                checkEdit = new CheckEdit();
                checkEdit.Properties.AutoWidth = true;
                checkEdit.Checked = true;
                checkEdit.Text = txtProName.Text.Trim();
                checkEdit.CheckedChanged += new EventHandler(checkEdit_CheckedChanged);
                // The input is cleared before the event is raised.
                txtProName.Text = string.Empty;

                _clickAddSellProValue(checkEdit, cmbSort.Text.Trim());
            }
        }

        private void picExit_Click(object sender, EventArgs e)
        {
            if (_clickClearSellProView != null)
            {
                // Passes the trimmed spec name so the owner can tell which row was closed.
                _clickClearSellProView(DataConvert.ToString(cmbSort.Text).Trim());
            }
        }

        private void cmbSort_SelectedValueChanged(object sender, EventArgs e)
        {

        }

        #endregion

        /// <summary>
        /// Each config default becomes a box that is checked only if it appears among the stored
        /// values, and every match is removed from the working list; whatever remains is appended
        /// as checked boxes. Example: defaults "A,B" and stored "B,C" give A unchecked, B checked,
        /// then C checked.
        /// </summary>
        private void BindDefaultSizeOrColorSellValues()
        {
            // Working copy of the stored values; entries are removed as they match a default,
            // which leaves only the values without a default.
            List<string> SellProValuesList = new List<string>();
            if (!string.IsNullOrEmpty(this.SellProValues))
            {
                string[] sellProValuess = SellProValues.Split(',');

                foreach (string s in sellProValuess)
                {
                    SellProValuesList.Add(s);
                }
            }

            // Clearing first makes this replace anything BindCheckBox or the lookup handler added.
            flpQuaveZaSellProValues.Controls.Clear();

            string values = string.Empty;
            if (this.SellProName.Trim().Equals("颜色")|| this.SellProName.Trim().Equals("颜色分类"))
            {
                values = DataConvert.ToString(ToolServer.ConfigData.GetSysConfig("AppConfig", "QuaveZa", "GetSellColorTypeValues", ""));
                if (!string.IsNullOrEmpty(values))
                {
                    string[] kValues = values.Split(',');
                    if (!string.IsNullOrEmpty(SellProValues))
                    {
                        foreach (string str in kValues)
                        {
                            checkEdit = new CheckEdit();
                            checkEdit.Properties.AutoWidth = true;
                            checkEdit.Checked = false;
                            checkEdit.Text = str;
                            // Removing the match keeps a stored value that equals a default from
                            // being added a second time in the leftover loop.
                            if (SellProValuesList.Contains(str.Trim()))
                            {
                                checkEdit.Checked = true;
                                SellProValuesList.Remove(str.Trim());
                            }
                            checkEdit.CheckedChanged += new EventHandler(checkEdit_CheckedChanged);
                            flpQuaveZaSellProValues.Controls.Add(checkEdit);
                        }
                    }
                }
            }
            else if (this.SellProName.Trim().Equals("尺码"))
            {
                values = DataConvert.ToString(ToolServer.ConfigData.GetSysConfig("AppConfig", "QuaveZa", "GetSellSizeTypeValues", ""));
                if (!string.IsNullOrEmpty(values))
                {
                    string[] strValues = values.Split(',');
                    if (!string.IsNullOrEmpty(SellProValues))
                    {
                        foreach (string str in strValues)
                        {
                            checkEdit = new CheckEdit();
                            checkEdit.Properties.AutoWidth = true;
                            checkEdit.Checked = false;
                            checkEdit.Text = str;
                            if (SellProValuesList.Contains(str.Trim()))
                            {
                                checkEdit.Checked = true;
                                SellProValuesList.Remove(str.Trim());
                            }
                            checkEdit.CheckedChanged += new EventHandler(checkEdit_CheckedChanged);
                            flpQuaveZaSellProValues.Controls.Add(checkEdit);
                        }
                    }
                }
            }
            
            // Stored values with no matching default, or all of them when the default setting is
            // empty, become custom boxes that start checked.
            if (SellProValuesList.Count > 0)
            {
                foreach (string str in SellProValuesList)
                {
                    checkEdit = new CheckEdit();
                    checkEdit.Properties.AutoWidth = true;
                    checkEdit.Checked = true;
                    checkEdit.Text = str;
                    checkEdit.CheckedChanged += new EventHandler(checkEdit_CheckedChanged);
                    flpQuaveZaSellProValues.Controls.Add(checkEdit);
                }
            }
        }

        /// <summary>
        /// Toggling any box raises the event with true, and the event does not say which box
        /// changed.
        /// </summary>
        private void checkEdit_CheckedChanged(object sender, EventArgs e)
        {
            if (_clickSelectComboxChecked != null)
            {
                _clickSelectComboxChecked(true);
            }
        }

        private void cmbSort_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            // Forwards only when the new value differs from the current text, and passes the args
            // through so the subscriber can read NewValue or cancel the change.
            if (_clickSelectedSellName != null && DataConvert.ToString(e.NewValue) != cmbSort.Text.Trim())
            {
                _clickSelectedSellName(e);
            }
        }

        /// <summary>
        /// A spec change rebuilds the panel from scratch: color and size specs get every config
        /// default unchecked, and any other spec is left empty. Defaults appear only when
        /// SellProValues is non-empty, and stored values are not re-checked here.
        /// </summary>
        private void cmbSort_EditValueChanged(object sender, EventArgs e)
        {
            string values = string.Empty;
            flpQuaveZaSellProValues.Controls.Clear();

            if (cmbSort.Text.Trim().Equals("颜色") || cmbSort.Text.Trim().Equals("颜色分类"))
            {
                values = DataConvert.ToString(ToolServer.ConfigData.GetSysConfig("AppConfig", "QuaveZa", "GetSellColorTypeValues", ""));
                if (!string.IsNullOrEmpty(values))
                {
                    string[] kValues = values.Split(',');
                    if (!string.IsNullOrEmpty(SellProValues))
                    {
                        foreach (string str in kValues)
                        {
                            checkEdit = new CheckEdit();
                            checkEdit.Properties.AutoWidth = true;
                            checkEdit.Checked = false;
                            checkEdit.Text = str;
                            checkEdit.CheckedChanged += new EventHandler(checkEdit_CheckedChanged);
                            flpQuaveZaSellProValues.Controls.Add(checkEdit);
                        }
                    }
                }
            }
            else if (cmbSort.Text.Trim().Equals("尺码"))
            {
                values = DataConvert.ToString(ToolServer.ConfigData.GetSysConfig("AppConfig", "QuaveZa", "GetSellSizeTypeValues", ""));
                if (!string.IsNullOrEmpty(values))
                {
                    string[] strValues = values.Split(',');
                    if (!string.IsNullOrEmpty(SellProValues))
                    {
                        foreach (string str in strValues)
                        {
                            checkEdit = new CheckEdit();
                            checkEdit.Properties.AutoWidth = true;
                            checkEdit.Checked = false;
                            checkEdit.Text = str;
                            checkEdit.CheckedChanged += new EventHandler(checkEdit_CheckedChanged);
                            flpQuaveZaSellProValues.Controls.Add(checkEdit);
                        }
                    }
                }
            }
        }

        #region 组件设计器生成的代码

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: a white panel fills the control, the lookup's EditValueChanging and
        /// EditValueChanged are wired to the handlers above, and the two picture boxes serve as the
        /// close and add buttons.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlSellPro = new Panel();
            this.cmbSort = new LookUpEdit();
            this.lblProNameError = new Label();
            this.lblError = new Label();
            this.flpQuaveZaSellProValues = new FlowLayoutPanel();
            this.picExit = new PictureBox();
            this.picAddProValue = new PictureBox();
            this.txtProName = new TextEdit();
            this.pnlSellPro.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbSort.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picExit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picAddProValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtProName.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlSellPro
            // 
            this.pnlSellPro.BackColor = Color.White;
            this.pnlSellPro.Controls.Add(this.cmbSort);
            this.pnlSellPro.Controls.Add(this.lblProNameError);
            this.pnlSellPro.Controls.Add(this.lblError);
            this.pnlSellPro.Controls.Add(this.flpQuaveZaSellProValues);
            this.pnlSellPro.Controls.Add(this.picExit);
            this.pnlSellPro.Controls.Add(this.picAddProValue);
            this.pnlSellPro.Controls.Add(this.txtProName);
            this.pnlSellPro.Dock = DockStyle.Fill;
            this.pnlSellPro.Location = new Point(0, 0);
            this.pnlSellPro.Name = "pnlSellPro";
            this.pnlSellPro.Size = new Size(830, 125);
            this.pnlSellPro.TabIndex = 0;
            // 
            // cmbSort
            // 
            this.cmbSort.Location = new Point(10, 10);
            this.cmbSort.Name = "cmbSort";
            this.cmbSort.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbSort.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.cmbSort.Size = new Size(106, 21);
            this.cmbSort.TabIndex = 43;
            this.cmbSort.EditValueChanged += new EventHandler(this.cmbSort_EditValueChanged);
            this.cmbSort.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.cmbSort_EditValueChanging);
            // 
            // lblProNameError
            // 
            this.lblProNameError.AutoSize = true;
            this.lblProNameError.ForeColor = Color.Red;
            this.lblProNameError.Location = new Point(125, 99);
            this.lblProNameError.Name = "lblProNameError";
            this.lblProNameError.Size = new Size(14, 14);
            this.lblProNameError.TabIndex = 42;
            this.lblProNameError.Text = "1";
            this.lblProNameError.Visible = false;
            // 
            // lblError
            // 
            this.lblError.AutoSize = true;
            this.lblError.ForeColor = Color.Red;
            this.lblError.Location = new Point(456, 99);
            this.lblError.Name = "lblError";
            this.lblError.Size = new Size(0, 14);
            this.lblError.TabIndex = 41;
            this.lblError.Visible = false;
            // 
            // flpQuaveZaSellProValues
            // 
            this.flpQuaveZaSellProValues.AutoScroll = true;
            this.flpQuaveZaSellProValues.BorderStyle = BorderStyle.FixedSingle;
            this.flpQuaveZaSellProValues.Location = new Point(122, 9);
            this.flpQuaveZaSellProValues.Name = "flpQuaveZaSellProValues";
            this.flpQuaveZaSellProValues.Size = new Size(677, 75);
            this.flpQuaveZaSellProValues.TabIndex = 40;
            // 
            // picExit
            // 
            this.picExit.Image = Properties.Resources.shut;
            this.picExit.Location = new Point(813, 0);
            this.picExit.Name = "picExit";
            this.picExit.Size = new Size(16, 16);
            this.picExit.TabIndex = 39;
            this.picExit.TabStop = false;
            this.picExit.Click += new EventHandler(this.picExit_Click);
            // 
            // picAddProValue
            // 
            this.picAddProValue.Image = Properties.Resources.AddProValue;
            this.picAddProValue.Location = new Point(721, 96);
            this.picAddProValue.Name = "picAddProValue";
            this.picAddProValue.Size = new Size(50, 21);
            this.picAddProValue.TabIndex = 38;
            this.picAddProValue.TabStop = false;
            this.picAddProValue.Click += new EventHandler(this.picAddProValue_Click);
            // 
            // txtProName
            // 
            this.txtProName.Location = new Point(606, 96);
            this.txtProName.Name = "txtProName";
            this.txtProName.Size = new Size(108, 21);
            this.txtProName.TabIndex = 37;
            // 
            // QuaveZaSellProView
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.pnlSellPro);
            this.Name = "QuaveZaSellProView";
            this.Size = new Size(830, 125);
            this.pnlSellPro.ResumeLayout(false);
            this.pnlSellPro.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbSort.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picExit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picAddProValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtProName.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
