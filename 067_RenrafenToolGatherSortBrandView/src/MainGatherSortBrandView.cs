/*
 * Page for gathering brand words per category. The user searches the system categories, which are
 * loaded once into a DataTable, ticks the results and starts gathering through the presenter. The
 * presenter reports progress back through InitialProgressBar, ShowCurrentProgress and
 * HideProgressBar. The gathered brand list is re-read from the presenter and redrawn when the page
 * is shown, when a run finishes and after clearing. Category ids become display names by lookup in
 * the same DataTable, so names depend on ShowView having loaded it first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.CommOperate.Common;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.GatherSortBrand.Common;
using Renrafen.Tool.GatherSortBrand.IPresenter;
using Renrafen.Tool.GatherSortBrand.IView;
using Renrafen.Tool.GatherSortBrand.ViewEntity;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.GatherSortBrand.View
{
    /// <summary>
    /// 挖掘类目品牌词页面：查找类目，勾选后挖掘品牌词，显示挖掘到的品牌词
    /// </summary>
    public partial class MainGatherSortBrandView : XtraUserControl, IMainGatherSortBrandView
    {
        private IGSBPresenter _presenter;

        /// <summary>
        /// 淘宝的全部系统类目（第一次显示页面时读取）
        /// </summary>
        private DataTable _allSysSortDT;

        public MainGatherSortBrandView()
        {
            InitializeComponent();
        }

        #region implement IView
        public IGSBPresenter Presenter
        {
            get { return _presenter; }
            set { _presenter = value; }
        }

        public void ShowView()
        {
            ToolViewBase toolview = ToolInfo.GetToolView(CommonData.ToolCode);
            if (toolview != null)
            {
                toolview.DisplayView(this);
            }
            // The category table is loaded only on the first ShowView and reused afterwards by
            // searches and name lookups.
            if (_allSysSortDT == null)
            {
                _allSysSortDT = Presenter.GetAllSysSortDT();
            }
            ShowGatherBrandInfo();
        }

        public void InitialProgressBar(string taskInfo, int maxValue, int curValue)
        {
            this.renrafenProgressBar.Initial(taskInfo, maxValue, curValue);
            this.renrafenProgressBar.Visible = true;
            // Search, gather and clear stay disabled while the bar is visible, so no second run
            // can start; HideProgressBar turns them back on.
            SetButtonsEnabled(false);
        }

        public void ShowCurrentProgress(ProgressBarViewEntity viewEntity)
        {
            this.renrafenProgressBar.SetCurrentProgress(viewEntity.MaxValue, viewEntity.CurValue, viewEntity.ProgressInfo, viewEntity.TaskInfo);
        }

        public void HideProgressBar()
        {
            this.renrafenProgressBar.Visible = false;
            SetButtonsEnabled(true);
            // Refreshing here shows the brand words gathered by the run that just ended.
            ShowGatherBrandInfo();
        }
        #endregion

        #region 事件
        private void btnSearch_Click(object sender, EventArgs e)
        {
            string searchStr = this.txtSearch.Text.Trim();
            if (string.IsNullOrEmpty(searchStr))
            {
                XtraMessageBox.Show("请输入要查找的类目名称。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // Only the keys of the returned dictionary are used. Each matching category is added
            // already ticked, with its display name and its id, which btnGather_Click reads back
            // from the Bean's Value.
            Dictionary<int, int> sortInfo = Presenter.GetSearchSortInfo(_allSysSortDT, searchStr);
            this.chkLstSort.Items.Clear();
            foreach (int sortId in sortInfo.Keys)
            {
                this.chkLstSort.Items.Add(new Bean(GetSortName(sortId), DataConvert.ToString(sortId)), true);
            }
            if (this.chkLstSort.Items.Count <= 0)
            {
                XtraMessageBox.Show("没有找到包含“" + searchStr + "”的类目。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void chkAll_CheckedChanged(object sender, EventArgs e)
        {
            // Applies the select-all box to every listed category. Results of a new search are
            // ticked whatever the box shows.
            for (int i = 0; i < this.chkLstSort.Items.Count; i++)
            {
                this.chkLstSort.SetItemChecked(i, this.chkAll.Checked);
            }
        }

        private void btnGather_Click(object sender, EventArgs e)
        {
            if (!Presenter.IsServiceOrder())
            {
                XtraMessageBox.Show("您还没有订购本工具，订购后才能挖掘品牌词。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            string brandSepChar = this.txtSepChar.Text;
            // The separator must be exactly one character: an empty box or ",;" is rejected.
            if (brandSepChar.Length != 1)
            {
                XtraMessageBox.Show("品牌词分隔符只能是一个字符。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            IList<int> sortIds = new List<int>();
            // Only ticked categories are gathered, and their ids are parsed back from each Bean's
            // Value.
            foreach (Bean item in this.chkLstSort.CheckedItems)
            {
                sortIds.Add(DataConvert.ToInt(item.Value));
            }
            if (sortIds.Count <= 0)
            {
                XtraMessageBox.Show("请先查找并勾选要挖掘的类目。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            string errorInfo;
            // Error text is shown only after the call returns; the progress display is driven by
            // the presenter through the progress methods above.
            Presenter.GatherSortBrandBySIds(sortIds, brandSepChar, out errorInfo);
            if (!string.IsNullOrEmpty(errorInfo))
            {
                XtraMessageBox.Show(errorInfo, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            if (XtraMessageBox.Show("确定要清空挖掘到的品牌词吗？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
            {
                return;
            }
            Presenter.ClearGatherBrandInfo();
            ShowGatherBrandInfo();
        }
        #endregion

        #region 私有方法
        /// <summary>
        /// 显示挖掘到的品牌词：每个类目一行
        /// </summary>
        private void ShowGatherBrandInfo()
        {
            this.lvBrand.Items.Clear();
            IList<Sp_itemContent> brandList = Presenter.GetGatherBrandInfo();
            if (brandList == null)
            {
                return;
            }
            foreach (Sp_itemContent brand in brandList)
            {
                // Each row's Uploadfailmsg is read as the category id and shown by its display
                // name, with the brand text in the second column.
                ListViewItem item = new ListViewItem(GetSortName(DataConvert.ToInt(brand.Uploadfailmsg)));
                item.SubItems.Add(brand.Content);
                this.lvBrand.Items.Add(item);
            }
        }

        /// <summary>
        /// 类目的显示名称：有路径时为路径，否则为名称；类目不在系统类目中时为类目Id
        /// </summary>
        private string GetSortName(int sortId)
        {
            if (_allSysSortDT != null)
            {
                // Looks the id up with a DataTable filter expression: id 50 becomes "id=50", and
                // the first matching row gives its path, or its name when the path is empty.
                DataRow[] rows = _allSysSortDT.Select("id=" + sortId);
                if (rows.Length > 0)
                {
                    string path = DataConvert.ToString(rows[0]["path"]);
                    return string.IsNullOrEmpty(path) ? DataConvert.ToString(rows[0]["name"]) : path;
                }
            }
            // Ids not found, and every id before the table is loaded, fall back to the id as text.
            return DataConvert.ToString(sortId);
        }

        private void SetButtonsEnabled(bool enabled)
        {
            this.btnSearch.Enabled = enabled;
            this.btnGather.Enabled = enabled;
            this.btnClear.Enabled = enabled;
        }
        #endregion
    }
}
