/*
 * Runs a modal dialog that lists product categories and lets the user batch-edit the non-sale
 * properties of every product in the selected category. IntialView fills the category grid, and
 * each row keeps its item id list in its Tag. Selecting a row reports the category to the
 * presenter, and InitProperty rebuilds a two-column property grid with a ComboBox, a panel of
 * CheckEdits or a TextBox laid over each value cell. Editor names pack property metadata between
 * underscores, and AttachChildControl, RemoveChildControl and GetPropertyTaobaoViewEntity split
 * those names to insert child rows, remove them and collect the edits. Button and editor events do
 * no work here themselves; they forward to the presenter.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using System.Drawing.Drawing2D;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Common;
using Renrafen.CommonUtil;

using Renrafen.Tool.UploadMoGuJie.IView;
using Renrafen.Tool.UploadMoGuJie.IPresenter;
using Renrafen.Tool.UploadMoGuJie.Common;
using Renrafen.Tool.UploadMoGuJie.ViewEntity;
using Renrafen.Tool.UploadMoGuJie.DbEntity;

namespace Renrafen.Tool.UploadMoGuJie.View
{
    public partial class BatchEditPropertyView : XtraForm, IBatchEditPropertyView, IViewBase

    {
        /// <summary>
        /// Every event handler below dereferences this without a null check, so it must be assigned
        /// before the form loads or any event reaches it.
        /// </summary>
        public IBatchEditPropertyPresenter BatchEditPropertyPresenter { get; set; }

        /// <summary>
        /// Current category id kept as a string. It is set from the hidden sortId column on
        /// selection and by InitProperty, and converted back to int for reset and reload calls.
        /// </summary>
        private string sysSortId = "0";
        private int shopId;
        /// <summary>
        /// Name of the selected category, used only in the status message.
        /// </summary>
        private string sysSortName;

        private IList<EntityCustom> sysSortProductEntities;
        /// <summary>
        /// Property grid for the current category. It is null until InitializeLayOutFrame runs, and
        /// every overlaid editor is a child control of it rather than a cell value.
        /// </summary>
        private DataGridView dgvPropertyValues;
        /// <summary>
        /// Property definitions for the current category. Columns read include id, parentId,
        /// parentProValueId, isSellPro, propertyType, allowNull, valueType, cssSelection, name and
        /// keys.
        /// </summary>
        private DataTable dtProperty;
        /// <summary>
        /// Values for all properties of the category, matched to definitions through propertyId.
        /// Columns read include id, name, value and hasChildProperty.
        /// </summary>
        private DataTable dtAllPropertyValue;
        public bool isSaved = false;

        public BatchEditPropertyView()
        {
            InitializeComponent();
        }

        #region IView实现

        /// <summary>
        /// 平台Id
        /// </summary>
        public int SysId
        {
            // Always returns 20, and every PropertyValueMogujieViewEntity built in
            // GetPropertyTaobaoViewEntity is stamped with it.
            get { return DataConvert.ToInt(20); }
        }

        public void ShowView()
        {
            // The icon is assigned before ShowDialog so the modal window shows it from the start.
            Icon = ToolServer.ToolBoxIcon;
            this.ShowDialog();
        }

        /// <summary>
        /// Fills the category grid, one row per entity. A null or empty list returns before
        /// anything is cleared, so the old rows and message stay in place.
        /// </summary>
        public void IntialView(IList<Property_ListMogujieViewEntity> viewEntityList)
        {
            if (viewEntityList == null || viewEntityList.Count <= 0)
            {
                return;
            }
            lblEditMessage.Text = string.Empty;
            int rowIndex = 0;
            DataGridViewRow insertRow = null;
            // Clearing first means a repeated call replaces the list instead of appending
            // duplicate categories.
            dgvSort.Rows.Clear();
            foreach (Property_ListMogujieViewEntity viewEntity in viewEntityList)
            {
                rowIndex = dgvSort.Rows.Add();
                insertRow = dgvSort.Rows[rowIndex];
                insertRow.Cells["sortName"].Value = viewEntity.SortName;
                insertRow.Cells["sortId"].Value = viewEntity.SortId;
                // The count shown comes from the id list, and the same list object is kept in the
                // row Tag for saving and for the "look" link.
                insertRow.Cells["productNum"].Value = viewEntity.ItemIdList.Count;
                insertRow.Cells["look"].Value = "查看";
                insertRow.Tag = viewEntity.ItemIdList;
            }

        }

        public void ShowMsg(string msg)
        {
            XtraMessageBox.Show(msg);
        }

        /// <summary>
        /// 重置当前类目的属性修改
        /// </summary>
        public void ResetChange()
        {
            // Rebuilds the editors from the tables cached by the last InitProperty call, which
            // puts every editor back on its "不打算修改" default. Nothing happens unless exactly one
            // category row is selected.
            if (dgvSort.SelectedRows.Count == 1)
            {
                InitProperty(DataConvert.ToInt(sysSortId), dtProperty, dtAllPropertyValue);
            }
        }

        /// <summary>
        /// 关闭视图
        /// </summary>
        public void CloseView()
        {
            // Clearing the selection raises SelectionChanged while the handler is still attached,
            // but the handler returns at once because no row is selected.
            this.dgvSort.ClearSelection();
            // Detaching stops later selection changes from calling the presenter while the form
            // closes. FormClosing also routes here, and removing a handler that is already gone
            // has no effect.
            this.dgvSort.SelectionChanged -= new System.EventHandler(this.dgv_sort_SelectionChanged);
            
            base.Close();
        }

        #endregion


        /// <summary>
        /// Drops the old grid and all editors, caches the two tables, then rebuilds. If the
        /// category has no top-level non-sale properties, ConstructPropertyControls returns before
        /// creating a grid, dgvPropertyValues stays null and the panel stays empty, which is why
        /// the null check follows.
        /// </summary>
        public void InitProperty(int sortId, DataTable dtProperty, DataTable dtAllPropertyValue)
        {
            dgvPropertyValues = null;
            pnlBasicProperty.Controls.Clear();
            this.dtProperty = dtProperty;
            this.dtAllPropertyValue = dtAllPropertyValue;

            sysSortId = DataConvert.ToString(sortId);
            ConstructPropertyControls(sysSortId);
            if (dgvPropertyValues != null)
            {
                dgvPropertyValues.ClearSelection();
            }
        }

        /// <summary>
        /// 构造属性列表
        /// </summary>
        /// <param name="sortId"></param>
        private void ConstructPropertyControls(string sortId)
        {
            if (string.IsNullOrEmpty(sortId)) return;

            // Top-level properties are those with parentId 0 that are not sale properties. Sorting
            // by propertyType and then allowNull, both descending, with id as the tie-break, fixes
            // the order in which the rows appear.
            DataRow[] topPropertyRow = dtProperty.Select("parentId=0 and isSellPro=false", "parentId asc, propertyType desc, allowNull desc, id asc");
            if (topPropertyRow == null || topPropertyRow.Length == 0) return;
            // The grid is created only after at least one property is known, so an empty category
            // leaves no empty frame behind.
            InitializeLayOutFrame();
            ConstructPropertyValues(topPropertyRow, 0);
        }

        /// <summary>
        /// 构造属性
        /// </summary>
        /// <param name="topPropertyRow"></param>
        /// <param name="startIndex"></param>
        private void ConstructPropertyValues(DataRow[] topPropertyRow, int startIndex)
        {
            #region 属性名称、输入框
            // Inserts one grid row per property starting at startIndex and lays a matching editor
            // over the value cell. Top-level properties come in at 0, and AttachChildControl uses
            // the same method to insert child properties just below their parent row.
            for (int i = 0; i < topPropertyRow.Length; i++)
            {
                int rowIndex = i + startIndex;
                DataRow propertyRow = topPropertyRow[i];
                // Inserting at rowIndex pushes the later rows down. Their editors are moved to
                // match by the reflow loop at the end of this iteration.
                dgvPropertyValues.Rows.Insert(rowIndex, 1);

                // The grid starts 23 pixels high and grows by each new row's height at the end of
                // the loop, which keeps room for the row just inserted so its value cell has a
                // displayed rectangle to place the editor on.
                Rectangle showPropertyRect = dgvPropertyValues.GetCellDisplayRectangle(1, rowIndex, false);

                #region 属性名称

                dgvPropertyValues.Rows[rowIndex].Cells[0].Value = propertyRow["name"];
                // Rows whose allowNull is true get a trailing "*" after the name, and the same
                // flag marks them as required when edits are collected.
                if ((bool)propertyRow["allowNull"])
                {
                    DataGridViewCell cell = dgvPropertyValues.Rows[rowIndex].Cells[0];
                    cell.Value = cell.Value + "*";
                }

                #endregion

                #region 属性值


                // valueType "0" with a cssSelection containing "1_" gives a single-choice
                // dropdown. valueType "0" without it gives a check list, and valueType "1" gives a
                // text box. Any other valueType leaves the row without an editor.
                if ("0".Equals(propertyRow["valueType"].ToString()) && propertyRow["cssSelection"].ToString().Contains("1_"))//下拉 
                {
                    DataTable dtPropertyValue = GetPropertyValueByProperty(propertyRow);

                    // A sentinel row "不打算修改" with value -1 is inserted at index 0, so the default
                    // selection means "leave unchanged". It sets no id, so AttachChildControl
                    // reads an empty id for it and attaches no children.
                    DataRow dr = dtPropertyValue.NewRow();
                    dr["name"] = "不打算修改";
                    dr["value"] = -1;

                    dtPropertyValue.Rows.InsertAt(dr, 0);
                    // Accepting changes commits the inserted row, so the table has no pending
                    // additions when it is bound.
                    dtPropertyValue.AcceptChanges();

                    ComboBox cbx = new ComboBox();
                    cbx.Left = showPropertyRect.Left;
                    cbx.Top = showPropertyRect.Top + 1;
                    string allownull = null;
                    if ((bool)propertyRow["allowNull"])
                    {
                        allownull = "true";

                    }
                    else
                    {
                        allownull = "false";
                    }
                    // Name format pro_{id}_{parentId}_{name}_{true|false}, split on '_' later. For
                    // example, id 12, parent 0, name Size and allowNull true give
                    // "pro_12_0_Size_true", so index 1 is the id, index 3 the name and index 4 the
                    // required flag.
                    cbx.Name = "pro_" + propertyRow["id"].ToString() + "_" + propertyRow["parentId"] + "_" + propertyRow["name"] + "_" +allownull;
                    cbx.FlatStyle = FlatStyle.Popup;
                    // The Tag links the editor to its grid row. Reflowing, child removal and child
                    // insertion all find rows through it.
                    cbx.Tag = dgvPropertyValues.Rows[rowIndex];
                    cbx.BackColor = SystemColors.Window;
                    cbx.DropDownStyle = ComboBoxStyle.DropDownList;
                    cbx.DataSource = dtPropertyValue;
                    cbx.DisplayMember = "name";
                    cbx.ValueMember = "value";
                    // A handler is attached only when some non-sale property has this one as its
                    // parent. It is attached after DataSource is set, so the binding's initial
                    // selection does not raise it.
                    if (dtProperty.Select("isSellPro = false and parentId=" + propertyRow["id"].ToString()).Length > 0)
                    {
                        cbx.SelectedIndexChanged += new System.EventHandler(this.cbx_SelectedTabIndexChanged);
                    }

                    cbx.Width = showPropertyRect.Width - 3;
                    // The editor is parented to the grid last, after it is sized, and the row is
                    // made 2 pixels taller than the combo.
                    cbx.Parent = dgvPropertyValues;
                    dgvPropertyValues.Rows[rowIndex].Height = cbx.Height + 2;

                }
                else if ("0".Equals(propertyRow["valueType"].ToString()) && !propertyRow["cssSelection"].ToString().Contains("1_"))//多选
                {
                    DataTable dtPropValue = GetPropertyValueByProperty(propertyRow);
                    // One extra slot is kept so index 0 can hold the "不打算修改" box ahead of the
                    // value boxes.
                    CheckEdit[] arrPropertyValue = new CheckEdit[dtPropValue.Rows.Count + 1];

                    // If the property has no values, no panel is created and the row keeps its
                    // default height with nothing over it.
                    if (dtPropValue != null && dtPropValue.Rows.Count > 0)
                    {
                        CheckEdit chkClearProValue = new CheckEdit();
                        chkClearProValue.Margin = new Padding(2, 0, 2, 0);
                        // The name chkUnselect_{propertyId} puts the property id at index 1.
                        // GetPropertyTaobaoViewEntity reads the pid from this first box in the
                        // panel.
                        chkClearProValue.Name = "chkUnselect_" + dtPropValue.Rows[0]["propertyId"];
                        chkClearProValue.BackColor = SystemColors.Window;
                        chkClearProValue.Text = "不打算修改";
                        // The box starts checked, meaning the property is left unchanged. The
                        // handler is attached after Checked is set, so this initial state raises
                        // no event.
                        chkClearProValue.Checked = true;
                        arrPropertyValue[0] = chkClearProValue;
                        chkClearProValue.CheckedChanged += new EventHandler(unSelectChk_CheckedChanged);

                        for (int proValueRowIndex = 0; proValueRowIndex < dtPropValue.Rows.Count; proValueRowIndex++)
                        {

                            DataRow proValueRow = dtPropValue.Rows[proValueRowIndex];
                            // Values with a DBNull name get no box, and their array slot stays
                            // null.
                            if (proValueRow["name"] != DBNull.Value)
                            {
                                CheckEdit chk = new CheckEdit();
                                chk.Margin = new Padding(2, 0, 2, 0);
                                // Name format
                                // pro_{propertyId}_{valueName}_{value}_{hasChildProperty}_{propertyName}.
                                // When edits are collected, index 5 becomes the property name and
                                // index 2, the value's display name, is what gets sent as the
                                // value.
                                chk.Name = "pro_" + proValueRow["propertyId"].ToString() + "_" + proValueRow["name"].ToString() + "_" + proValueRow["value"].ToString() + "_" + proValueRow["hasChildProperty"].ToString() + "_" + propertyRow["name"];
                                chk.BackColor = SystemColors.Window;
                                chk.Text = proValueRow["name"].ToString();
                                chk.Tag = dgvPropertyValues.Rows[rowIndex];
                                // Values that can have child properties go to chk_Click, which
                                // calls the presenter's has-child handler. All other values go to
                                // newChk_Click.
                                if (DataConvert.ToBoolean(proValueRow["hasChildProperty"]))
                                {
                                    chk.CheckedChanged += new System.EventHandler(this.chk_Click);
                                }
                                else
                                {
                                    chk.CheckedChanged += new System.EventHandler(this.newChk_Click);
                                }
                                arrPropertyValue[proValueRowIndex + 1] = chk;
                            }

                        }

                        FlowLayoutPanel flp_top = new FlowLayoutPanel();
                        flp_top.BackColor = Color.Transparent;
                        // Panel name format pro_{id}_{propertyName}_{limit}. The limit defaults to
                        // 0, which the save check treats as no maximum.
                        flp_top.Name = "pro_" + propertyRow["id"].ToString() + "_" + propertyRow["name"].ToString() + "_0";

                        // A cssSelection whose first segment is not "0" supplies the limit. For
                        // example, "3_0" gives a name ending in "_3", and checking four boxes is
                        // rejected with a message.
                        string[] cssTemp = propertyRow["cssSelection"].ToString().Split('_');
                        //根据多选设置获取可选个数
                        if (cssTemp != null && cssTemp.Length > 1 && cssTemp[0] != "0")
                        {
                            flp_top.Name = "pro_" + propertyRow["id"].ToString() + "_" + propertyRow["name"].ToString() + "_" + cssTemp[0];
                        }
                        // The width is set before the boxes are added, so the flow layout wraps
                        // them at the final width.
                        flp_top.Width = showPropertyRect.Width - 3;
                        flp_top.Left = showPropertyRect.Left;
                        flp_top.Top = showPropertyRect.Top + 1;
                        flp_top.Controls.AddRange(arrPropertyValue);
                        // The panel height comes from the bottom of the last box after the flow
                        // layout has wrapped them, and the row is then sized to the panel.
                        flp_top.Height = arrPropertyValue[arrPropertyValue.Length - 1].Bottom;
                        flp_top.Parent = dgvPropertyValues;
                        dgvPropertyValues.Rows[rowIndex].Height = flp_top.Height + 2;
                        flp_top.Tag = dgvPropertyValues.Rows[rowIndex];
                    }

                }
                else if ("1".Equals(propertyRow["valueType"].ToString()))//输入框
                {
                    // A plain borderless text box pre-filled with "不打算修改". Any other text, once
                    // trimmed, is taken as the new value. The row height is fixed at 21.
                    TextBox txtInput = new TextBox();
                    txtInput.Parent = dgvPropertyValues;
                    txtInput.Left = showPropertyRect.Left;
                    txtInput.BorderStyle = BorderStyle.None;
                    txtInput.Top = showPropertyRect.Top + 3;
                    string allownull = null;
                    if ((bool)propertyRow["allowNull"])
                    {
                        allownull = "true";

                    }
                    else
                    {
                        allownull = "false";
                    }
                    // Uses the same name layout as the dropdown, so the required-child checks can
                    // read the parent id at index 2 and the required flag at index 4.
                    txtInput.Name = "pro_" + propertyRow["id"].ToString() + "_" + propertyRow["parentId"] + "_" + propertyRow["name"]+"_" + allownull;
                    txtInput.Tag = dgvPropertyValues.Rows[rowIndex];

                    txtInput.BackColor = SystemColors.Window;
                    txtInput.Width = showPropertyRect.Width - 3;
                    txtInput.Text = "不打算修改";
                    dgvPropertyValues.Rows[rowIndex].Height = 21;
                }

                #endregion
                // The row Tag holds the parent property id as a string. RemoveChildControl
                // compares it with a parent's id to find the rows to drop.
                dgvPropertyValues.Rows[rowIndex].Tag = propertyRow["parentId"].ToString();

                // With scrollbars off, the grid grows to fit every row, and the panel's AutoScroll
                // handles any overflow.
                dgvPropertyValues.Height += dgvPropertyValues.Rows[rowIndex].Height;

                DataGridViewRow tempRow;
                // Editors of rows pushed down by the insert still sit at their old positions. Any
                // editor now above its own row's top is moved down by the new row's height. For
                // example, a 30-pixel child row inserted at index 2 moves the editors of the old
                // rows 2 and later down 30.
                foreach (Control control in dgvPropertyValues.Controls)
                {
                    tempRow = control.Tag as DataGridViewRow;
                    // Skips controls with no row Tag, and controls whose row is no longer in the
                    // grid (index -1).
                    if (tempRow == null || tempRow.Index == -1) continue;
                    showPropertyRect = dgvPropertyValues.GetRowDisplayRectangle(dgvPropertyValues.Rows.IndexOf(tempRow), false);
                    if (control.Top < showPropertyRect.Top)
                    {
                        control.Top += dgvPropertyValues.Rows[rowIndex].Height;
                    }
                }

            }
            #endregion

        }

        /// <summary>
        /// Builds a per-property value table. Clone copies only the schema. Values whose names do
        /// not start with 其 come first, sorted by name, and names that do start with 其 are appended
        /// after them in source order.
        /// </summary>
        private DataTable GetPropertyValueByProperty(DataRow propertyRow)
        {
            string proId = propertyRow["id"].ToString();

            string select = string.Format("propertyId={0} and name not like '其%'", proId);
            DataRow[] valueRows = dtAllPropertyValue.Select(select, "name asc");
            DataTable dtPropValue = dtAllPropertyValue.Clone();
            dtPropValue.BeginLoadData();
            foreach (System.Data.DataRow row in valueRows)
            {
                // Rows are loaded without accepting each one, and AcceptChanges commits them
                // together once loading ends.
                dtPropValue.LoadDataRow(row.ItemArray, false);
            }

            select = string.Format("propertyId={0} and name like '其%'", proId);
            valueRows = dtAllPropertyValue.Select(select);
            if (valueRows != null && valueRows.Length > 0)
            {
                foreach (System.Data.DataRow row in valueRows)
                {
                    dtPropValue.LoadDataRow(row.ItemArray, false);
                }
            }
            dtPropValue.EndLoadData();
            dtPropValue.AcceptChanges();
            return dtPropValue;
        }

        /// <summary>
        /// Creates the headerless, non-resizable two-column grid inside the basic-properties tab.
        /// Column 0 is 100 pixels wide for names, and column 1 takes the rest of the width for the
        /// overlaid editors.
        /// </summary>
        private void InitializeLayOutFrame()
        {
            tabCtlProductProperty.SelectedTabPage = tabPageBasicProperty;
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
            dgvPropertyValues.Height = 23;
            dgvPropertyValues.Top = 0;
            dgvPropertyValues.Left = 0;
            dgvPropertyValues.Width = pnlBasicProperty.Width - 17;

            dgvPropertyValues.Columns.Add(new DataGridViewTextBoxColumn());
            dgvPropertyValues.Columns.Add(new DataGridViewTextBoxColumn());
            dgvPropertyValues.Columns[0].Width = 100;
            dgvPropertyValues.Columns[1].Width = dgvPropertyValues.Width - dgvPropertyValues.Columns[0].Width;

            // Clearing the selection on focus loss stops a highlighted cell from being left behind
            // the editors.
            dgvPropertyValues.LostFocus+=new EventHandler(dgvFrame_LostFocus);
            pnlBasicProperty.Controls.Add(dgvPropertyValues);
        }
       /// <summary>
       /// Does nothing unless the given box is checked. With hasEdited true it unchecks only the
       /// panel's "不打算修改" box. With it false it unchecks every other box. Each uncheck raises that
       /// box's own CheckedChanged handler.
       /// </summary>
       public void ChangeCheckState(CheckEdit checkBox, bool hasEdited)
        {
            if (checkBox.Checked)
            {
                FlowLayoutPanel control = checkBox.Parent as FlowLayoutPanel;
                if (control != null)
                {
                    // The cast to CheckEdit holds because ConstructPropertyValues puts only
                    // CheckEdits into these panels.
                    foreach (CheckEdit c in control.Controls)
                    {
                        if (hasEdited)
                        {
                            if (c.Text == "不打算修改")
                            {
                                c.Checked = false;
                                break;
                            }
                        }
                        else
                        {
                            if (c != checkBox)
                            {
                                c.Checked = false;
                            }
                           
                        }
                        
                    }
                }
            }
        }

        /// <summary>
        /// Removes the rows, and their editors, whose parent id equals the id at index 1 of the
        /// given control's name. This covers one level only: rows under a removed child keep the
        /// child's id in their Tag.
        /// </summary>
        public void RemoveChildControl(Control parentControl)
        {
            string proId = parentControl.Name.Split('_')[1];

            // Matching controls are copied into a separate list first because removing them from
            // dgvPropertyValues.Controls inside its own enumeration would break the loop.
            IList<Control> controls = new List<Control>();
            foreach (Control c in dgvPropertyValues.Controls)
            {
                if (c.Tag is DataGridViewRow)
                {
                    controls.Add(c);
                }
            }
            DataGridViewRow tempRow;
            Rectangle showPropertyRect;
            int height;
            int top;
            foreach (Control control in controls)
            {
                tempRow = control.Tag as DataGridViewRow;
                if (tempRow != null)
                {
                    if (tempRow.Tag.ToString() == proId)
                    {
                        // The row's top and height are read before the row is removed. Every
                        // editor below that top is then moved up by that height and the grid
                        // shrinks to match.
                        showPropertyRect = dgvPropertyValues.GetCellDisplayRectangle(0, dgvPropertyValues.Rows.IndexOf(tempRow), false);
                        height = showPropertyRect.Height;
                        top = showPropertyRect.Top;
                        dgvPropertyValues.Controls.Remove(control);
                        control.Visible = false;
                        control.Dispose();
                        dgvPropertyValues.Rows.Remove(tempRow);
                        foreach (Control c in dgvPropertyValues.Controls)
                        {
                            if (c.Top > top)
                            {
                                c.Top -= showPropertyRect.Height;
                            }
                        }
                        dgvPropertyValues.Height -= showPropertyRect.Height;
                    }
                }
            }
        }

        /// <summary>
        /// Inserts the child properties of a dropdown or checked box directly under the parent's
        /// row, using ConstructPropertyValues with startIndex one past the parent row.
        /// </summary>
        public void AttachChildControl(Control parentControl)
        {
            DataGridViewRow parentRow = parentControl.Tag as DataGridViewRow;
            if (parentRow == null) return;

            int parentRowIndex = dgvPropertyValues.Rows.IndexOf(parentRow);

            string proId = null, selectedProValueId = null;
            
            //parentControl.Name.Split('_')[1] 控件对应属性Id
            //parentControl.Name.Split('_')[2] 控件对应属性父节点属性Id
            //parentControl.Name.Split('_')[3] 控件对应属性名字
            //parentControl.Name.Split('_')[4] 控件对应属性是否必填
            proId = parentControl.Name.Split('_')[1];
            DataConvert.ToBoolean(parentControl.Name.Split('_')[4]);

            #region 下拉选中其它属性值

            // For a dropdown, children must match both the parent property and the selected
            // value's id. The sentinel row has no id, so choosing it returns without inserting
            // anything.
            ComboBox cmbParent = parentControl as ComboBox;
            if (cmbParent != null)
            {
                DataRowView selectProValueRow = cmbParent.SelectedItem as DataRowView;
                if (selectProValueRow == null) return;
                selectedProValueId = selectProValueRow["id"].ToString();
                if (string.IsNullOrEmpty(selectedProValueId)) return;

                string select = string.Format("parentId={0} and parentProValueId={1}", proId, selectedProValueId);
                DataRow[] propertyRows = dtProperty.Select(select);
                ConstructPropertyValues(propertyRows, parentRowIndex + 1);
                return;
                     
            }
            #endregion

            #region 单选框添加子属性
            // For a check box, only a checked state inserts anything, and children are matched by
            // parent property id alone, whatever the value.
            CheckEdit chkParent = parentControl as CheckEdit;
            if (chkParent != null)
            {
                bool checkState = chkParent.Checked;
                if (checkState == false) return;
                string select = string.Format("parentId={0}", proId);
                DataRow[] propertyRows = dtProperty.Select(select);
                ConstructPropertyValues(propertyRows, parentRowIndex + 1);
                return;
            }
            #endregion

        }

        /// <summary>
        /// Collects the edited values of the selected category into viewEntity and returns an empty
        /// string on success or a message to show. The first two guards return before viewEntity is
        /// reassigned. A validation message stops the walk, leaving viewEntity with only the
        /// entries gathered so far.
        /// </summary>
        public string GetPropertyTaobaoViewEntity(ref PropertyMogujieViewEntity viewEntity)
        {
            if (dgvSort.Rows.Count <= 0) return "当前没有可供选择的类目！";

            if (dgvSort.SelectedRows.Count == 0 || dgvSort.SelectedRows.Count != 1) return "请先选择一个类目，再批量修改该类目下商品的属性！";


            #region 1获取商品数据


            viewEntity = new PropertyMogujieViewEntity();
            // The item ids come from the Tag that IntialView stored on the category row.
            viewEntity.ItemIdList = dgvSort.SelectedRows[0].Tag as IList<int>;
            //商品属性集合
            viewEntity.PropertyValueList = new List<PropertyValueMogujieViewEntity>();

            string strDisplay = string.Empty;
            string name = null;
            string value = null;
            string[] controlname = null;
            string pid = null;

            PropertyValueMogujieViewEntity proEntity = null;
            if (dgvPropertyValues != null)
            {
                // Editors are visited in the order they were added to the grid, not in row order.
                // Controls whose names do not start with "pro_" are skipped.
                foreach (Control control in dgvPropertyValues.Controls)
                {

                    if (control.Name == null || !control.Name.StartsWith("pro_")) continue;

                    #region 获取市场属性值

                    //商品属性集合
                    if (control is ComboBox)
                    {
                        controlname = control.Name.Split('_');

                        //宝贝属性Id
                        pid = controlname[1];

                        name = controlname[3];


                        value = ((ComboBox)control).Text;

                        // The combo's display text is compared against the sentinel, and the
                        // display text, not the bound value, is what gets stored.
                        if (!value.Equals("不打算修改"))
                        {

                            proEntity = new PropertyValueMogujieViewEntity();
                            proEntity.SysId = SysId;
                            proEntity.PropertyId = DataConvert.ToInt(pid);
                            proEntity.PropertyNames = new List<string>();
                            proEntity.PropertyValues = new List<string>();
                            string select = string.Format("parentId={0}", pid);
                            DataRow[] parentPropertyRows = dtProperty.Select(select);
                            // When this property has child properties, every required child
                            // TextBox or ComboBox with this pid as its parent must hold something
                            // other than "不打算修改" or empty text. The inner break ends only this
                            // scan, and the check at 906 then ends the outer walk.
                            if (parentPropertyRows.Length > 0)
                            {
                                foreach (Control c in dgvPropertyValues.Controls)
                                {
                                    if (c.Name != null && c.Name.StartsWith("pro_"))
                                    {
                                        if (c is TextBox)
                                        {
                                            controlname = c.Name.Split('_');
                                            string _pid = controlname[1];
                                            if (controlname.Length < 5) continue;
                                            string parentId = controlname[2];
                                            if (!parentId.Equals(pid)) continue;
                                            string ifNull = controlname[4];
                                            if (!ifNull.Equals("true")) continue;
                                            string childValue = ((TextBox)c).Text;
                                            if (childValue.Equals("不打算修改") || string.IsNullOrEmpty(childValue))
                                            {
                                                strDisplay = "“" + controlname[3] + "”" + "必须填写";
                                                break;
                                            }
                                        }
                                        else if (c is ComboBox)
                                        {
                                            controlname = c.Name.Split('_');
                                            string _pid = controlname[1];
                                            if (controlname.Length < 5) continue;
                                            string parentId = controlname[2];
                                            if (!parentId.Equals(pid)) continue;
                                            string ifNull = controlname[4];
                                            if (!ifNull.Equals("true")) continue;
                                            string childValue = ((ComboBox)c).Text;
                                            if (childValue.Equals("不打算修改") || string.IsNullOrEmpty(childValue))
                                            {
                                                strDisplay = "“" + controlname[3] + "”" + "必须填写";
                                                break;
                                            }
                                        }
                                        
                                    }
                                }
                            }
                            // On a failed child check this entry is not added to the list.
                            if (!string.IsNullOrEmpty(strDisplay)) break;
                            proEntity.PropertyNames.Add(name);
                            proEntity.PropertyValues.Add(value);
                            viewEntity.PropertyValueList.Add(proEntity);
                        }

                        continue;
                    }



                    else if (control is FlowLayoutPanel)
                    {
                        //如果不选择，跳过
                        if ((((CheckEdit)control.Controls[0])).Checked)
                        {
                            continue;
                        }

                        controlname = ((CheckEdit)control.Controls[0]).Name.Split('_');

                        //宝贝属性Id
                        pid = controlname[1];

                        // The panel name supplies the property title at index 2 and the selection
                        // limit at index 3.
                        string[] sampleProperty = control.Name.Split('_');
                        //生成的属性Key
                        string sampleTitle = sampleProperty[2];
                        int maxSampleNum = DataConvert.ToInt(sampleProperty[3]);
                        int resultSampleNum = 0;

                        proEntity = new PropertyValueMogujieViewEntity();
                        proEntity.SysId = SysId;
                        proEntity.PropertyId = DataConvert.ToInt(pid);
                        proEntity.PropertyNames = new List<string>();
                        proEntity.PropertyValues = new List<string>();
                        // The entry is added before its values are collected, so it stays in the
                        // list even when the checks below produce a message.
                        viewEntity.PropertyValueList.Add(proEntity);
                        foreach (CheckEdit control1 in control.Controls)
                        {
                            controlname = control1.Name.Split('_');
                            if (control1.Checked && control1.Text != "不打算修改")
                            {
                                resultSampleNum++;
                                pid = controlname[1];
                                name = controlname[5];
                                value = controlname[2];

                                string select = string.Format("parentId={0}", pid);
                                DataRow[] parentPropertyRows = dtProperty.Select(select);
                                // Only required TextBox children are checked on this path. A
                                // message here does not stop the loop, which goes on through the
                                // remaining boxes.
                                if (parentPropertyRows.Length > 0)
                                {
                                    foreach (Control c in dgvPropertyValues.Controls)
                                    {
                                        if (c.Name != null && c.Name.StartsWith("pro_"))
                                        {
                                            if (c is TextBox)
                                            {
                                                controlname = c.Name.Split('_');
                                                string _pid = controlname[1];
                                                if (controlname.Length < 4) continue;
                                                string parentId = controlname[2];
                                                if (!parentId.Equals(pid)) continue;
                                                string ifNull = controlname[4];
                                                if (!ifNull.Equals("true")) continue;
                                                string childText = ((TextBox)c).Text;
                                                if (childText.Equals("不打算修改") || string.IsNullOrEmpty(childText))
                                                {
                                                    strDisplay = "“" + controlname[3] + "”" + "必须填写";
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                                proEntity.PropertyNames.Add(name);
                                proEntity.PropertyValues.Add(value);
                            }
                        }
                        // A limit of 0 means no maximum. With a limit of 2 and three boxes
                        // checked, the message names the property and the limit 2.
                        if (maxSampleNum < resultSampleNum && maxSampleNum > 0)
                        {
                            strDisplay = "“" + sampleTitle + "”最多勾选" + maxSampleNum + "个";
                        }
                        if (string.IsNullOrEmpty(strDisplay))
                        {
                            continue;
                        }
                        break;
                    }



                    else if (control is TextBox)
                    {

                        controlname = control.Name.Split('_');

                        value = ((TextBox)control).Text.Trim();

                        // The trimmed text is compared with the sentinel, so padding around it
                        // still counts as no change.
                        if (value == "不打算修改") continue;


                        //宝贝属性名称
                        name = controlname[3];



                        pid = controlname[1];

                        proEntity = new PropertyValueMogujieViewEntity();
                        proEntity.SysId = SysId;
                        proEntity.PropertyId = DataConvert.ToInt(pid);
                        proEntity.PropertyNames = new List<string>();
                        proEntity.PropertyValues = new List<string>();

                        // Both lists receive the typed text.
                        proEntity.PropertyNames.Add(value);
                        proEntity.PropertyValues.Add(value);

                        viewEntity.PropertyValueList.Add(proEntity);
                    }

                    #endregion

                }
            }

            #region 设置属性键
            if (viewEntity.PropertyValueList.Count > 0)
            {
                DataRow[] rows = null;
                foreach (PropertyValueMogujieViewEntity p in viewEntity.PropertyValueList)
                {
                    // Each entry gets its key from the property's "keys" column only when exactly
                    // one definition row matches its id.
                    rows = dtProperty.Select("id=" + p.PropertyId);
                    if (rows != null && rows.Length == 1)
                    {
                        p.PropertyKey = DataConvert.ToString(rows[0]["keys"]);
                    }
                }
            }
            #endregion
               
             return strDisplay;
            #endregion
        }

        /// <summary>
        /// 改变行颜色，选择下一行
        /// </summary>
        public void ChangeRowColorAndGoNext()
        {
            // Marks the selected category green as done, then selects the first row from the top
            // that is not green. Because MultiSelect is off, selecting it deselects the old row
            // and raises SelectionChanged, which loads that category. The form closes once every
            // row is green.
            if (dgvSort.SelectedRows.Count <= 0)
            {
                return;
            }
            dgvSort.SelectedRows[0].DefaultCellStyle.BackColor = Color.LightGreen;
            bool changeIndex = false;
            for (int i = 0; i < dgvSort.Rows.Count; i++)
			{
                if (dgvSort.Rows[i].DefaultCellStyle.BackColor != Color.LightGreen)
                {
                    dgvSort.Rows[i].Selected = true;
                    changeIndex = true;
                    break;
                }
			}
            if (!changeIndex)
            {
                // Closing raises FormClosing, which runs CloseView.
                base.Close();
            }
        }

        #region 界面事件

        /// <summary>
        /// 处理类目列表选择改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgv_sort_SelectionChanged(object sender, EventArgs e)
        {
            // Loads the newly selected category. Nothing is sent while the selection is empty,
            // which happens during ClearSelection calls.
            if (dgvSort.SelectedRows == null || dgvSort.SelectedRows.Count == 0) return;
       
            // Reads the id from the hidden sortId column filled by IntialView.
            sysSortId = dgvSort.SelectedRows[0].Cells["sortId"].Value.ToString();
            sysSortName = dgvSort.SelectedRows[0].Cells["sortName"].Value.ToString();
            lblEditMessage.Text = "您当前正在批量修改“" + sysSortName + "”类目下商品属性";
            BatchEditPropertyPresenter.OnSortSelectedChanged(DataConvert.ToInt(sysSortId));
        }

        private void chk_Click(object sender, EventArgs e)
        {
            // Raised for value boxes that have child properties. Unchecking a box also raises it.
            BatchEditPropertyPresenter.OnChkHasChildPropertyCheckedChanged(sender as CheckEdit);
        }

        private void newChk_Click(object sender, EventArgs e)
        {
            // Raised for value boxes that have no child properties.
            BatchEditPropertyPresenter.OnChkNoChildPropertyCheckedChanged(sender as CheckEdit);
        }

        private void unSelectChk_CheckedChanged(object sender, EventArgs e)
        {
            // Raised by each panel's "不打算修改" box.
            BatchEditPropertyPresenter.OnClearSelectCheckedChanged(sender as CheckEdit);
        }

        /// <summary>
        /// 取消单元格的选择
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void dgvFrame_LostFocus(object sender, EventArgs e)
        {
            dgvPropertyValues.ClearSelection();
        }

        private void cbx_SelectedTabIndexChanged(object sender, EventArgs e)
        {
            // Attached only to dropdowns that have child properties, so other combos never reach
            // the presenter.
            BatchEditPropertyPresenter.OnCmbSelectedChanged(sender as ComboBox);
        }
        #endregion

        #region 界面按钮事件

        private void btnReSet_Click(object sender, EventArgs e)
        {
            // Passes the current category id so the presenter can rebuild that category.
            BatchEditPropertyPresenter.OnResetChange(DataConvert.ToInt(sysSortId));
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            BatchEditPropertyPresenter.OnSaveChange();
        }
        #endregion


        /// <summary>
        /// The selection is cleared before the handler is attached, so the grid's own initial
        /// selection does not reach the presenter. Selecting row 0 afterwards loads the first
        /// category once.
        /// </summary>
        private void PropertyTaobaoView_Load(object sender, EventArgs e)
        {
           
            dgvSort.ClearSelection();
            this.dgvSort.SelectionChanged += new System.EventHandler(this.dgv_sort_SelectionChanged);
            if (dgvSort.Rows.Count > 0)
            {
                dgvSort.Rows[0].Selected = true;
            }
            
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            BatchEditPropertyPresenter.OnCloseView();
        }

        private void dgvSort_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header and row-header clicks come with index -1 and are ignored.
            if (e.ColumnIndex < 0 || e.RowIndex < 0) return;
            // Only the "look" link column opens the item list, passing the category name and the
            // id list from the row Tag.
            if (dgvSort.Columns[e.ColumnIndex].Name.Equals("look"))
            {
                DataGridViewRow row = dgvSort.Rows[e.RowIndex];
                string sortName = DataConvert.ToString(row.Cells["sortName"].Value);
                IList<int> itemIdList = row.Tag as IList<int>;
                BatchEditPropertyPresenter.OnViewItemList(sortName, itemIdList);
            }
        }

        private void BatchEditPropertyView_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Every way of closing, including the close button, goes through CloseView so the
            // selection handler is detached.
            this.CloseView();
        }

    }

}
