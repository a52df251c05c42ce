/*
 * Edits one sale property for an item: a spec name in txtSort and its values as check boxes in a
 * flow panel. The checked values are held as one '|'-joined string in _sellProValues, which is
 * rebuilt whenever a box is toggled. Adding, clearing, toggling a value, renaming the spec and
 * toggling the image box are passed on to the host through the events declared here, most of them
 * carrying the trimmed spec name as a key. The SellProName, SellProValues and HasImg setters also
 * update the controls.
 */
using System;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

using Renrafen.CommonUtil;
using Renrafen.Tool.Weidian.Common;
using Renrafen.Tool.Weidian.IPresenter;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Controls;

namespace Renrafen.Tool.Weidian.View
{
    public partial class WeidianSellProView : UserControl
    {
        #region 委托事件定义

        public delegate void AddSellProValueEventHandler(DevExpress.XtraEditors.CheckEdit checkEdit, string sellProName);
        public event AddSellProValueEventHandler ClickAddSellProValue;

        public delegate void ChangeSellNameEventHandler();
        public event ChangeSellNameEventHandler ChangeSellName;

        public delegate void SelectComboxCheckedEventHandler(bool proNameIfChange);
        public event SelectComboxCheckedEventHandler ClickSelectComboxChecked;

        public delegate void ClearSellProViewEventHandler(string sellProName);
        public event ClearSellProViewEventHandler ClickClearSellProView;

        public delegate void CheckedHasImgEventHandler(bool isChecked, string sellProName);
        public event CheckedHasImgEventHandler CheckedHasImg;
        #endregion

        private string _sellProName = string.Empty;

        public string SellProName
        {
            get { return _sellProName; }
            // Writing the name into txtSort can raise ChangeSellName through
            // txtSort_EditValueChanged when the name is not empty.
            set { _sellProName = value; InitComboxData(); }
        }

        private string _sellProValues = string.Empty;

        public string SellProValues
        {
            get { return _sellProValues; }
            // Only adds check boxes for the given string; boxes already in the panel are kept.
            set { _sellProValues = value; BindCheckBox(); }
        }

        private bool _hasImg = false;
        public bool HasImg
        {
            get { return _hasImg; }
            set
            {
                _hasImg = value;
                // Setting Checked raises ckbHasImg_CheckedChanged, and so CheckedHasImg, but only
                // when the value actually changes.
                this.ckbHasImg.Checked = _hasImg;
            }
        }

        private IItemVDPresenter _itemVDPresenter;
        /// <summary>
        /// Resolved through ObjectGetter on first access and cached from then on.
        /// </summary>
        private IItemVDPresenter ItemVDPresenter
        {
            get
            {
                if (_itemVDPresenter == null)
                {
                    _itemVDPresenter = ObjectGetter.GetPresenter<IItemVDPresenter>();
                }
                return _itemVDPresenter;
            }
            set { _itemVDPresenter = value; }
        }

        /// <summary>
        /// 初始化下拉框数据
        /// </summary>
        private void InitComboxData()
        {
            //根据选择的属性名，如柜台或靴码等，显示对应规格名

            if (!string.IsNullOrEmpty(_sellProName))
            {
                this.txtSort.Text = _sellProName;
            }
            else
            {
                this.txtSort.Text = "";
            }
        }

        /// <summary>
        /// 绑定属性值
        /// </summary>
        private void BindCheckBox()
        {
            if (!string.IsNullOrEmpty(_sellProValues))
            {
                // Each segment becomes one checked box, with its text trimmed; for example "S| M"
                // gives the boxes "S" and "M".
                string[] types = _sellProValues.Split('|');
                for (int i = 0; i < types.Length; i++)
                {
                    checkEdit = new CheckEdit();
                    checkEdit.Properties.AutoWidth = true;
                    checkEdit.Checked = true;
                    checkEdit.Text = types[i].Trim();
                    checkEdit.CheckedChanged += checkEdit_CheckedChanged;
                    flpVDSellProValues.Controls.Add(checkEdit);
                }
            }
        }

        /// <summary>
        /// Holds only the most recently created box.
        /// </summary>
        DevExpress.XtraEditors.CheckEdit checkEdit;

        #region 事件

        private void picAddProValue_Click(object sender, EventArgs e)
        {
            // The checks run in order, spec name, then empty value, then duplicate value, and only
            // the first failure is shown in lblError.
            if (string.IsNullOrEmpty(this.txtSort.Text))
            {
                this.lblError.Text = "请先输入规格！";
                this.lblError.Visible = true;
                return;
            }
            if (string.IsNullOrEmpty(this.txtProName.Text.Trim()))
            {
                this.lblError.Text = "属性值不允许为空！";
                this.lblError.Visible = true;
                return;
            }
            for (int i = 0; i < flpVDSellProValues.Controls.Count; i++)
            {
                CheckEdit ce = flpVDSellProValues.Controls[i] as CheckEdit;
                // The comparison is exact and case-sensitive against the trimmed input.
                if (ce.Text == this.txtProName.Text.Trim())
                {
                    this.lblError.Text = "已添加相同的属性值！";
                    this.lblError.Visible = true;
                    return;
                }
            }

            this.lblError.Visible = false;
            // The value is added to the string even when no handler is attached.
            _sellProValues = string.IsNullOrEmpty(_sellProValues)
                ? this.txtProName.Text.Trim()
                : _sellProValues + "|" + this.txtProName.Text.Trim();
            // The new box is not added to the panel here; it is handed to the handler. The input
            // box is cleared before the call, so the value travels only in the box's Text.
            if (ClickAddSellProValue != null)
            {
                checkEdit = new CheckEdit();
                checkEdit.Properties.AutoWidth = true;
                checkEdit.Checked = true;
                checkEdit.Text = this.txtProName.Text.Trim();
                checkEdit.CheckedChanged += checkEdit_CheckedChanged;
                this.txtProName.Text = string.Empty;
                ClickAddSellProValue(checkEdit, this.txtSort.Text.Trim());
            }
        }

        private void picExit_Click(object sender, EventArgs e)
        {
            // Only the stored values are emptied here; the boxes in the panel are left unchanged.
            _sellProValues = string.Empty;
            if (ClickClearSellProView != null)
            {

                ClickClearSellProView(DataConvert.ToString(this.txtSort.Text).Trim());
            }
        }

        private void checkEdit_CheckedChanged(object sender, EventArgs e)
        {
            // The string is rebuilt before the event is raised, so handlers read the updated
            // values.
            SetSellProValues();
            if (this.ClickSelectComboxChecked != null)
            {
                this.ClickSelectComboxChecked(true);
            }
        }

        private void txtSort_EditValueChanged(object sender, EventArgs e)
        {
            // Emptying the spec name raises nothing.
            if (!string.IsNullOrEmpty(txtSort.Text.Trim()) && ChangeSellName != null)
            {
                ChangeSellName();
            }
        }



        #endregion

        public WeidianSellProView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 设置属性值
        /// </summary>
        private void SetSellProValues()
        {
            _sellProValues = string.Empty;
            // Panel order is kept; for example A checked, B unchecked and C checked gives "A|C|",
            // which is trimmed to "A|C". With nothing checked, the result is the empty string.
            for (int j = 0; j < flpVDSellProValues.Controls.Count; j++)
            {
                CheckEdit ce = flpVDSellProValues.Controls[j] as CheckEdit;
                if (ce.Checked)
                {
                    _sellProValues = _sellProValues + ce.Text + "|";
                }
            }
            if (!string.IsNullOrEmpty(_sellProValues))
            {
                _sellProValues = _sellProValues.TrimEnd('|');
            }
        }

        private void ckbHasImg_CheckedChanged(object sender, EventArgs e)
        {
            // The field is synced directly so that this path does not set Checked again.
            this._hasImg = this.ckbHasImg.Checked;
            if (this.CheckedHasImg != null)
            {
                string sellProName = DataConvert.ToString(this.txtSort.Text).Trim();
                this.CheckedHasImg(this.ckbHasImg.Checked, sellProName);
            }
        }
    }
}
