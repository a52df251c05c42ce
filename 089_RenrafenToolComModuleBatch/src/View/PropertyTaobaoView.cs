/*
 * A modal dialog for batch-editing the properties of products grouped by category. The category
 * grid (dgvSort) is filled from view entities, and selecting a row passes the category id to the
 * presenter. InitProperty then receives the property and property-value tables and builds a
 * borderless two-column DataGridView. Over each row it lays a ComboBox, a FlowLayoutPanel of
 * CheckEdits or a TextBox, chosen by valueType. Each overlaid control stores its property metadata
 * as underscore-separated fields in its Name and keeps its grid row in Tag. On save,
 * GetPropertyTaobaoViewEntity reads those controls back, skips the ones left at the "不打算修改" (no
 * change) placeholder, checks required child properties, and returns an error message or an empty
 * string.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.Tool.ComModule.Batch.IView;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using System.Collections;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.ComModule.Batch.View
{
    internal class PropertyTaobaoView : XtraForm, IPropertyTaobaoView, IViewBase
    {
        #region private member

        private int shopId = 0;
        /// <summary>
        /// Converted to an int by SysId, and that number is stamped on every
        /// PropertyValueTaobaoViewEntity built when saving.
        /// </summary>
        private SysEnum sysInfo = Renrafen.Tool.ComModule.Batch.ViewEntity.SysEnum.Batch_Taobao;
        /// <summary>
        /// Id of the current category, kept as a string. It starts at "0" and is overwritten both
        /// by the dgvSort selection handler and by InitProperty. ResetChange and the reset button
        /// read it back.
        /// </summary>
        private string sysSortId = "0";
        /// <summary>
        /// Set on category selection and only shown in the edit message label.
        /// </summary>
        private string sysSortName = null;
        private IList<EntityCustom> sysSortProductEntities = null;//所有产品对应类目信息(需要以此构建类目列表)

        #region dynamic Property CheckBox/chk_hasChild
        /// <summary>
        /// Rebuilt by InitializeLayOutFrame on every InitProperty call. It stays null when the
        /// category has no top-level non-sale property, which is why InitProperty and
        /// GetPropertyTaobaoViewEntity test it before use.
        /// </summary>
        DataGridView dgvPropertyValues = null;
        #endregion

        /// <summary>
        /// Both tables are kept from the last InitProperty call so that ResetChange can rebuild the
        /// editor without asking for the data again.
        /// </summary>
        DataTable dtProperty = null;
        DataTable dtAllPropertyValue = null;
        #endregion

        public bool isSaved;

        #region IPropertyTaobaoView 成员
        /// <summary>
        /// 淘宝商品属性
        /// </summary>
        public IPropertyTaobaoPresenter PropertyTaobaoPresenter { get; set; }

        /// <summary>
        /// 系统标示
        /// </summary>
        public int SysId
        {
            // Converts the SysEnum value held in sysInfo to its integer value.
            get { return DataConvert.ToInt(sysInfo); }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public PropertyTaobaoView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 初始化界面
        /// </summary>
        public void ShowView()
        {
            // ShowDialog blocks the caller until Close is called from CloseView, the cancel path
            // or ChangeRowColorAndGoNext.
            this.Icon = ToolServer.ToolBoxIcon;
            ShowDialog();
        }

        /// <summary>
        /// 加载数据
        /// </summary>
        /// <param name="viewEntityList"></param>
        public void IntialView(IList<Property_ListTaobaoViewEntity> viewEntityList)
        {
            // With a null or empty list the category grid stays empty, so the Load handler selects
            // nothing and no property editor is built.
            if (viewEntityList == null || viewEntityList.Count <= 0)
            {
                return;
            }

            lblEditMessage.Text = string.Empty;

            DataGridViewRow row = null;
            int rowIndex = 0;
            foreach (Property_ListTaobaoViewEntity item in viewEntityList)
            {
                // Rows.Add returns the index of the new row, which is then used to fill its cells.
                rowIndex = dgvSort.Rows.Add();
                row = dgvSort.Rows[rowIndex];

                row.Cells["sortName"].Value = item.SortName;
                row.Cells["sortId"].Value = item.SortId;
                // The product count column shows the number of item ids. The list itself is kept
                // in row.Tag, where the save method and the "look" link handler read it back as
                // IList<int>.
                row.Cells["productNum"].Value = item.ItemIdList.Count;
                row.Cells["look"].Value = "查看";
                row.Tag = item.ItemIdList;
            }
        }

        /// <summary>
        /// 帮助
        /// </summary>
        /// <param name="helpLink">帮助链接</param>
        public void ShowHelpPage(string helpLink)
        {
            // A null or empty link is ignored and opens nothing.
            if (!string.IsNullOrEmpty(helpLink))
            {
                UrlUtil.OpenUrlUseDefaultBrowser(helpLink);
            }
        }

        /// <summary>
        /// 显示消息
        /// </summary>
        /// <param name="msg">消息内容</param>
        public void ShowMsg(string msg)
        {
            DevExpress.XtraEditors.XtraMessageBox.Show(msg);
        }

        /// <summary>
        /// 重置
        /// </summary>
        public void ResetChange()
        {
            //判断是否有选中的类目
            if (dgvSort.SelectedRows.Count == 1)
            {
                //重置类目属性
                InitProperty(DataConvert.ToInt(sysSortId), dtProperty, dtAllPropertyValue);
            }
        }

        /// <summary>
        /// 关闭
        /// </summary>
        public void CloseView()
        {
            // Closing the form also ends the ShowDialog call started in ShowView.
            Close();
        }

        /// <summary>
        /// 构造类目属性界面
        /// </summary>
        /// <param name="sortId"></param>
        /// <param name="dtProperty"></param>
        /// <param name="dtAllPropertyValue"></param>
        public void InitProperty(int sortId, DataTable dtProperty, DataTable dtAllPropertyValue)
        {
            //首先初始化全局变量
            this.dgvPropertyValues = null;
            // Detaches the previous property grid so that only the grid built below is shown in
            // the panel.
            pnlBasicProperty.Controls.Clear();

            // The tables and id must be stored in fields before ConstructPropertyControls runs,
            // because it and GetPropertyValueByProperty read the fields, not these parameters.
            this.dtProperty = dtProperty;
            this.dtAllPropertyValue = dtAllPropertyValue;
            this.sysSortId = sortId.ToString();
            ConstructPropertyControls(sysSortId);

            // Still null when ConstructPropertyControls returned early, for example when there are
            // no top-level properties.
            if (dgvPropertyValues != null)
            {
                //清除选中状态
                dgvPropertyValues.ClearSelection();
            }
        }

        /// <summary>
        /// 构造类目属性界面
        /// </summary>
        /// <param name="sortId"></param>
        private void ConstructPropertyControls(string sortId)
        {
            // InitProperty always passes an int's ToString here, so this guard only matters for
            // other callers.
            if (string.IsNullOrEmpty(sortId))
            {
                return;
            }

            // Top-level rows are those with parentId 0 that are not sale properties. Booleans sort
            // false before true, so within each propertyType group (sorted descending) the
            // required properties (allowNull false) come before the optional ones, then by id.
            DataRow[] rows = dtProperty.Select("parentId=0 and isSellPro=false", "parentId asc, propertyType desc, allowNull asc, id asc");
            // When no row matches, the grid is never created and dgvPropertyValues stays null.
            if (rows == null || rows.Length == 0)
            {
                return;
            }

            //初始化属性展示用的DataGridView
            InitializeLayOutFrame();

            //构造属性详细信息界面
            ConstructPropertyValues(rows, 0);
        }

        /// <summary>
        /// 构造属性值界面，类似C/S应用代码
        /// </summary>
        /// <param name="topPropertyRow"></param>
        /// <param name="startIndex"></param>
        private void ConstructPropertyValues(DataRow[] topPropertyRow, int startIndex)
        {
            // Inserts one grid row per property, starting at startIndex. For the top level
            // startIndex is 0; AttachChildControl passes the parent's index + 1 so that child
            // properties appear directly under their parent.
            for (int i = 0; i < topPropertyRow.Length; i++)
            {
                int curRowIndex = i + startIndex;
                DataRow propertyRow = topPropertyRow[i];

                dgvPropertyValues.Rows.Insert(curRowIndex, 1);
                // The overlay controls are children of the grid placed by absolute coordinates,
                // not cell editors, so column 1's display rectangle gives their position. It must
                // be read after the row is inserted.
                Rectangle rc = dgvPropertyValues.GetCellDisplayRectangle(1, curRowIndex, false);

                //设置属性显示名值
                dgvPropertyValues.Rows[curRowIndex].Cells[0].Value = propertyRow["name"];
                // Required properties get a "*" appended to their label, for example "Color"
                // becomes "Color*".
                if (!(bool)propertyRow["allowNull"])
                {
                    DataGridViewCell currentCell = dgvPropertyValues.Rows[curRowIndex].Cells[0];
                    currentCell.Value = currentCell.Value + "*";
                }

                // valueType "0" is a single choice edited by a drop-down list.
                if (propertyRow["valueType"].ToString() == "0")
                {
                    DataTable dtPropertyValues = GetPropertyValueByProperty(propertyRow);
                    // A placeholder row named "不打算修改" with value -1 is inserted at index 0 of the
                    // copied table. The combo therefore opens on "no change", and only the copy is
                    // altered.
                    DataRow newRow = dtPropertyValues.NewRow();
                    newRow["name"] = "不打算修改";
                    newRow["value"] = -1;
                    dtPropertyValues.Rows.InsertAt(newRow, 0);
                    dtPropertyValues.AcceptChanges();

                    //Creating ComboBox.
                    ComboBox cbx = new ComboBox();
                    cbx.Left = rc.Left;
                    cbx.Top = rc.Top + 1;
                    string allowNullValue = null;//Is the Property is required.
                    if (!(bool)propertyRow["allowNull"])
                    {
                        allowNullValue = "true";
                    }
                    else
                    {
                        allowNullValue = "false";
                    }
                    // The Name has the form pro_{id}_{parentId}_{name}_{required}. For example,
                    // required property 12 named Color at top level gives "pro_12_0_Color_true".
                    // The last field is "true" when allowNull is false, which is the inverse of
                    // allowNull, and the save check reads fields 2 to 4.
                    cbx.Name = "pro_" + propertyRow["id"].ToString() + "_" + propertyRow["parentId"] + "_" + propertyRow["name"] + "_" + allowNullValue;
                    cbx.FlatStyle = FlatStyle.Popup;
                    cbx.Tag = dgvPropertyValues.Rows[curRowIndex];
                    cbx.BackColor = SystemColors.Window;
                    cbx.DropDownStyle = ComboBoxStyle.DropDownList;
                    cbx.DataSource = dtPropertyValues;
                    cbx.DisplayMember = "name";
                    cbx.ValueMember = "value";
                    //如果她有子项则绑定事件
                    if (dtProperty.Select("isSellPro = false and parentId=" + propertyRow["id"].ToString()).Length > 0)
                    {
                        cbx.SelectedIndexChanged += new System.EventHandler(this.cbx_SelectedTabIndexChanged);
                    }
                    //设置cmb宽度
                    cbx.Width = rc.Width - 3;

                    //添加该DropDownList控件到界面
                    cbx.Parent = dgvPropertyValues;

                    // The row grows to the combo's height plus 2, and that height is later added
                    // to the grid's total height.
                    dgvPropertyValues.Rows[curRowIndex].Height = cbx.Height + 2;
                }
                else if (propertyRow["valueType"].ToString() == "1")
                {
                    //cbox_hasChild
                    DataTable dtPropertyValues = GetPropertyValueByProperty(propertyRow);
                    // valueType "1" is a multi-select. Slot 0 of the array holds the "no change"
                    // box and slots 1..n hold one box per value row, so the array is one longer
                    // than the value table.
                    CheckEdit[] chk_Curves = new CheckEdit[dtPropertyValues.Rows.Count + 1];
                    if (dtPropertyValues != null && dtPropertyValues.Rows.Count > 0)
                    {

                        // The "no change" box starts checked. Its name begins with "chkUnselect_",
                        // not "pro_", and field 1 is the propertyId that the save method reads
                        // back.
                        CheckEdit chkUnSelect = new CheckEdit();
                        chkUnSelect.Margin = new Padding(2, 0, 2, 0);
                        chkUnSelect.Name = "chkUnselect_" + dtPropertyValues.Rows[0]["propertyId"].ToString();
                        chkUnSelect.BackColor = SystemColors.Window;
                        chkUnSelect.Text = "不打算修改";
                        chkUnSelect.Checked = true;
                        chk_Curves[0] = chkUnSelect;
                        chkUnSelect.CheckedChanged += unSelectChk_CheckedChanged;

                        for (int index = 0; index < dtPropertyValues.Rows.Count; index++)
                        {
                            DataRow curRow = dtPropertyValues.Rows[index];
                            if (curRow["name"] != DBNull.Value)
                            {
                                CheckEdit chk_Curve = new CheckEdit();
                                chk_Curve.Margin = new Padding(2, 0, 2, 0);
                                // The Name has the form
                                // pro_{propertyId}_{valueName}_{value}_{hasChildProperty}. When
                                // saving, fields 2 and 3 become the chosen name and value;
                                // AttachChildControl reads field 1 as the property id.
                                chk_Curve.Name = "pro_" + curRow["propertyId"].ToString() + "_" + curRow["name"].ToString() + "_" + curRow["value"].ToString() + "_" + curRow["hasChildProperty"].ToString();
                                chk_Curve.BackColor = SystemColors.Window;
                                chk_Curve.Text = curRow["name"].ToString();
                                chk_Curve.Tag = dgvPropertyValues.Rows[curRowIndex];
                                //如果有附属属性设置checkBox的事件绑定
                                if (DataConvert.ToBoolean(curRow["hasChildProperty"]))
                                {
                                    chk_Curve.CheckedChanged += new EventHandler(this.chk_Click);
                                }
                                else
                                {
                                    chk_Curve.CheckedChanged += new EventHandler(this.newChk_Click);
                                }
                                chk_Curves[index + 1] = chk_Curve;
                            }
                        }

                        // The boxes flow inside a panel whose width is fixed to the value cell, so
                        // they wrap onto several lines when there are many.
                        FlowLayoutPanel flowHasChild = new FlowLayoutPanel();
                        flowHasChild.BackColor = Color.Transparent;
                        flowHasChild.Name = "pro_" + propertyRow["id"].ToString();
                        flowHasChild.Width = rc.Width - 3;
                        flowHasChild.Left = rc.Left;
                        flowHasChild.Top = rc.Top + 1;
                        flowHasChild.Controls.AddRange(chk_Curves);
                        // After AddRange the flow layout has placed the boxes, so the bottom of
                        // the last box gives the height the panel needs to show every line.
                        flowHasChild.Height = chk_Curves[chk_Curves.Length - 1].Bottom;
                        flowHasChild.Parent = dgvPropertyValues;

                        dgvPropertyValues.Rows[curRowIndex].Height = flowHasChild.Height + 2;
                        // The Tag links the panel to its grid row so that the repositioning loop
                        // and RemoveChildControl can find the row again.
                        flowHasChild.Tag = dgvPropertyValues.Rows[curRowIndex];
                    }
                }
                else if (propertyRow["valueType"].ToString() == "2")
                {
                    // valueType "2" is free text. The box starts with the placeholder text, which
                    // the save method treats as "no change".
                    TextBox txtBox = new TextBox();
                    txtBox.Parent = dgvPropertyValues;
                    txtBox.Left = rc.Left;
                    txtBox.BorderStyle = BorderStyle.None;
                    txtBox.Top = rc.Top + 3;
                    string allowNullValue = null;//Is the Property is required.
                    if (!(bool)propertyRow["allowNull"])
                    {
                        allowNullValue = "true";
                    }
                    else
                    {
                        allowNullValue = "false";
                    }
                    // Uses the same pro_{id}_{parentId}_{name}_{required} layout as the combo, so
                    // the required-child check can parse both kinds of control the same way.
                    txtBox.Name = "pro_" + propertyRow["id"].ToString() + "_" + propertyRow["parentId"] + "_" + propertyRow["name"] + "_" + allowNullValue;
                    txtBox.Tag = dgvPropertyValues.Rows[curRowIndex];
                    txtBox.BackColor = SystemColors.Window;
                    txtBox.Width = rc.Width - 3;
                    txtBox.Text = "不打算修改";
                    // Text rows get a fixed height of 21.
                    dgvPropertyValues.Rows[curRowIndex].Height = 21;
                }

                // The grid row's Tag holds the parent property id as a string. RemoveChildControl
                // compares it with the parent control's id to find rows to delete.
                dgvPropertyValues.Rows[curRowIndex].Tag = (propertyRow["parentId"].ToString());

                // The grid has no scrollbars. It starts 23 high and grows by each inserted row's
                // height, so scrolling is left to the AutoScroll panel around it.
                dgvPropertyValues.Height += dgvPropertyValues.Rows[curRowIndex].Height;

                //重新设置原有界面控件的展现位置
                foreach (Control tempControl in dgvPropertyValues.Controls)
                {
                    DataGridViewRow dgvRow = tempControl.Tag as DataGridViewRow;
                    if (dgvRow != null && dgvRow.Index != -1)
                    {
                        rc = dgvPropertyValues.GetRowDisplayRectangle(dgvPropertyValues.Rows.IndexOf(dgvRow), false);
                        if (tempControl.Top < rc.Top)
                        {
                            tempControl.Top += dgvPropertyValues.Rows[curRowIndex].Height;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns a detached copy of the values of one property, sorted by name, with every value
        /// whose name starts with "其" placed after the rest. For example, A, 其他, B becomes A, B,
        /// 其他.
        /// </summary>
        private DataTable GetPropertyValueByProperty(DataRow propertyRow)
        {
            string proID = propertyRow["id"].ToString();
            string filter = string.Format("propertyId={0} and name not like '其%'", proID);
            DataRow[] propertyValues = dtAllPropertyValue.Select(filter, "name asc");
            // Clone copies only the schema. Rows loaded into the copy, and the placeholder the
            // combo later adds, never reach dtAllPropertyValue.
            DataTable dt = dtAllPropertyValue.Clone();
            // BeginLoadData suspends notifications, index maintenance and constraints while rows
            // are loaded; EndLoadData turns them back on.
            dt.BeginLoadData();
            foreach (DataRow item in propertyValues)
            {
                // With fAcceptChanges false the rows are added as new rows. The AcceptChanges call
                // at the end commits them all at once.
                dt.LoadDataRow(item.ItemArray, false);
            }

            //如果当前属性下有属性值是以“其”开头的话则将其放入最后
            filter = string.Format("propertyId={0} and name like '其%'", proID);
            // This second select has no sort, so the "其" values keep the table's own order.
            propertyValues = dtAllPropertyValue.Select(filter);
            if (propertyValues != null && propertyValues.Length > 0)
            {
                foreach (DataRow item in propertyValues)
                {
                    dt.LoadDataRow(item.ItemArray, false);
                }
            }
            dt.EndLoadData();
            dt.AcceptChanges();
            return dt;
        }

        /// <summary>
        /// Builds a new, empty property grid each time and selects the basic-property tab so that
        /// the rebuilt editor is visible.
        /// </summary>
        private void InitializeLayOutFrame()
        {
            //加载属性基本项
            this.tabCtlProductProperty.SelectedTabPage = this.tabPageBasicProperty;

            dgvPropertyValues = new DataGridView();
            dgvPropertyValues.ColumnHeadersVisible = false;
            dgvPropertyValues.ScrollBars = ScrollBars.None;
            dgvPropertyValues.AllowUserToAddRows = false;
            dgvPropertyValues.AllowUserToResizeColumns = false;
            dgvPropertyValues.AllowUserToResizeRows = false;
            dgvPropertyValues.AllowUserToOrderColumns = false;
            dgvPropertyValues.AllowUserToDeleteRows = false;
            dgvPropertyValues.BackgroundColor = Color.White;
            dgvPropertyValues.MultiSelect = false;
            dgvPropertyValues.RowHeadersVisible = false;
            dgvPropertyValues.SelectionMode = DataGridViewSelectionMode.CellSelect;

            // The start height of 23 is the base that ConstructPropertyValues adds each row's
            // height to.
            dgvPropertyValues.Height = 23;
            dgvPropertyValues.Top = 0;
            dgvPropertyValues.Left = 0;
            // Leaves 17 pixels for the surrounding panel's vertical scrollbar. The value column
            // takes all the width left after the fixed 100-pixel label column.
            dgvPropertyValues.Width = this.pnlBasicProperty.Width - 17;

            dgvPropertyValues.Columns.Add(new DataGridViewTextBoxColumn());
            dgvPropertyValues.Columns.Add(new DataGridViewTextBoxColumn());
            dgvPropertyValues.Columns[0].Width = 100;
            dgvPropertyValues.Columns[1].Width = dgvPropertyValues.Width - dgvPropertyValues.Columns[0].Width;

            // Clears the cell highlight whenever the grid loses focus.
            dgvPropertyValues.LostFocus += new EventHandler(this.dgvFrame_LostFocus);

            this.pnlBasicProperty.Controls.Add(dgvPropertyValues);
        }

        /// <summary>
        /// 变换上层CheckBox控件的选中与不选中状态
        /// </summary>
        /// <param name="checkBox"></param>
        /// <param name="hasEdited"></param>
        public void ChangeCheckState(CheckEdit checkBox, bool hasEdited)
        {
            // Does nothing when the box was unchecked; only a newly checked box changes its
            // siblings.
            if (checkBox.Checked)
            {
                FlowLayoutPanel flowLayoutPanel = (checkBox.Parent) as FlowLayoutPanel;
                if (flowLayoutPanel != null)
                {
                    foreach (CheckEdit chkTemp in flowLayoutPanel.Controls)
                    {
                        // With hasEdited true, a value box was checked, so only the "no change"
                        // box is unchecked and the loop stops at it. With hasEdited false, every
                        // other box in the panel is unchecked, for example all values when "no
                        // change" is checked.
                        if (hasEdited)
                        {
                            if (chkTemp.Text == "不打算修改")
                            {
                                chkTemp.Checked = false;
                                break;
                            }
                        }
                        else
                        {
                            if (chkTemp != checkBox)
                            {
                                chkTemp.Checked = false;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 当改变属性状态时删除其下面的附属属性
        /// </summary>
        /// <param name="parentControl"></param>
        public void RemoveChildControl(Control parentControl)
        {
            // Field 1 of the name is the property id for combos, text boxes and value check boxes
            // alike.
            string parentId = parentControl.Name.Split('_')[1];

            // Controls are copied to a list first, because removing them from
            // dgvPropertyValues.Controls while enumerating that collection would break the
            // foreach.
            IList<Control> cachedControls = new List<Control>();
            foreach (Control tempControl in dgvPropertyValues.Controls)
            {
                if (tempControl.Tag is DataGridViewRow)
                {
                    cachedControls.Add(tempControl);
                }
            }
            DataGridViewRow dgvRow = null;
            Rectangle rc;
            int top;
            foreach (Control item in cachedControls)
            {
                dgvRow = item.Tag as DataGridViewRow;
                // Only rows whose Tag equals the parent's id, that is its direct child rows, are
                // removed.
                if (dgvRow != null && dgvRow.Tag.ToString() == parentId)
                {
                    // The row's top and height are read before the row is removed, because after
                    // removal they can no longer be measured.
                    rc = dgvPropertyValues.GetCellDisplayRectangle(0, dgvPropertyValues.Rows.IndexOf(dgvRow), false);
                    top = rc.Top;
                    dgvPropertyValues.Controls.Remove(item);
                    item.Visible = false;
                    item.Dispose();
                    dgvPropertyValues.Rows.Remove(dgvRow);
                    //重新设置界面控件的高度
                    foreach (Control tempControl in dgvPropertyValues.Controls)
                    {
                        // Every control below the removed row moves up by that row's height, and
                        // the grid shrinks by the same amount. This mirrors the growth done in
                        // ConstructPropertyValues.
                        if (tempControl.Top > top)
                        {
                            tempControl.Top -= rc.Height;
                        }
                    }
                    dgvPropertyValues.Height -= rc.Height;
                }
            }
        }

        /// <summary>
        /// 当改变属性状态时显示其附属属性
        /// </summary>
        /// <param name="parentControl"></param>
        public void AttachChildControl(Control parentControl)
        {
            // Controls without a grid row in Tag are ignored, so nothing is attached to them.
            DataGridViewRow currentRow = parentControl.Tag as DataGridViewRow;
            if (currentRow == null)
            {
                return;
            }
            int curTabRow = dgvPropertyValues.Rows.IndexOf(currentRow);
            string proID = null;
            string valueID = null;
            proID = parentControl.Name.Split('_')[1];//父控件的ID
            bool hasChildProperty = DataConvert.ToBoolean(parentControl.Name.Split('_')[4]);
            if (parentControl is ComboBox)
            {
                // SelectedItem is a DataRowView of the combo's copied value table. Its "id" column
                // keys the child properties of this value.
                DataRowView dtItem = (parentControl as ComboBox).SelectedItem as DataRowView;
                if (dtItem == null)
                {
                    return;
                }
                valueID = dtItem["id"].ToString();

                // An id that converts to an empty string, as for a row whose id was never set,
                // adds no child rows.
                if (string.IsNullOrEmpty(valueID))
                {
                    return;
                }
                // For a combo, child properties must match both the parent property and the
                // selected value id.
                string filter = string.Format("parentId={0} and parentProValueId={1}", proID, valueID);
                DataRow[] rows = dtProperty.Select(filter);
                ConstructPropertyValues(rows, curTabRow + 1);
            }
            else if (parentControl is CheckEdit)
            {
                // Unchecking adds nothing here; child rows are removed separately through
                // RemoveChildControl.
                bool hasChecked = (parentControl as CheckEdit).Checked;
                if (!hasChecked)
                {
                    return;
                }
                // For a check box, children are matched by parent property only, whichever value
                // was checked.
                string filter = string.Format("parentId={0}", proID);
                DataRow[] rows = dtProperty.Select(filter);
                ConstructPropertyValues(rows, curTabRow + 1);
            }
        }

        /// <summary>
        /// 获取淘宝商品属性界面实体
        /// </summary>
        /// <returns></returns>
        public string GetPropertyTaobaoViewEntity(ref PropertyTaobaoViewEntity viewEntity)
        {
            // Returns an empty string on success and fills viewEntity. Otherwise it returns a
            // message to show, and viewEntity may be left unassigned or only partly filled.
            if (dgvSort.Rows.Count <= 0)
            {
                return ("当前没有可供选择的类目！");
            }

            if (dgvSort.SelectedRows.Count == 0 || dgvSort.SelectedRows.Count != 1)
            {
                return ("请先选择一个类目，再批量修改该类目下商品的属性！");
            }

            viewEntity = new PropertyTaobaoViewEntity();
            // The item id list stored in the row Tag by IntialView.
            viewEntity.ItemIdList = dgvSort.SelectedRows[0].Tag as IList<int>;
            viewEntity.PropertyValueList = new List<PropertyValueTaobaoViewEntity>();
            string errorMessage = string.Empty;

            #region 动态属性相关
            //属性相关
            string proValue = null;
            string proName = null;
            string[] proInfos = null;
            string proID = null;
            PropertyValueTaobaoViewEntity viewValueEntity = null;

            if (dgvPropertyValues != null)
            {
                foreach (Control item in dgvPropertyValues.Controls)
                {
                    // Only controls whose names start with "pro_" are read. The "no change" check
                    // boxes sit inside the flow panels, not directly in the grid, so they are not
                    // visited here.
                    if (item.Name != null && item.Name.StartsWith("pro_"))
                    {
                        if (item is ComboBox)
                        {
                            proInfos = item.Name.Split('_');
                            proID = proInfos[1];
                            // SelectedValue comes from the "value" column; for the placeholder it
                            // is -1. The "no change" test below uses the displayed text instead.
                            proValue = (item as ComboBox).SelectedValue.ToString();
                            proName = (item as ComboBox).Text;
                            if (!proName.Equals("不打算修改"))
                            {
                                viewValueEntity = new PropertyValueTaobaoViewEntity();
                                viewValueEntity.SysId = SysId;
                                viewValueEntity.PropertyId = DataConvert.ToInt(proID);
                                viewValueEntity.PropertyNames = new List<string>();
                                viewValueEntity.PropertyValues = new List<string>();
                                //如果当前属性值下有附属属性则需要判断当前必需且有附属属性是否已经修改
                                string filter = string.Format("parentId={0}", proID);
                                DataRow[] rows = dtProperty.Select(filter);
                                if (rows.Length > 0)
                                {
                                    foreach (Control childProControl in dgvPropertyValues.Controls)
                                    {
                                        if (childProControl.Name != null && childProControl.Name.StartsWith("pro_"))
                                        {
                                            if (childProControl is TextBox)
                                            {
                                                proInfos = childProControl.Name.Split('_');
                                                if (proInfos.Length < 5)
                                                {
                                                    continue;
                                                }
                                                string parentID = proInfos[2];
                                                if (parentID != proID)
                                                {
                                                    continue;
                                                }
                                                string allowNull = proInfos[4];
                                                if (allowNull != "true")
                                                {
                                                    continue;
                                                }
                                                string childText = (childProControl as TextBox).Text;
                                                // A required child text box passes when its text is
                                                // neither the placeholder nor empty. Otherwise its
                                                // field 3 name goes into the error message.
                                                if (!childText.Equals("不打算修改") && !string.IsNullOrEmpty(childText))
                                                {
                                                    continue;
                                                }
                                                // The error ends the inner scan. The check after the
                                                // scan then breaks the outer loop as well, so this
                                                // property is not added and no further controls are
                                                // read.
                                                errorMessage = "“" + proInfos[3] + "”必须填写";
                                                break;
                                            }
                                            else if (childProControl is ComboBox)
                                            {
                                                proInfos = childProControl.Name.Split('_');
                                                if (proInfos.Length < 5)
                                                {
                                                    continue;
                                                }
                                                string parentID = proInfos[2];
                                                if (parentID != proID)
                                                {
                                                    continue;
                                                }
                                                string allowNull = proInfos[4];
                                                if (allowNull != "true")
                                                {
                                                    continue;
                                                }
                                                string childText = (childProControl as ComboBox).Text;
                                                if (childText.Equals("不打算修改") || string.IsNullOrEmpty(childText))
                                                {
                                                    errorMessage = "“" + proInfos[3] + "”必须填写";
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                                if (!string.IsNullOrEmpty(errorMessage))
                                {
                                    break;
                                }
                                // A combo contributes one entry holding one display name and one
                                // value.
                                viewValueEntity.PropertyNames.Add(proName);
                                viewValueEntity.PropertyValues.Add(proValue);
                                viewEntity.PropertyValueList.Add(viewValueEntity);
                            }
                        }
                        else if (item is FlowLayoutPanel)
                        {
                            //多选属性值
                            if (((item.Controls[0]) as CheckEdit).Checked)
                            {
                                // Controls[0] is the "no change" box from slot 0 of the AddRange
                                // call. When it is checked, the whole property is skipped.
                                continue;
                            }
                            // Field 1 of "chkUnselect_{propertyId}" gives the property id.
                            proInfos = ((item.Controls[0]) as CheckEdit).Name.Split('_');
                            proID = proInfos[1];
                            viewValueEntity = new PropertyValueTaobaoViewEntity();
                            viewValueEntity.SysId = SysId;
                            viewValueEntity.PropertyId = DataConvert.ToInt(proID);
                            viewValueEntity.PropertyNames = new List<string>();
                            viewValueEntity.PropertyValues = new List<string>();
                            // The entry is added before its values are gathered, so it is already
                            // in the list when the check boxes are read.
                            viewEntity.PropertyValueList.Add(viewValueEntity);
                            foreach (CheckEdit chkPro in item.Controls)
                            {
                                proInfos = chkPro.Name.Split('_');
                                // Each checked value box adds its name field 2 and value field 3
                                // to the same entry.
                                if (chkPro.Checked && chkPro.Text != "不打算修改")
                                {
                                    proID = proInfos[1];
                                    proName = proInfos[2];
                                    proValue = proInfos[3];
                                    //如果当前属性值下有附属属性则需要判断当前必需且有附属属性是否已经修改
                                    string filter = string.Format("parentId={0}", proID);
                                    DataRow[] rows = dtProperty.Select(filter);
                                    if (rows.Length > 0)
                                    {
                                        // In this branch only required TextBox children are
                                        // checked against the parent id.
                                        foreach (Control childProControl in dgvPropertyValues.Controls)
                                        {
                                            if (childProControl.Name != null && childProControl.Name.StartsWith("pro_")
                                                && childProControl is TextBox)
                                            {
                                                proInfos = childProControl.Name.Split('_');
                                                if (proInfos.Length < 4)
                                                {
                                                    continue;
                                                }
                                                string parentID = proInfos[2];
                                                if (parentID != proID)
                                                {
                                                    continue;
                                                }
                                                string allowNull = proInfos[4];
                                                if (allowNull != "true")
                                                {
                                                    continue;
                                                }
                                                string childText = (childProControl as TextBox).Text;
                                                if (childText.Equals("不打算修改") || string.IsNullOrEmpty(childText))
                                                {
                                                    errorMessage = "“" + proInfos[3] + "”必须填写";
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                    viewValueEntity.PropertyNames.Add(proName);
                                    viewValueEntity.PropertyValues.Add(proValue);
                                }
                            }
                            // Without an error the next control is read; with one the loop stops
                            // and the message is returned.
                            if (string.IsNullOrEmpty(errorMessage))
                            {
                                continue;
                            }

                            break;
                        }
                        else if (item is TextBox)
                        {
                            proInfos = item.Name.Split('_');
                            // The text is trimmed. Anything other than the placeholder, including
                            // an empty string, becomes an entry that uses the text as both name
                            // and value.
                            proValue = (item as TextBox).Text.Trim();
                            if (proValue != "不打算修改")
                            {
                                proName = string.Empty;
                                proID = proInfos[1];
                                viewValueEntity = new PropertyValueTaobaoViewEntity();
                                viewValueEntity.SysId = SysId;
                                viewValueEntity.PropertyId = DataConvert.ToInt(proID);
                                viewValueEntity.PropertyNames = new List<string>();
                                viewValueEntity.PropertyValues = new List<string>();
                                viewValueEntity.PropertyNames.Add(proValue);
                                viewValueEntity.PropertyValues.Add(proValue);
                                viewEntity.PropertyValueList.Add(viewValueEntity);
                            }
                        }
                    }
                }
                #endregion 动态属性相关
            }

            // Each entry gets its PropertyKey from the "keys" column of the property row with that
            // id. If zero rows or more than one row match, PropertyKey is left unset.
            if (viewEntity.PropertyValueList.Count > 0)
            {
                DataRow[] props = null;
                foreach (var item in viewEntity.PropertyValueList)
                {
                    props = dtProperty.Select("id=" + item.PropertyId);
                    if (props != null && props.Length == 1)
                    {
                        item.PropertyKey = DataConvert.ToString(props[0]["keys"]);
                    }
                }
            }
            // Empty when every required child property was filled in.
            return errorMessage;
        }

        /// <summary>
        /// 将选中行变为绿色并跳到下一行
        /// </summary>
        public void ChangeRowColorAndGoNext()
        {
            // Without a selected category there is nothing to mark.
            if (dgvSort.SelectedRows.Count <= 0)
            {
                return;
            }

            // Green marks the category as edited, as the hint label on the form explains.
            dgvSort.SelectedRows[0].DefaultCellStyle.BackColor = Color.LightGreen;

            //找出第一个不是绿色的类目，并选中它
            bool nextSortFirstFound = false;
            // The search starts from the top row, not from the current one, so it picks the first
            // category not yet edited anywhere in the list. Selecting it raises SelectionChanged,
            // which loads that category.
            for (int i = 0; i < dgvSort.Rows.Count; i++)
            {
                if (dgvSort.Rows[i].DefaultCellStyle.BackColor != Color.LightGreen)
                {
                    //将其选中
                    dgvSort.Rows[i].Selected = true;
                    nextSortFirstFound = true;
                    break;
                }
            }

            //没有发现下一个不是绿色的类目，即当前选中的类目之后没有可编辑的类目了,关闭属性修改界面
            if (!nextSortFirstFound)
            {
                // When every row is green the dialog closes.
                this.Close();
            }
        }

        #endregion

        #region 事件处理
        /// <summary>
        /// 类目选中消息变化事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgv_sort_SelectionChanged(object sender, EventArgs e)
        {
            // Clearing the selection also raises this event, which is why an empty selection is
            // ignored.
            if (dgvSort.SelectedRows == null || dgvSort.SelectedRows.Count == 0)
            {
                return;
            }

            // The category id comes from the hidden sortId column, and the name from the visible
            // sortName column.
            this.sysSortId = dgvSort.SelectedRows[0].Cells["sortId"].Value.ToString();
            this.sysSortName = dgvSort.SelectedRows[0].Cells["sortName"].Value.ToString();
            lblEditMessage.Text = "您当前正在批量修改“" + sysSortName + "”类目下商品属性";

            // The presenter receives the id as an int.
            PropertyTaobaoPresenter.OnSortSelectedChanged(DataConvert.ToInt(sysSortId));
        }

        /// <summary>
        /// chk选中值change事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chk_Click(object sender, EventArgs e)
        {
            // Raised only by value boxes whose value has child properties.
            PropertyTaobaoPresenter.OnChkHasChildPropertyCheckedChanged(sender as CheckEdit);
        }

        /// <summary>
        /// chk_Curve选中值change事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void newChk_Click(object sender, EventArgs e)
        {
            // Raised by value boxes whose value has no child properties.
            PropertyTaobaoPresenter.OnChkNoChildPropertyCheckedChanged(sender as CheckEdit);
        }

        /// <summary>
        /// unSelectChk Checkbox变化事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void unSelectChk_CheckedChanged(object sender, EventArgs e)
        {
            // Raised when the "no change" box of a multi-select is toggled.
            PropertyTaobaoPresenter.OnClearSelectCheckedChanged(sender as CheckEdit);
        }

        /// <summary>
        /// dgvFrame失去焦点事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvFrame_LostFocus(object sender, EventArgs e)
        {
            // Clears the cell highlight in the property grid.
            dgvPropertyValues.ClearSelection();
        }

        /// <summary>
        /// cbx选中值change事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbx_SelectedTabIndexChanged(object sender, EventArgs e)
        {
            // Attached only to combos whose property has child properties.
            PropertyTaobaoPresenter.OnCmbSelectedChanged(sender as ComboBox);
        }

        /// <summary>
        /// 重置数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnReSet_Click(object sender, EventArgs e)
        {
            // Uses the category id stored by the last selection or InitProperty call.
            PropertyTaobaoPresenter.OnResetChange(DataConvert.ToInt(sysSortId));
        }

        /// <summary>
        /// 保存数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSave_Click(object sender, EventArgs e)
        {
            PropertyTaobaoPresenter.OnSaveChange();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            PropertyTaobaoPresenter.OnCloseView();
        }
        #endregion

        private void lblHelp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            PropertyTaobaoPresenter.OnHelp();
        }

        /// <summary>
        /// The selection is cleared before the handler is attached, so the clearing does not reach
        /// the presenter.
        /// </summary>
        private void PropertyTaobaoView_Load(object sender, EventArgs e)
        {
            //清除选中样式
            dgvSort.ClearSelection();

            dgvSort.SelectionChanged += new EventHandler(dgv_sort_SelectionChanged);
            if (dgvSort.Rows.Count > 0)
            {
                // Selecting the first row raises the now-attached handler, which loads the first
                // category's properties as soon as the form opens.
                dgvSort.Rows[0].Selected = true;
            }
        }

        /// <summary>
        /// Clicks on header cells (index -1) are ignored.
        /// </summary>
        private void dgvSort_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            //判断是否点击查看产品连接
            if (e.ColumnIndex < 0 || e.RowIndex < 0)
            {
                return;
            }

            // Only the "look" link column opens the product list, passing the category name and
            // the item ids kept in the row Tag.
            if (dgvSort.Columns[e.ColumnIndex].Name.Equals("look"))
            {
                DataGridViewRow row = dgvSort.Rows[e.RowIndex];


                string sortName = DataConvert.ToString(row.Cells["sortName"].Value);
                IList<int> ids = row.Tag as IList<int>;
                PropertyTaobaoPresenter.OnViewItemList(sortName, ids);
            }
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Holds the designer's components so that Dispose can release them.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.LabelControl lblGridInfo;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.LabelControl label2;
        private DevExpress.XtraEditors.SimpleButton btnSave;
        private DevExpress.XtraEditors.SimpleButton btnReSet;
        public DevExpress.XtraEditors.SimpleButton btnPreview;
        private System.Windows.Forms.Panel palBatchEdit;
        private System.Windows.Forms.LinkLabel lblHelp;
        private DevExpress.XtraEditors.LabelControl lblEditCount;
        private DevExpress.XtraEditors.LabelControl lblEditMessage;
        private System.Windows.Forms.DataGridView dgvSort;
        private DevExpress.XtraEditors.LabelControl lblTip;
        private DevExpress.XtraTab.XtraTabControl tabCtlProductProperty;
        private DevExpress.XtraTab.XtraTabPage tabPageBasicProperty;
        private System.Windows.Forms.Panel pnlBasicProperty;
        private DevExpress.XtraEditors.LabelControl myLabel1;
        private System.Windows.Forms.DataGridViewTextBoxColumn sortName;
        private System.Windows.Forms.DataGridViewTextBoxColumn sortId;
        private System.Windows.Forms.DataGridViewTextBoxColumn productNum;
        private System.Windows.Forms.DataGridViewLinkColumn look;

        /// <summary>
        /// Disposes the designer components before the base form cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. dgvSort allows one full-row selection at a time, is edited only from
        /// code, and keeps the sortId column hidden. pnlBasicProperty scrolls, and holds the
        /// property grid built at run time.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.lblGridInfo = new DevExpress.XtraEditors.LabelControl();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.label2 = new DevExpress.XtraEditors.LabelControl();
            this.btnSave = new DevExpress.XtraEditors.SimpleButton();
            this.btnReSet = new DevExpress.XtraEditors.SimpleButton();
            this.btnPreview = new DevExpress.XtraEditors.SimpleButton();
            this.palBatchEdit = new System.Windows.Forms.Panel();
            this.lblHelp = new System.Windows.Forms.LinkLabel();
            this.lblEditCount = new DevExpress.XtraEditors.LabelControl();
            this.lblEditMessage = new DevExpress.XtraEditors.LabelControl();
            this.dgvSort = new System.Windows.Forms.DataGridView();
            this.sortName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sortId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.productNum = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.look = new System.Windows.Forms.DataGridViewLinkColumn();
            this.lblTip = new DevExpress.XtraEditors.LabelControl();
            this.tabCtlProductProperty = new DevExpress.XtraTab.XtraTabControl();
            this.tabPageBasicProperty = new DevExpress.XtraTab.XtraTabPage();
            this.pnlBasicProperty = new System.Windows.Forms.Panel();
            this.myLabel1 = new DevExpress.XtraEditors.LabelControl();
            this.palBatchEdit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabCtlProductProperty)).BeginInit();
            this.tabCtlProductProperty.SuspendLayout();
            this.tabPageBasicProperty.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblGridInfo
            // 
            this.lblGridInfo.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.lblGridInfo.Appearance.Options.UseForeColor = true;
            this.lblGridInfo.Location = new System.Drawing.Point(-154, 38);
            this.lblGridInfo.Name = "lblGridInfo";
            this.lblGridInfo.Size = new System.Drawing.Size(0, 14);
            this.lblGridInfo.TabIndex = 9;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(533, 458);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 14;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // label2
            // 
            this.label2.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.label2.Appearance.Options.UseForeColor = true;
            this.label2.Location = new System.Drawing.Point(10, 147);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(0, 14);
            this.label2.TabIndex = 13;
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(443, 458);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 12;
            this.btnSave.Text = "保存";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnReSet
            // 
            this.btnReSet.Location = new System.Drawing.Point(355, 458);
            this.btnReSet.Name = "btnReSet";
            this.btnReSet.Size = new System.Drawing.Size(75, 23);
            this.btnReSet.TabIndex = 11;
            this.btnReSet.Text = "重来";
            this.btnReSet.Click += new System.EventHandler(this.btnReSet_Click);
            // 
            // btnPreview
            // 
            this.btnPreview.Enabled = false;
            this.btnPreview.Location = new System.Drawing.Point(267, 458);
            this.btnPreview.Name = "btnPreview";
            this.btnPreview.Size = new System.Drawing.Size(75, 23);
            this.btnPreview.TabIndex = 10;
            this.btnPreview.Text = "预览";
            // 
            // palBatchEdit
            // 
            this.palBatchEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.palBatchEdit.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.palBatchEdit.Controls.Add(this.lblHelp);
            this.palBatchEdit.Controls.Add(this.lblEditCount);
            this.palBatchEdit.Controls.Add(this.lblEditMessage);
            this.palBatchEdit.Controls.Add(this.dgvSort);
            this.palBatchEdit.Controls.Add(this.lblTip);
            this.palBatchEdit.Controls.Add(this.tabCtlProductProperty);
            this.palBatchEdit.Controls.Add(this.myLabel1);
            this.palBatchEdit.Location = new System.Drawing.Point(7, 9);
            this.palBatchEdit.Name = "palBatchEdit";
            this.palBatchEdit.Size = new System.Drawing.Size(607, 441);
            this.palBatchEdit.TabIndex = 15;
            // 
            // lblHelp
            // 
            this.lblHelp.AutoSize = true;
            this.lblHelp.Location = new System.Drawing.Point(462, 169);
            this.lblHelp.Name = "lblHelp";
            this.lblHelp.Size = new System.Drawing.Size(139, 14);
            this.lblHelp.TabIndex = 30;
            this.lblHelp.TabStop = true;
            this.lblHelp.Text = "如何使用批量编辑属性？";
            this.lblHelp.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblHelp_LinkClicked);
            // 
            // lblEditCount
            // 
            this.lblEditCount.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.lblEditCount.Appearance.Options.UseForeColor = true;
            this.lblEditCount.Location = new System.Drawing.Point(1, 158);
            this.lblEditCount.Name = "lblEditCount";
            this.lblEditCount.Size = new System.Drawing.Size(0, 14);
            this.lblEditCount.TabIndex = 29;
            // 
            // lblEditMessage
            // 
            this.lblEditMessage.Appearance.ForeColor = System.Drawing.Color.DarkRed;
            this.lblEditMessage.Appearance.Options.UseForeColor = true;
            this.lblEditMessage.Location = new System.Drawing.Point(0, 423);
            this.lblEditMessage.Name = "lblEditMessage";
            this.lblEditMessage.Size = new System.Drawing.Size(0, 14);
            this.lblEditMessage.TabIndex = 28;
            // 
            // dgvSort
            // 
            this.dgvSort.AllowUserToAddRows = false;
            this.dgvSort.AllowUserToDeleteRows = false;
            this.dgvSort.AllowUserToResizeRows = false;
            this.dgvSort.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvSort.BackgroundColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Tahoma", 9F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvSort.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvSort.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvSort.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.sortName,
            this.sortId,
            this.productNum,
            this.look});
            this.dgvSort.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dgvSort.Location = new System.Drawing.Point(5, 17);
            this.dgvSort.MultiSelect = false;
            this.dgvSort.Name = "dgvSort";
            this.dgvSort.RowHeadersVisible = false;
            this.dgvSort.RowTemplate.Height = 23;
            this.dgvSort.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvSort.ShowCellToolTips = false;
            this.dgvSort.Size = new System.Drawing.Size(595, 134);
            this.dgvSort.TabIndex = 26;
            this.dgvSort.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvSort_CellContentClick);
            // 
            // sortName
            // 
            this.sortName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.sortName.DataPropertyName = "sortName";
            this.sortName.FillWeight = 300F;
            this.sortName.HeaderText = "类目名称";
            this.sortName.Name = "sortName";
            this.sortName.ReadOnly = true;
            // 
            // sortId
            // 
            this.sortId.FillWeight = 88.32487F;
            this.sortId.HeaderText = "sortId";
            this.sortId.Name = "sortId";
            this.sortId.Visible = false;
            // 
            // productNum
            // 
            this.productNum.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.productNum.FillWeight = 142.514F;
            this.productNum.HeaderText = "商品数量";
            this.productNum.Name = "productNum";
            // 
            // look
            // 
            this.look.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.look.DefaultCellStyle = dataGridViewCellStyle2;
            this.look.FillWeight = 253.8071F;
            this.look.HeaderText = "查看商品";
            this.look.Name = "look";
            this.look.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // lblTip
            // 
            this.lblTip.Appearance.ForeColor = System.Drawing.Color.Brown;
            this.lblTip.Appearance.Options.UseForeColor = true;
            this.lblTip.Location = new System.Drawing.Point(11, 375);
            this.lblTip.Name = "lblTip";
            this.lblTip.Size = new System.Drawing.Size(0, 14);
            this.lblTip.TabIndex = 24;
            // 
            // tabCtlProductProperty
            // 
            this.tabCtlProductProperty.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tabCtlProductProperty.Location = new System.Drawing.Point(5, 188);
            this.tabCtlProductProperty.Name = "tabCtlProductProperty";
            this.tabCtlProductProperty.SelectedTabPage = this.tabPageBasicProperty;
            this.tabCtlProductProperty.Size = new System.Drawing.Size(602, 227);
            this.tabCtlProductProperty.TabIndex = 25;
            this.tabCtlProductProperty.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabPageBasicProperty});
            // 
            // tabPageBasicProperty
            // 
            this.tabPageBasicProperty.Controls.Add(this.pnlBasicProperty);
            this.tabPageBasicProperty.Name = "tabPageBasicProperty";
            this.tabPageBasicProperty.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageBasicProperty.Size = new System.Drawing.Size(593, 195);
            this.tabPageBasicProperty.Text = "基本属性";
            // 
            // pnlBasicProperty
            // 
            this.pnlBasicProperty.AutoSize = true;
            this.pnlBasicProperty.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
            this.pnlBasicProperty.AutoScroll = true;
            this.pnlBasicProperty.BackColor = System.Drawing.Color.White;
            this.pnlBasicProperty.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBasicProperty.Location = new System.Drawing.Point(3, 3);
            this.pnlBasicProperty.Name = "pnlBasicProperty";
            this.pnlBasicProperty.Size = new System.Drawing.Size(587, 189);
            this.pnlBasicProperty.TabIndex = 1;
            // 
            // myLabel1
            // 
            this.myLabel1.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.myLabel1.Appearance.Options.UseForeColor = true;
            this.myLabel1.Location = new System.Drawing.Point(5, 2);
            this.myLabel1.Name = "myLabel1";
            this.myLabel1.Size = new System.Drawing.Size(564, 14);
            this.myLabel1.TabIndex = 27;
            this.myLabel1.Text = "请选择类目下的商品属性进行批量修改，单击保存。类目列表行背景为绿色表示此类目下商品属性已修改。";
            // 
            // PropertyTaobaoView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(621, 490);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.palBatchEdit);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnReSet);
            this.Controls.Add(this.btnPreview);
            this.Controls.Add(this.lblGridInfo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PropertyTaobaoView";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "批量修改商品属性";
            this.Load += new System.EventHandler(this.PropertyTaobaoView_Load);
            this.palBatchEdit.ResumeLayout(false);
            this.palBatchEdit.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabCtlProductProperty)).EndInit();
            this.tabCtlProductProperty.ResumeLayout(false);
            this.tabPageBasicProperty.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
