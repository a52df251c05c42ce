/*
 * Shows the categories of a batch in a grid and lets the user batch-edit the basic properties of
 * the items in the selected category. Each selection goes to the presenter, and InitProperty then
 * builds an editor grid from the property and value tables: one row per property, with a combo
 * box, check boxes or a text box laid over its cells. Choosing a value that has children adds rows
 * for those children under the parent row, and RemoveChildControl takes such rows away again. Each
 * editor's pro_ name carries the property id, the parent id, the name and a required flag.
 * GetPropertyPaipaiViewEntity splits these names to build the save entity.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.LookAndFeel;
using DevExpress.XtraEditors;

using Renrafen.Tool.ComModule.Batch.IView;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.ComModule.Batch.View
{
    internal partial class PropertyPaipaiView : DevExpress.XtraEditors.XtraForm, IPropertyPaipaiView, Renrafen.ToolBox.Common.IViewBase
    {
        public PropertyPaipaiView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Receives every user action. It must be assigned before the form loads, because the Load
        /// handler selects the first category row and the selection handler calls into it.
        /// </summary>
        public IPropertyPaipaiPresenter PropertyPaipaiPresenter { get; set; }

        #region 属性、字段
        /// <summary>
        /// Identifies this tool. SysId converts it to an int, and each exported property value
        /// entity is stamped with it.
        /// </summary>
        private ViewEntity.SysEnum sysInfo = SysEnum.Batch_Paipai;

        //记录切换前的类目Id
        private String sysSortId = "0";

        private int shopId;

        /// <summary>
        /// Name of the selected category. It is refreshed on each selection and shown in
        /// lblEditMessage.
        /// </summary>
        private string sysSortName;

        private IList<EntityCustom> sysSortProductEntities;

        /// <summary>
        /// Grid built for each category by InitializeLayOutFrame to host the overlaid editors. It
        /// stays null when the category has no top-level non-sale property, which is why
        /// InitProperty and GetPropertyPaipaiViewEntity test it.
        /// </summary>
        private DataGridView dgvPropertyValues;

        /// <summary>
        /// Property definitions handed over by InitProperty. They are queried with Select on the
        /// parentId, isSellPro, id and keys columns and reused by ResetChange.
        /// </summary>
        private DataTable dtProperty;

        /// <summary>
        /// All candidate values for those properties. GetPropertyValueByProperty filters them per
        /// property.
        /// </summary>
        private DataTable dtAllPropertyValue;

        public bool isSaved;

        public int SysId
        {
            get
            {
                return DataConvert.ToInt(sysInfo);
            }
        }
        #endregion

        #region 公共方法
        /// <summary>
        /// 显示
        /// </summary>
        public void ShowView()
        {

            // The icon is set before ShowDialog, which blocks the caller until the form closes.
            this.Icon = ToolServer.ToolBoxIcon;
            this.ShowDialog();
        }

        /// <summary>
        /// 用来初始化界面上的元素
        /// </summary>
        /// <param name="viewEntityList">包含类目及商品Id缓存数据结构</param>
        public void IntialView(IList<Property_ListPaipaiViewEntity> viewEntityList)
        {
            // A null or empty list leaves the grid and the message label untouched.
            if (null == viewEntityList || viewEntityList.Count <= 0)
            {
                return;
            }
            lblEditMessage.Text = string.Empty;
            DataGridViewRow curRow = null;
            int iRowIndex = 0;
            foreach (Property_ListPaipaiViewEntity viewEntity in viewEntityList)
            {
                // Rows are appended to whatever the grid already holds.
                iRowIndex = this.dgvSort.Rows.Add();
                curRow = this.dgvSort.Rows[iRowIndex];
                curRow.Cells["sortName"].Value = viewEntity.SortName;
                curRow.Cells["sortId"].Value = viewEntity.SortId;
                curRow.Cells["productNum"].Value = viewEntity.ItemIdList.Count;
                curRow.Cells["look"].Value = "查看";
                // The item id list is stored in the row Tag. GetPropertyPaipaiViewEntity and the
                // 查看 link read it back as IList<int>.
                curRow.Tag = viewEntity.ItemIdList;
            }
        }

        /// <summary>
        /// 打开指定帮助链接
        /// </summary>
        /// <param name="helpLink">帮助链接</param>
        public void ShowHelpPage(string helpLink)
        {
            // A null or empty link is ignored and no browser is opened.
            if (!String.IsNullOrEmpty(helpLink))
            {
                UrlUtil.OpenUrlUseDefaultBrowser(helpLink);
            }
        }

        /// <summary>
        /// 消息提示框
        /// </summary>
        /// <param name="msg">提示信息</param>
        public void ShowMsg(String msg)
        {
            DevExpress.XtraEditors.XtraMessageBox.Show(msg);
        }

        /// <summary>
        /// 重置修改项
        /// </summary>
        public void ResetChange()
        {
            // The editor is rebuilt from the cached tables only when exactly one category is
            // selected, and the rebuild discards every change made since that category was loaded.
            if (this.dgvSort.SelectedRows.Count == 1)
            {
                InitProperty(DataConvert.ToInt(sysSortId), dtProperty, dtAllPropertyValue);
            }
        }
        public void CloseView()
        {
            this.Close();
        }
        #endregion

        #region 商品属性区域
        /// <summary>
        /// 指定类目Id初始化此类目下商品属性修改界面
        /// </summary>
        /// <param name="sortId">类目Id</param>
        /// <param name="dtProperty">所有属性集合</param>
        /// <param name="dtAllPropertyValue">所有属性值集合</param>
        public void InitProperty(int sortId, DataTable dtProperty, DataTable dtAllPropertyValue)
        {
            // The old grid and its overlaid editors are dropped before the new tables are stored.
            // If no top-level property exists, ConstructPropertyControls returns early and
            // dgvPropertyValues stays null.
            dgvPropertyValues = null;
            pnlBasicProperty.Controls.Clear();
            this.dtProperty = dtProperty;
            this.dtAllPropertyValue = dtAllPropertyValue;
            // sysSortId is taken from the argument so that a later reset rebuilds the same
            // category.
            sysSortId = DataConvert.ToString(sortId);
            this.ConstructPropertyControls(sysSortId);
            if (null != dgvPropertyValues)
            {
                // Clears the cell highlight that the new grid shows.
                dgvPropertyValues.ClearSelection();
            }
        }

        /// <summary>
        /// 构造属性JTable
        /// </summary>
        /// <param name="sortId">当前类目</param>
        private void ConstructPropertyControls(string sortId)
        {
            // The id is only checked for emptiness. The property rows come from the dtProperty
            // already stored by InitProperty.
            if (string.IsNullOrEmpty(sortId))
            {
                return;
            }

            // 查找父Id=0&&销售属性为false
            DataRow[] sortIdRow = dtProperty.Select("parentId=0 and isSellPro=false", "parentId asc, propertyType desc, allowNull asc, id asc");

            // Top-level rows (parentId 0 and not sale properties) are sorted by parentId, then
            // propertyType descending, then allowNull ascending so that required ones (false) come
            // first, then id. When none match, no grid is created.
            if ((sortIdRow == null) || (sortIdRow.Length == 0))
            {
                return;
            }

            // The frame must exist before ConstructPropertyValues runs, because that method
            // inserts rows into it starting at index 0.
            InitializeLayOutFrame();
            this.ConstructPropertyValues(sortIdRow, 0);
        }

        /// <summary>
        /// 根据类目对应的基本属性生成属性栏
        /// </summary>
        /// <param name="topPropertyRow">基本属性集,是指给定类目上的基本属性行</param>
        /// <param name="startIndex">起始属性行</param>
        private void ConstructPropertyValues(DataRow[] topPropertyRow, int startIndex)
        {
            // topPropertyRow数组为Array，本身有一个Length Property
            for (int index = 0; index < topPropertyRow.Length; index++)
            {
                //添加一行
                int curRowIndex = index + startIndex;
                // Each definition becomes one grid row at index + startIndex, so children form a
                // contiguous block under their parent. For example, startIndex 3 with two children
                // fills rows 3 and 4 and pushes the old row 3 down to 5.
                DataRow dr = topPropertyRow[index];

                //插入一行
                dgvPropertyValues.Rows.Insert(curRowIndex, 1);

                //获取指定的单元格的长宽
                //参数：列索引ColumnIndex,行索引RowIndex,行是否可见
                System.Drawing.Rectangle dgvRectangle = dgvPropertyValues.GetCellDisplayRectangle(1, curRowIndex, false);

                //为第一列设置属性名称
                dgvPropertyValues.Rows[curRowIndex].Cells[0].Value = dr["name"];

                //为必填的属性命名添加'*'
                if (!(bool)dr["allowNull"])
                {
                    // Required properties (allowNull false) get a trailing asterisk on their label
                    // cell.
                    dgvPropertyValues.Rows[curRowIndex].Cells[0].Value += "*";
                }

                //<value>0表示单选类型，1表示多选类型，2表示输入类型</value>
                if (dr["valueType"].ToString() == "0")//下拉列表
                {
                    //生成ComboBox
                    #region 第二列数据
                    //获取属性值(点开下拉列表后的项目)
                    DataTable propertyValueDataSource = GetPropertyValueByProperty(dr);

                    //添加一个总选项所有选项均改为“不打算修改”
                    DataRow newRow = propertyValueDataSource.NewRow();
                    // The sentinel 不打算修改 with value -1 goes to index 0 of this freshly built
                    // table, so every combo box starts on it and the export skips it.
                    // dtAllPropertyValue is not altered.
                    newRow["name"] = "不打算修改";
                    newRow["value"] = -1;
                    propertyValueDataSource.Rows.InsertAt(newRow, 0);
                    propertyValueDataSource.AcceptChanges();
                    #endregion
                    //生成ComboBox
                    ComboBox cmd = new System.Windows.Forms.ComboBox();

                    // Editors are not cells. Each one is a child control of the grid, placed over
                    // the display rectangle of column 1 in its row.
                    cmd.Left = dgvRectangle.Left;
                    cmd.Top = dgvRectangle.Top + 1;

                    // 单独选择的属性名称,等于pro_，属性Id，_上一级属性项的Id，_属性名称, 属性名称，false
                    string allowNull = null;
                    // The flag is the inverse of allowNull: "true" marks a required property, and
                    // the export check reads it at index 4.
                    if (!(bool)dr["allowNull"])
                    {
                        allowNull = "true";
                    }
                    else
                    {
                        allowNull = "false";
                    }
                    // Name layout is pro_{id}_{parentId}_{name}_{flag}. The Split('_') calls in
                    // AttachChildControl, RemoveChildControl and GetPropertyPaipaiViewEntity
                    // depend on these positions.
                    cmd.Name = "pro_" + dr["id"].ToString() + "_" + dr["parentId"] + "_" + dr["name"] + "_" + allowNull;

                    cmd.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
                    // The Tag holds the grid row, so later code can find, move or remove the
                    // control together with its row.
                    cmd.Tag = dgvPropertyValues.Rows[curRowIndex];
                    cmd.BackColor = System.Drawing.SystemColors.Window;
                    cmd.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;

                    #region 绑定
                    // Binding happens before the SelectedIndexChanged subscription below, so the
                    // first selection of the sentinel does not reach the presenter.
                    cmd.DataSource = propertyValueDataSource;
                    cmd.DisplayMember = "name";

                    cmd.ValueMember = "value";

                    //如果属性值有子属性,则给属性值加监控事件,表示不是最末级属性
                    //使用select:不是销售属性isSellPro = false,当前属性的Id等于属性值表里的属性Id
                    //查看返回的数据行数是否大于0
                    if (dtProperty.Select("isSellPro = false and parentId=" + dr["id"].ToString()).Length > 0)
                    {
                        // Only properties with non-sale children in dtProperty get this handler,
                        // so a combo box for a leaf property never leads to child rows.
                        cmd.SelectedIndexChanged += new EventHandler(cbx_SelectedTabIndexChanged);
                    }
                    #endregion
                    cmd.Width = dgvRectangle.Width - 3;

                    cmd.Parent = dgvPropertyValues;
                    // Row height follows the combo box so that the next row starts below it.
                    dgvPropertyValues.Rows[curRowIndex].Height = cmd.Height + 2;
                }
                else if (dr["valueType"].ToString() == "1")//单选框
                {
                    //生成默认单选选项
                    DataTable propertyValueDataSource = GetPropertyValueByProperty(dr);

                    //暂存于属性行的单选框数组
                    CheckEdit[] chk = new CheckEdit[propertyValueDataSource.Rows.Count + 1];

                    // The array has one slot more than the value count. Slot 0 holds the 不打算修改 box
                    // and value i goes to slot i + 1.
                    if ((null != propertyValueDataSource) && (propertyValueDataSource.Rows.Count > 0))
                    {
                        //生成【不填写】项
                        DevExpress.XtraEditors.CheckEdit unSelectChk = new CheckEdit();
                        unSelectChk.Margin = new Padding(2, 0, 2, 0);
                        // This box is named chkUnselect_{propertyId}. The export does not look for
                        // it by name; it reads Controls[0] of the panel instead.
                        unSelectChk.Name = "chkUnselect_" + propertyValueDataSource.Rows[0]["propertyId"].ToString();
                        unSelectChk.BackColor = System.Drawing.SystemColors.Window;

                        unSelectChk.Text = "不打算修改";
                        // Checked is set before CheckedChanged is wired, so building the row does
                        // not call the presenter.
                        unSelectChk.Checked = true;
                        unSelectChk.Properties.AutoWidth = true;
                        chk[0] = unSelectChk;
                        unSelectChk.CheckedChanged += new EventHandler(unSelectChk_CheckedChanged);

                        //循环给所有属性值生成单选框
                        for (int valueIndex = 0; valueIndex < propertyValueDataSource.Rows.Count; valueIndex++)
                        {
                            DataRow valueRow = propertyValueDataSource.Rows[valueIndex];
                            if (valueRow["name"] != DBNull.Value)
                            {
                                CheckEdit chky = new CheckEdit();
                                chky.Margin = new Padding(2, 0, 2, 0);
                                // Value boxes use a different layout,
                                // pro_{propertyId}_{valueName}_{value}_{hasChildProperty}. The
                                // export reads index 2 as the name and index 3 as the value.
                                chky.Name = "pro_" + valueRow["propertyId"].ToString() + "_" + valueRow["name"].ToString() + "_" + valueRow["value"].ToString() + "_" + valueRow["hasChildProperty"].ToString();
                                chky.BackColor = SystemColors.Window;

                                chky.Text = valueRow["name"].ToString();
                                chky.Tag = dgvPropertyValues.Rows[curRowIndex];

                                // Values with children go through chk_Click and all others through
                                // newChk_Click, so the presenter can tell them apart.
                                if (DataConvert.ToBoolean(valueRow["hasChildProperty"]))// 如果有子属性添加单选框事件
                                {
                                    chky.CheckedChanged += new EventHandler(chk_Click);
                                }
                                else
                                {
                                    chky.CheckedChanged += new EventHandler(newChk_Click);
                                }

                                chky.Properties.AutoWidth = true;
                                chk[valueIndex + 1] = chky;
                            }
                        }

                        //生成各个单选框的大容器
                        FlowLayoutPanel flow = new FlowLayoutPanel();
                        flow.BackColor = Color.Transparent;

                        // The panel, not the check boxes, is the direct child of the grid, so the
                        // export handles it in its FlowLayoutPanel branch.
                        flow.Name = "pro_" + dr["id"].ToString();
                        flow.Width = dgvRectangle.Width - 3;

                        flow.Left = dgvRectangle.Left;
                        flow.Top = dgvRectangle.Top + 1;
                        flow.Controls.AddRange(chk);
                        // The width is fixed first so the boxes wrap. The height is then taken
                        // from the bottom edge of the last box so that every wrapped line shows.
                        flow.Height = chk[chk.Length - 1].Bottom;
                        flow.Parent = dgvPropertyValues;
                        dgvPropertyValues.Rows[curRowIndex].Height = flow.Height + 2;
                        flow.Tag = dgvPropertyValues.Rows[curRowIndex];
                    }
                }//文本框
                else if (dr["valueType"].ToString() == "2")
                {
                    TextBox txt = new TextBox();
                    txt.Parent = dgvPropertyValues;

                    txt.Left = dgvRectangle.Left;
                    txt.BorderStyle = BorderStyle.None;
                    // The borderless text box sits 3 pixels down inside a fixed 21-pixel row.
                    txt.Top = dgvRectangle.Top + 3;
                    //属性名称=pro_属性Id_上一级属性项的Id_属性名称_假
                    string allowNull = null;
                    if (!(bool)dr["allowNull"])
                    {
                        allowNull = "true";
                    }
                    else
                    {
                        allowNull = "false";
                    }
                    txt.Name = "pro_" + dr["id"].ToString() + "_" + dr["parentId"] + "_" + dr["name"] + "_" + allowNull;

                    txt.Tag = dgvPropertyValues.Rows[curRowIndex];
                    txt.BackColor = System.Drawing.SystemColors.Window;
                    txt.Width = dgvRectangle.Width - 3;
                    // The box starts with the sentinel text. The export treats unchanged sentinel
                    // text as no edit.
                    txt.Text = "不打算修改";
                    dgvPropertyValues.Rows[curRowIndex].Height = 21;
                }
                // The row Tag keeps the parent property id as a string. RemoveChildControl removes
                // rows whose Tag equals the id taken from the chosen control's name.
                dgvPropertyValues.Rows[curRowIndex].Tag = dr["parentId"].ToString();

                // The grid has no scroll bars, so it grows by each row's height. For example,
                // starting at 23, one text row of 21 makes it 44. Scrolling is left to the
                // AutoScroll panel.
                dgvPropertyValues.Height += dgvPropertyValues.Rows[curRowIndex].Height;

                //新添加的行之下的VBOXINPUT，新添加的行若为下拉列表则应向下移动此行距离的高度
                foreach (Control myControl in dgvPropertyValues.Controls)
                {
                    // Inserting a row pushes later rows down while their overlaid controls stay
                    // where they were. A control whose top now lies above its row's display top is
                    // moved down by the new row's height. Controls whose row has left the grid
                    // (Index -1) are skipped.
                    if (myControl.Tag != null && myControl.Tag is DataGridViewRow && ((DataGridViewRow)myControl.Tag).Index != -1)
                    {
                        dgvRectangle = dgvPropertyValues.GetRowDisplayRectangle(dgvPropertyValues.Rows.IndexOf((DataGridViewRow)myControl.Tag), false);
                        //      把使VBOXINPUT附加的是ComboBox，并且这个ComboBox在新生成的行之下
                        if (myControl.Top < dgvRectangle.Top)
                        {
                            myControl.Top += dgvPropertyValues.Rows[curRowIndex].Height;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 指定类目Id获取此类目对应的属性值集合
        /// </summary>
        /// <param name="propertyRow">当前类目对应的属性数据</param>
        private DataTable GetPropertyValueByProperty(DataRow propertyRow)
        {
            string propertyId = propertyRow["id"].ToString();

            // Values whose name contains 其 are left out here and appended afterwards, so they
            // follow all the values sorted by name.
            string filter = string.Format("propertyId={0} and name not like '%其%'", propertyId);
            DataRow[] orderRows = dtAllPropertyValue.Select(filter, "name asc");
            // Clone copies only the schema. The caller gets a separate table that it can extend
            // with the sentinel row.
            DataTable dtPropertyValue = dtAllPropertyValue.Clone();
            dtPropertyValue.BeginLoadData();
            foreach (DataRow row in orderRows)
            {
                // BeginLoadData suspends notifications and constraints during the load.
                // LoadDataRow with false leaves the rows as added until AcceptChanges below.
                dtPropertyValue.LoadDataRow(row.ItemArray, false);
            }

            filter = string.Format("propertyId={0} and name like '%其%'", propertyId);
            // This second pass has no sort order, so these rows keep their order in the source
            // table.
            orderRows = dtAllPropertyValue.Select(filter);
            if ((orderRows != null) && (orderRows.Length > 0))
            {
                foreach (DataRow row in orderRows)
                {
                    dtPropertyValue.LoadDataRow(row.ItemArray, false);
                }
            }
            dtPropertyValue.EndLoadData();
            dtPropertyValue.AcceptChanges();

            return dtPropertyValue;
        }

        /// <summary>
        /// 添加一个只有两列的DataGridView当作容器来装载属性栏
        /// </summary>
        private void InitializeLayOutFrame()
        {
            // The basic tab is brought to the front before the frame is built.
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
            // The grid starts at 23 pixels, and ConstructPropertyValues adds each row's height to
            // it.
            dgvPropertyValues.Height = 23;
            dgvPropertyValues.Top = 0;
            dgvPropertyValues.Left = 0;
            // 17 pixels are held back from the panel width. With the designer's 587-pixel panel
            // the grid is 570 wide, which gives 100 to the label column and 470 to the editor
            // column.
            dgvPropertyValues.Width = pnlBasicProperty.Width - 17;
            dgvPropertyValues.Columns.Add(new DataGridViewTextBoxColumn());
            dgvPropertyValues.Columns.Add(new DataGridViewTextBoxColumn());
            dgvPropertyValues.Columns[0].Width = 100;
            dgvPropertyValues.Columns[1].Width = dgvPropertyValues.Width - dgvPropertyValues.Columns[0].Width;
            // Losing focus clears the selection, so no cell stays highlighted while the overlaid
            // editors are used.
            dgvPropertyValues.LostFocus += new EventHandler(dgvFrame_LostFocus);
            pnlBasicProperty.Controls.Add(dgvPropertyValues);
        }

        /// <summary>
        /// 改变其他单选框状态
        /// </summary>
        /// <param name="checkBox">点击的单选框</param>
        /// <param name="hasEdited">是否为编辑状态</param>
        public void ChangeCheckState(CheckEdit checkBox, bool hasEdited)
        {
            // Only a box that turns checked affects the others. Unchecking a box does nothing
            // here.
            if (checkBox.Checked)
            {
                FlowLayoutPanel checkFlow = checkBox.Parent as FlowLayoutPanel;
                if (null != checkFlow)
                {
                    // Every child of the panel is cast to CheckEdit, which holds for the panels
                    // built by ConstructPropertyValues.
                    foreach (CheckEdit tmpBox in checkFlow.Controls)
                    {
                        if (hasEdited)
                        {
                            // With hasEdited set, only the 不打算修改 box is cleared, so several values
                            // can stay checked. Without it, every other box is cleared, so exactly
                            // one value stays checked.
                            if (tmpBox.Text == "不打算修改")
                            {
                                tmpBox.Checked = false;
                                break;
                            }
                        }
                        else
                        {
                            if (tmpBox != checkBox)
                                tmpBox.Checked = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 移除最上级属性Id=curControl.父Id=curContorl.Tag的属性行
        /// </summary>
        /// <param name="parentControl">当前选择属性控件名称(如ComboBox等)</param>
        public void RemoveChildControl(Control parentControl)
        {
            // Index 1 is the property id in the combo box, text box, value box and panel name
            // layouts alike.
            string id = parentControl.Name.Split('_')[1];
            // The tagged controls are copied into a list first, so the removals below do not
            // disturb the enumeration of dgvPropertyValues.Controls.
            IList<Control> listControls = new List<Control>();

            //把DataGridView中所有带有Tag的控件赋值给listControl
            foreach (Control control in dgvPropertyValues.Controls)
            {
                if (control.Tag is DataGridViewRow)
                {
                    listControls.Add(control);
                }
            }

            foreach (Control listControl in listControls)
            {
                //在要删除的多个行集合中，选择第一个
                DataGridViewRow row = listControl.Tag as DataGridViewRow;
                // Only rows whose Tag (the parent property id) equals that id are matched, which
                // means the rows built directly under this property.
                if (null != row && row.Tag.ToString() == id)
                {
                    //获取指定的单元格的长宽
                    //参数：列索引ColumnIndex,行索引RowIndex,行是否可见
                    System.Drawing.Rectangle rec = dgvPropertyValues.GetCellDisplayRectangle(0, dgvPropertyValues.Rows.IndexOf(row), false);
                    int height = rec.Height;
                    int top = rec.Top;
                    //删除指定的行
                    dgvPropertyValues.Controls.Remove(listControl);
                    listControl.Visible = false;

                    // The control is detached, hidden and disposed before its row goes. Every
                    // control below the old top then moves up by the row height and the grid
                    // shrinks by the same amount. For example, removing a 21-pixel row at top 44
                    // lifts the controls below 44 by 21.
                    listControl.Dispose();
                    dgvPropertyValues.Rows.Remove(row);
                    foreach (Control control in dgvPropertyValues.Controls)
                    {
                        if (control.Top > top)
                        {
                            control.Top -= rec.Height;
                        }
                    }

                    dgvPropertyValues.Height -= rec.Height;
                }
            }
        }

        /// <summary>
        /// 在指定控件下面添加属性行，选择第一个父属性Id==curControl.Name的才添加
        /// </summary>
        /// <param name="parentControl">所在的属性行的任意一个控件</param>
        public void AttachChildControl(Control parentControl)
        {
            // A control without a row Tag is ignored.
            DataGridViewRow parentRow = parentControl.Tag as DataGridViewRow;
            if (null == parentRow)
            {
                return;
            }
            // Children are inserted directly under the parent row, with startIndex curRowIndex +
            // 1.
            int curRowIndex = dgvPropertyValues.Rows.IndexOf(parentRow);

            string propertyId = null;
            string propertyValueId = null;

            //对比更改过的属性
            string[] sourceTextBoxParentIds = parentControl.Name.Split('_');

            //解析控件名称得到属性Id
            //属性名称=pro_属性Id_上一级属性项的Id_属性名称_假
            propertyId = sourceTextBoxParentIds[1];
            bool hasEdited = DataConvert.ToBoolean(sourceTextBoxParentIds[4]);
            //如果属性是单选项的基本属性
            if (parentControl is ComboBox)
            {
                // The id of the chosen value row, together with the property id, selects the
                // children by parentId and parentProValueId. The sentinel row, built with only
                // name and value, gives an empty id and returns here.
                DataRowView propertyValueRow = ((ComboBox)parentControl).SelectedItem as DataRowView;
                if (null == propertyValueRow)
                {
                    return;
                }

                //获取属性值Id
                propertyValueId = propertyValueRow["id"].ToString();
                if (string.IsNullOrEmpty(propertyValueId))
                {
                    return;
                }

                //当属性=parentId且属性值=parentProValueId时，返回数据行集合属性
                string filter = string.Format("parentId={0} and parentProValueId={1}", propertyId, propertyValueId);
                DataRow[] rows = dtProperty.Select(filter);

                this.ConstructPropertyValues(rows, curRowIndex + 1);
            }
            else if (parentControl is CheckEdit)
            {
                // For a check box, the children depend only on the property id, and they are added
                // only when the box becomes checked.
                if (((CheckEdit)parentControl).Checked)
                {
                    //获取当属性=parentId时，返回数据行集合属性
                    string filter = string.Format("parentId={0}", propertyId);
                    DataRow[] rows = dtProperty.Select(filter);

                    this.ConstructPropertyValues(rows, curRowIndex + 1);
                }
            }
        }
        #endregion

        #region 导出数据

        /// <summary>
        /// 获取拍拍商品属性实体集合
        /// </summary>
        /// <param name="viewEntity">拍拍商品属性实体</param>
        /// <returns>获取成功返回空字符串，失败则返回提示消息</returns>
        public string GetPropertyPaipaiViewEntity(ref PropertyPaipaiViewEntity viewEntity)
        {
            // Returns an empty string on success and a message otherwise. On these two early
            // returns, viewEntity is left as it was passed in.
            if (dgvSort.Rows.Count <= 0)
            {
                return "当前没有可供选择的类目！";
            }
            if (dgvSort.SelectedRows.Count == 0 || dgvSort.SelectedRows.Count != 1)
            {
                return "请先选择一个类目，再批量修改该类目下商品的属性！";
            }

            viewEntity = new PropertyPaipaiViewEntity();
            // The item ids come from the Tag of the selected category row, set by IntialView.
            viewEntity.ItemIdList = dgvSort.SelectedRows[0].Tag as IList<int>;
            viewEntity.PropertyValueList = new List<PropertyValuePaipaiViewEntity>();

            string msg = string.Empty;
            string propertyValue = null;
            string propertyName = null;
            string[] propertys = null;
            string propertyId = null;
            PropertyValuePaipaiViewEntity propertyValueEntity = null;

            if (dgvPropertyValues != null)
            {
                foreach (Control curControl in dgvPropertyValues.Controls)
                {
                    // Only controls whose names start with pro_ are read, in the grid's child
                    // order. Each kind of control is decoded differently below.
                    if ((curControl.Name != null) && curControl.Name.StartsWith("pro_"))
                    {
                        //判断是否是ComboBox
                        if (curControl is ComboBox)
                        {
                            propertys = curControl.Name.Split('_');
                            propertyId = propertys[1];
                            // SelectedValue comes from the value column (-1 for the sentinel), and
                            // Text is the shown name. A sentinel name means the property is not
                            // changed.
                            propertyValue = (curControl as ComboBox).SelectedValue.ToString();
                            propertyName = (curControl as ComboBox).Text;
                            // 值为"不打算修改"则跳过此循环
                            if (propertyName.Equals("不打算修改"))
                            {
                                continue;
                            }
                            propertyValueEntity = new PropertyValuePaipaiViewEntity();
                            propertyValueEntity.SysId = this.SysId;
                            propertyValueEntity.PropertyId = DataConvert.ToInt(propertyId);
                            propertyValueEntity.PropertyNames = new List<string>();
                            propertyValueEntity.PropertyValues = new List<string>();

                            //Id为属性Id的非基本属性行列入属性集合
                            string filter = string.Format("parentId={0}", propertyId);
                            DataRow[] propertyRows = dtProperty.Select(filter);

                            // When the property has children, every required child text box or
                            // combo box whose parent id matches must hold text other than empty or
                            // the sentinel. The first one that fails sets msg, using the name at
                            // index 3.
                            if (propertyRows.Length > 0)
                            {
                                foreach (Control tmpControl in dgvPropertyValues.Controls)
                                {
                                    if ((tmpControl.Name != null) && tmpControl.Name.StartsWith("pro_"))
                                    {
                                        //判断属性下拉框是不是文本类型
                                        if (tmpControl is TextBox)
                                        {
                                            string[] tmps = tmpControl.Name.Split('_');

                                            if (tmps.Length < 5)
                                            {
                                                continue;
                                            }

                                            //（TextBox的类型=属性_属性Id_上一级属性Id_属性名称_属性名称不为空则验证）
                                            string tmpParentId = tmps[2];
                                            string allowNull = tmps[4];

                                            if (tmpParentId != propertyId)
                                            {
                                                continue;
                                            }
                                            if (allowNull != "true")
                                            {
                                                continue;
                                            }
                                            string childText = (tmpControl as TextBox).Text;
                                            if (childText.Equals("不打算修改") || String.IsNullOrEmpty(childText))
                                            {
                                                msg = "“" + tmps[3] + "”必须填写";
                                                break;
                                            }
                                        }
                                        else if (tmpControl is ComboBox)
                                        {
                                            string[] tmps = tmpControl.Name.Split('_');
                                            if (tmps.Length < 5)
                                            {
                                                continue;
                                            }

                                            string tmpParentId = tmps[2];
                                            string allowNull = tmps[4];

                                            if (tmpParentId != propertyId)
                                            {
                                                continue;
                                            }
                                            if (allowNull != "true")
                                            {
                                                continue;
                                            }
                                            string childText = (tmpControl as ComboBox).Text;
                                            if (childText.Equals("不打算修改") || String.IsNullOrEmpty(childText))
                                            {
                                                msg = "“" + tmps[3] + "”必须填写";
                                                break;
                                            }
                                        }
                                    }
                                }
                            }

                            // The inner break only leaves the child scan. This break ends the
                            // whole collection with the message, before the entity is added.
                            if (!string.IsNullOrEmpty(msg))
                            {
                                break;
                            }
                            propertyValueEntity.PropertyNames.Add(propertyName);
                            propertyValueEntity.PropertyValues.Add(propertyValue);
                            viewEntity.PropertyValueList.Add(propertyValueEntity);
                        }
                        //如果为基本属性中选中的FlowLayoutPanel类的属性,即取出SelectedValue
                        else if (curControl is FlowLayoutPanel)
                        {
                            //未选择
                            if (((CheckEdit)curControl.Controls[0]).Checked)
                            {
                                continue;
                            }

                            // Index 1 of chkUnselect_{propertyId} gives the property id.
                            propertys = ((CheckEdit)curControl.Controls[0]).Name.Split('_');
                            propertyId = propertys[1];
                            propertyValueEntity = new PropertyValuePaipaiViewEntity();
                            propertyValueEntity.SysId = this.SysId;
                            propertyValueEntity.PropertyId = DataConvert.ToInt(propertyId);
                            propertyValueEntity.PropertyNames = new List<string>();
                            propertyValueEntity.PropertyValues = new List<string>();
                            // The entity is added before its values are gathered, so it stays in
                            // the list even if the check below sets a message.
                            viewEntity.PropertyValueList.Add(propertyValueEntity);

                            foreach (CheckEdit chk in curControl.Controls)
                            {
                                propertys = chk.Name.Split('_');
                                // Each checked value box adds its name (index 2) and value (index
                                // 3) to the same entity, so a multi-choice property yields
                                // parallel lists.
                                if (chk.Checked && chk.Text != "不打算修改")
                                {
                                    propertyId = propertys[1];
                                    propertyName = propertys[2];
                                    propertyValue = propertys[3];
                                    //Id为属性Id的非基本属性行列入属性集合
                                    string filter = string.Format("parentId={0}", propertyId);
                                    DataRow[] propertyRows = dtProperty.Select(filter);

                                    // In this branch only required child text boxes are checked.
                                    if (propertyRows.Length > 0)
                                    {
                                        foreach (Control tmpControl in dgvPropertyValues.Controls)
                                        {
                                            if ((tmpControl.Name != null) && tmpControl.Name.StartsWith("pro_"))
                                            {
                                                //判断属性下拉框是不是文本类型
                                                if (tmpControl is TextBox)
                                                {
                                                    string[] tmps = tmpControl.Name.Split('_');

                                                    if (tmps.Length < 4)
                                                    {
                                                        continue;
                                                    }

                                                    //（TextBox的类型=属性_属性Id_上一级属性Id_属性名称_属性名称不为空则验证）
                                                    string tmpParentId = tmps[2];

                                                    if (tmpParentId != propertyId)
                                                    {
                                                        continue;
                                                    }
                                                    string allowNull = tmps[4];
                                                    if (allowNull != "true")
                                                    {
                                                        continue;
                                                    }
                                                    string childText = (tmpControl as TextBox).Text;
                                                    if (childText.Equals("不打算修改") || String.IsNullOrEmpty(childText))
                                                    {
                                                        msg = "“" + tmps[3] + "”必须填写";
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    propertyValueEntity.PropertyNames.Add(propertyName);
                                    propertyValueEntity.PropertyValues.Add(propertyValue);
                                }
                            }
                            // A message ends the collection once the current panel is done.
                            // Otherwise the next control is read.
                            if (string.IsNullOrEmpty(msg))
                            {
                                continue;
                            }
                            break;
                        }
                        //判断是否是只读文本框TextBox，取出文本框内的数据
                        else if (curControl is TextBox)
                        {
                            // A text box counts as edited when its trimmed text differs from the
                            // sentinel, even when that text is empty. The text goes into both the
                            // name list and the value list.
                            propertys = curControl.Name.Split('_');
                            propertyValue = (curControl as TextBox).Text.Trim();
                            if (propertyValue != "不打算修改")
                            {
                                propertyName = string.Empty;
                                propertyId = propertys[1];
                                propertyValueEntity = new PropertyValuePaipaiViewEntity();
                                propertyValueEntity.SysId = this.SysId;
                                propertyValueEntity.PropertyId = DataConvert.ToInt(propertyId);
                                propertyValueEntity.PropertyNames = new List<string>();
                                propertyValueEntity.PropertyValues = new List<string>();
                                propertyValueEntity.PropertyNames.Add(propertyValue);
                                propertyValueEntity.PropertyValues.Add(propertyValue);
                                viewEntity.PropertyValueList.Add(propertyValueEntity);
                            }
                        }
                    }
                }
            }
            // Each collected entity gets its PropertyKey from the keys column of the dtProperty
            // row with its id, but only when exactly one such row exists.
            if (viewEntity.PropertyValueList.Count > 0)
            {
                //获取属性Id对应的属性key
                DataRow[] rows = null;
                foreach (PropertyValuePaipaiViewEntity entity in viewEntity.PropertyValueList)
                {
                    rows = dtProperty.Select("id=" + entity.PropertyId);
                    if ((null != rows) && (rows.Length == 1))
                    {
                        entity.PropertyKey = DataConvert.ToString(rows[0]["keys"]);
                    }
                }
            }
            // Empty when nothing failed.
            return msg;
        }

        #endregion

        #region 界面事件

        /// <summary>
        /// Marks the selected category done in LightGreen, then selects the first row that is not
        /// yet green. That raises SelectionChanged, which loads the next category. When every row
        /// is green the form closes, and this colour is the only record here of which categories
        /// were handled.
        /// </summary>
        public void ChangeRowColorAndGoNext()
        {
            if (this.dgvSort.SelectedRows.Count <= 0)
            {
                return;
            }
            this.dgvSort.SelectedRows[0].DefaultCellStyle.BackColor = Color.LightGreen;

            //判断是否还有未修改的类目行
            bool hasSelected = false;
            for (int i = 0; i < this.dgvSort.Rows.Count; i++)
            {
                if (this.dgvSort.Rows[i].DefaultCellStyle.BackColor != Color.LightGreen)
                {
                    this.dgvSort.Rows[i].Selected = true;
                    hasSelected = true;
                    break;
                }
            }
            if (hasSelected == false)
            {
                this.Close();
            }
        }

        /// <summary>
        /// 选择类目项时装载类目下相应属性值
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgv_sort_SelectionChanged(object sender, EventArgs e)
        {
            // Nothing is loaded while no category row is selected.
            if (null == this.dgvSort.SelectedRows || this.dgvSort.SelectedRows.Count == 0)
            {
                return;
            }
            //与先前点击的类目是否相同
            sysSortId = this.dgvSort.SelectedRows[0].Cells["sortId"].Value.ToString();
            //用于右上角edit控件显示类目名称
            sysSortName = this.dgvSort.SelectedRows[0].Cells["sortName"].Value.ToString();

            //修改属性界面右上角的文本提示
            lblEditMessage.Text = "您当前正在批量修改“" + sysSortName + "”类目下商品属性";

            // sysSortId keeps this id for btnReSet and ResetChange.
            this.PropertyPaipaiPresenter.OnSortSelectedChanged(DataConvert.ToInt(sysSortId));
        }

        /// <summary>
        /// 基本属性事件（1）
        /// </summary>
        /// <param name="sender">（属性）拥有子属性的CheckEdit</param>
        /// <param name="e"></param>
        private void chk_Click(object sender, EventArgs e)
        {
            // The box is passed on itself, because its row Tag and pro_ name carry what
            // AttachChildControl and RemoveChildControl read.
            PropertyPaipaiPresenter.OnChkHasChildPropertyCheckedChanged(sender as CheckEdit);
        }

        /// <summary>
        /// (属性)不具备子属性的CheckEdit
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void newChk_Click(object sender, EventArgs e)
        {
            PropertyPaipaiPresenter.OnChkNoChildPropertyCheckedChanged(sender as CheckEdit);
        }

        /// <summary>
        /// 属性界面的时候，单独选择的CheckEdit
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void unSelectChk_CheckedChanged(object sender, EventArgs e)
        {
            // Raised by the 不打算修改 box of each multi-choice row.
            PropertyPaipaiPresenter.OnClearSelectCheckedChanged(sender as CheckEdit);
        }

        /// <summary>
        /// 处理DataGridView失去焦点事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvFrame_LostFocus(object sender, EventArgs e)
        {
            dgvPropertyValues.ClearSelection();
        }

        /// <summary>
        /// 基本属性事件(下拉列表)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbx_SelectedTabIndexChanged(object sender, EventArgs e)
        {
            // Raised only by combo boxes for properties with children, as wired in
            // ConstructPropertyValues.
            PropertyPaipaiPresenter.OnCmbSelectedChanged(sender as ComboBox);
        }

        /// <summary>
        /// 重来按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnReSet_Click(object sender, EventArgs e)
        {
            // Reset works on sysSortId, the category selected last.
            PropertyPaipaiPresenter.OnResetChange(DataConvert.ToInt(sysSortId));
        }

        /// <summary>
        /// 保存按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSave_Click(object sender, EventArgs e)
        {
            PropertyPaipaiPresenter.OnSaveChange();
        }

        /// <summary>
        /// 取消按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            PropertyPaipaiPresenter.OnCloseView();
        }

        private void lblHelp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            PropertyPaipaiPresenter.OnHelp();
        }

        /// <summary>
        /// 第一次自动选择数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PropertyPaipaiView_Load(object sender, EventArgs e)
        {
            // The selection is cleared before the handler is attached, so the grid's own initial
            // selection never reaches the presenter. Selecting row 0 afterwards loads the first
            // category exactly once.
            this.dgvSort.ClearSelection();
            //之所以放在下面而不放在设计器中，是因为这里可以剔除系统加载的信息
            this.dgvSort.SelectionChanged += new System.EventHandler(this.dgv_sort_SelectionChanged);
            if (null != this.dgvSort && this.dgvSort.Rows.Count > 0)
            {
                this.dgvSort.Rows[0].Selected = true;
            }
        }

        /// <summary>
        /// 查看指定的商品Id
        /// </summary>
        private void dgvSort_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Clicks on a header report index -1 and are ignored.
            if (e.ColumnIndex < 0 || e.RowIndex < 0)
            {
                return;
            }
            //查看按钮列被点击
            if (dgvSort.Columns[e.ColumnIndex].Name.Equals("look"))
            {
                //获取第几行
                DataGridViewRow curRow = dgvSort.Rows[e.RowIndex];
                //获取总类目
                string sortName = DataConvert.ToString(curRow.Cells["sortName"].Value);
                //获取授权类目对应的商品Id集合
                IList<int> ItemIdList = curRow.Tag as IList<int>;
                // Passes the category name and the item id list stored in the row Tag.
                PropertyPaipaiPresenter.OnViewItemList(sortName, ItemIdList);
            }
        }
        #endregion
    }
}
