/*
 * Runs a DevExpress user control that edits one product listing: its name, system category, shop
 * category, validity period, freight options, up to five pictures, a grid of category attributes,
 * and panels of sale attributes with optional colour pictures. InitAlibabaInfo fills the controls
 * from a BaseInfoAlibabaViewEntity and asks the presenter to show the category. Choosing a
 * category rebuilds the attribute grid and the sale-attribute panels from ToolServer.ProductData;
 * dependent attribute rows start hidden and are revealed through DicRowIndex when a parent value
 * is picked or ticked. LoadProperty replays saved Sp_property records into rows and panels that
 * already exist, so it has to run after they are built. Check validates the input, and
 * GetBaseInfoAlibabaViewEntity and GetPropertyList read the controls back into entities, including
 * the quoted key/value feature string that GetFeatureList builds.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Item.IPresenter;
using Renrafen.Tool.ComModule.Item.IView;
using Renrafen.Tool.ComModule.Item.ViewEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

#endregion

namespace Renrafen.Tool.ComModule.Item.View
{
    /// <summary>
    /// 属性信息UserControl
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public partial class PropertyAlibabaView : DevExpress.XtraEditors.XtraUserControl, IPropertyAlibabaView, IViewBase
    {
        #region Fields

        /// <summary>
        /// 快卖通产品属性视图实体
        /// </summary>
        private PropertyAlibabaViewEntity _propertyAlibabaViewEntity;

        /// <summary>
        /// 快卖通产品销售属性视图实体集合
        /// </summary>
        private SellPropertyAlibabaViewEntity _sellPropertyAlibabaViewEntity;

        /// <summary>
        ///Sp_item
        /// </summary>
        private Sp_item _spItem;

        /// <summary>
        /// 系统分类Id
        /// </summary>
        private int _sysSortId;

        /// <summary>
        /// 快卖通基础信息-视图实体
        /// </summary>
        private BaseInfoAlibabaViewEntity _baseInfoAlibabaViewEntity;

        /// <summary>
        /// 快卖通产品属性的表示器
        /// </summary>
        private IPropertyAlibabaPresenter _propertyAlibabaPresenter;

        /// <summary>
        /// Created in code rather than by the designer. This single grid instance is shared by
        /// every colour-capable sale panel: AddFlp adds it to flpSellProperty, InitializeColor
        /// rebuilds its columns, and ColorChecked_CheckedChanged adds or removes one row per colour
        /// text. GetPropertyList and LoadProperty find rows by comparing the "Color" cell with a
        /// property value.
        /// </summary>
        private readonly DataGridView dgvColor = new DataGridView();

        /// <summary>
        /// Category id passed to GetPropertyIdByProValue when dependent rows are shown or hidden.
        /// InitDgvProperty and InitFlpSellProperty set it. It is separate from _sysSortId, which
        /// only InitAlibabaInfo sets and which the propHasPic configuration lookups read.
        /// </summary>
        private int _sortId;
        private string _tmpNavUrl = string.Empty;
        private string _tmpNavSellProUrl = string.Empty;
        /// <summary>
        /// Selected cells remembered by dgvProductProperty_SelectionChanged, so that the next
        /// selection change can reset those rows' back colour first.
        /// </summary>
        private DataGridViewSelectedCellCollection dsc;
        /// <summary>
        /// Row index of the property-grid cell whose combo editor was shown most recently;
        /// dgvProperty_EditingControlShowing uses it to copy that cell's Tag onto the editor.
        /// </summary>
        private int _index;

        /// <summary>
        /// Source of tags for text boxes added at run time. Each new box takes the current value
        /// and the counter then drops by one, so the boxes get -1000, -1001, -1002 and so on.
        /// ColorChecked_CheckedChanged uses these tags as keys into oldText to find the colour row
        /// that a box created earlier.
        /// </summary>
        private int tagNum = -1000;
        private Dictionary<int, string> DicRowAndRows = new Dictionary<int, string>();

        /// <summary>
        /// Maps a Parentprovalueid to a comma-joined list of grid row indices for the hidden
        /// dependent rows, for example "7,8,9". ConstructProductPropertyValues fills it, and
        /// OnCmbSelectedChanged and checktextCell_onClickCheck read it to reveal rows.
        /// InitDgvProperty clears it because the indices only hold for the grid it has just
        /// rebuilt.
        /// </summary>
        private Dictionary<int, string> DicRowIndex = new Dictionary<int, string>();
        //cellValue发生变化记录上一次的Value
        private Dictionary<string, string> oldText = new Dictionary<string, string>();

        #endregion Fields

        #region Constructors

        /// <summary>
        /// 产品属性控件
        /// </summary>
        public PropertyAlibabaView()
        {
            // Has to run first, because every later statement in the constructor touches controls
            // that the designer code creates.
            InitializeComponent();

            //Clear picBox
            ClearPictureBox();

            // The sort-select button is wired here instead of in the designer; the Disposed
            // handler has an empty body.
            Disposed += PropertyAlibabaView_Disposed;
            btnSortSelect.Click += btnSelectSort_Click;

            // Both combo boxes get their Bean lists during construction, so InitBaseInfo can later
            // set SelectedValue against existing items.
            BindingInfoEffictiveTime();
            BindingInfocmdPostFee();
        }

        /// <summary>
        /// Puts the default image back in all five slots and hides their delete icons. Unlike
        /// InitPictureInfo it leaves ImageLocation alone, and that property is the one
        /// GetPicInfoList reads to decide whether a slot holds a picture.
        /// </summary>
        private void ClearPictureBox()
        {
            productPic1.Image = Properties.Resources.DefaultImage;
            picDelete1.Visible = false;
            productPic2.Image = Properties.Resources.DefaultImage;
            picDelete2.Visible = false;
            productPic3.Image = Properties.Resources.DefaultImage;
            picDelete3.Visible = false;
            productPic4.Image = Properties.Resources.DefaultImage;
            picDelete4.Visible = false;
            productPic5.Image = Properties.Resources.DefaultImage;
            picDelete5.Visible = false;
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// 根据输入的<htmlElement/>给上面添加HtmlElement实份并加上删除按钮
        /// </summary>
        /// <param name="sender">HtmlElement<htmlElement/></param>
        /// <param name="e"></param>
        private void HtmlElement_Click(object sender, HtmlElementEventArgs e)
        {
            // Handles a click in a hosted HTML document. It inserts a new text input and a delete
            // button in front of the clicked element, copying the name and id from the first child
            // of the clicked element's grandparent.
            var htmlElement = sender as HtmlElement;

            HtmlElement lastChildFirstElment = null;
            if (htmlElement != null)
            {
                string id = string.Empty;
                // The element has to have a grandparent with a first child; if not, nothing is
                // inserted and the page stays as it is.
                if (htmlElement.Parent != null && htmlElement.Parent.Parent != null && htmlElement.Parent.Parent.Children[0] != null)
                {
                    // When the first child is itself an INPUT, its Id is used unchanged as the id
                    // for the new input.
                    if (htmlElement.Parent.Parent.Children[0].TagName.ToUpper() == "INPUT")
                    {
                        lastChildFirstElment = htmlElement.Parent.Parent.Children[0];
                        id = lastChildFirstElment.Id;
                    }
                    else
                    {
                        lastChildFirstElment = htmlElement.Parent.Parent.Children[0].Children[0];
                        // Otherwise the id comes from that child's own first child, keeping the
                        // part before the first colon: an Id of "123:4" gives "123".
                        id = lastChildFirstElment.Id.Split(':')[0];
                    }
                    // The new markup is put in front of the clicked element's existing OuterHtml,
                    // so the clicked element stays in place after the inserted block.
                    htmlElement.OuterHtml = "<div style='width:150px'><input type='text' style='width:80px' name='" + lastChildFirstElment.Name + "' id='" + id + "' value='' /><button style='width:40px;height:20px' name='delete'>删除</button></div>"
                                            + htmlElement.OuterHtml;
                }
            }
        }

        /// <summary>
        /// 删除自生
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonElement_Click(object sender, HtmlElementEventArgs e)
        {
            // Clears the whole parent element of the clicked button, which removes the input and
            // button pair inserted by HtmlElement_Click, and then detaches this handler from the
            // button.
            var htmlElement = sender as HtmlElement;
            if (htmlElement != null && htmlElement.Parent != null)
            {
                htmlElement.Parent.OuterHtml = "";
            }
            htmlElement.Click -= ButtonElement_Click;
        }

        /// <summary>
        /// 选择产品分类
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSelectSort_Click(object sender, EventArgs e)
        {
            // Category selection is handed to the presenter; this view does not open any picker
            // itself.
            PropertyAlibabaPresenter.OnSelectSort();
        }

        private void PropertyAlibabaView_Disposed(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 选择的分类大于2级时，重新获取产品属性
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cobSort_SelectedIndexChanged(object sender, EventArgs e)
        {
            // DataConvert.ToInt turns the bound value into the system category id. A fresh
            // PropertyAlibabaViewEntity replaces the previous one before the presenter is told
            // about the change.
            var sysId = DataConvert.ToInt(cobSort.SelectedValue);
            _propertyAlibabaViewEntity = new PropertyAlibabaViewEntity();
            _propertyAlibabaViewEntity.SysSortId = sysId;
            PropertyAlibabaPresenter.OnChangeSysSort(sysId);

            // Rebuilds the attribute grid and then the sale-attribute panels for the new category;
            // both read the property list of that category from ToolServer.ProductData.
            InitDgvProperty(sysId);
            InitFlpSellProperty(sysId);
        }

        /// <summary>
        /// 获取快卖通基础信息-视图实体
        /// </summary>
        /// <returns></returns>
        public BaseInfoAlibabaViewEntity GetBaseInfoViewEntity()
        {
            // Returns only the item and the marketplace-item parts. GetSpAlibabaItem fills nothing
            // but Sendgoodsid, so pictures, features and weight are left out here, unlike in
            // GetBaseInfoAlibabaViewEntity.
            return new BaseInfoAlibabaViewEntity
            {
                Sp_item = GetSpItem(),
                sp_AlibabaItem = GetSpAlibabaItem()
            };
        }

        /// <summary>
        /// 设置是否提示内容
        /// </summary>
        /// <param name="dicEnumAndMsg">需要修改的内容</param>
        public void SetControlTip(Dictionary<ValidatorAlibabaEnum, string> dicEnumAndMsg)
        {
            // Resets colours for every validator value first, then colours red whatever GetControl
            // returns for each key in the dictionary.
            SetControlTipClear();

            foreach (var keyValuePair in dicEnumAndMsg)
            {
                Control control = GetControl(keyValuePair.Key);
                if (control != null)
                {
                    control.ForeColor = Color.Red;
                }
            }
        }

        private Control GetControl(ValidatorAlibabaEnum validatorEnum)
        {
            Control control = new Control();

            return control;
        }

        public void SetControlTipClear()
        {
            // Goes through every member of ValidatorAlibabaEnum and sets ForeColor back to the
            // system text colour on whatever GetControl returns.
            foreach (ValidatorAlibabaEnum validatorEnum in Enum.GetValues(typeof(ValidatorAlibabaEnum)))
            {
                Control control = GetControl(validatorEnum);
                if (control != null)
                {
                    control.ForeColor = SystemColors.ControlText;
                }
            }
        }

        /// <summary>
        /// GetSpItem
        /// </summary>
        /// <returns></returns>
        private Sp_item GetSpItem()
        {
            // The returned object is the _spItem instance kept by InitBaseInfo, with the edited
            // fields written onto it, so callers and this view share one object. Before
            // InitBaseInfo has run, _spItem is null.
            var item = new Sp_item();
            item = _spItem;
            item.Name = txtName.Text;
            // Validity period and freight mode are stored as the Bean Value strings of the
            // selected entries, for example "30" for the one-month entry or "0" for the
            // freight-template entry.
            item.Validdate = DataConvert.ToString(cmbInfoValidDate.SelectedValue);
            // Unparseable or empty weight text goes through DataConvert.ToDecimal, and the result
            // is rounded to four decimals: 1.234567 becomes 1.2346.
            item.Weight = Math.Round(DataConvert.ToDecimal(txtWeight.Text),4);
            item.Shipway = DataConvert.ToString(cmbFreight.SelectedValue);
            item.Shiptplid = DataConvert.ToInt(cmbTemplate.SelectedValue);
            // Stores both the id and the display text of the shop category. The text can carry the
            // indent prefix or the suffix that GetShopSorts adds to the names.
            item.Shopsortids = DataConvert.ToString(cmbShopSort.SelectedValue);
            item.Shopsortnames = DataConvert.ToString(cmbShopSort.Text);
            return item;
        }

        /// <summary>
        /// 产品信息的表示器
        /// </summary>
        public IPropertyAlibabaPresenter PropertyAlibabaPresenter
        {
            // Fetched lazily from ObjectGetter on first use. The setter lets a caller supply the
            // presenter instead, and a non-null value set that way is never replaced.
            get
            {
                if (_propertyAlibabaPresenter == null)
                {
                    _propertyAlibabaPresenter = ObjectGetter.GetPresenter<IPropertyAlibabaPresenter>();
                }
                return _propertyAlibabaPresenter;
            }
            set { _propertyAlibabaPresenter = value; }
        }

        public void ShowNewSysSysSort(Bean bean)
        {
            // Nothing happens for a null bean or for one that is already selected; the comparison
            // uses the selected value's string form.
            if (bean == null || DataConvert.ToString(cobSort.SelectedValue).Equals(bean.Value))
            {
                return;
            }
            // The handler is detached so that rebinding and resetting the selection does not
            // rebuild the grid several times along the way.
            cobSort.SelectedIndexChanged -= cobSort_SelectedIndexChanged;
            IList<Bean> items = null;
            // When the bound list is a Bean list and already holds the value, that entry is
            // selected without changing the list.
            if (cobSort.DataSource is IList<Bean>)
            {
                items = cobSort.DataSource as IList<Bean>;
                foreach (var b in items)
                {
                    if (b.Value.Equals(bean.Value))
                    {
                        // The index goes to -1 before the handler is attached again, so the next
                        // SelectedValue assignment is a real change and fires
                        // cobSort_SelectedIndexChanged once for the new category.
                        cobSort.SelectedIndex = -1;
                        cobSort.SelectedIndexChanged += cobSort_SelectedIndexChanged;
                        cobSort.SelectedValue = bean.Value;
                        return;
                    }
                }

                // A category that is not in the list yet goes in at the top of the existing list;
                // if the data source is not a Bean list, a new one-item list is used instead.
                items.Insert(0, bean);
            }
            else
            {
                items = new List<Bean>();
                items.Add(bean);
            }
            // The source is set to null first so the combo box picks up the changed list.
            // DisplayMember and ValueMember then point at Bean's Name and Value.
            cobSort.DataSource = null;
            cobSort.DataSource = items;
            cobSort.DisplayMember = "Name";
            cobSort.ValueMember = "Value";
            // Same order as above: clear the selection, attach the handler again, then select, so
            // the grid and panels are rebuilt exactly once.
            cobSort.SelectedIndex = -1;
            cobSort.SelectedIndexChanged += cobSort_SelectedIndexChanged;
            cobSort.SelectedValue = bean.Value;
        }

        /// <summary>
        /// 初始化界面快卖通信息
        /// </summary>
        /// <param name="viewEntity"></param>
        public void InitAlibabaInfo(BaseInfoAlibabaViewEntity viewEntity)
        {
            // _sysSortId is stored before anything else because AddFlp and
            // ColorChecked_CheckedChanged read it when sale panels are built or their check boxes
            // change.
            _sysSortId = viewEntity.SysSortId;
            InitBaseInfo(viewEntity.sp_AlibabaItem, viewEntity.SysSortId, viewEntity.Sp_item);
            // The entity is kept after InitBaseInfo has run, and its picture list then fills the
            // five picture slots.
            _baseInfoAlibabaViewEntity = viewEntity;
            InitPictureInfo(_baseInfoAlibabaViewEntity.PictureInfoList);
        }

        /// <summary>
        /// 初始化基础信息
        /// </summary>
        /// <param name="spAlibabaItem">快卖通</param>
        /// <param name="sysSortId">系统分类</param>
        /// <param name="spItem">产品信息</param>
        private void InitBaseInfo(Sp_alibabaItem spAlibabaItem, int sysSortId, Sp_item spItem)
        {
            // Freight templates and shop categories are loaded by the item's shop id.
            // DisplayMember and ValueMember are set before DataSource so each combo box binds with
            // the right columns at once.
            var shipTemplates = ToolServer.ShopData.GetShopShipsByShopId(spItem.Shopid);

            cmbTemplate.DisplayMember = "name";
            cmbTemplate.ValueMember = "id";
            cmbTemplate.DataSource = shipTemplates;

            DataTable dataTable = GetShopSorts(spItem.Shopid);
            cmbShopSort.DisplayMember = "SortName";
            cmbShopSort.ValueMember = "id";
            cmbShopSort.DataSource = dataTable;
            // Keeps the item so that GetSpItem and GetPropertyList can write back onto it and read
            // its Id later.
            _spItem = spItem;
            txtName.Text = spItem.Name;
            // The presenter is asked to show the stored system category; the category combo box
            // and the property grid are filled through that path.
            PropertyAlibabaPresenter.OnShowSysSort(sysSortId);
            // The member-only picture check box follows Ispicauthoffer exactly.
            if (spAlibabaItem.Ispicauthoffer)
            {
                chkIsForVip.Checked = true;
            }
            else
            {
                chkIsForVip.Checked = false;
            }
            // The stored unit weight is converted to decimal and rounded to four places for
            // display, so a stored 2 shows as "2".
            txtWeight.Text = Math.Round(DataConvert.ToDecimal(spAlibabaItem.Productunitweight),4).ToString();
            // Stored strings are trimmed before selection because SelectedValue has to equal a
            // Bean Value exactly, so "30 " would not match "30". Null fields leave the current
            // selection as it is.
            if (spItem.Validdate != null)
            {
                cmbInfoValidDate.SelectedValue = (spItem.Validdate.Trim());
            }
            if (spItem.Shipway != null)
            {
                cmbFreight.SelectedValue = (spItem.Shipway.Trim());
            }
            if (spItem.Shiptplid != null)
            {
                cmbTemplate.SelectedValue = (spItem.Shiptplid);
            }
            if (spItem.Shopsortids != null)
            {
                cmbShopSort.SelectedValue = (spItem.Shopsortids);
            }
            // Splits the feature string on the "," separator between entries by first swapping
            // that separator for a single θ character. The entry containing key 1459 then drives
            // the unit label.
            string[] features = spAlibabaItem.Productfeaturelist.Replace("\",\"","θ").Split('θ');
            foreach (string feature in features)
            {
                if (feature.Contains("1459\":\""))
                {
                    // The label gets everything after the first colon of that entry, so the
                    // quoting left over from the split is still part of that text.
                    lblUnit.Text = feature.Substring(feature.IndexOf(':') + 1);
                }
            }
        }

        /// <summary>
        /// 初始化图片信息
        /// </summary>
        /// <param name="picretureInfoList"></param>
        public void InitPictureInfo(List<PictureInfo> picretureInfoList)
        {
            // Every slot goes back to the default image with no location and a hidden delete icon,
            // so a shorter or null list never leaves pictures from an earlier item behind.
            productPic1.Image = Properties.Resources.DefaultImage;
            productPic2.Image = Properties.Resources.DefaultImage;
            productPic3.Image = Properties.Resources.DefaultImage;
            productPic4.Image = Properties.Resources.DefaultImage;
            productPic5.Image = Properties.Resources.DefaultImage;

            productPic1.ImageLocation = null;
            productPic2.ImageLocation = null;
            productPic3.ImageLocation = null;
            productPic4.ImageLocation = null;
            productPic5.ImageLocation = null;

            picDelete1.Visible = false;
            picDelete2.Visible = false;
            picDelete3.Visible = false;
            picDelete4.Visible = false;
            picDelete5.Visible = false;

            if (picretureInfoList == null)
            {
                return;
            }
            // Entries are placed by list position into slots 1 to 5. Entries after the fifth match
            // no case and are ignored.
            for (int i = 0; i < picretureInfoList.Count; i++)
            {
                switch (i)
                {
                    case 0:
                        productPic1.ImageLocation = picretureInfoList[i].FullPath;
                        picDelete1.Visible = true;
                        break;
                    case 1:
                        productPic2.ImageLocation = picretureInfoList[i].FullPath;
                        picDelete2.Visible = true;
                        break;
                    case 2:
                        productPic3.ImageLocation = picretureInfoList[i].FullPath;
                        picDelete3.Visible = true;
                        break;
                    case 3:
                        productPic4.ImageLocation = picretureInfoList[i].FullPath;
                        picDelete4.Visible = true;
                        break;
                    case 4:
                        productPic5.ImageLocation = picretureInfoList[i].FullPath;
                        picDelete5.Visible = true;
                        break;
                }
            }
        }

        /// <summary>
        /// 自定义的验证
        /// </summary>
        /// <returns></returns>
        public bool Check()
        {
            // Collects messages keyed by property name without the star, so the second branch
            // below can remove an error once a matching checked option is found.
            Dictionary<string, string> dictError = new Dictionary<string, string>();
            string dicKey = string.Empty;
            // Only visible rows are checked, so required dependent rows that are still hidden do
            // not block saving.
            foreach (DataGridViewRow dcvr in dgvProperty.Rows)
            {
                if (dcvr.Visible)
                {
                    // A row whose name starts with the required star and has a blank value adds an
                    // error. dicKey then keeps the starred name for the option rows that follow
                    // it.
                    if (DataConvert.ToString(dcvr.Cells["name"].Value).Contains("*") && string.IsNullOrEmpty(DataConvert.ToString(dcvr.Cells["value"].Value).Trim()))
                    {
                        dicKey = string.Empty;
                        dicKey = DataConvert.ToString(dcvr.Cells["name"].Value);
                        dicKey = dicKey.Replace("*", "");
                        dictError.Add(dicKey, dicKey + "不能为空！");
                        dicKey = DataConvert.ToString(dcvr.Cells["name"].Value);
                    }
                    else if (string.IsNullOrEmpty(DataConvert.ToString(dcvr.Cells["name"].Value)) && !string.IsNullOrEmpty(DataConvert.ToString(dcvr.Cells["value"].Value).Trim()) &&
                             DataConvert.ToBoolean(dcvr.Cells["value"].Value) && dicKey.Contains("*"))
                    {
                        if (!string.IsNullOrEmpty(DataConvert.ToString(dcvr.Cells["id"].Value)))
                        {
                            Sys_sysPropertyValue sysPropertyValue = ToolServer.ProductData.GetPropertyValueById(DataConvert.ToInt(dcvr.Cells["id"].Value));
                            if (sysPropertyValue != null)
                            {
                                Sys_sysProperty sysProperty = ToolServer.ProductData.GetPropertyById(sysPropertyValue.Propertyid);
                                string key = dicKey.Replace("*", "");
                                if (sysProperty != null && sysProperty.Name == key)
                                {
                                    dictError.Remove(key);
                                }
                            }
                        }
                    }
                }
            }
            // An empty product name is reported as well, under its own key.
            if (string.IsNullOrEmpty(txtName.Text))
            {
                dictError.Add("商品名称", "商品名称不能为空！");
            }

            // When nothing is missing the method returns true at once without showing any dialog.
            if (dictError.Count == 0)
            {
                return true;
            }
            string errorMsg = string.Empty;
            foreach (KeyValuePair<string, string> keyValuePair in dictError)
            {
                errorMsg = errorMsg + keyValuePair.Value + "\n";
            }
            // All messages are shown in one warning box, one per line, and the method returns
            // false.
            XtraMessageBox.Show("保存不成功，请检查以下必填属性是否填写\n" + errorMsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return false;
        }

        /// <summary>
        /// 当鼠标悬停在下拉框某个选项的时候，使用ToolTip显示其完整内容
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cobSort_DrawItem(object sender, DrawItemEventArgs e)
        {
            // Owner-drawn item painting for the category combo box. It does nothing while the list
            // is empty or for the edit-area draw call with index -1.
            if (cobSort.Items.Count <= 0 || e.Index < 0)
            {
                return;
            }
            e.DrawBackground();
            // Draws the item's ToString text in black over the background drawn by DrawBackground.
            e.Graphics.DrawString(cobSort.Items[e.Index].ToString(), e.Font, Brushes.Black, e.Bounds);
            if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
            {
                // The highlighted item's full text is shown as a tooltip to the right of and below
                // that item, since long category paths can be wider than the combo box.
                fullNameToolTip.Show(cobSort.Items[e.Index].ToString(), cobSort, e.Bounds.X + e.Bounds.Width, cobSort.Height + e.Bounds.Y + e.Bounds.Height);
            }
            else
            {
                // Items that are not highlighted hide the tooltip, so only the current item's text
                // is shown.
                fullNameToolTip.Hide(cobSort);
            }
            e.DrawFocusRectangle();
        }

        private void cobSort_DropDownClosed(object sender, EventArgs e)
        {
            // Closing the drop-down hides the tooltip, which would otherwise stay on screen after
            // the list is gone.
            fullNameToolTip.Hide(cobSort);
        }

        /// <summary>
        /// 绑定信息有效期
        /// </summary>
        private void BindingInfoEffictiveTime()
        {
            IList<Bean> beans = new List<Bean>();
            Bean bean = null;
            // Builds six entries; the values are day counts written as strings ("0", "10", "20",
            // "30", "90", "180"), and the first entry has a blank label. GetSpItem reads the value
            // as a string and GetBaseInfoAlibabaViewEntity as an int.
            for (int i = 0; i < 6; i++)
            {
                bean = new Bean();
                if (i == 0)
                {
                    bean.Name = "";
                    bean.Value = "0";
                    beans.Add(bean);
                }
                else if (i == 1)
                {
                    bean.Name = "10天";
                    bean.Value = "10";
                    beans.Add(bean);
                }
                else if (i == 2)
                {
                    bean.Name = "20天";
                    bean.Value = "20";
                    beans.Add(bean);
                }
                else if (i == 3)
                {
                    bean.Name = "1个月";
                    bean.Value = "30";
                    beans.Add(bean);
                }
                else if (i == 4)
                {
                    bean.Name = "3个月";
                    bean.Value = "90";
                    beans.Add(bean);
                }
                else if (i == 5)
                {
                    bean.Name = "6个月";
                    bean.Value = "180";
                    beans.Add(bean);
                }
            }
            // Binding happens in the constructor, before InitBaseInfo selects the stored value.
            cmbInfoValidDate.DataSource = beans;
            cmbInfoValidDate.DisplayMember = "Name";
            cmbInfoValidDate.ValueMember = "Value";
        }

        /// <summary>
        /// 绑定运送方式
        /// </summary>
        private void BindingInfocmdPostFee()
        {
            IList<Bean> beans = new List<Bean>();
            Bean bean = null;
            // Three freight modes with values "0", "1" and "2". cmbFreight_SelectedIndexChanged
            // branches on these display names, so renaming a label means changing both places.
            for (int i = 0; i < 3; i++)
            {
                bean = new Bean();
                if (i == 0)
                {
                    bean.Name = "使用运费模板";
                    bean.Value = "0";
                    beans.Add(bean);
                }
                else if (i == 1)
                {
                    bean.Name = "使用运费说明";
                    bean.Value = "1";
                    beans.Add(bean);
                }
                else if (i == 2)
                {
                    bean.Name = "卖家承担运费";
                    bean.Value = "2";
                    beans.Add(bean);
                }
            }
            // Assigning the data source selects the first entry; once the handlers are attached,
            // that selection shows the template controls.
            cmbFreight.DataSource = beans;
            cmbFreight.DisplayMember = "Name";
            cmbFreight.ValueMember = "Value";
        }

        /// <summary>
        /// 运费选择
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbFreight_SelectedIndexChanged(object sender, EventArgs e)
        {
            Bean bean = cmbFreight.SelectedItem as Bean;
            if (bean == null)
            {
                return;
            }
            // Branches on the entry's display name. The template mode shows the template label,
            // combo box and add button; the description mode shows only the edit button; the
            // seller-pays mode hides all four.
            if (bean.Name == "使用运费模板")
            {
                btnEdit.Visible = false;
                lblTemplate.Visible = true;
                cmbTemplate.Visible = true;
                btnAddTemplate.Visible = true;
            }
            else if (bean.Name == "使用运费说明")
            {
                btnEdit.Visible = true;
                lblTemplate.Visible = false;
                cmbTemplate.Visible = false;
                btnAddTemplate.Visible = false;
            }
            else if (bean.Name == "卖家承担运费")
            {
                btnEdit.Visible = false;
                lblTemplate.Visible = false;
                cmbTemplate.Visible = false;
                btnAddTemplate.Visible = false;
            }
        }

        private void productPic_Click(object sender, EventArgs e)
        {
            // The sender is always one of the five picture boxes wired in the designer. The dialog
            // only offers jpg, gif and png files.
            var pictureBox = sender as PictureBox;
            OpenFileDialog openDialog = new OpenFileDialog();
            openDialog.Filter = "jpg(*.jpg)|*.jpg|gif(*.gif)|*.gif|png(*.png)|*.png";
            if (openDialog.ShowDialog() == DialogResult.OK)
            {
                string filePath = openDialog.FileName;
                // The chosen path goes into ImageLocation, which both loads the picture and marks
                // the slot as filled for GetPicInfoList.
                pictureBox.ImageLocation = filePath;
                switch (pictureBox.Name)
                {
                    case "productPic1":
                        picDelete1.Visible = true;
                        break;

                    case "productPic2":
                        picDelete2.Visible = true;
                        break;

                    case "productPic3":
                        picDelete3.Visible = true;
                        break;

                    case "productPic4":
                        picDelete4.Visible = true;
                        break;

                    case "productPic5":
                        picDelete5.Visible = true;
                        break;
                }
            }
        }

        private void picDelete_Click(object sender, EventArgs e)
        {
            var pictureBox = sender as PictureBox;
            // Maps each delete icon to its slot by control name: the location is cleared so
            // GetPicInfoList skips the slot, and the default image and hidden icon restore the
            // empty look.
            switch (pictureBox.Name)
            {
                case "picDelete1":
                    productPic1.ImageLocation = null;
                    productPic1.Image = Properties.Resources.DefaultImage;
                    picDelete1.Visible = false;
                    break;

                case "picDelete2":
                    productPic2.ImageLocation = null;
                    productPic2.Image = Properties.Resources.DefaultImage;
                    picDelete2.Visible = false;
                    break;

                case "picDelete3":
                    productPic3.ImageLocation = null;
                    productPic3.Image = Properties.Resources.DefaultImage;
                    picDelete3.Visible = false;
                    break;

                case "picDelete4":
                    productPic4.ImageLocation = null;
                    productPic4.Image = Properties.Resources.DefaultImage;
                    picDelete4.Visible = false;
                    break;

                case "picDelete5":
                    productPic5.ImageLocation = null;
                    productPic5.Image = Properties.Resources.DefaultImage;
                    picDelete5.Visible = false;
                    break;
            }
        }

        /// <summary>
        /// 根据成功添加的文件类型更改lable标签
        /// </summary>
        /// <param name="labelText"></param>
        public void ChangeLabelText(string labelText)
        {
            // The unit label shows the weight unit followed by the given count word, for example
            // "公斤/件".
            lblUnit.Text = "公斤/" + labelText;
        }

        /// <summary>
        /// 获取快卖通基本信息对象
        /// </summary>
        /// <returns></returns>
        public BaseInfoAlibabaViewEntity GetBaseInfoAlibabaViewEntity()
        {
            var info = new BaseInfoAlibabaViewEntity();

            //快卖通基本信息
            var spAlibabaItem = new Sp_alibabaItem();
            // Sendgoodsid is fixed at 0 here, and Termofferprocess is the validity period as an
            // int, for example 90 for the three-month entry.
            spAlibabaItem.Sendgoodsid = 0;
            spAlibabaItem.Termofferprocess = DataConvert.ToInt(cmbInfoValidDate.SelectedValue);
            spAlibabaItem.Ispicauthoffer = chkIsForVip.Checked;
            // The feature string is built from GetPropertyList, so it reflects the grid and sale
            // panels as they are at this moment.
            spAlibabaItem.Productfeaturelist = GetFeatureList();
            info.sp_AlibabaItem = spAlibabaItem;
            info.PictureInfoList = GetPicInfoList();
            info.Sp_item = GetSpItem();
            // The unit weight is the item's rounded decimal weight cast to int, which drops the
            // fraction: 2.75 becomes 2.
            spAlibabaItem.Productunitweight = (int)info.Sp_item.Weight;
            info.SysSortId = _sysSortId;
            return info;
        }

        /// <summary>
        /// 获取图片信息
        /// </summary>
        /// <returns></returns>
        private List<PictureInfo> GetPicInfoList()
        {
            // Adds filled slots in slot order and numbers them by position among the filled slots,
            // so gaps left by deleted pictures do not appear in PicIndex.
            var picInfoList = new List<PictureInfo> { };
            PictureInfo picInfo = null;
            if (!(string.IsNullOrEmpty(productPic1.ImageLocation)))
            {
                picInfo = new PictureInfo();
                picInfo.PicIndex = 1;
                picInfo.FullPath = productPic1.ImageLocation;
                picInfoList.Add(picInfo);
            }

            if (!(string.IsNullOrEmpty(productPic2.ImageLocation)))
            {
                picInfo = new PictureInfo();
                // Slot 2 gets index 2 only when slot 1 is filled, and index 1 otherwise.
                if (!(string.IsNullOrEmpty(productPic1.ImageLocation)))
                    picInfo.PicIndex = 2;
                else
                    picInfo.PicIndex = 1;
                picInfo.FullPath = productPic2.ImageLocation;
                picInfoList.Add(picInfo);
            }

            if (!(string.IsNullOrEmpty(productPic3.ImageLocation)))
            {
                picInfo = new PictureInfo();
                // Slot 3's index is one plus the number of filled slots before it: both empty
                // gives 1, one empty gives 2, neither gives 3.
                if (string.IsNullOrEmpty(productPic1.ImageLocation) && string.IsNullOrEmpty(productPic2.ImageLocation))
                    picInfo.PicIndex = 1;
                else if (string.IsNullOrEmpty(productPic1.ImageLocation) || string.IsNullOrEmpty(productPic2.ImageLocation))
                    picInfo.PicIndex = 2;
                else
                    picInfo.PicIndex = 3;
                picInfo.FullPath = productPic3.ImageLocation;
                picInfoList.Add(picInfo);
            }

            if (!(string.IsNullOrEmpty(productPic4.ImageLocation)))
            {
                picInfo = new PictureInfo();
                // Slot 4 counts empty earlier slots the same way: all three empty gives 1, any two
                // gives 2, any one gives 3. With slots 1 and 3 filled and 2 empty, slot 4 gets 3.
                if (string.IsNullOrEmpty(productPic1.ImageLocation) && string.IsNullOrEmpty(productPic2.ImageLocation) && string.IsNullOrEmpty(productPic3.ImageLocation))
                    picInfo.PicIndex = 1;
                else if ((string.IsNullOrEmpty(productPic1.ImageLocation) && string.IsNullOrEmpty(productPic2.ImageLocation)) || (string.IsNullOrEmpty(productPic3.ImageLocation) && string.IsNullOrEmpty(productPic1.ImageLocation)) || (string.IsNullOrEmpty(productPic2.ImageLocation) && string.IsNullOrEmpty(productPic3.ImageLocation)))
                    picInfo.PicIndex = 2;
                else if (string.IsNullOrEmpty(productPic1.ImageLocation) || string.IsNullOrEmpty(productPic2.ImageLocation) || string.IsNullOrEmpty(productPic3.ImageLocation))
                    picInfo.PicIndex = 3;
                else
                    picInfo.PicIndex = 4;
                picInfo.FullPath = productPic4.ImageLocation;
                picInfoList.Add(picInfo);
            }

            if (!(string.IsNullOrEmpty(productPic5.ImageLocation)))
            {
                picInfo = new PictureInfo();
                // Slot 5 uses the same kind of nested emptiness checks over slots 1 to 4 to pick
                // an index from 1 to 5.
                if (string.IsNullOrEmpty(productPic1.ImageLocation) && string.IsNullOrEmpty(productPic2.ImageLocation) && string.IsNullOrEmpty(productPic3.ImageLocation) && string.IsNullOrEmpty(productPic4.ImageLocation))
                    picInfo.PicIndex = 1;
                else if ((string.IsNullOrEmpty(productPic1.ImageLocation) && string.IsNullOrEmpty(productPic2.ImageLocation) && string.IsNullOrEmpty(productPic3.ImageLocation)) || (string.IsNullOrEmpty(productPic1.ImageLocation) && string.IsNullOrEmpty(productPic2.ImageLocation) && string.IsNullOrEmpty(productPic4.ImageLocation)) || (string.IsNullOrEmpty(productPic2.ImageLocation) && string.IsNullOrEmpty(productPic3.ImageLocation) && string.IsNullOrEmpty(productPic4.ImageLocation)))
                    picInfo.PicIndex = 2;
                else if ((string.IsNullOrEmpty(productPic1.ImageLocation) && string.IsNullOrEmpty(productPic2.ImageLocation)) || (string.IsNullOrEmpty(productPic1.ImageLocation) && string.IsNullOrEmpty(productPic3.ImageLocation)) || (string.IsNullOrEmpty(productPic1.ImageLocation) && string.IsNullOrEmpty(productPic4.ImageLocation)) || (string.IsNullOrEmpty(productPic2.ImageLocation) && string.IsNullOrEmpty(productPic3.ImageLocation)) || (string.IsNullOrEmpty(productPic2.ImageLocation) && string.IsNullOrEmpty(productPic4.ImageLocation)) || (string.IsNullOrEmpty(productPic3.ImageLocation) && string.IsNullOrEmpty(productPic4.ImageLocation)))
                    picInfo.PicIndex = 3;
                else if (string.IsNullOrEmpty(productPic1.ImageLocation) || string.IsNullOrEmpty(productPic2.ImageLocation) || string.IsNullOrEmpty(productPic3.ImageLocation) || string.IsNullOrEmpty(productPic4.ImageLocation))
                    picInfo.PicIndex = 4;
                else
                    picInfo.PicIndex = 5;
                picInfo.FullPath = productPic5.ImageLocation;
                picInfoList.Add(picInfo);
            }
            return picInfoList;
        }

        /// <summary>
        /// 检测单双字节
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtName_TextChanged(object sender, EventArgs e)
        {
            int wordLength = 0; //整个字串的长度(要计算出"全角"和"半角"两种情况)
            int fullLength = 0; //全角的字串长度(number of double-byte characters)
            int halfLenght = 0; //半角的字串长度(number of single-byte characters)
            // Counts the characters of the name in two groups to get a width-weighted length shown
            // against a limit of 30.
            char[] words = txtName.Text.ToCharArray(); //将string类型的txt转为char型数组

            for (int i = 0; i < words.Length; i++)
            {
                // Only characters in the CJK block U+4E00 to U+9FA5 count as full width;
                // everything else, including other CJK punctuation, counts as half width.
                if (words[i] >= 0x4e00 && words[i] <= 0x9fa5) //汉字的范围
                {
                    fullLength++;
                }
                else
                {
                    halfLenght++;
                }
            }
            // Integer division makes two half-width characters count as one unit and drops an odd
            // remainder: "ab汉" gives 1 + 2/2 = 2, and "abc" gives 0 + 3/2 = 1.
            wordLength = fullLength + halfLenght / 2; //汉字按2位计算,半角按1位计算
            // When the weighted length is exactly 30, MaxLength drops to 30 characters, which
            // stops further typing once the text is 30 characters long, as with 30 CJK characters;
            // in every other case the limit goes back to 60 characters.
            if (wordLength == 30) //输入上限不超过30
            {
                txtName.Properties.MaxLength = wordLength;
            }
            else
            {
                txtName.Properties.MaxLength = 60;
            }
            // Shows the current weighted length against the fixed limit, for example "12/30".
            lblCurrentLength.Text = wordLength + "/" + 30;
        }

        /// <summary>
        /// 打开运费新增页面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAddSendAddress_Click(object sender, EventArgs e)
        {
            // Opens a fixed sign-in page in the default browser; the send-address list is not
            // refreshed afterwards.
            string href = "https://login.1688.com/member/signin.htm";
            if (!string.IsNullOrEmpty(href))
            {
                UrlUtil.OpenUrlUseDefaultBrowser(href);
            }
        }

        /// <summary>
        /// 跳转到说明新增页面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            // Opens the same fixed sign-in page as the other two freight buttons.
            string href = "https://login.1688.com/member/signin.htm";
            if (!string.IsNullOrEmpty(href))
            {
                UrlUtil.OpenUrlUseDefaultBrowser(href);
            }
        }

        /// <summary>
        /// 打开运费模板新增网页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAddTemplate_Click(object sender, EventArgs e)
        {
            // Opens the same fixed sign-in page; the template combo box is not reloaded here.
            string href = "https://login.1688.com/member/signin.htm";
            if (!string.IsNullOrEmpty(href))
            {
                UrlUtil.OpenUrlUseDefaultBrowser(href);
            }
        }

        /// <summary>
        /// 初始化产品属性表格
        /// </summary>
        public void InitDgvProperty(int sysSortId)
        {
            // Remembers the category for later GetPropertyIdByProValue lookups, then rebuilds the
            // columns from scratch.
            _sortId = sysSortId;

            dgvProperty.Columns.Clear();
            dgvProperty.AllowUserToAddRows = false;
            dgvProperty.AllowUserToResizeRows = false;
            dgvProperty.RowHeadersVisible = false;
            dgvProperty.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;//修改列标题边框
            dgvProperty.BorderStyle = BorderStyle.None;
            dgvProperty.CellBorderStyle = DataGridViewCellBorderStyle.Single;
            dgvProperty.GridColor = ColorTranslator.FromHtml("#DCDCDC");
            dgvProperty.AutoGenerateColumns = false;
            dgvProperty.BackgroundColor = Color.White;
            dgvProperty.MultiSelect = false;
            dgvProperty.ColumnHeadersHeight = 30;
            dgvProperty.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dgvProperty.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dgvProperty.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders;
            dgvProperty.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
            dgvProperty.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            dgvProperty.Columns.Add(new DataGridViewTextBoxColumn
                                        {
                                            Name = "name",
                                            HeaderText = "属性",
                                            ReadOnly = true,
                                            Width = 90,
                                            Visible = true,
                                            AutoSizeMode = DataGridViewAutoSizeColumnMode.None
                                        }
                );
            dgvProperty.Columns.Add(new DataGridViewTextBoxColumn
                                        {
                                            Name = "id",
                                            HeaderText = "",
                                            Width = 20,
                                            Visible = false,
                                            AutoSizeMode = DataGridViewAutoSizeColumnMode.None
                                        }
                );
            // The value column is a combo box column, but ConstructProductPropertyValues swaps in
            // text, check-text or combo cells per row. DisplayMember and ValueMember are set again
            // on each combo cell.
            dgvProperty.Columns.Add(new DataGridViewComboBoxColumn
                                        {
                                            Name = "value",
                                            HeaderText = "属性值",
                                            Width = 1200,
                                            Visible = true,
                                            AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
                                            FlatStyle = FlatStyle.Flat,
                                            ReadOnly = true,
                                            DisplayMember = "Name",
                                            ValueMember = "Value"
                                        }
                );

            dgvProperty.CellPainting += dgvProductProperty_CellPainting;
            dgvProperty.SelectionChanged += dgvProductProperty_SelectionChanged;

            // CellClick and EditingControlShowing are detached before being attached, so repeated
            // calls leave one subscription of each.
            dgvProperty.CellClick -= dgvProductProperty_CellClick;
            dgvProperty.CellClick += dgvProductProperty_CellClick;

            dgvProperty.EditingControlShowing -= dgvProperty_EditingControlShowing;
            dgvProperty.EditingControlShowing += dgvProperty_EditingControlShowing;
            // Rows and the dependent-row index map are cleared together, because the map holds row
            // indices that only hold for this grid.
            dgvProperty.Rows.Clear();
            DicRowIndex.Clear();
            IList<Sys_sysProperty> properties = ToolServer.ProductData.GetPropertyBySortId(sysSortId);
            IList<Sys_sysProperty> allowNullList = new List<Sys_sysProperty>();
            IList<Sys_sysProperty> notNullList1 = new List<Sys_sysProperty>();
            IList<Sys_sysProperty> notNullList = new List<Sys_sysProperty>();
            // Splits properties by Allownull so that required ones are laid out first and optional
            // ones after, each group keeping its source order.
            foreach (Sys_sysProperty pro in properties)
            {
                if (pro.Allownull)
                {
                    allowNullList.Add(pro);
                }
                else
                {
                    notNullList1.Add(pro);
                }
            }
            foreach (Sys_sysProperty pro1 in notNullList1)
            {
                notNullList.Add(pro1);
            }
            foreach (Sys_sysProperty pro2 in allowNullList)
            {
                notNullList.Add(pro2);
            }
            bool isVisible;
            bool allowNull;
            var query = new Dictionary<Sys_sysProperty, int>();
            // Records every child property with its parent id. Roots have Parentid 0 and are not
            // recorded.
            foreach (Sys_sysProperty sysProperty in notNullList)
            {
                if (sysProperty.Parentid != 0)
                {
                    if (!query.ContainsKey(sysProperty))
                        query.Add(sysProperty, sysProperty.Parentid);
                }
            }
            
            foreach (Sys_sysProperty sysProperty in notNullList)
            {
                // Sale properties and the listed property keys get no root row here; sale
                // properties are shown in the panels built by InitFlpSellProperty.
                if (sysProperty.Issellpro || sysProperty.Keys == "4341" || sysProperty.Keys == "100020186" || sysProperty.Keys == "1459" || sysProperty.Keys == "3939")
                {
                    continue;
                }
                allowNull = sysProperty.Allownull;
                isVisible = true;
                // Only roots start a chain of rows. Each root row is visible, and its children and
                // grandchildren follow it hidden; properties nested deeper than grandchildren get
                // no row at all.
                if (sysProperty.Parentid == 0)
                {
                    ConstructProductPropertyValues(sysProperty, allowNull, isVisible);
                    // Child rows are built whatever their Issellpro or key, right after their
                    // parent, in the dictionary's key order.
                    if (query.ContainsValue(sysProperty.Id))
                    {
                        foreach (Sys_sysProperty keyValue in query.Keys)
                        {
                            if (query[keyValue] == sysProperty.Id)
                            {
                                allowNull = keyValue.Allownull;
                                isVisible = false;
                                ConstructProductPropertyValues(keyValue, allowNull, isVisible);
                                if (query.ContainsValue(sysProperty.Id))
                                {
                                    foreach (Sys_sysProperty keyValue2 in query.Keys)
                                    {
                                        if (query[keyValue2] == keyValue.Id)
                                        {
                                            // Grandchildren are the properties whose parent is the
                                            // child just added; they are placed after that child
                                            // and also start hidden.
                                            allowNull = keyValue2.Allownull;
                                            isVisible = false;
                                            ConstructProductPropertyValues(keyValue2, allowNull, isVisible);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // The sale-attribute panels are rebuilt for the same category once the grid is done.
            InitFlpSellProperty(sysSortId);
        }

        /// <summary>
        /// Adds the rows for one property. Valuetype 0 gets one combo row, Valuetype 1 gets a
        /// header row plus one check-text row per value, and Valuetype 2 gets one free-text row.
        /// Every row's Tag is the property, which the visibility and save logic rely on.
        /// </summary>
        public void ConstructProductPropertyValues(Sys_sysProperty sysSysProperty, bool allowNull, bool isVisible)
        {
            DataGridViewRow newRow = null;
            string id = string.Empty;
            int rowIndex = 0;

            id = sysSysProperty.Keys;
            // Combo rows list the property's values as ListItem entries built from each value's
            // Name and Value.
            if (sysSysProperty.Valuetype == 0)
            {
                rowIndex = dgvProperty.Rows.Add();
                newRow = dgvProperty.Rows[rowIndex];

                newRow.Visible = isVisible;
                newRow.Tag = sysSysProperty;
                IList<Sys_sysPropertyValue> propertyValues =
                    ToolServer.ProductData.GetPropertyValuesByPropertyId(
                        sysSysProperty.Id);
                var cmbBeans = new List<ListItem>();
                foreach (Sys_sysPropertyValue sysPropertyValue in propertyValues)
                {
                    var item = new ListItem(sysPropertyValue.Name, sysPropertyValue.Value);
                    cmbBeans.Add(item);
                }
                // Required properties get a leading "*" and red text. Check and
                // dgvProductProperty_CellPainting both rely on the star being the first character.
                if (allowNull)
                {
                    newRow.Cells["name"].Value = sysSysProperty.Name;
                }
                else
                {
                    newRow.Cells["name"].Value = "*" + sysSysProperty.Name;
                    newRow.Cells["name"].Style.ForeColor = Color.Red;
                }
                newRow.Cells["id"].Value = sysSysProperty.Id;

                if (newRow.Cells["value"] is DataGridViewComboBoxCell)
                {
                    var cell = newRow.Cells["value"] as DataGridViewComboBoxCell;
                    cell.ReadOnly = false;
                    // The cell binds to ListItem's name and values members and starts with an
                    // empty value, which GetPropertyList treats as not chosen.
                    cell.DisplayMember = "name";
                    cell.ValueMember = "values";
                    cell.DataSource = cmbBeans;
                    cell.Tag = sysSysProperty.Id;
                    cell.Value = "";
                    // A dependent row is hidden and its index is added under Parentprovalueid; a
                    // second row for the same key extends the entry, for example from "5" to
                    // "5,6".
                    if (sysSysProperty.Parentid != 0)
                    {
                        newRow.Visible = false;
                        if (!DicRowIndex.ContainsKey(sysSysProperty.Parentprovalueid))
                        {
                            DicRowIndex.Add(sysSysProperty.Parentprovalueid, DataConvert.ToString(rowIndex));
                        }
                        else
                        {
                            DicRowIndex[sysSysProperty.Parentprovalueid] = DicRowIndex[sysSysProperty.Parentprovalueid] + "," + rowIndex;
                        }
                    }
                }
            }
            else if (sysSysProperty.Valuetype == 1)
            {
                // The header row has a read-only empty text cell and carries only the name; its
                // options follow as separate rows.
                rowIndex = dgvProperty.Rows.Add();
                newRow = dgvProperty.Rows[rowIndex];
                newRow.Visible = isVisible;
                newRow.Tag = sysSysProperty;
                if (allowNull)
                {
                    newRow.Cells["name"].Value = sysSysProperty.Name;
                }
                else
                {
                    newRow.Cells["name"].Value = "*" + sysSysProperty.Name;
                    newRow.Cells["name"].Style.ForeColor = Color.Red;
                }
                newRow.Cells["id"].Value = sysSysProperty.Id;

                var cell = new DataGridViewTextBoxCell();
                newRow.Cells["value"] = cell;
                cell.ReadOnly = true;
                cell.Value = "";
                IList<Sys_sysPropertyValue> listPropertyValue = ToolServer.ProductData.GetPropertyValuesByPropertyId(sysSysProperty.Id);
                // One row per value. Its name is empty, its id cell holds the value's Id, and its
                // check-text cell holds the value record in Tag and starts unchecked.
                for (int i = 0; i < listPropertyValue.Count; i++)
                {
                    rowIndex = dgvProperty.Rows.Add();
                    newRow = dgvProperty.Rows[rowIndex];
                    newRow.Cells["name"].Value = "";
                    newRow.Cells["id"].Value = listPropertyValue[i].Id;
                    var checktextCell = new Item.View.UCL.DataGridViewCheckBoxTextCell();
                    newRow.Cells["value"] = checktextCell;
                    newRow.Tag = sysSysProperty;
                    checktextCell.ReadOnly = true;
                    checktextCell.Text = listPropertyValue[i].Name;
                    checktextCell.Tag = listPropertyValue[i];
                    checktextCell.Value = false;
                    // Clicking the box runs checktextCell_onClickCheck, which reveals any rows
                    // that depend on this value.
                    checktextCell.onClickCheck += checktextCell_onClickCheck;

                    // For a dependent property only the option rows are recorded in DicRowIndex,
                    // under Parentprovalueid.
                    if (sysSysProperty.Parentid != 0)
                    {
                        newRow.Visible = false;
                        if (!DicRowIndex.ContainsKey(sysSysProperty.Parentprovalueid))
                        {
                            DicRowIndex.Add(sysSysProperty.Parentprovalueid, DataConvert.ToString(rowIndex));
                        }
                        else
                        {
                            DicRowIndex[sysSysProperty.Parentprovalueid] = DicRowIndex[sysSysProperty.Parentprovalueid] + "," + rowIndex;
                        }
                    }
                }
            }
            else if (sysSysProperty.Valuetype == 2)
            {
                // Free-text rows hold an editable text cell whose Tag is the property key followed
                // by ":-1".
                rowIndex = dgvProperty.Rows.Add();
                newRow = dgvProperty.Rows[rowIndex];
                newRow.Visible = isVisible;
                newRow.Tag = sysSysProperty;
                if (allowNull)
                {
                    newRow.Cells["name"].Value = sysSysProperty.Name;
                }
                else
                {
                    newRow.Cells["name"].Value = "*" + sysSysProperty.Name;
                    newRow.Cells["name"].Style.ForeColor = Color.Red;
                }
                newRow.Cells["id"].Value = sysSysProperty.Id;
                var cell = new DataGridViewTextBoxCell();
                newRow.Cells["value"] = cell;
                cell.ReadOnly = false;
                cell.Value = "";
                cell.Tag = id + ":-1";
                // Dependent free-text rows are hidden and recorded in DicRowIndex in the same way
                // as combo rows.
                if (sysSysProperty.Parentid != 0)
                {
                    newRow.Visible = false;

                    if (!DicRowIndex.ContainsKey(sysSysProperty.Parentprovalueid))
                    {
                        DicRowIndex.Add(sysSysProperty.Parentprovalueid, DataConvert.ToString(rowIndex));
                    }
                    else
                    {
                        DicRowIndex[sysSysProperty.Parentprovalueid] = DicRowIndex[sysSysProperty.Parentprovalueid] + "," + rowIndex;
                    }
                }
            }
        }

        /// <summary>
        /// 防止复合选项框
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvProperty_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // Runs when a cell editor appears. Only combo cells are handled, matched by exact type
            // name.
            if (dgvProperty.CurrentCell.GetType().Name == "DataGridViewComboBoxCell" && dgvProperty.CurrentCell.RowIndex != -1)
            {
                // The grid reuses its editing ComboBox across cells, so the selection hook is
                // attached here for this edit session and the cell's Tag (the property Id) is
                // copied to the editor.
                if (dgvProperty.CurrentCell.RowIndex != -1)
                    _index = dgvProperty.CurrentCell.RowIndex;
                (e.Control as ComboBox).SelectedIndexChanged += ComboBox_SelectedIndexChanged;
                e.Control.Tag = dgvProperty.Rows[_index].Cells[dgvProperty.CurrentCell.ColumnIndex].Tag;
            }
        }

        private void ComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // On the first selection change a Leave hook is attached, so the selection hook is
            // removed when the editor loses focus and does not fire for edits of other cells.
            ComboBox combox = sender as ComboBox;
            combox.Leave += combox_Leave;
            // Passes the editor itself and no explicit value, so the selected value is read from
            // the combo box.
            OnCmbSelectedChanged(combox, null);
        }

        public void combox_Leave(object sender, EventArgs e)
        {
            ComboBox combox = sender as ComboBox;
            // Detaches the selection hook that dgvProperty_EditingControlShowing attached.
            combox.SelectedIndexChanged -= ComboBox_SelectedIndexChanged;
        }

        private void OnCmbSelectedChanged(ComboBox cmbBox, string selectValueValue)
        {
            // Works either from a live combo box or from a value string supplied by LoadProperty.
            // It returns early when neither one is usable.
            if (cmbBox == null && string.IsNullOrEmpty(selectValueValue))
            {
                return;
            }
            if (string.IsNullOrEmpty(selectValueValue) && cmbBox.SelectedValue == null)
            {
                return;
            }
            string selectValue = "";
            // The selected value is used when no explicit value is given; otherwise the supplied
            // string is used.
            if (string.IsNullOrEmpty(selectValueValue))
            {
                selectValue = cmbBox.SelectedValue.ToString();
            }
            else
            {
                selectValue = selectValueValue;
            }
            // Only values containing a colon lead to a lookup. If the value has none, the selected
            // ListItem's Values is tried instead; without a combo box, or when that also lacks a
            // colon, nothing changes.
            if (selectValue.IndexOf(":") < 0)
            {
                if (cmbBox == null)
                    return;
                var item = cmbBox.SelectedItem as ListItem;
                selectValue = item.Values;
                if (selectValue.IndexOf(":") < 0)
                    return;
            }
            // Resolves the category and value to the owning property id, then resets every row
            // that depends on that property.
            int selectProId = ToolServer.ProductData.GetPropertyIdByProValue(_sortId.ToString(), selectValue);
            foreach (DataGridViewRow row in dgvProperty.Rows)
            {
                var tag = row.Tag as Sys_sysProperty;
                if (selectProId == tag.Parentid)
                {
                    // Dependent rows are cleared by cell kind (combo to empty, check-text to
                    // unchecked, text to empty) and hidden, so values from an earlier choice do
                    // not stay behind.
                    if (row.Cells["value"] is DataGridViewComboBoxCell)
                    {
                        row.Cells["value"].Value = string.Empty;
                    }
                    else if (row.Cells["value"] is Item.View.UCL.DataGridViewCheckBoxTextCell)
                    {
                        var checkTextCell = row.Cells["value"] as Item.View.UCL.DataGridViewCheckBoxTextCell;
                        checkTextCell.Value = false;
                    }
                    else if (row.Cells["value"] is DataGridViewTextBoxCell)
                    {
                        var textBoxCell = row.Cells["value"] as DataGridViewTextBoxCell;
                        textBoxCell.Value = string.Empty;
                    }

                    row.Visible = false;
                }
            }
            // Finds the value record whose Value equals the chosen one; when none matches, all
            // dependent rows stay hidden.
            var propertyValue =
                (ToolServer.ProductData.GetPropertyValuesByPropertyId(selectProId) as List<Sys_sysPropertyValue>).Find(
                    sysProPer =>
                    sysProPer.Value == selectValue);

            if (propertyValue == null)
            {
                return;
            }

            // Shows the rows stored for that value's Id: an entry of "5,6" makes rows 5 and 6
            // visible, and empty pieces are skipped.
            if (DicRowIndex.ContainsKey(propertyValue.Id))
            {
                string[] indexs = DicRowIndex[propertyValue.Id].Split(',');
                foreach (var index in indexs)
                {
                    if (!string.IsNullOrEmpty(index))
                    {
                        int Index2 = DataConvert.ToInt(index);
                        dgvProperty.Rows[Index2].Visible = true;
                    }
                }
            }
        }

        private void checktextCell_onClickCheck(DataGridViewCell dataGridViewCell)
        {
            // Handles a click on a check-text option. The cell's Tag holds its value record; any
            // other Tag ends the method.
            var beanValue = dataGridViewCell.Tag as Sys_sysPropertyValue;
            if (beanValue == null)
            {
                return;
            }
            string selectValue = beanValue.Value.ToString();
            // Resolves the owning property and hides its dependent rows, without clearing their
            // values and whatever the new check state is.
            int selectProId = ToolServer.ProductData.GetPropertyIdByProValue(_sortId.ToString(), selectValue);
            foreach (DataGridViewRow row in dgvProperty.Rows)
            {
                var tag = row.Tag as Sys_sysProperty;
                if (selectProId == tag.Parentid)
                {
                    row.Visible = false;
                }
            }
            var propertyValue =
                (ToolServer.ProductData.GetPropertyValuesByPropertyId(selectProId) as List<Sys_sysPropertyValue>).Find(
                    sysProPer =>
                    sysProPer.Value == selectValue);

            if (propertyValue == null)
            {
                return;
            }

            // Reveals the rows stored in DicRowIndex for the clicked value's Id, for example rows
            // 5 and 6 for "5,6".
            if (DicRowIndex.ContainsKey(propertyValue.Id))
            {
                string[] indexs = DicRowIndex[propertyValue.Id].Split(',');
                foreach (var index in indexs)
                {
                    if (!string.IsNullOrEmpty(index))
                    {
                        int Index2 = DataConvert.ToInt(index);
                        dgvProperty.Rows[Index2].Visible = true;
                    }
                }
            }
        }

        public void LoadProperty(IList<Sp_property> PropertyList)
        {
            // Restores saved properties into the grid and the sale panels. It expects both to be
            // built already for the matching category, since it only fills rows and controls that
            // exist.
            foreach (DataGridViewRow dgvRow in dgvProperty.Rows)
            {
                var pro = dgvRow.Tag as Sys_sysProperty;
                if (pro != null)
                {
                    // For a combo row only the first saved property with the same key is looked
                    // at, and it is matched by display name.
                    if (pro.Valuetype == 0)
                    {
                        foreach (var property in PropertyList)
                        {
                            if (pro.Keys == property.Propertykeys)
                            {
                                var cmbCell = dgvRow.Cells["value"] as DataGridViewComboBoxCell;
                                foreach (ListItem item in cmbCell.Items)
                                {
                                    if (item.Name == property.Value)
                                    {
                                        dgvRow.Cells["value"].Value = item.Values;
                                        // Sets the cell to the matching item's Values and replays
                                        // the selection through OnCmbSelectedChanged, so that
                                        // dependent rows for this value are revealed before later
                                        // rows are filled.
                                        OnCmbSelectedChanged(null, item.Values);
                                        break;
                                    }
                                }
                                break;
                            }
                        }
                    }
                    else if (pro.Valuetype == 1)
                    {
                        // Each check-text option row carries the property as Tag, so each saved
                        // value is checked against the row's own text. Header rows have a plain
                        // text cell, the cast gives null, and they are skipped.
                        foreach (var property in PropertyList)
                        {
                            if (pro.Keys == property.Propertykeys)
                            {
                                var checkBoxCell = dgvRow.Cells["value"] as Item.View.UCL.DataGridViewCheckBoxTextCell;
                                if (checkBoxCell != null && DataConvert.ToString(checkBoxCell.Text) == property.Value)
                                {
                                    checkBoxCell.Value = true;
                                    break;
                                }
                            }
                        }
                    }
                    else if (pro.Valuetype == 2)
                    {
                        foreach (var property in PropertyList)
                        {
                            // A free-text row needs both the key and the property id to match; the
                            // first match fills the cell.
                            if (pro.Keys == property.Propertykeys && pro.Id == property.Propertyid)
                            {
                                var textCell = dgvRow.Cells["value"] as DataGridViewTextBoxCell;
                                textCell.Value = property.Value;
                                break;
                            }
                        }
                    }
                }
            }
            // Goes through the sale panels. dgvColor also sits in flpSellProperty, but it is not a
            // FlowLayoutPanel, so it is skipped.
            foreach (Control c in flpSellProperty.Controls)
            {
                if (c is FlowLayoutPanel)
                {
                    var proTag = c.Tag as Sys_sysProperty;
                    foreach (Sp_property property in PropertyList)
                    {
                        if (property.Propertykeys == proTag.Keys)
                        {
                            // A saved value with the same text as a check box ticks that box,
                            // which also adds a colour row through ColorChecked_CheckedChanged for
                            // colour panels.
                            var isNeedText = false;
                            foreach (Control text in c.Controls)
                            {
                                if (text is CheckBox)
                                {
                                    var chk = text as CheckBox;
                                    if (text.Text == property.Value)
                                    {
                                        chk.Checked = true;
                                        isNeedText = true;
                                        break;
                                    }
                                }
                            }
                            // A saved value that matches no check box becomes a new text box in
                            // the panel with the next negative tag.
                            if (!isNeedText)
                            {
                                var text = new TextBox();
                                text.Tag = tagNum;
                                tagNum--;
                                c.Controls.Add(text);
                                // The handler is attached before Text is set, so setting the text
                                // already creates the colour row that the picture step below looks
                                // for.
                                text.TextChanged += ColorChecked_CheckedChanged;
                                text.Text = property.Value;
                            }
                        }
                    }
                }
            }
            // Only saved properties with a PicUrl are processed, and each is matched to colour
            // rows by colour text.
            foreach (Sp_property item in PropertyList)
            {
                if (!string.IsNullOrEmpty(item.PicUrl))
                {
                    foreach (DataGridViewRow dataGridViewRow in dgvColor.Rows)
                    {
                        int rowIndex = dataGridViewRow.Index;
                        if (DataConvert.ToString(dataGridViewRow.Cells["Color"].Value) == item.Value)
                        {

                            // The picture is looked for on disk under the application directory
                            // first.
                            string picPath = AppConfig.CurrentDomainDirectory + item.PicUrl;
                            if (File.Exists(picPath))
                            {
                                // The file is drawn into a new 40 by 40 bitmap and then disposed,
                                // so the grid keeps only the copy and the file is released. The
                                // Pic cell's Tag keeps the relative URL for GetPropertyList.
                                var pic = Image.FromFile(picPath);
                                dataGridViewRow.Cells["Pic"].Tag = item.PicUrl;
                                dataGridViewRow.Cells["Pic"].Value = new Bitmap(pic, new Size(40, 40));
                                pic.Dispose();
                            }
                            else
                            {
                                // Without a local file the picture is downloaded asynchronously
                                // from the remote image host, with the row index as user state;
                                // wc_DownloadDataCompleted puts the thumbnail into that row.
                                using (var webClient = new WebClient())
                                {
                                    dataGridViewRow.Cells["Pic"].Tag = item.PicUrl;
                                    //初始化动态WebClient类的实例
                                    webClient.DownloadDataCompleted += wc_DownloadDataCompleted;
                                    //调用异步下载方法 
                                    webClient.DownloadDataAsync(new Uri("http://img.china.alibaba.com/" + item.PicUrl), rowIndex);
                                }
                            }
                        }
                    }
                }
            }
        }

        public void InitFlpSellProperty(int sysSortId)
        {
            _sortId = sysSortId;
            // Rebuilds the sale-attribute area: one panel per sale property of the category, in
            // source order.
            IList<Sys_sysProperty> properties = ToolServer.ProductData.GetPropertyBySortId(sysSortId);
            flpSellProperty.Controls.Clear();
            flpSellProperty.Width = 350;

            bool bln = false;
            foreach (Sys_sysProperty pro in properties)
            {
                if (pro.Issellpro)
                {
                    bln = true;
                    AddFlp(pro);
                }
            }
            // A category without sale properties gets a single label saying so instead of any
            // panel.
            if (!bln)
            {
                var lab = new Label();
                lab.Width = 200;
                lab.Text = "该商品没有销售属性";
                flpSellProperty.Controls.Add(lab);
            }
        }

        private void AddFlp(Sys_sysProperty sysSysProperty)
        {
            // Builds one bordered panel per sale property with a name label, an add button and one
            // check box per value. The panel's Tag is the property, which GetSelectedProSpefic,
            // GetPropertyList and LoadProperty read.
            var flpRoot = new FlowLayoutPanel();
            var labName = new Label();
            flpRoot.BorderStyle = BorderStyle.FixedSingle;
            flpRoot.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            flpRoot.AutoSize = true;
            flpRoot.Width = 310;
            flpRoot.Anchor = AnchorStyles.Left;
            flpRoot.Anchor = AnchorStyles.Right;
            flpRoot.Anchor = AnchorStyles.Top;
            flpRoot.Dock = DockStyle.None;
            flpRoot.Tag = sysSysProperty;
            labName.Width = 160;
            labName.Text = sysSysProperty.Name;
            flpRoot.Controls.Clear();
            flpRoot.Controls.Add(labName);
            // The button adds free-text values in btnAddTextBox_Click.
            var btnAddText = new Button();
            btnAddText.Width = 150;
            btnAddText.Text = "增加销售属性";
            btnAddText.Click += btnAddTextBox_Click;
            flpRoot.Controls.Add(btnAddText);
            IList<Sys_sysPropertyValue> proValue = ToolServer.ProductData.GetPropertyValuesByPropertyId(sysSysProperty.Id);
            foreach (Sys_sysPropertyValue v in proValue)
            {
                var chkItem = new CheckBox();
                chkItem.Text = v.Name;
                // Each check box holds the value's Value in Tag and its Name as text; saving later
                // uses the text.
                chkItem.Tag = v.Value;
                chkItem.CheckedChanged += ColorChecked_CheckedChanged;
                flpRoot.Controls.Add(chkItem);
            }

            flpSellProperty.Controls.Add(flpRoot);

            // The propHasPic setting is read as a comma-separated list; an entry in the form
            // "<sysSortId>:<label text>" marks a panel as taking pictures.
            string strPropHasPic = ToolServer.ConfigData.GetSysConfig("AppConfig", "Alibaba", "propHasPic", "");
            var listPropHasPic = strPropHasPic.Split(',');
            var lstChkPropHasPic = new List<string>(listPropHasPic);
            // A panel whose label contains "颜色" (colour), or that matches a propHasPic entry for
            // the current category, gets the shared colour grid added right after it.
            if (labName.Text.IndexOf("颜色") >= 0 || lstChkPropHasPic.Contains(_sysSortId + ":" + labName.Text))
            {
                InitializeColor();
                // The grid's height is sized to fit its rows without scrolling: three rows of 22
                // pixels with the 30-pixel header give 96.
                dgvColor.Height = dgvColor.Rows.Count * dgvColor.RowTemplate.Height + dgvColor.ColumnHeadersHeight;
                flpSellProperty.Controls.Add(dgvColor);
            }
        }

        private void btnAddTextBox_Click(object sender, EventArgs e)
        {
            // Adds an empty text box to the clicked button's panel, tagged with the next negative
            // number and hooked to the colour handler.
            var btn = sender as Button;
            var txt = new TextBox();
            txt.Tag = tagNum;
            tagNum--;
            txt.TextChanged += ColorChecked_CheckedChanged;
            btn.Parent.Controls.Add(txt);
        }

        public Dictionary<string, List<string>> GetSelectedProSpefic()
        {
            // Returns the checked or typed sale values per panel, keyed by property name plus ":",
            // each value written as "\"key\":\"text\"".
            var sellPros = new Dictionary<string, List<string>>();
            foreach (Control c in flpSellProperty.Controls)
            {
                if (c is FlowLayoutPanel)
                {
                    var lstItem = new List<string>();
                    var pro = c.Tag as Sys_sysProperty;
                    foreach (Control item in c.Controls)
                    {
                        if (item is CheckBox)
                        {
                            var chk = item as CheckBox;
                            if (chk.Checked)
                            {
                                lstItem.Add("\"" + pro.Keys + "\":\"" + chk.Text + "\"");
                            }
                        }
                        else if (item is TextBox)
                        {
                            var text = item as TextBox;
                            if (!string.IsNullOrEmpty(text.Text))
                            {
                                lstItem.Add("\"" + pro.Keys + "\":\"" + text.Text + "\"");
                            }
                        }
                    }
                    // Panels with nothing selected are left out, and for two panels with the same
                    // property name only the first is kept.
                    if (lstItem != null && lstItem.Count > 0 && !sellPros.ContainsKey(pro.Name + ":"))
                    {
                        sellPros.Add(pro.Name + ":", lstItem);
                    }
                }
            }
            return sellPros;
        }

        public IList<Sp_property> GetPropertyList()
        {
            // Turns the grid and the sale panels into Sp_property records for _spItem. Grid
            // entries get Issellpro 0, and sale-panel entries get 1 and a picture from the colour
            // grid.
            var pros = new List<Sp_property>();
            foreach (DataGridViewRow dgvRow in dgvProperty.Rows)
            {
                var pro = dgvRow.Tag as Sys_sysProperty;
                if (pro != null)
                {
                    // Check-text rows produce a record only when ticked, with the option text as
                    // Value.
                    if (dgvRow.Cells["Value"] is Item.View.UCL.DataGridViewCheckBoxTextCell)
                    {
                        var checkBoxCell = dgvRow.Cells["Value"] as Item.View.UCL.DataGridViewCheckBoxTextCell;
                        if (checkBoxCell != null && DataConvert.ToBoolean(checkBoxCell.Value))
                        {
                            var property = new Sp_property();
                            property.Itemid = _spItem.Id;
                            // Every record gets Sysid 7 and the current time as Modifytime.
                            property.Sysid = 7;
                            property.Propertyid = pro.Id;
                            property.Name = pro.Name;
                            property.Value = DataConvert.ToString(checkBoxCell.Text);
                            property.Modifytime = DateTime.Now;
                            property.Propertykeys = pro.Keys;
                            property.Issellpro = 0;
                            pros.Add(property);
                        }
                    }
                    else if (dgvRow.Cells["Value"] is DataGridViewComboBoxCell)
                    {
                        var comboxCell = dgvRow.Cells["Value"] as DataGridViewComboBoxCell;
                        // Combo rows produce a record when a value is chosen; the stored Value is
                        // the display name of the ListItem whose Values equals the cell value.
                        if (comboxCell != null && !string.IsNullOrEmpty(DataConvert.ToString(comboxCell.Value)))
                        {
                            var property = new Sp_property();
                            property.Itemid = _spItem.Id;
                            property.Sysid = 7;
                            property.Propertyid = pro.Id;
                            property.Name = pro.Name;
                            foreach (ListItem listItem in comboxCell.Items)
                            {
                                if (listItem.Values == DataConvert.ToString(comboxCell.Value))
                                {
                                    property.Value = listItem.Name;
                                    break;
                                }
                            }
                            property.Modifytime = DateTime.Now;
                            property.Propertykeys = pro.Keys;
                            property.Issellpro = 0;

                            pros.Add(property);
                        }
                    }
                    else if (dgvRow.Cells["value"].Value != null &&
                             !string.IsNullOrEmpty(DataConvert.ToString(dgvRow.Cells["value"].Value)))
                    {
                        // Any other row with a non-empty cell value, in practice a free-text row,
                        // is saved with that text.
                        var property = new Sp_property();
                        property.Itemid = _spItem.Id;
                        property.Sysid = 7;
                        property.Propertyid = pro.Id;
                        property.Name = pro.Name;
                        property.Value = DataConvert.ToString(dgvRow.Cells["value"].Value);
                        property.Modifytime = DateTime.Now;
                        property.Propertykeys = pro.Keys;
                        property.Issellpro = 0;

                        pros.Add(property);
                    }
                }
            }
            // Sale panels come after the grid, so all Issellpro 1 records follow the grid records,
            // which GetFeatureList relies on when it groups by key.
            foreach (Control c in flpSellProperty.Controls)
            {
                if (c is FlowLayoutPanel)
                {
                    var pro = c.Tag as Sys_sysProperty;
                    if (pro != null)
                    {
                        foreach (Control item in c.Controls)
                        {
                            if (item is CheckBox)
                            {
                                var chk = item as CheckBox;
                                if (chk.Checked)
                                {
                                    var property = new Sp_property();
                                    property.Itemid = _spItem.Id;
                                    property.Sysid = 7;
                                    property.Propertyid = pro.Id;
                                    property.Name = pro.Name;
                                    property.Value = chk.Text;
                                    property.Modifytime = DateTime.Now;
                                    property.Propertykeys = pro.Keys;
                                    property.Issellpro = 1;
                                    // PicUrl is the Pic cell Tag of the first colour row whose
                                    // text equals the value; it is a local file path or a relative
                                    // URL.
                                    foreach (DataGridViewRow dataGridViewRow in dgvColor.Rows)
                                    {
                                        if (DataConvert.ToString(dataGridViewRow.Cells["Color"].Value) == property.Value)
                                        {
                                            property.PicUrl = DataConvert.ToString(dataGridViewRow.Cells["Pic"].Tag);
                                            break;
                                        }
                                    }
                                    pros.Add(property);
                                }
                            }
                            else if (item is TextBox)
                            {
                                var text = item as TextBox;
                                // Empty text boxes produce no record; non-empty ones are saved
                                // like checked boxes, including the picture lookup.
                                if (!string.IsNullOrEmpty(text.Text))
                                {
                                    var property = new Sp_property();
                                    property.Itemid = _spItem.Id;
                                    property.Sysid = 7;
                                    property.Propertyid = pro.Id;
                                    property.Name = pro.Name;
                                    property.Value = text.Text;
                                    property.Modifytime = DateTime.Now;
                                    property.Propertykeys = pro.Keys;
                                    property.Issellpro = 1;
                                    foreach (DataGridViewRow dataGridViewRow in dgvColor.Rows)
                                    {
                                        if (DataConvert.ToString(dataGridViewRow.Cells["Color"].Value) == property.Value)
                                        {
                                            property.PicUrl = DataConvert.ToString(dataGridViewRow.Cells["Pic"].Tag);
                                            break;
                                        }
                                    }
                                    pros.Add(property);
                                }
                            }
                        }
                    }
                }
            }
            return pros;
        }

        public Sp_alibabaItem GetSpAlibabaItem()
        {
            // Only the send address id is read back, from the send-address combo box.
            var item = new Sp_alibabaItem();
            item.Sendgoodsid = DataConvert.ToInt(cmbSendAddress.SelectedValue);
            return item;
        }

        #region InitializeColor()

        /// <summary>
        /// 颜色选择的下拉框
        /// </summary>
        private void InitializeColor()
        {
            // Rebuilds the shared colour grid's columns: colour text, a hidden remark, a picture
            // and a select button. Columns are cleared first because every colour panel calls
            // this.
            dgvColor.Columns.Clear();
            dgvColor.Width = 300;
            dgvColor.AllowUserToAddRows = false;
            dgvColor.AllowUserToResizeRows = false;
            dgvColor.RowHeadersVisible = false;
            dgvColor.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;//修改列标题边框
            dgvColor.BorderStyle = BorderStyle.None;
            dgvColor.CellBorderStyle = DataGridViewCellBorderStyle.Single;
            dgvColor.GridColor = ColorTranslator.FromHtml("#DCDCDC");
            dgvColor.AutoGenerateColumns = false;
            dgvColor.ScrollBars = ScrollBars.None;
            dgvColor.Anchor = AnchorStyles.Left;
            dgvColor.Anchor = AnchorStyles.Right;
            dgvColor.Anchor = AnchorStyles.Top;
            dgvColor.BackgroundColor = Color.White;
            dgvColor.MultiSelect = false;
            dgvColor.ColumnHeadersHeight = 30;
            dgvColor.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgvColor.RowsDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgvColor.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;//不允许修改行标题的高度
            dgvColor.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dgvColor.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
            dgvColor.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            dgvColor.Columns.Add(new DataGridViewTextBoxColumn
                                     {
                                         Name = "Color",
                                         HeaderText = "颜色",

                                         Width = 100,
                                         Visible = true,
                                         ReadOnly = true,
                                         AutoSizeMode = DataGridViewAutoSizeColumnMode.None
                                     }
                );
            dgvColor.Columns.Add(new DataGridViewTextBoxColumn
                                     {
                                         Name = "Remark",
                                         HeaderText = "备注",

                                         Width = 100,
                                         Visible = false,
                                         ReadOnly = false,
                                         AutoSizeMode = DataGridViewAutoSizeColumnMode.None
                                     }
                );
            dgvColor.Columns.Add(new DataGridViewImageColumn
                                     {
                                         Name = "Pic",
                                         HeaderText = "图片",

                                         Width = 100,
                                         Visible = true,
                                         ReadOnly = true,
                                         AutoSizeMode = DataGridViewAutoSizeColumnMode.None
                                     }
                );
            dgvColor.Columns.Add(new DataGridViewButtonColumn
                                     {
                                         Name = "PicUrlBtn",
                                         HeaderText = "选择",

                                         Width = 100,
                                         Visible = true,
                                         ReadOnly = true,
                                         AutoSizeMode = DataGridViewAutoSizeColumnMode.None
                                     }
                );
            // A null NullValue makes empty picture cells draw nothing instead of the missing-image
            // placeholder.
            dgvColor.Columns["Pic"].DefaultCellStyle.NullValue = null;
            // Detaching before attaching keeps one click handler, however many times the grid is
            // rebuilt.
            dgvColor.CellClick -= dgvColor_CellClick;
            dgvColor.CellClick += dgvColor_CellClick;
        }

        #endregion InitializeColor()

        #region void dgvColor_CellClick(object sender, DataGridViewCellEventArgs e)

        /// <summary>
        /// 单击图片
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvColor_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Only clicks in the button column are handled; they let the user pick a picture file
            // for that colour row.
            var dgv = (DataGridView)sender;
            DataGridViewColumn col = dgv.Columns[e.ColumnIndex];

            if (col is DataGridViewButtonColumn)
            {
                try
                {
                    OpenFileDialog openFileDialog = new OpenFileDialog();

                    // The filter offers the common bitmap formats; FileUtil.IsImage still checks
                    // the chosen file.
                    openFileDialog.Filter = @"所有图片|*.bmp;*.jpg;*.gif;*.png;*.jpeg|BMP图片(*.bmp)|*.bmp
                            |JPG图片(*.jpg)|*.jpg|GIF图片(*.gif)|*.gif|PNG图片(*.png)|*.png|JPEG图片(*.jpeg)|*.jpeg";
                    if (openFileDialog.ShowDialog() != DialogResult.OK)
                    {
                        return;
                    }
                    string strPicFileName = openFileDialog.FileName;
                    if (IsImage(strPicFileName))
                    {
                        Image img = Image.FromFile(strPicFileName);

                        // The local path goes into the Pic cell's Tag, where GetPropertyList reads
                        // it as PicUrl, and a 40 by 40 thumbnail is shown.
                        dgv.Rows[e.RowIndex].Cells["Pic"].Tag = strPicFileName;
                        dgv.Rows[e.RowIndex].Cells["Pic"].Value = new Bitmap(img, new Size(40, 40));
                        // Disposing the loaded image after copying it releases the file, since
                        // Image.FromFile keeps the file open while the image exists.
                        img.Dispose();
                    }
                }
                catch (Exception ex)
                {
                    // Load failures are logged and leave the row as it was.
                    Log.WriteLog("新增图片失败", ex);
                }
            }
        }

        #endregion void dgvColor_CellClick(object sender, DataGridViewCellEventArgs e)

        private bool IsImage(string fileName)
        {
            // Null or empty names are rejected before FileUtil.IsImage is asked.
            if (string.IsNullOrEmpty(fileName))
            {
                return false;
            }

            if (fileName.Length > 0)
            {
                if (FileUtil.IsImage(fileName))
                {
                    return true;
                }
            }

            return false;
        }

        private void ColorChecked_CheckedChanged(object sender, EventArgs e)
        {
            // Shared by sale check boxes and text boxes and told apart by exact type name, so
            // subclasses of either control are ignored.
            if (sender.GetType().ToString() == "System.Windows.Forms.CheckBox")
            {
                var chk = sender as CheckBox;
                bool colorExist = false;
                // Acts only when the sender's panel is a colour panel: a label containing "颜色" or
                // matching a propHasPic entry for _sysSortId. The setting is read again on every
                // change.
                foreach (Control ctrl in chk.Parent.Controls)
                {
                    if (ctrl is Label)
                    {
                        string strPropHasPic = ToolServer.ConfigData.GetSysConfig("AppConfig", "Alibaba", "propHasPic", "");
                        var listPropHasPic = strPropHasPic.Split(',');
                        var lstChkPropHasPic = new List<string>(listPropHasPic);
                        if (ctrl.Text.IndexOf("颜色") >= 0 || lstChkPropHasPic.Contains(_sysSortId + ":" + ctrl.Text))
                        {
                            colorExist = true;
                            break;
                        }
                    }
                }
                if (!colorExist)
                    return;
                // Ticking adds a colour row with the box text, a preview button and the value as
                // row Tag, then shows the grid and fits its height.
                if (chk.Checked)
                {
                    var index = dgvColor.Rows.Add();
                    dgvColor.Rows[index].Cells[0].Value = chk.Text;
                    var btnCell = new DataGridViewButtonCell();
                    btnCell.Value = "预览";
                    dgvColor.Rows[index].Cells["PicUrlBtn"] = btnCell;
                    dgvColor.Rows[index].Tag = chk.Tag;
                    dgvColor.Visible = true;
                    dgvColor.Height = dgvColor.Rows.Count * dgvColor.RowTemplate.Height + dgvColor.ColumnHeadersHeight;
                }
                else
                {
                    // Unticking removes the first row with the same colour text and fits the
                    // height again.
                    foreach (DataGridViewRow row in dgvColor.Rows)
                    {
                        if (DataConvert.ToString(row.Cells["Color"].Value) == chk.Text)
                        {
                            dgvColor.Rows.Remove(row);
                            dgvColor.Height = dgvColor.Rows.Count * dgvColor.RowTemplate.Height + dgvColor.ColumnHeadersHeight;
                            break;
                        }
                    }
                }
            }
            else if (sender.GetType().ToString() == "System.Windows.Forms.TextBox")
            {
                // Text boxes go through the same colour-panel test as check boxes.
                var txt = sender as TextBox;
                bool colorExist = false;
                foreach (Control ctrl in txt.Parent.Controls)
                {
                    if (ctrl is Label)
                    {
                        string strPropHasPic = ToolServer.ConfigData.GetSysConfig("AppConfig", "Alibaba", "propHasPic", "");
                        var listPropHasPic = strPropHasPic.Split(',');
                        var lstChkPropHasPic = new List<string>(listPropHasPic);
                        if (ctrl.Text.IndexOf("颜色") >= 0 || lstChkPropHasPic.Contains(_sysSortId + ":" + ctrl.Text))
                        {
                            colorExist = true;
                            break;
                        }
                    }
                }
                if (!colorExist)
                    return;
                // oldText holds the last text per box tag, so the row made for that text can be
                // removed before a row for the new text is added. Typing "re" after "r" replaces
                // row "r" with row "re".
                if (txt.Tag != null && oldText.ContainsKey(DataConvert.ToString(txt.Tag)) && !string.IsNullOrEmpty(oldText[DataConvert.ToString(txt.Tag)]))
                {
                    foreach (DataGridViewRow row in dgvColor.Rows)
                    {
                        if (DataConvert.ToString(row.Cells["Color"].Value) == oldText[DataConvert.ToString(txt.Tag)])
                        {
                            dgvColor.Rows.Remove(row);
                            dgvColor.Height = dgvColor.Rows.Count * dgvColor.RowTemplate.Height + dgvColor.ColumnHeadersHeight;
                            break;
                        }
                    }
                }
                // A non-empty text adds a row just as a ticked check box does; clearing the box
                // only removes its old row.
                if (!string.IsNullOrEmpty(txt.Text))
                {
                    var index = dgvColor.Rows.Add();
                    dgvColor.Rows[index].Cells[0].Value = txt.Text;
                    var btnCell = new DataGridViewButtonCell();
                    btnCell.Value = "预览";
                    dgvColor.Rows[index].Cells["PicUrlBtn"] = btnCell;
                    dgvColor.Rows[index].Tag = txt.Tag;
                    dgvColor.Visible = true;
                    dgvColor.Height = dgvColor.Rows.Count * dgvColor.RowTemplate.Height + dgvColor.ColumnHeadersHeight;
                }
                // Records the new text under the box's tag for the next change, including an empty
                // string.
                if (oldText.ContainsKey(DataConvert.ToString(txt.Tag)))
                {
                    oldText[DataConvert.ToString(txt.Tag)] = txt.Text;
                }
                else
                {
                    oldText.Add(DataConvert.ToString(txt.Tag), txt.Text);
                }
                // The grid is hidden once no colour rows are left.
                if (dgvColor.Rows.Count == 0)
                {
                    dgvColor.Visible = false;
                }
            }
        }

        #region void wc_DownloadDataCompleted(object sender, DownloadDataCompletedEventArgs e)

        private void wc_DownloadDataCompleted(object sender, DownloadDataCompletedEventArgs e)
        {
            try
            {
                // The user state is the colour row index passed by LoadProperty. Only error-free,
                // not cancelled downloads are used.
                if ((e.Error == null) && (e.Cancelled == false) && (((int)e.UserState) <= dgvColor.Rows.Count))
                {
                    DataGridViewRow row = dgvColor.Rows[((int)e.UserState)];
                    byte[] rb = e.Result;//转为2进制流
                    var stream = new MemoryStream(rb);
                    //将2进制流转为image,然后转为bitmap赋值给picPreview.Image
                    var img = Image.FromStream(stream);
                    // The downloaded bytes are decoded and scaled into a 40 by 40 thumbnail for
                    // that row's picture cell; decode errors are caught and logged.
                    row.Cells["Pic"].Value = new Bitmap(img, new Size(40, 40));
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("处理wc_DownloadDataCompleted出错！" + ex);
            }
        }

        #endregion void wc_DownloadDataCompleted(object sender, DownloadDataCompletedEventArgs e)

        public void LoadAliItem(Sp_alibabaItem alibabaItem)
        {
            // Switches the four combo boxes to DropDownList, so only listed entries can be picked
            // and no free text can be typed.
            cmbSendAddress.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbTemplate.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbFreight.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbShopSort.DropDownStyle = ComboBoxStyle.DropDownList;
        }

        /// <summary>
        /// 获取店铺自定义分类（子分类排在父分类之后）
        /// </summary>
        /// <param name="shopId">店铺Id</param>
        /// <returns></returns>
        public DataTable GetShopSorts(int shopId)
        {
            // Flattens the shop's categories into a table of id, parentId, SortName and KeyInShop
            // with every child placed right after its parent. Untyped columns make every value a
            // string.
            IList<Sys_shopSort> shopSorts = ToolServer.ShopData.GetShopSortsByShopId(shopId);
            var sortTable = new DataTable();
            DataRow dataRow = null;
            sortTable.Columns.Add("id");
            sortTable.Columns.Add("parentId");
            sortTable.Columns.Add("SortName");
            sortTable.Columns.Add("KeyInShop");
            foreach (Sys_shopSort shopSort in shopSorts)
            {
                dataRow = sortTable.NewRow();
                dataRow["id"] = shopSort.Id;
                dataRow["parentId"] = shopSort.Parentid;
                dataRow["SortName"] = shopSort.Sortname;
                dataRow["KeyInShop"] = shopSort.Keyinshop;
                sortTable.Rows.Add(dataRow);
            }
            // The result table has the same columns, and rows are copied one at a time in source
            // order.
            DataTable resultTable = sortTable.Clone();
            DataRow[] parentRows = null;
            int parentId = 0;
            DataRow newRow = null;
            int parentIndex = 0;
            foreach (DataRow row in sortTable.Rows)
            {
                parentId = Convert.ToInt32(row["parentId"]);
                newRow = resultTable.NewRow();
                newRow.ItemArray = row.ItemArray;
                // Top-level categories are appended in source order.
                if (parentId == 0)
                {
                    resultTable.Rows.Add(newRow);
                }
                else
                {
                    // Children are indented with a corner prefix; the lookup by "sortName" works
                    // because DataTable column names fall back to case-insensitive matching.
                    newRow["sortName"] = "     └ " + newRow["sortName"].ToString();
                    // The parent is looked up among rows already copied, so a child only appears
                    // when its parent came earlier in the source list; otherwise the child is
                    // dropped.
                    parentRows = resultTable.Select("id = '" + parentId + "'");
                    if (parentRows.Length != 0)
                    {
                        parentIndex = resultTable.Rows.IndexOf(parentRows[0]);
                        // The parent gets a "please choose a sub-category" suffix once, however
                        // many children it has.
                        if (!resultTable.Rows[parentIndex]["sortName"].ToString().Contains("请选子分类"))
                        {
                            resultTable.Rows[parentIndex]["sortName"] = resultTable.Rows[parentIndex]["sortName"] + "（请选子分类）";
                        }
                        // Each child goes right after its parent, so later siblings land in front
                        // of earlier ones: source order A, B, C (B and C children of A) gives A,
                        // C, B.
                        resultTable.Rows.InsertAt(newRow, parentIndex + 1);
                    }
                }
            }
            return resultTable;
        }

        /// <summary>
        /// 必填属性的星号标红
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvProductProperty_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Only the name column is custom-painted, and only when its text contains a star.
            if (e.RowIndex > -1 && e.ColumnIndex > -1 && e.ColumnIndex < 1 && e.Value.ToString().IndexOf('*') > -1)
            {
                // Drops the first character, which ConstructProductPropertyValues always makes the
                // star, and paints the two parts separately.
                string cellWord = e.Value.ToString().Substring(1);
                string keyWord = "*";
                DrawDataGridViewCellFont(e, keyWord, cellWord);
            }
        }

        /// <summary>
        /// 分别绘制关键字和单元格文字
        /// </summary>
        /// <param name="e"></param>
        /// <param name="keyWord">关键字</param>
        /// <param name="cellWord">单元格文字</param>
        private void DrawDataGridViewCellFont(DataGridViewCellPaintingEventArgs e, string keyWord, string cellWord)
        {
            Rectangle wordRect = e.CellBounds;
            Rectangle keyRect = e.CellBounds;
            // Converts the cell font size from points to pixels at 96 DPI: 9pt gives 96 / (72 / 9)
            // = 12 pixels, used for both width and height.
            float fontWidth = 96f / (72f / e.CellStyle.Font.Size);
            float fontHeight = 96f / (72f / e.CellStyle.Font.Size);
            // The star starts half a glyph plus 5 pixels in, and the text 25 pixels in. Both are
            // centred vertically: a 23-pixel cell with a 12-pixel font gives an offset of (23 -
            // 12) / 2 = 5.
            keyRect.X += (int)(fontWidth / 2f) + 5;
            keyRect.Y = keyRect.Y + (e.CellBounds.Height - (int)fontHeight) / 2;
            wordRect.Y = keyRect.Y;
            wordRect.X += 25;
            using (Brush wordBrush = new SolidBrush(e.CellStyle.ForeColor))
            {
                using (Brush keyBrush = new SolidBrush(Color.Red))
                {
                    // The background is painted unselected, then painted again as selected when
                    // the state is exactly displayed, selected and visible.
                    e.PaintBackground(e.ClipBounds, false);
                    if (e.State == (DataGridViewElementStates.Displayed | DataGridViewElementStates.Selected | DataGridViewElementStates.Visible))
                    {
                        e.PaintBackground(e.ClipBounds, true);
                    }
                    // Both parts are drawn with the control's Font rather than the cell style
                    // font, the text in the cell's fore colour and the star in red; Handled stops
                    // the default painting.
                    e.Graphics.DrawString(cellWord, Font, wordBrush, wordRect, StringFormat.GenericDefault);
                    e.Graphics.DrawString(keyWord, Font, keyBrush, keyRect, StringFormat.GenericDefault);
                    e.Handled = true;
                }
            }
        }

        private void dgvProductProperty_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                var dgv = (DataGridView)sender;
                // Rows selected before this change get their back colour reset to the default
                // before the new selection is stored.
                if (dsc != null)
                {
                    for (int i = 0; i < dsc.Count; i++)
                    {
                        if (dsc[i].RowIndex >= 0)
                        {
                            dgv.Rows[dsc[i].RowIndex].DefaultCellStyle.BackColor = Color.Empty;
                        }
                    }
                }
                dsc = dgv.SelectedCells;
                for (int j = 0; j < dgv.SelectedCells.Count; j++)
                {
                    dgv.Rows[dgv.SelectedCells[j].RowIndex].DefaultCellStyle.BackColor = dgv.Rows[j].DefaultCellStyle.BackColor;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 单击下拉单元格时直接展开下拉框
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvProductProperty_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            var dgv = (DataGridView)sender;
            // A click on an editable combo cell opens its list at once when the combo editor is
            // already showing, so no second click is needed.
            if (e.ColumnIndex >= 0 && e.RowIndex >= 0 && dgv[e.ColumnIndex, e.RowIndex] != null && !dgv[e.ColumnIndex, e.RowIndex].ReadOnly && dgv.Columns[e.ColumnIndex] is DataGridViewComboBoxColumn)
            {
                var comboBoxColumn = dgv.Columns[e.ColumnIndex] as DataGridViewComboBoxColumn;
                if (comboBoxColumn != null && dgv.EditingControl is DataGridViewComboBoxEditingControl)
                {
                    var editingControl = dgv.EditingControl as DataGridViewComboBoxEditingControl;
                    if (editingControl != null)
                    {
                        editingControl.DroppedDown = true;
                    }
                }
            }
        }

        /// <summary>
        /// 拼接产品属性字符串
        /// </summary>
        /// <returns></returns>
        private string GetFeatureList()
        {
            var builder = new StringBuilder();
            string featureList = string.Empty;
            try
            {
                // Builds a comma-separated list of "\"key\":\"value\"" pairs from GetPropertyList,
                // merging neighbouring records that share a key.
                IList<Sp_property> properties = GetPropertyList();
                if (properties == null && properties.Count <= 0)
                {
                    return featureList;
                }
                string lastKeys = string.Empty;
                string features = string.Empty;
                string otherFeature = string.Empty;
                Regex otherRegex;
                // lastKeys is the previous record's key, so merging only happens between
                // neighbours, which GetPropertyList provides because it emits each property's
                // records together.
                foreach (Sp_property property in properties)
                {
                    if (property.Issellpro == 0)
                    {
                        // A repeated grid key has the trailing ", quote and comma cut off and the
                        // new value added after "|": two records for key 10 with values a and b
                        // give "\"10\":\"a|b\",".
                        if (property.Propertykeys == lastKeys && property.Name != "其他")
                        {
                            features = features.TrimEnd('"').TrimEnd(',').TrimEnd('"');
                            features = features + "|" + property.Value + "\",";
                        }
                        else if (property.Propertykeys == lastKeys && property.Name == "其他")
                        {
                            // A repeated key whose record name is "其他" (other) replaces an
                            // existing "\"key\":\"其他\"," pair with the record's own value.
                            otherFeature = "\"" + property.Propertykeys.ToString() + "\":\"" + property.Value + "\",";
                            otherRegex = new Regex("\"" + property.Propertykeys.ToString() + "\":\"其他\",");
                            features = otherRegex.Replace(features, otherFeature);
                        }
                        else
                        {
                            features = features + "\"" + property.Propertykeys.ToString() + "\":\"" + property.Value + "\",";
                        }
                    }
                    else if (property.Propertykeys == lastKeys)
                    {
                        // Sale records that repeat a key are joined with "、" instead of "|".
                        features = features.TrimEnd('"').TrimEnd(',').TrimEnd('"');
                        features = features + "、" + property.Value + "\",";
                    }
                    else
                    {
                        // A new key starts a fresh pair ending in a comma.
                        features = features + "\"" + property.Propertykeys.ToString() + "\":\"" + property.Value + "\",";
                    }
                    lastKeys = property.Propertykeys.ToString();
                }
                builder.Append(features);
                // The last trailing comma is removed before returning.
                featureList = builder.ToString().TrimEnd(',');
            }
            catch (Exception ex)
            {
                // Any failure is logged, and the method returns an empty string.
                Log.WriteLog("处理" + ex);
            }
            return featureList;
        }

        private void txtWeight_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only digits and backspace (char 8) get through; Char.IsNumber also accepts other
            // Unicode numeric characters, and pasted text does not go through KeyPress.
            if ((!Char.IsNumber(e.KeyChar)) && e.KeyChar != (char)8)
            {
                e.Handled = true;
            }
        }

        #endregion Methods
    }
}
