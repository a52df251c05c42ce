/*
 * Shows the product attributes of a chosen category in an editable grid and reads the entered
 * values back for saving. The presenter calls LoadData with the saved Sp_property entries and a
 * category; the category is added to the combo box, and the grid is rebuilt from the attribute
 * definitions that ToolServer.ProductData returns for the category Id. Each attribute becomes
 * either a dropdown row, a header row followed by one checkbox row per option, or a free text row,
 * and attributes with Allownull set are marked by a red "*". GetProSaveData walks the same rows,
 * relying on the column names and cell types RefreshView set, to build the Sp_property list. The
 * select button and combo changes are forwarded to Presenter, which must be set before either is
 * used.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.Tool.UploadMoGuJie.IPresenter;
using Renrafen.Tool.UploadMoGuJie.IView;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.Tool.UploadMoGuJie.Common;
using Renrafen.Tool.UploadMoGuJie.View.UCL;
using DevExpress.XtraEditors.Controls;

namespace Renrafen.Tool.UploadMoGuJie.View
{
    public partial class PropertyView : DevExpress.XtraEditors.XtraUserControl, IPropertyView
    {
        /// <summary>
        /// Cells selected before the latest selection change; dgvProperty_SelectionChanged resets
        /// the back color of their rows and then stores the grid's current selection here.
        /// </summary>
        private DataGridViewSelectedCellCollection dsc;
        public IPropertyPresenter Presenter { get; set; }

        public PropertyView()
        {
            InitializeComponent();
            // The designer only hooks the combo's draw and close events, so the button click is
            // wired here; cobSort_SelectedIndexChanged is attached later, inside
            // ShowNewSysSysSort.
            btnSelectSort.Click += new EventHandler(btnSelectSort_Click);
        }
        private void btnSelectSort_Click(object sender, EventArgs e)
        {
            Presenter.OnSelectSort();
        }

        /// <summary>
        /// The combo's ValueMember is Bean.Value, the category Id as text, so SelectedValue is
        /// converted back to that Id before the presenter is told of the change.
        /// </summary>
        private void cobSort_SelectedIndexChanged(object sender, EventArgs e)
        {
            int sortId = DataConvert.ToInt(cobSort.SelectedValue);

            Presenter.OnChangeSysSort(sortId);
        }

        /// <summary>
        /// 加载数据
        /// </summary>
        /// <param name="spPropertyList"></param>
        /// <param name="sysSort"></param>
        public void LoadData(IList<Sp_property> spPropertyList, Sys_sysSort sysSort)
        {
            // A null category skips the combo update and only refreshes the grid, which then falls
            // back to the combo's current selection in RefreshView.
            if (sysSort != null)
            {
                // 添加新分类
                Bean bean = new Bean();
                // The combo text is the path joined to the name with ">>", e.g. Path "Clothes" and
                // Name "Shirts" give "Clothes>>Shirts"; an empty path shows the name alone.
                if (string.IsNullOrEmpty(sysSort.Path))
                {
                    bean.Name = sysSort.Name;
                }
                else
                {
                    bean.Name = sysSort.Path + ">>" + sysSort.Name;
                }
                // The Id as a string is what ShowNewSysSysSort compares against existing items.
                bean.Value = sysSort.Id.ToString();
                ShowNewSysSysSort(bean);
            }

            // 显示数据内容
            FillView(spPropertyList, sysSort);
        }

        /// <summary>
        /// 显示新选择的类目
        /// </summary>
        /// <param name="bean"></param>
        public void ShowNewSysSysSort(Bean bean)
        {
            // Nothing changes when there is no bean or the combo already shows that category, so
            // the presenter is not notified a second time.
            if (bean == null || DataConvert.ToString(cobSort.SelectedValue).Equals(bean.Value))
            {
                return;
            }

            // The handler is detached while the data source is rebuilt, so rebinding and clearing
            // the selection do not reach the presenter; it is reattached just before the final
            // SelectedValue assignment, so only that change fires it.
            cobSort.SelectedIndexChanged -= new System.EventHandler(this.cobSort_SelectedIndexChanged);
            IList<Bean> list = null;
            // The data source is a list of Beans only after an earlier call; otherwise a fresh
            // one-item list is built below.
            if (cobSort.DataSource is IList<Bean>)
            {
                // 向list中添加bean
                list = cobSort.DataSource as IList<Bean>;
                foreach (Bean newBean in list)
                {
                    // A category already in the list is reselected instead of being added twice,
                    // following the same detach, clear and reattach order as below.
                    if (newBean.Value.Equals(bean.Value))
                    {
                        cobSort.SelectedIndex = -1;
                        cobSort.SelectedIndexChanged += new System.EventHandler(this.cobSort_SelectedIndexChanged);
                        cobSort.SelectedValue = bean.Value;
                        return;
                    }
                }
                // New categories go to the top, so the list reads most recent first.
                list.Insert(0, bean);
            }
            else
            {
                list = new List<Bean>();
                list.Add(bean);
            }

            // Clearing DataSource before assigning the same list instance makes the combo rebuild
            // its items from the list, including the inserted bean.
            cobSort.DataSource = null;
            cobSort.DataSource = list;
            cobSort.DisplayMember = "Name";
            cobSort.ValueMember = "Value";
            cobSort.SelectedIndex = -1;
            cobSort.SelectedIndexChanged += new System.EventHandler(this.cobSort_SelectedIndexChanged);
            // With the handler attached again, this selection raises SelectedIndexChanged, which
            // passes the new category Id to the presenter.
            cobSort.SelectedValue = bean.Value;
        }

        /// <summary>
        /// Runs for each item because the designer sets DrawMode to OwnerDrawFixed; it paints the
        /// item text itself and shows the highlighted item's full text in a tooltip, so long
        /// "path&gt;&gt;name" entries can be read even when they do not fit the combo width.
        /// </summary>
        private void cobSort_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
        {
            //如果此时没有cboSort.Item线出现,则可以在这儿进行激活操作
            if (cobSort.Items.Count <= 0 || e.Index < 0)
            {
                // Index -1 comes with a draw request that has no item behind it, so nothing is
                // painted.
                return;
            }

            //填充背景色
            e.DrawBackground();

            //创建和定义下拉项的字形图，以实现自绘下拉项
            e.Graphics.DrawString(cobSort.Items[e.Index].ToString(), e.Font, Brushes.Black, e.Bounds);

            // The tooltip is placed at the right edge of the highlighted item, below it by the
            // combo's own height, because the list opens under the combo while the coordinates are
            // relative to the combo.
            if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
            {
                //创建显示Tooltips的函数，相应鼠标滑过事件
                this.fullNameToolTip.Show(cobSort.Items[e.Index].ToString(), cobSort, e.Bounds.X + e.Bounds.Width, cobSort.Height + e.Bounds.Y + e.Bounds.Height);
            }
            else
            {
                //希望下列项目没有被选择时，就隐藏该Tooltips，相应鼠标滑出事件
                fullNameToolTip.Hide(cobSort);
            }
            e.DrawFocusRectangle();//焦点框
        }

        /// <summary>
        /// Hides any tooltip left by DrawItem once the list closes, whether or not an item was
        /// picked.
        /// </summary>
        private void cobSort_DropDownClosed(object sender, EventArgs e)
        {
            //如果点击下拉列表的选项,Tooltips消失
            fullNameToolTip.Hide(cobSort);
        }

        #region 控件
        /// <summary>
        /// Columns are rebuilt before rows are filled, because RefreshView addresses cells by the
        /// column names Initialize creates.
        /// </summary>
        private void FillView(IList<Sp_property> spPropertyList, Sys_sysSort sysSort)
        {
            this.Initialize();
            this.RefreshView(spPropertyList, sysSort);
        }

        /// <summary>
        /// Clears and recreates the four columns on each load: the visible name, a hidden id, the
        /// value column and a hidden propertyName. The value column is a combo box column, but
        /// RefreshView replaces the value cell per row with a text box or checkbox cell when the
        /// attribute type needs one.
        /// </summary>
        private void Initialize()
        {
            dgvProperty.Columns.Clear();

            dgvProperty.AllowUserToAddRows = false;
            dgvProperty.AllowUserToResizeRows = false;
            dgvProperty.RowHeadersVisible = false;
            dgvProperty.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            dgvProperty.BorderStyle = BorderStyle.None;
            dgvProperty.CellBorderStyle = DataGridViewCellBorderStyle.Single;
            dgvProperty.GridColor = ColorTranslator.FromHtml("#DCDCDC");
            dgvProperty.AutoGenerateColumns = false;
            dgvProperty.BackgroundColor = Color.White;
            dgvProperty.MultiSelect = false;
            dgvProperty.ColumnHeadersHeight = 30;
            dgvProperty.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dgvProperty.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;//标题行宽度
            dgvProperty.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;//标题列宽度
            dgvProperty.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            dgvProperty.Columns.Add(new DataGridViewTextBoxColumn { Name = "name", HeaderText = "属性", ReadOnly = true, Width = 90, Visible = true, AutoSizeMode = DataGridViewAutoSizeColumnMode.None, SortMode = DataGridViewColumnSortMode.NotSortable });
            dgvProperty.Columns.Add(new DataGridViewTextBoxColumn { Name = "id", HeaderText = "", Width = 20, Visible = false, AutoSizeMode = DataGridViewAutoSizeColumnMode.None, SortMode = DataGridViewColumnSortMode.NotSortable,});
            // Read-only as a whole; RefreshView turns ReadOnly off on the cells meant to be
            // edited, which is what dgvProperty_CellClick checks before opening a dropdown.
            dgvProperty.Columns.Add(new DataGridViewComboBoxColumn { Name = "value", HeaderText = "属性值", Width = 80, Visible = true, AutoSizeMode =DataGridViewAutoSizeColumnMode.Fill, FlatStyle = FlatStyle.Flat, ReadOnly = true, DisplayMember = "Name", ValueMember = "Value", SortMode = DataGridViewColumnSortMode.NotSortable });
            // Holds the attribute name on checkbox rows, whose visible name cell is left empty;
            // GetProSaveData saves it as the entry's name.
            dgvProperty.Columns.Add(new DataGridViewTextBoxColumn { Name = "propertyName", HeaderText = "", Width = 20, Visible = false, AutoSizeMode = DataGridViewAutoSizeColumnMode.None, SortMode = DataGridViewColumnSortMode.NotSortable });
            dgvProperty.CellPainting += new DataGridViewCellPaintingEventHandler(dgvProperty_CellPainting);

            dgvProperty.SelectionChanged += new EventHandler(dgvProperty_SelectionChanged);
            // Removing the handler before adding it keeps a single CellClick subscription however
            // many times Initialize runs.
            dgvProperty.CellClick -=new DataGridViewCellEventHandler(dgvProperty_CellClick);
            dgvProperty.CellClick += new DataGridViewCellEventHandler(dgvProperty_CellClick);

        }

        /// <summary>
        /// 鼠标单击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvProperty_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            DataGridView dgv = (DataGridView)sender;
            if (dgv.Columns[e.ColumnIndex].Name == "value" && dgv.Columns[e.ColumnIndex] is DataGridViewComboBoxColumn)
            {
                SendKeys.Send("{F4}");
            }
        }

        /// <summary>
        /// 绘制单元格内容
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvProperty_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Only body cells of column 0, the name column, are custom painted; header cells
            // arrive with index -1.
            if (e.RowIndex > -1 && e.ColumnIndex > -1 && e.ColumnIndex < 1)
            {
                // Names marked by RefreshView are drawn as a red asterisk followed by the rest of
                // the text; the first character is dropped, so "*Brand" gives "Brand".
                if (e.Value.ToString().IndexOf('*') > -1)
                {
                    string cellWord = e.Value.ToString().Substring(1);
                    string keyWrod = "*";
                    DrawDataGridViewCellFont(e, keyWrod, cellWord);
                }
            }
        }

        private void DrawDataGridViewCellFont(DataGridViewCellPaintingEventArgs e, string keyWord, string cellWord)
        {

            Rectangle rectCell = e.CellBounds;
            Rectangle rectKeyWord = e.CellBounds;
            // Converts the font size from points to pixels at 96 DPI: a 9 pt font gives 96 / (72 /
            // 9) = 12 px, used for both width and height.
            float keyWordWidth = 96F / (72F / e.CellStyle.Font.Size);
            float keyWordHeight = 96F / (72F / e.CellStyle.Font.Size);
            // The asterisk starts half that width plus 5 px into the cell, 11 px for a 9 pt font,
            // and is centred vertically: with a 23 px row and 12 px text the offset is (23 - 12) /
            // 2 = 5 px. The name starts a fixed 25 px in, right of the asterisk.
            rectKeyWord.X = rectKeyWord.X + (int)(keyWordWidth / 2) + 5;
            rectKeyWord.Y = rectKeyWord.Y + ((e.CellBounds.Height - (int)keyWordHeight) / 2);
            rectCell.Y = rectKeyWord.Y;
            rectCell.X = rectCell.X + 25;

            using (Brush backGroundBrush = new SolidBrush(e.CellStyle.ForeColor))
            {
                using (Brush keyBrush = new SolidBrush(Color.Red))
                {
                    // The normal background is painted first; the selection background goes over
                    // it only when the state is exactly displayed, selected and visible with no
                    // other flag.
                    e.PaintBackground(e.ClipBounds, false);
                    if (e.State == (DataGridViewElementStates.Displayed | DataGridViewElementStates.Selected | DataGridViewElementStates.Visible))//是否选中input光标所在
                    {
                        e.PaintBackground(e.ClipBounds, true);
                    }

                    e.Graphics.DrawString(cellWord, this.Font, backGroundBrush, rectCell, StringFormat.GenericDefault);
                    e.Graphics.DrawString(keyWord, this.Font, keyBrush, rectKeyWord, StringFormat.GenericDefault);
                    // Marking the event handled stops the grid from painting the cell value again
                    // over the custom text.
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Opens a dropdown on the first click, instead of one click to enter edit mode and another
        /// to drop the list.
        /// </summary>
        private void dgvProperty_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            //通过单击CELL打开控件下拉框
            DataGridView dgv = (DataGridView)sender;
            // Header clicks carry negative indices and read-only cells are left alone.
            if (e.ColumnIndex >= 0 && e.RowIndex >= 0 && dgv[e.ColumnIndex, e.RowIndex] != null && !dgv[e.ColumnIndex, e.RowIndex].ReadOnly)
            {
                if (dgv.Columns[e.ColumnIndex] is DataGridViewComboBoxColumn)//是combox的下拉框                     
                {
                    DataGridViewComboBoxColumn column = dgv.Columns[e.ColumnIndex] as DataGridViewComboBoxColumn;
                    if (column != null)
                    {
                        // BeginEdit creates the editing control, which must exist before
                        // DroppedDown can be set.
                        dgv.BeginEdit(true);
                        // The column is a combo box column even on rows whose value cell was
                        // replaced, so the editor type is checked: an editable text row gets a
                        // text box and simply stays in edit mode.
                        if (dgv.EditingControl is DataGridViewComboBoxEditingControl)
                        {
                            DataGridViewComboBoxEditingControl editingCtl = dgv.EditingControl as DataGridViewComboBoxEditingControl;
                            if (editingCtl != null)
                            {
                                editingCtl.DroppedDown = true;
                            }
                        }
                    }
                }
            }

        }

        /// <summary>
        /// 改变选中单元格的背景色
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvProperty_SelectionChanged(object sender, EventArgs e)
        {
            // Resets the back color of the rows that held the previous selection, then stores the
            // new selection and recolours its rows; any exception is caught and ignored, so a
            // selection change never surfaces an error.
            try
            {
                DataGridView dgv = (DataGridView)sender;
                for (int i = 0; i < dsc.Count; i++)
                {
                    int rowidx = dsc[i].RowIndex;
                    if (rowidx >= 0)
                    {
                        dgv.Rows[rowidx].DefaultCellStyle.BackColor = System.Drawing.Color.Empty;
                        if (dgv.Rows[rowidx].Cells["value"] is DataGridViewComboBoxCell)
                        {
                            DataGridViewComboBoxCell cell = dgv.Rows[rowidx].Cells["value"] as DataGridViewComboBoxCell;
                        }
                    }
                }

                dsc = dgv.SelectedCells;
                int count = dgv.SelectedCells.Count;
                for (int i = 0; i < count; i++)
                {
                    dgv.Rows[dgv.SelectedCells[i].RowIndex].DefaultCellStyle.BackColor = dgv.Rows[i].DefaultCellStyle.BackColor; //设置此属性为背景色
                }
            }
            catch (Exception ex)
            { }
        }

        private void RefreshView(IList<Sp_property> spPropertyList, Sys_sysSort sysSort)
        {
            // Rows from the previous category are removed; the columns were already rebuilt by
            // Initialize.
            dgvProperty.Rows.Clear();

            // The category's Id selects the attribute definitions for the grid. With no category,
            // the one currently selected in the combo is used.
            IList<Sys_sysProperty> propertyList = sysSort != null
                ? ToolServer.ProductData.GetPropertyBySortId(sysSort.Id)
                : ToolServer.ProductData.GetPropertyBySortId(DataConvert.ToInt(cobSort.SelectedValue));
            // A null saved list counts as no saved values, so every row starts empty or unchecked.
            if (spPropertyList == null)
            {
                spPropertyList = new List<Sp_property>();
            }
            DataGridViewRow row;
            if (propertyList != null && propertyList.Count > 0)
            {
                // Copied into a List so it can be sorted; the list is non-empty here, so the copy
                // is never null even if every item was null.
                List<Sys_sysProperty> propertynew = ConvertIListToList<Sys_sysProperty>(propertyList);
                // Attributes with Allownull set come first, and within each group dropdown
                // attributes come before the rest; order among equal attributes is whatever
                // List.Sort leaves.
                propertynew.Sort(new NewMyCompar().Compare);//对类目进行排序
                foreach (Sys_sysProperty property in propertynew)
                {
                    //去掉销售属性
                    if (!property.Issellpro)
                    {
                        IList<Sys_sysPropertyValue> list = null;
                        //下拉型
                        if (property.Valuetype == 0 && property.Cssselection.Contains("1_"))
                        {
                            // Dropdown row, for Valuetype 0 whose Cssselection contains "1_": one
                            // row with the allowed values bound to its combo cell. A null value
                            // list adds no row, while an empty one still adds a row with an empty
                            // dropdown.
                            list = ToolServer.ProductData.GetPropertyValuesByPropertyId(property.Id);
                            if (list != null)
                            {                                
                                int rowIndex = dgvProperty.Rows.Add();
                                row = dgvProperty.Rows[rowIndex];
                                if (property.Allownull)
                                {
                                    row.Cells["name"].Value = "*" + property.Name;
                                }else
                                {
                                    row.Cells["name"].Value = property.Name;
                                }
                                row.Cells["id"].Value = property.Id;
                                if (row.Cells["value"] is DataGridViewComboBoxCell)
                                {
                                    DataGridViewComboBoxCell cboxCell = row.Cells["value"] as DataGridViewComboBoxCell;
                                    cboxCell.ReadOnly = false;
                                    cboxCell.DisplayMember = "Name";
                                    // Both members are Name, so the cell value is the option's
                                    // name, the same text held in Sp_property.Value and saved by
                                    // GetProSaveData.
                                    cboxCell.ValueMember = "Name";
                                    cboxCell.DataSource = list;

                                    //加入判断值是否相等赋值
                                    foreach (Sp_property p in spPropertyList)
                                    {
                                        // Every saved entry with this property id is applied in
                                        // turn, so when several carry a value the last one wins;
                                        // the same holds for free text rows.
                                        if (property.Id == p.Propertyid)
                                        {
                                            if (!string.IsNullOrEmpty(p.Value))
                                            {
                                                cboxCell.Value = p.Value;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        //CheckBox组合
                        else if (property.Valuetype == 0 && !property.Cssselection.Contains("1_"))
                        {
                            // Checkbox group, for Valuetype 0 without "1_": a header row with the
                            // attribute name, then one checkbox row per allowed value. An empty or
                            // null value list adds nothing.
                            list = ToolServer.ProductData.GetPropertyValuesByPropertyId(property.Id);
                            if (list != null && list.Count > 0)
                            {                              
                                int rowIndex = dgvProperty.Rows.Add();
                                row = dgvProperty.Rows[rowIndex];
                                if (property.Allownull)
                                {
                                    row.Cells["name"].Value = "*" + property.Name;
                                }
                                else
                                {
                                    row.Cells["name"].Value = property.Name;
                                }
                                row.Cells["id"].Value = property.Id;
                                DataGridViewTextBoxCell textViewCell = new DataGridViewTextBoxCell();
                                row.Cells["value"] = textViewCell;
                                // Kept read-only so GetProSaveData, which reads only editable text
                                // cells, never saves the header's hint text.
                                textViewCell.ReadOnly = true;
                                textViewCell.Value = "";
                                // The first part before '_' is read as the most options allowed:
                                // "3_x" makes the red header say at most 3 options may be chosen.
                                // A first part of "0", or no '_', leaves the header empty.
                                string[] selectionCount = property.Cssselection.Split('_');
                                if (selectionCount != null && selectionCount.Length > 1 && selectionCount[0] != "0")
                                {
                                    textViewCell.Value = "最多可选择" + selectionCount[0] + "个选项";
                                    textViewCell.Style.ForeColor = System.Drawing.Color.Red;
                                }
                                foreach (Sys_sysPropertyValue value in list)
                                {
                                    rowIndex = dgvProperty.Rows.Add();
                                    row = dgvProperty.Rows[rowIndex];
                                    // Value rows keep the attribute name in the hidden column; the
                                    // option name is both the checkbox text and the Tag that
                                    // GetProSaveData saves.
                                    row.Cells["name"].Value = "";
                                    row.Cells["propertyName"].Value = property.Name;
                                    row.Cells["id"].Value = property.Id;
                                    DataGridViewCheckBoxTextCell cboxCell = new DataGridViewCheckBoxTextCell();
                                    row.Cells["value"] = cboxCell;
                                    cboxCell.ReadOnly = true;
                                    cboxCell.Text = value.Name;
                                    cboxCell.Tag = value.Name;
                                    cboxCell.Value = false;
                                    
                                    //加入判断值是否相等赋值
                                    foreach (Sp_property p in spPropertyList)
                                    {
                                        if (property.Id == p.Propertyid)
                                        {
                                            // A saved entry with this property id and the same
                                            // text as this option checks it, so several saved
                                            // entries can check several boxes of one group.
                                            if (!string.IsNullOrEmpty(p.Value) && value.Name == p.Value)
                                            {
                                                cboxCell.Value = true;
                                            }
                                            
                                        }
                                    }
                                }
                            }
                        }
                        //填写型
                        else if (property.Valuetype == 1) //输入型
                        {
                            // Free text row, for Valuetype 1: the value cell becomes an editable
                            // text box whose Tag is the property id. A Valuetype other than 0 or 1
                            // adds no row at all.
                            int rowIndex = dgvProperty.Rows.Add();
                            row = dgvProperty.Rows[rowIndex];
                            if (property.Allownull)
                            {
                                row.Cells["name"].Value = "*" + property.Name;
                            }
                            else
                            {
                                row.Cells["name"].Value = property.Name;
                            }
                            row.Cells["id"].Value = property.Id;
                            DataGridViewTextBoxCell dgvtxt = new DataGridViewTextBoxCell();
                            row.Cells["value"] = dgvtxt;
                            dgvtxt.Tag = property.Id;
                            dgvtxt.ReadOnly = false;
                            dgvtxt.Value = "";
                            //加入判断值是否相等赋值
                            foreach (Sp_property p in spPropertyList)
                            {
                                if (property.Id == p.Propertyid)
                                {
                                    if (!string.IsNullOrEmpty(p.Value))
                                    {
                                        dgvtxt.Value = p.Value;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Turns each grid row into a Sp_property and keeps those with a non-empty value, so a
        /// checkbox group yields one entry per checked box, all sharing the same Propertyid.
        /// </summary>
        public IList<Sp_property> GetProSaveData()
        {
            List<Sp_property> ls = new List<Sp_property>();
            if (dgvProperty.Rows != null && dgvProperty.Rows.Count > 0)
            {
                DataGridViewRow row = null;
                for (int i = 0; i < dgvProperty.Rows.Count; i++)
                {
                    row = dgvProperty.Rows[i];
                    Sp_property pp = new Sp_property();
                    pp.Propertyid = DataConvert.ToInt(row.Cells["id"].Value);
                    pp.Issellpro = 0;
                    string name = DataConvert.ToString(row.Cells["name"].Value);
                    // Strips the marker RefreshView added, so "*Brand" is saved as "Brand";
                    // TrimStart removes every leading asterisk.
                    if (!string.IsNullOrEmpty(name) && name.StartsWith("*"))
                    {
                        name = name.TrimStart('*');
                    }
                    pp.Name = name;
                    // The checkbox cell test comes before the text box test, so checkbox rows
                    // always take that branch.
                    if (row.Cells["value"] is DataGridViewComboBoxCell)
                    {
                        pp.Value = DataConvert.ToString(row.Cells["value"].Value);
                    }
                    else if (row.Cells["value"] is DataGridViewCheckBoxTextCell)
                    {
                        // Unchecked options leave Value unset and the row is dropped below;
                        // checked ones take their name from the hidden column because their
                        // visible name cell is empty.
                        if (DataConvert.ToBoolean(row.Cells["value"].Value))
                        {
                            pp.Name = DataConvert.ToString(row.Cells["propertyName"].Value);
                            pp.Value = DataConvert.ToString(row.Cells["value"].Tag);
                        }
                    }
                    else if (row.Cells["value"] is DataGridViewTextBoxCell)
                    {
                        // Only editable text cells count, which keeps free text rows and skips the
                        // read-only header rows of checkbox groups.
                        if (!string.IsNullOrEmpty(DataConvert.ToString(row.Cells["value"].Value)) && !row.Cells["value"].ReadOnly)
                        {
                            pp.Value = DataConvert.ToString(row.Cells["value"].Value);
                        }
                    }
                    // Rows whose value stayed empty, such as unchecked options, header rows and
                    // blank text fields, are not returned.
                    if (!string.IsNullOrEmpty(pp.Value))
                    {
                        ls.Add(pp);
                    }
                }
            }
            return ls;
        }

        /// <summary>
        /// Sorts descending on both keys because y is compared with x, putting true before false.
        /// Allownull is the first key and whether Cssselection contains "1_" the second: an
        /// Allownull checkbox attribute sorts before a dropdown without Allownull, which sorts
        /// before a checkbox without it.
        /// </summary>
        public class NewMyCompar : IComparer<Sys_sysProperty>
        {
            public int Compare(Sys_sysProperty x, Sys_sysProperty y)
            {
                int ret;
                ret = y.Allownull.CompareTo(x.Allownull);
                if (ret == 0)
                {
                    ret = y.Cssselection.Contains("1_").CompareTo(x.Cssselection.Contains("1_"));
                }

                return ret;
            }
        }

        /// <summary>
        /// Copies the non-null items into a new List; a null or empty input gives null rather than
        /// an empty list.
        /// </summary>
        public static List<T> ConvertIListToList<T>(IList<T> gbList) where T : class
        {
            if (gbList != null && gbList.Count >= 1)
            {
                List<T> tList = new List<T>();
                for (int i = 0; i < gbList.Count; i++)
                {
                    T gb = gbList[i];
                    if (gb != null)
                        tList.Add(gb);
                }
                return tList;
            }
            return null;
        }
        #endregion
    }
}
