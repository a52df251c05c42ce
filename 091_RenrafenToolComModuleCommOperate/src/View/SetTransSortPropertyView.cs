/*
 * Shows a grid for linking each target category's properties to properties of the source category,
 * as one step of a multi-step conversion wizard driven by an ISetTransSortPropertyPresenter. The
 * presenter calls ShowView first, which hides the grid and buttons while progress is reported.
 * ShowResultView then stores the entity list and draws one parent row per entity. Child rows for
 * each entity's target properties are inserted under their parent when it is expanded. Set, Clear
 * and double-click edits change the entity's two mapping dictionaries, and Next hands the edited
 * list back to the presenter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.CommOperate.Common;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.IPresenter;
using Renrafen.Tool.ComModule.CommOperate.IView;
using Renrafen.Tool.ComModule.CommOperate.ViewEntity;
using Renrafen.ToolBox.Controls;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using DevExpress.XtraEditors;

namespace Renrafen.Tool.ComModule.CommOperate.View
{
    /// <summary>
    /// 转换商品类目属性控件
    /// </summary>
    public partial class SetTransSortPropertyView : DevExpress.XtraEditors.XtraUserControl, ISetTransSortPropertyView
    {
        /// <summary>
        /// Platform icons are loaded once here and reused for every parent row by GetSysImg.
        /// </summary>
        private Image taobaoIcon;
        private Image paipaiIcon;

        /// <summary>
        /// The icons are fetched before InitializeComponent, and InitialColumns runs after it,
        /// because dgvProValues only exists once the designer code has created it.
        /// </summary>
        public SetTransSortPropertyView()
        {
            taobaoIcon = ToolServer.GetSysImg(1);
            paipaiIcon = ToolServer.GetSysImg(2);
            InitializeComponent();
            InitialColumns();
        }

        #region SetTransSortPropertyView 成员

        public ISetTransSortPropertyPresenter Presenter
        {
            get;
            set;
        }

        void InitialComBoBox()
        {

        }

        /// <summary>
        /// Builds the grid's columns in code, replacing any set by the designer. The hidden columns
        /// hold row state: Key marks a row as "parent" or "child", ShowChild holds "1" while a
        /// parent is expanded, and Index is the parent's position in _viewEntityList. The visible
        /// columns are the tree toggle image, the names and icons, the Necessary column, the linked
        /// source property, and the Set and Clear links.
        /// </summary>
        void InitialColumns()
        {
            dgvProValues.Columns.Clear();
            dgvProValues.Columns.Add(new DataGridViewTextBoxColumn() { Name = "Key", HeaderText = "", Visible = false, ReadOnly = true });
            //是否展开状态
            dgvProValues.Columns.Add(new DataGridViewTextBoxColumn() { Name = "ShowChild", HeaderText = "", Visible = false, ReadOnly = true });
            //展开、收缩按钮
            dgvProValues.Columns.Add(new DataGridViewImageColumn() { Name = "NodeImg", HeaderText = "", Width = 20, ReadOnly = true, SortMode = DataGridViewColumnSortMode.NotSortable });
            //在集合中的位置
            dgvProValues.Columns.Add(new DataGridViewTextBoxColumn() { Name = "Index", HeaderText = "在集合中的位置", Visible = false, ReadOnly = true, Width = 300, SortMode = DataGridViewColumnSortMode.NotSortable, AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill });
            //来源AppKey
            dgvProValues.Columns.Add(new DataGridViewTextBoxColumn() { Name = "SourceSysId", HeaderText = "源类目平台ID", Visible = false, ReadOnly = true, Width = 300, SortMode = DataGridViewColumnSortMode.NotSortable, AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill });
            //目的AppKey
            dgvProValues.Columns.Add(new DataGridViewTextBoxColumn() { Name = "TargetSysId", HeaderText = "目标类目平台ID", Visible = false, ReadOnly = true, Width = 300, SortMode = DataGridViewColumnSortMode.NotSortable, AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill });
            //来源类目ID
            dgvProValues.Columns.Add(new DataGridViewTextBoxColumn() { Name = "SourceSortId", HeaderText = "源类目ID", Visible = false, ReadOnly = true, Width = 300, SortMode = DataGridViewColumnSortMode.NotSortable, AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill });
            //目的类目ID
            dgvProValues.Columns.Add(new DataGridViewTextBoxColumn() { Name = "TargetSortId", HeaderText = "目标类目ID", Visible = false, ReadOnly = true, Width = 300, SortMode = DataGridViewColumnSortMode.NotSortable, AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill });
            //目标平台图片
            dgvProValues.Columns.Add(new DataGridViewImageColumn() { Name = "TargetSysIcon", HeaderText = "", Width = 20, ReadOnly = true, SortMode = DataGridViewColumnSortMode.Automatic });
            //目标类目名称
            dgvProValues.Columns.Add(new DataGridViewTextBoxColumn() { Name = "TargetSortName", HeaderText = "目标类目名称", ReadOnly = true, Width = 150, SortMode = DataGridViewColumnSortMode.NotSortable, AutoSizeMode = DataGridViewAutoSizeColumnMode.NotSet });
            //目标属性名称
            dgvProValues.Columns.Add(new DataGridViewTextBoxColumn() { Name = "TargetProName", HeaderText = "目标属性名称", ReadOnly = true, Width = 300, SortMode = DataGridViewColumnSortMode.NotSortable, AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill });
            //目标属性Id
            dgvProValues.Columns.Add(new DataGridViewTextBoxColumn() { Name = "TargetProId", HeaderText = "目标属性ID", Visible = false, ReadOnly = true, Width = 300, SortMode = DataGridViewColumnSortMode.NotSortable, AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill });
            // Filled only on child rows, with 是 when the target property does not allow null and 否
            // when it does.
            dgvProValues.Columns.Add(new DataGridViewTextBoxColumn() { Name = "Necessary", HeaderText = "必填", Width = 80, AutoSizeMode = DataGridViewAutoSizeColumnMode.None, DefaultCellStyle = new DataGridViewCellStyle() { Alignment = DataGridViewContentAlignment.MiddleCenter } });
            //来源平台图标
            dgvProValues.Columns.Add(new DataGridViewImageColumn() { Name = "SourceSysIcon", HeaderText = "", Width = 20, ReadOnly = true, SortMode = DataGridViewColumnSortMode.Automatic });
            //来源类目名称
            dgvProValues.Columns.Add(new DataGridViewTextBoxColumn() { Name = "SourceSortName", HeaderText = "源类目名称", ReadOnly = true, Width = 150, SortMode = DataGridViewColumnSortMode.NotSortable, AutoSizeMode = DataGridViewAutoSizeColumnMode.NotSet });
            //来源属性名称
            dgvProValues.Columns.Add(new DataGridViewTextBoxColumn() { Name = "SourceProName", HeaderText = "对应属性", ReadOnly = false, Width = 300, SortMode= DataGridViewColumnSortMode.Programmatic, AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill });
            //属性选择
            dgvProValues.Columns.Add(new DataGridViewLinkColumn() { Name = "Set", HeaderText = "设定匹配的属性", Width = 70, AutoSizeMode = DataGridViewAutoSizeColumnMode.None, DefaultCellStyle = new DataGridViewCellStyle() { Alignment = DataGridViewContentAlignment.MiddleCenter } });
            //属性选择
            dgvProValues.Columns.Add(new DataGridViewLinkColumn() { Name = "Clear", HeaderText = "", Width = 70, AutoSizeMode = DataGridViewAutoSizeColumnMode.None, DefaultCellStyle = new DataGridViewCellStyle() { Alignment = DataGridViewContentAlignment.MiddleCenter } });

        }

        /// <summary>
        /// Hands this control to the tool's host view, if one is registered for the presenter's
        /// tool code, and shows only the progress area until ShowResultView is called.
        /// </summary>
        public void ShowView()
        {
            //显示转换类目界面
            var toolView = ToolInfo.GetToolView(Presenter.ToolCode);
            if (toolView != null)
            {
                toolView.DisplayView(this);
            }
            //按钮、进度条、结果面板
            this.btnBeforeStep.Visible = false;
            this.btnNextStep.Visible = false;
            this.panel1.Visible = false;
        }

        public void InitialProgressView(string taskInfo, int maxValue, int minValue)
        {
            // The bar starts with a maximum of 1 and a value of 0; each later SetCurrentProgress
            // call supplies the real maximum and current value.
            this.renrafenProgressBar.Initial(taskInfo, 1, 0);
        }

        public void SetCurrentProgress(int maxValue, int currentValue, string currentProgressInfo, string taskInfo)
        {
            this.renrafenProgressBar.SetCurrentProgress(maxValue, currentValue, currentProgressInfo, taskInfo);
        }

        /// <summary>
        /// Always returns the default StepEnum value.
        /// </summary>
        public StepEnum stepEnum { get { return default(StepEnum); } }

        public void Stop()
        {
        }

        /// <summary>
        /// Shared state. ShowResultView sets it, every parent row's Index cell points into it,
        /// ClearOnePro and ModifyOnePro write edited entities back to it, and btnNextStep_Click
        /// passes it to the presenter.
        /// </summary>
        List<TransSortPropertyViewEntity> _viewEntityList;

        /// <summary>
        /// Swaps the progress bar for the result panel and buttons, binds one parent row per
        /// entity, then expands every parent with the current filter settings.
        /// </summary>
        public void ShowResultView(List<TransSortPropertyViewEntity> viewEntityList)
        {
            this.btnBeforeStep.Visible = true;
            this.btnNextStep.Visible = true;
            this.renrafenProgressBar.Visible = false;
            this.panel1.Visible = true;

            _viewEntityList = viewEntityList;
            BindViewEntityList(viewEntityList);
            // The handler does not read its sender or event arguments, so nulls are passed.
            linkOpenAll_LinkClicked(null, null);
        }

        /// <summary>
        /// Maps a platform id to its icon: 1 gives taobaoIcon, 2 gives paipaiIcon, and any other id
        /// falls back to taobaoIcon.
        /// </summary>
        private Image GetSysImg(int sysId)
        {
            Image img = null;
            switch (sysId)
            {
                case 1:
                    img = taobaoIcon;
                    break;
                case 2:
                    img = paipaiIcon;
                    break;
                default:
                    img = taobaoIcon;
                    break;
            }
            return img;
        }

        /// <summary>
        /// Clears the grid and adds one collapsed parent row for each entity. The row's Tag holds
        /// the entity and its Index cell holds i, so later edits can find the same item in
        /// _viewEntityList.
        /// </summary>
        private void BindViewEntityList(List<TransSortPropertyViewEntity> viewEntityList)
        {
            dgvProValues.Rows.Clear();
            for (int i = 0; i < viewEntityList.Count; i++)
            {
                TransSortPropertyViewEntity viewEntity = viewEntityList[i];
                int rowIndex = dgvProValues.Rows.Add();
                var row = dgvProValues.Rows[rowIndex];
                row.Cells["Key"].Value = "parent";
                row.Cells["Index"].Value = i;
                row.Cells["NodeImg"].Value = Properties.Resources.closed;
                row.Cells["SourceSysIcon"].Value = GetSysImg(viewEntity.SourceSysId);
                row.Cells["TargetSysIcon"].Value = GetSysImg(viewEntity.TargetSysId);
                row.Cells["SourceSysId"].Value = viewEntity.SourceSysId;
                row.Cells["TargetSysId"].Value = viewEntity.TargetSysId;
                row.Cells["SourceSortId"].Value = viewEntity.SourceSortId;
                row.Cells["TargetSortId"].Value = viewEntity.TargetSortId;
                row.Cells["SourceSortName"].Value = viewEntity.SourceSortName;
                row.Cells["TargetSortName"].Value = viewEntity.TargetSortName;
                row.Tag = viewEntity;
            }
            RefreshRowIndex();
        }

        /// <summary>
        /// Colors and numbers parent rows only; child rows keep their own styling. For parents at
        /// positions 0, 1 and 2 the backgrounds are Window, Info and Window, and the row headers
        /// read "1", "2" and "3".
        /// </summary>
        private void RefreshRowIndex()
        {
            int parentIndex = 0;
            for (int i = 0; i < dgvProValues.Rows.Count; i++)
            {
                // Column lookups by name ignore case in DataGridView, so "key" reaches the Key
                // column and "showChild" reaches ShowChild.
                if (DataConvert.ToString(dgvProValues.Rows[i].Cells["key"].Value) == "parent")
                {
                    var row = dgvProValues.Rows[i];

                    if (parentIndex % 2 == 0)
                    {
                        row.DefaultCellStyle.BackColor = SystemColors.Window;
                    }
                    else
                    {
                        row.DefaultCellStyle.BackColor = SystemColors.Info;
                    }
                    row.HeaderCell.Value = (parentIndex + 1).ToString();
                    parentIndex++;
                }
            }
        }

        /// <summary>
        /// Inserts child rows for the item's target properties directly below the parent at
        /// rowIndex. When the item is null or has no target properties, nothing changes and the
        /// parent stays collapsed.
        /// </summary>
        private void ExpandChild(TransSortPropertyViewEntity item, int rowIndex, bool isOnlyShowNotNull, bool isOnlyShowNotBind)
        {
            if (item != null && item.TargetSortProList != null && item.TargetSortProList.Count > 0)
            {
                // The parent is marked expanded before filtering, so it counts as expanded even if
                // the filters leave no child rows.
                dgvProValues.Rows[rowIndex].Cells["NodeImg"].Value = Properties.Resources.opened;
                dgvProValues.Rows[rowIndex].Cells["showChild"].Value = "1";
                IList<Sys_sysProperty> dicTempData = new List<Sys_sysProperty>();

                for (int j = 0; j < item.TargetSortProList.Count; j++)
                {
                    var targetPro = item.TargetSortProList[j];
                    // With the required-only filter on, properties that allow null are skipped.
                    if (isOnlyShowNotNull && targetPro.Allownull == true)
                    {
                        continue;
                    }
                    // With the unmatched-only filter on, a property is skipped if either
                    // dictionary already maps it to a source property.
                    if (isOnlyShowNotBind && (item.DicTarProAndSouPro.ContainsKey(targetPro) || item.UploadDicTarProAndSouPro.ContainsKey(targetPro)))
                    {
                        continue;
                    }
                    dicTempData.Add(targetPro);

                }

                for (int j = 0; j < dicTempData.Count; j++)
                {
                    var targetPro = dicTempData[j];
                    // Children go in filter order right after the parent; a parent at row 4 with
                    // three kept properties gets children at rows 5, 6 and 7, and every row below
                    // shifts down by three.
                    dgvProValues.Rows.Insert(rowIndex + 1 + j, 1);//在指定位置之后插入新行
                    var childRow = dgvProValues.Rows[rowIndex + 1 + j];
                    childRow.Tag = targetPro;
                    childRow.Cells["key"].Value = "child";
                    childRow.Cells["TargetProName"].Value = targetPro.Name;
                    childRow.Cells["TargetProId"].Value = targetPro.Id;
                    childRow.Cells["Necessary"].Value = (targetPro.Allownull == true ? "否" : "是");
                    childRow.Cells["NodeImg"].Value = Properties.Resources.blank;
                    childRow.Cells["SourceSysIcon"].Value = Properties.Resources.blank;
                    childRow.Cells["TargetSysIcon"].Value = Properties.Resources.blank;
                    childRow.Cells["Set"].Value = "设定";
                    childRow.Cells["Clear"].Value = "清除";

                    childRow.Cells["SourceProName"].Value = GetSourceProName(item, targetPro);
                    // A required property that has no linked source property is highlighted in
                    // Aquamarine; every other child gets the neutral background.
                    if (targetPro.Allownull == false && string.IsNullOrEmpty(DataConvert.ToString(childRow.Cells["SourceProName"].Value)))
                    {
                        childRow.Cells["SourceProName"].Style.BackColor = Color.Aquamarine;
                    }
                    else
                    {
                        childRow.Cells["SourceProName"].Style.BackColor = Color.FromArgb(247, 245, 241);
                    }
                }
            }
        }

        /// <summary>
        /// Looks up the source property linked to targetPro. A match in DicTarProAndSouPro wins
        /// over one in UploadDicTarProAndSouPro, and an empty string means no link.
        /// </summary>
        private string GetSourceProName(TransSortPropertyViewEntity item, Sys_sysProperty targetPro)
        {
            if (item.DicTarProAndSouPro != null && item.DicTarProAndSouPro.Count > 0 && item.DicTarProAndSouPro.ContainsKey(targetPro))
            {
                return item.DicTarProAndSouPro[targetPro].Name;
            }
            else if (item.UploadDicTarProAndSouPro.Count > 0 && item.UploadDicTarProAndSouPro.ContainsKey(targetPro))
            {
                return item.UploadDicTarProAndSouPro[targetPro].Name;
            }
            return string.Empty;
        }

        private void dgvProValues_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            bool isOnlyShowNotNull = ckOnlyShowNotNull.Checked;
            bool isOnlyShowNotBind = ckOnlyShowNotBind.Checked;
            // Clicks on row or column headers report an index of -1 and are ignored.
            if (e.ColumnIndex < 0 || e.RowIndex < 0)
            {
                return;
            }
            // On a child row, the Set link opens the property picker and the Clear link removes
            // the link; other child cells do nothing.
            if (DataConvert.ToString(dgvProValues.Rows[e.RowIndex].Cells["key"].Value) == "child")
            {
                if (dgvProValues.Columns[e.ColumnIndex].Name == "Set")
                {

                    ModifyOnePro(e.RowIndex);
                    return;
                }
                else if (dgvProValues.Columns[e.ColumnIndex].Name == "Clear")
                {
                    ClearOnePro(e.RowIndex);
                    return;
                }
            }

            // On a parent row, only the tree toggle image column expands or collapses the
            // children.
            if (DataConvert.ToString(dgvProValues.Rows[e.RowIndex].Cells["key"].Value) == "parent")
            {
                if (dgvProValues.Columns[e.ColumnIndex].Name == "NodeImg")
                {

                    var item = dgvProValues.Rows[e.RowIndex].Tag as TransSortPropertyViewEntity;
                    // An expanded parent is collapsed by showing the closed image, resetting
                    // ShowChild to "0" and removing the rows below it.
                    if (item != null && DataConvert.ToInt(dgvProValues.Rows[e.RowIndex].Cells["showChild"].Value) == 1)
                    {
                        dgvProValues.Rows[e.RowIndex].Cells["NodeImg"].Value = Properties.Resources.closed;
                        dgvProValues.Rows[e.RowIndex].Cells["showChild"].Value = "0";
                        //删除子节点
                        for (int i = e.RowIndex + 1; i < dgvProValues.Rows.Count; i--, i++)
                        {
                            // The for-update "i--, i++" leaves i unchanged, so after each RemoveAt
                            // the next row moves into position i. Removal stops at the next parent
                            // row or at the end of the grid.
                            if (DataConvert.ToString(dgvProValues.Rows[i].Cells["key"].Value) == "parent")
                            {
                                break;
                            }
                            dgvProValues.Rows.RemoveAt(i);
                        }

                    }
                    else
                    {
                        // Parents that are not marked expanded are expanded with the current
                        // filter settings.
                        ExpandChild(item, e.RowIndex, isOnlyShowNotNull, isOnlyShowNotBind);
                    }
                }
            }
        }

        /// <summary>
        /// Removes the link for one child row. The owning parent is found by scanning upward, and
        /// the method returns early if no parent is found or the parent's Index falls outside
        /// _viewEntityList.
        /// </summary>
        private void ClearOnePro(int rowIndex)
        {
            var child = dgvProValues.Rows[rowIndex].Tag as Sys_sysProperty;
            int parentRowIndex = GetParentRowIndex(rowIndex);
            if (parentRowIndex < 0 || parentRowIndex > dgvProValues.Rows.Count - 1)
            {
                return;
            }

            var parentRowItem = dgvProValues.Rows[parentRowIndex].Tag as TransSortPropertyViewEntity;
            int index = DataConvert.ToInt(dgvProValues.Rows[parentRowIndex].Cells["Index"].Value);
            if (index < 0 || index > _viewEntityList.Count - 1)
            {
                return;
            }

            // The cleared cell gets the same highlight that ExpandChild gives an unlinked
            // property.
            dgvProValues.Rows[rowIndex].Cells["SourceProName"].Value = string.Empty;
            dgvProValues.Rows[rowIndex].Cells["SourceProName"].Style.BackColor = Color.Aquamarine;

            // The link is removed from both dictionaries, so neither GetSourceProName nor the
            // unmatched-only filter will see it afterwards.
            if (parentRowItem.DicTarProAndSouPro.ContainsKey(child))
            {
                parentRowItem.DicTarProAndSouPro.Remove(child);
            }
            if (parentRowItem.UploadDicTarProAndSouPro.ContainsKey(child))
            {
                parentRowItem.UploadDicTarProAndSouPro.Remove(child);
            }
            _viewEntityList[index] = parentRowItem;
        }

        /// <summary>
        /// Lets the user choose the source property for one child row. The parent and index checks
        /// are the same as in ClearOnePro.
        /// </summary>
        private void ModifyOnePro(int rowIndex)
        {
            var child = dgvProValues.Rows[rowIndex].Tag as Sys_sysProperty;
            int parentRowIndex = GetParentRowIndex(rowIndex);
            if (parentRowIndex < 0 || parentRowIndex > dgvProValues.Rows.Count - 1)
            {
                return;
            }

            var parentRowItem = dgvProValues.Rows[parentRowIndex].Tag as TransSortPropertyViewEntity;
            int index = DataConvert.ToInt(dgvProValues.Rows[parentRowIndex].Cells["Index"].Value);
            if (index < 0 || index > _viewEntityList.Count - 1)
            {
                return;
            }

            // The picker only opens when the category has source properties; otherwise the click
            // does nothing.
            if (parentRowItem.SourceSortProList.Count > 0)
            {
                //要寻找的目标源属性
                var sysProFrmChild = child;

                // The picker runs modally and gets the whole entity plus the target property being
                // matched.
                SelectPropertyView selectPropertyView = new SelectPropertyView(parentRowItem, sysProFrmChild);
                selectPropertyView.ShowDialog();
                if (selectPropertyView.DialogResult == DialogResult.OK)
                {
                    // On OK with a selection, any link in DicTarProAndSouPro is dropped and the
                    // choice is stored in UploadDicTarProAndSouPro. The chosen link then lives in
                    // one dictionary only.
                    if (selectPropertyView._selectedSysPro != null)
                    {
                        Sys_sysProperty selectProp = selectPropertyView._selectedSysPro;
                        dgvProValues.Rows[rowIndex].Cells["SourceProName"].Value = selectProp.Name;
                        dgvProValues.Rows[rowIndex].Cells["SourceProName"].Style.BackColor = Color.FromArgb(247, 245, 241);
                        if (parentRowItem.DicTarProAndSouPro.ContainsKey(child))
                        {
                            parentRowItem.DicTarProAndSouPro.Remove(child);
                        }
                        parentRowItem.UploadDicTarProAndSouPro[child] = selectProp;

                    }
                    else
                    {
                        // On OK with no selection, the row is cleared the same way ClearOnePro
                        // clears it.
                        dgvProValues.Rows[rowIndex].Cells["SourceProName"].Value = string.Empty;
                        dgvProValues.Rows[rowIndex].Cells["SourceProName"].Style.BackColor = Color.Aquamarine;
                        if (parentRowItem.DicTarProAndSouPro.ContainsKey(child))
                        {
                            parentRowItem.DicTarProAndSouPro.Remove(child);
                        }
                        if (parentRowItem.UploadDicTarProAndSouPro.ContainsKey(child))
                        {
                            parentRowItem.UploadDicTarProAndSouPro.Remove(child);
                        }
                    }
                    // Cancelling leaves both the grid and the entity unchanged; only an OK result
                    // reaches this write-back.
                    _viewEntityList[index] = parentRowItem;
                }
            }
        }

        /// <summary>
        /// Returns the nearest row at or above rowIndex whose Key is "parent". It returns -1 for a
        /// negative index, or when no parent row lies above.
        /// </summary>
        private int GetParentRowIndex(int rowIndex)
        {
            if (rowIndex < 0)
            {
                return -1;
            }
            for (int i = rowIndex; i >= 0; i--)
            {
                if (DataConvert.ToString(dgvProValues.Rows[i].Cells["key"].Value) == "parent")
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Double-clicking a parent row toggles it the same way the tree toggle image does.
        /// Double-clicking a child row opens the property picker, like its Set link.
        /// </summary>
        private void dgvProValues_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            bool isOnlyShowNotNull = ckOnlyShowNotNull.Checked;
            bool isOnlyShowNotBind = ckOnlyShowNotBind.Checked;

            if (e.ColumnIndex < 0 || e.RowIndex < 0)
            {
                return;
            }
            if (DataConvert.ToString(dgvProValues.Rows[e.RowIndex].Cells["key"].Value) == "parent")
            {
                //有子节点才允许展开，没有子节点则把双击事件转发到设定上去
                var item = dgvProValues.Rows[e.RowIndex].Tag as TransSortPropertyViewEntity;
                //有子节点并且已经展开，则收缩
                if (item != null && DataConvert.ToInt(dgvProValues.Rows[e.RowIndex].Cells["showChild"].Value) == 1)
                {
                    dgvProValues.Rows[e.RowIndex].Cells["NodeImg"].Value = Properties.Resources.closed;
                    dgvProValues.Rows[e.RowIndex].Cells["showChild"].Value = "0";
                    //删除子节点
                    for (int i = e.RowIndex + 1; i < dgvProValues.Rows.Count; i--, i++)
                    {
                        // The collapse loop works as in the click handler: i stays fixed while the
                        // following child rows are removed one by one.
                        if (DataConvert.ToString(dgvProValues.Rows[i].Cells["key"].Value) == "parent")
                        {
                            break;
                        }
                        dgvProValues.Rows.RemoveAt(i);
                    }

                }
                else
                {
                    ExpandChild(item, e.RowIndex, isOnlyShowNotNull, isOnlyShowNotBind);
                }
            }
            else if (DataConvert.ToString(dgvProValues.Rows[e.RowIndex].Cells["key"].Value) == "child")
            {
                ModifyOnePro(e.RowIndex);
            }
        }

        /// <summary>
        /// After confirmation, the whole edited list, including both mapping dictionaries, goes to
        /// the presenter.
        /// </summary>
        private void btnNextStep_Click(object sender, EventArgs e)
        {
            DialogResult result = XtraMessageBox.Show("下一步系统将根据您设定好的匹配关系进行商品详情的转换。" + Environment.NewLine + "您确定现在就开始进行商品详情的转换吗？",
                ToolInfo.GetToolName(Presenter.ToolCode) + "提示",
                MessageBoxButtons.OKCancel,
                MessageBoxIcon.Question,
                MessageBoxDefaultButton.Button1);
            if (result.Equals(DialogResult.OK))
            {
                Presenter.OnNext(_viewEntityList);
            }
        }

        private void btnBeforeStep_Click(object sender, EventArgs e)
        {
            Presenter.OnBeforeStep();
        }

        /// <summary>
        /// Asks for confirmation first, because restarting deletes the downloaded and edited
        /// product data.
        /// </summary>
        private void lnkRestart_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            DialogResult result = XtraMessageBox.Show("重新开始后，会把当前已下载和编辑的商品数据删除，您确定要重新开始吗?", ToolInfo.GetToolName(Presenter.ToolCode) + "提示",
                MessageBoxButtons.OKCancel);
            if (result.Equals(DialogResult.OK))
            {
                Presenter.OnReStart();
            }
        }



        /// <summary>
        /// Removes every child row and marks every parent as collapsed with the closed image.
        /// </summary>
        private void linkCloseAll_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            for (int i = 0; i < dgvProValues.Rows.Count; i++)
            {
                if (DataConvert.ToString(dgvProValues.Rows[i].Cells["key"].Value) == "child")
                {
                    // The post-decrement steps i back by one, so the row that moves up into the
                    // removed slot is checked on the next pass.
                    dgvProValues.Rows.RemoveAt(i--);
                }
                else
                {
                    dgvProValues.Rows[i].Cells["NodeImg"].Value = Properties.Resources.closed;
                    dgvProValues.Rows[i].Cells["showChild"].Value = "0";
                }
            }
        }

        /// <summary>
        /// Expands every parent not already marked expanded, using the current filter settings.
        /// </summary>
        private void linkOpenAll_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            bool isOnlyShowNotNull = ckOnlyShowNotNull.Checked;
            bool isOnlyShowNotBind = ckOnlyShowNotBind.Checked;
            // Walking from the last row upward means children inserted below row i never shift the
            // parent rows still to be visited.
            for (int i = dgvProValues.Rows.Count - 1; i >= 0; i--)
            {
                if (DataConvert.ToString(dgvProValues.Rows[i].Cells["key"].Value) == "parent")
                {
                    var item = dgvProValues.Rows[i].Tag as TransSortPropertyViewEntity;
                    if (DataConvert.ToInt(dgvProValues.Rows[i].Cells["showChild"].Value) != 1)
                    {
                        ExpandChild(item, i, isOnlyShowNotNull, isOnlyShowNotBind);
                    }
                }
            }
        }

        /// <summary>
        /// Reapplies the required-only filter. All child rows are removed first, then each parent
        /// still marked expanded is rebuilt with the new settings.
        /// </summary>
        private void ckOnlyShowNotNull_CheckedChanged(object sender, EventArgs e)
        {
            bool isOnlyShowNotNull = ckOnlyShowNotNull.Checked;
            bool isOnlyShowNotBind = ckOnlyShowNotBind.Checked;
            //先删除所有子行
            for (int i = 0; i < dgvProValues.Rows.Count; i++)
            {
                if (DataConvert.ToString(dgvProValues.Rows[i].Cells["key"].Value) == "child")
                {
                    dgvProValues.Rows.RemoveAt(i--);
                }
            }
            // ShowChild is not reset when the children are removed, so it records which parents to
            // rebuild. The backward walk keeps the parent indices valid as rows are inserted.
            for (int i = dgvProValues.Rows.Count - 1; i >= 0; i--)
            {
                if (DataConvert.ToString(dgvProValues.Rows[i].Cells["key"].Value) == "parent")
                {
                    var item = dgvProValues.Rows[i].Tag as TransSortPropertyViewEntity;
                    if (DataConvert.ToInt(dgvProValues.Rows[i].Cells["showChild"].Value) == 1)
                    {
                        ExpandChild(item, i, isOnlyShowNotNull, isOnlyShowNotBind);
                    }
                }
            }
        }
        /// <summary>
        /// Reapplies the unmatched-only filter with the same remove-then-rebuild steps as
        /// ckOnlyShowNotNull_CheckedChanged. Properties linked since the last rebuild drop out when
        /// the filter is on.
        /// </summary>
        private void ckOnlyShowNotBind_CheckedChanged(object sender, EventArgs e)
        {
            bool isOnlyShowNotNull = ckOnlyShowNotNull.Checked;
            bool isOnlyShowNotBind = ckOnlyShowNotBind.Checked;

            for (int i = 0; i < dgvProValues.Rows.Count; i++)
            {
                if (DataConvert.ToString(dgvProValues.Rows[i].Cells["key"].Value) == "child")
                {
                    dgvProValues.Rows.RemoveAt(i--);
                }
            }
            // Rebuilds from the bottom up so that inserting children under row i does not move the
            // parents above it.
            for (int i = dgvProValues.Rows.Count - 1; i >= 0; i--)
            {
                if (DataConvert.ToString(dgvProValues.Rows[i].Cells["key"].Value) == "parent")  
                {
                    var item = dgvProValues.Rows[i].Tag as TransSortPropertyViewEntity;
                    if (DataConvert.ToInt(dgvProValues.Rows[i].Cells["showChild"].Value) == 1)
                    {
                        ExpandChild(item, i, isOnlyShowNotNull, isOnlyShowNotBind);
                    }
                }
            }
        }
        #endregion

        private void panel1_Paint(object sender, PaintEventArgs e)
        {

        }
    }
}
