/*
 * Lets the user pick one Amazon_browseNode category by drilling through side-by-side list boxes,
 * one per tree level, and returns the chosen leaf's id. ShowUseDialog resets state, fills listBox1
 * with root nodes and blocks until the dialog closes. Picking an item in column n loads its
 * children into column n+1. Columns past the three designer boxes are created on demand inside the
 * scrolling panel. A selection with no children marks a leaf: it enables saving and is recorded in
 * _sortId. Search looks nodes up by name, rebuilds each match's ancestor chain root first and
 * replays it as column selections, with Prev/Next stepping through the matches.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.BookGather.View
{
    /// <summary>
    /// 选择商品类目对话框
    /// </summary>
    internal class SelectPrdSortView : XtraForm
    {
        /// <summary>
        /// GetBlank appends this to names of nodes that have children, so "&gt;" marks an
        /// expandable entry. GetSortPath later uses it as the separator in the path label.
        /// </summary>
        private readonly string ChildChar = ">";
        private readonly string ChildWithBlank = " > ";
        /// <summary>
        /// Id of the chosen leaf node. It is set only when a selection yields no children, and
        /// ShowUseDialog returns it when the dialog ends with OK.
        /// </summary>
        private int _sortId;
        /// <summary>
        /// Matches for the current keyword from LoadListView; Prev/Next index into it with
        /// _currentSearchIndex.
        /// </summary>
        private IList<Amazon_browseNode> _searchSortList;
        /// <summary>
        /// Read only by the parameterless SearchSort: true means its next call must load results
        /// and relabel the search button.
        /// </summary>
        private bool _firstSearch = true;
        /// <summary>
        /// Position in _searchSortList of the match being shown; ChangeButtonEnabled derives the
        /// Prev/Next states from it.
        /// </summary>
        private int _currentSearchIndex;
        private int _sysId;

        private IContainer components;
        private TableLayoutPanel tableLayoutPanel1;
        private PanelControl panel1;
        private Panel palChoose;
        private PanelControl panel3;
        private TextEdit txtSearch;
        private SimpleButton btnSearch;
        private LabelControl lblSearch;
        private SimpleButton btnCancel;
        private SimpleButton btnSave;
        private ListBox listBox1;
        private SimpleButton btnPrev;
        private SimpleButton btnNext;
        private PictureEdit pictureEdit1;
        private PictureEdit pictureEdit2;
        private Label lblSort;
        private Label label1;
        private ListBox listBox3;
        private ListBox listBox2;

        public SelectPrdSortView()
        {
            // The icon is assigned after InitializeComponent, so the shared ToolBox icon replaces
            // the one loaded from resources.
            InitializeComponent();
            Icon = ToolServer.ToolBoxIcon;
        }

        private void ProductCatalogChoose_Load(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Pads a name to a display width of 36 and then appends ChildChar, so the "&gt;" markers
        /// line up. Characters below 255 count as width 1 and others as 2. "Books" has width 5, so
        /// it gets 31 spaces and then "&gt;"; four CJK characters have width 8 and get 28 spaces. A
        /// name of width 36 or more gets no padding, only the "&gt;".
        /// </summary>
        private string GetBlank(string str)
        {
            char[] charArr = str.ToCharArray();
            int length = 0;
            for (int i = 0; i < charArr.Length; i++)
            {
                if (charArr[i] < 255)
                {
                    length += 1;
                }
                else
                {
                    length += 2;
                }
            }
            length = 36 - length;
            for (int i = 0; i < length; i++)
            {
                str += " ";
            }
            return str + ChildChar;
        }
        /// <summary>
        /// Undoes GetBlank: it drops the trailing ChildChar and the padding; a name without it
        /// comes back unchanged.
        /// </summary>
        private string GetNoBlank(string str)
        {
            if (str.EndsWith(ChildChar))
            {
                return str.Substring(0, str.Length - 1).Trim();
            }
            return str;
        }
        /// <summary>
        /// Fills a column with the children of parentId that match sortName. Each child's Name is
        /// rewritten in place with GetBlank when its hasChild flag is set. On a null or empty
        /// result the box is left as it was.
        /// </summary>
        private void InitListBox(ListBox box, int parentId, string sortName)
        {
            var list = ToolServer.BaseData.GetAmazonBrowseNodeList(sortName, parentId);
            if (list != null && list.Count > 0)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    string name = list[i].Name;
                    if (list[i].EntityCustom.GetBoolean("hasChild"))
                    {
                        name = GetBlank(name);
                    }
                    list[i].Name = name;
                }
                box.DataSource = list;
                box.DisplayMember = "Name";
                box.ValueMember = "Id";
                // Clearing the selection after binding leaves no item pre-selected, so the path
                // label and _sortId change only when an item is picked.
                box.SelectedIndex = -1;
            }
        }
        /// <summary>
        /// Reports whether parentId has any child nodes, using no name filter.
        /// </summary>
        private bool CheckHasChild(int parentId)
        {          
            var list = ToolServer.BaseData.GetAmazonBrowseNodeList(null, parentId);
            if (list != null && list.Count > 0)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Unfiltered fill used for every column after a selection. Nulling DataSource before
        /// rebinding forces the box to reload even if it was already bound. With no children,
        /// listBox2 and listBox3 stay visible as empty columns while any other box is hidden. The
        /// caller then reads the empty Items as a leaf.
        /// </summary>
        private void InitListBox(ListBox box, int parentId)
        {
            var list = ToolServer.BaseData.GetAmazonBrowseNodeList(null, parentId);
            if (list != null && list.Count > 0)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    string name = list[i].Name;
                    if (list[i].EntityCustom.GetBoolean("hasChild"))
                    {
                        name = GetBlank(name);
                    }
                    list[i].Name = name;
                }
                box.DataSource = null;
                box.DataSource = list;
                box.DisplayMember = "Name";
                box.ValueMember = "Id";
                box.SelectedIndex = -1;
                box.Visible = true;
                return;
            }
            else
            {
                if (box.Name == "listBox2" || box.Name == "listBox3")
                {
                    box.Visible = true;
                    return;
                }
                box.Visible = false;
            }
        }
        /// <summary>
        /// Drill-down for the first column. The Focused check lets only user picks, or picks
        /// SearchSort makes after focusing the box, cascade; selection changes raised during
        /// binding are ignored. The next column's name is the last digit plus one, so "listBox1"
        /// gives "listBox2". Every column from 2 on is cleared before the children are loaded.
        /// </summary>
        private void listBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (listBox1.Focused == false)
            {
                return;
            }
            int value = DataConvert.ToInt(listBox1.SelectedValue);
            if (value>0)
            {
                string name = listBox1.Name.Substring(0, listBox1.Name.Length - 1) + (DataConvert.ToInt(listBox1.Name.Substring(listBox1.Name.Length - 1)) + 1).ToString();
                Point p = default(Point);
                p.X = listBox1.Right + 5;
                p.Y = 7;
                ListBox box = GetListBox(name, p);
                ListBoxVisibleAndDataClear(2);
                InitListBox(box, value);
                // An empty next column means the selected node is a leaf, and only then is saving
                // allowed and _sortId updated. Choosing a parent disables save, though _sortId
                // keeps its earlier value until a new leaf is picked.
                if (box.Items.Count > 0)
                {
                    btnSave.Enabled = false;
                }
                else
                {
                    btnSave.Enabled = true;
                    _sortId = listBox1.SelectedValue==null?0:DataConvert.ToInt(listBox1.SelectedValue);
                }
                lblSort.Text = GetSortPath();
                
            }
        }
        /// <summary>
        /// Returns the column with this name anywhere inside palChoose. If none exists, it creates
        /// one at the given point, wires it to listBox_SelectedIndexChanged and adds it to the
        /// panel. Created boxes are reused later; ListBoxVisibleAndDataClear hides them rather than
        /// removing them.
        /// </summary>
        private ListBox GetListBox(string name,Point point)
        {
            ListBox box = null;
            Control[] ctrl = palChoose.Controls.Find(name, true);
            if (ctrl != null && ctrl.Length>0)
            {
                box = ctrl[0] as ListBox;
            }
            else
            {
                box = new ListBox();
                box.FormattingEnabled = true;
                box.ItemHeight = 12;
                box.Location = point;
                box.Name = name;
                box.Size = new System.Drawing.Size(252, 304);
                box.Visible = true;
                box.SelectedIndexChanged += new EventHandler(listBox_SelectedIndexChanged);
                palChoose.Controls.Add(box);
            }
            
            return box;
        }
        /// <summary>
        /// Same drill-down as the designer columns, used for boxes made by GetListBox: "listBox4"
        /// loads "listBox5" and clears from column 5 onward. Afterwards the panel scrolls so the
        /// new column is visible.
        /// </summary>
        private void listBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            ListBox lbox = sender as ListBox;
            if (lbox.Focused == false)
            {
                return;
            }
            int value = DataConvert.ToInt(lbox.SelectedValue);
            if (value > 0)
            {
                string name = lbox.Name.Substring(0, lbox.Name.Length - 1) + (DataConvert.ToInt(lbox.Name.Substring(lbox.Name.Length - 1)) + 1).ToString();
                Point p = default(Point);
                p.X = lbox.Right + 5;
                p.Y = 7;
                ListBox box = GetListBox(name, p);
                ListBoxVisibleAndDataClear(DataConvert.ToInt(lbox.Name.Substring(lbox.Name.Length - 1)) + 1);
                InitListBox(box, value);
                if (box.Items.Count > 0)
                {
                    btnSave.Enabled = false;
                }
                else
                {
                    btnSave.Enabled = true;
                    _sortId = lbox.SelectedValue == null ? 0 : DataConvert.ToInt(lbox.SelectedValue);
                }
                lblSort.Text = GetSortPath();
                MoveScrollBar(box);
            }
        }
        /// <summary>
        /// Builds the label by walking listBox1, listBox2 and so on up to the panel's control
        /// count, joining each selected node's Name with every space removed. Parent names end in
        /// ChildChar, so the padding vanishes and "&gt;" remains as separator: "Books" then
        /// "Fiction" gives "Books&gt;Fiction". Spaces inside names are dropped too. Cleared columns
        /// have no selected item and add nothing.
        /// </summary>
        private string GetSortPath()
        {
            string path = "";
            for (int i=1;i<=palChoose.Controls.Count;i++)
            {
                string name = "listBox" + i;
                Control[] ctrls = palChoose.Controls.Find(name,true);
                if (ctrls != null && ctrls.Length > 0)
                {
                    if (ctrls[0] as ListBox != null)
                    {
                        ListBox lbox = ctrls[0] as ListBox;
                        if(lbox != null && lbox.SelectedItem!=null)
                        {
                            Amazon_browseNode sort = lbox.SelectedItem as Amazon_browseNode;
                            if (sort != null)
                            {
                                path += sort.Name.Replace(" ", string.Empty);
                            }
                        }
                    }
                }
            }
            return path;
        }
        /// <summary>
        /// Empties every column from listBox{index} up to the panel's control count, so no children
        /// remain from an earlier branch. listBox2 and listBox3 only lose their data and stay
        /// visible to keep the three-column layout; higher columns are also hidden. Nothing happens
        /// when index exceeds the control count.
        /// </summary>
        private void ListBoxVisibleAndDataClear(int index)
        {
            if (palChoose.Controls != null && palChoose.Controls.Count > 0 && index <= palChoose.Controls.Count)
            {
                for (int i = index; i <= palChoose.Controls.Count; i++)
                {
                    string name = "listBox" + i;
                    Control[] ctrl = palChoose.Controls.Find(name, true);
                    if (ctrl != null && ctrl.Length > 0)
                    {
                        if (ctrl[0] as ListBox != null)
                        {
                            ListBox box = ctrl[0] as ListBox;
                            if (box.Name == "listBox2" || box.Name == "listBox3")
                            {
                                box.DataSource = null;
                                continue;
                            }
                            box.DataSource = null;
                            box.Visible = false;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// palChoose has AutoScroll set, so this scrolls horizontally to bring a newly filled
        /// column into view.
        /// </summary>
        private void MoveScrollBar(Control ctl)
        {
            palChoose.ScrollControlIntoView(ctl);
        }

        #region 搜索类目
        /// <summary>
        /// Loads matches for the trimmed keyword, then tries them in order until one can be
        /// replayed into the columns. With no matches the loop body never runs, so no message
        /// appears and both navigation buttons end up disabled. The loop does not change
        /// _currentSearchIndex, which LoadListView left at 0.
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(txtSearch.Text.Trim())) return;
            LoadListView();          
            var isSearch = false;
            for (var i = 0; i < _searchSortList.Count; i++)
            {
                SearchSort(i, ref isSearch);
                if (isSearch)
                {
                    break;
                }
            }
            ChangeButtonEnabled();
        }

        /// <summary>
        /// Steps back one match and replays it; at the first match nothing happens.
        /// </summary>
        private void btnPrev_Click(object sender, EventArgs e)
        {
            if (_currentSearchIndex > 0)
            {
                var isSearch = false;
                _currentSearchIndex--;
                SearchSort(_currentSearchIndex, ref  isSearch);
                ChangeButtonEnabled();
            }
        }

        /// <summary>
        /// Steps forward one match and replays it; at the last match nothing happens.
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        {
            if (_currentSearchIndex < _searchSortList.Count - 1)
            {
                var isSearch = false;
                _currentSearchIndex++;
                SearchSort(_currentSearchIndex, ref isSearch);
                ChangeButtonEnabled();
            }
        }

        /// <summary>
        /// With 3 matches, index 0 disables Prev and enables Next, index 1 enables both, and index
        /// 2 disables Next. With one match both are off, because index 0 is also the last.
        /// </summary>
        private void ChangeButtonEnabled()
        {
            if (_searchSortList.Count == 0)
            {
                btnPrev.Enabled = false;
                btnNext.Enabled = false;
                return;
            }
            if (_currentSearchIndex == 0)
            {
                btnPrev.Enabled = false;
            }
            else
            {
                btnPrev.Enabled = true;
            }
            if (_currentSearchIndex==_searchSortList.Count-1)
            {
                btnNext.Enabled = false;
            }
            else
            {
                btnNext.Enabled = true;
            }
        }

        /// <summary>
        /// Replays the match at currentSearchIndex. SelectSort gives its ancestor chain root first,
        /// and level j is sought in listBox{j+1} anywhere on the form. Focusing the box before
        /// setting SelectedItem lets its SelectedIndexChanged handler pass the Focused check and
        /// load the next column, which the following iteration then searches. isSearch becomes true
        /// when any level matches, and an empty column or one lacking the node is skipped. With no
        /// results it shows a not-found message and leaves isSearch untouched.
        /// </summary>
        private void SearchSort(int currentSearchIndex, ref bool isSearch)
        {
            if (_searchSortList.Count == 0)
            {
                XtraMessageBox.Show("抱歉，没有找到相关的类目");
                return;
            }
            isSearch = false;
            var selectSort = SelectSort(_searchSortList[currentSearchIndex].Id);
            for (var j = 0; j < selectSort.Count; j++)
            {
                var id = selectSort[j].Id;
                var ctrls = Controls.Find("listBox" + (j + 1), true);
                if (ctrls != null && ctrls.Length > 0)
                {
                    var listbox = (ListBox)Controls.Find("listBox" + (j + 1), true)[0];       
                    if (listbox.Items.Count <= 0) continue;
                    foreach (var item in listbox.Items)
                    {
                        var sort = item as Amazon_browseNode;
                        if (sort != null && sort.Id == id)
                        {
                            listbox.Focus();
                            listbox.SelectedItem = item;
                            isSearch = true;
                            break;
                        }
                    }   
                }
                

            }
        }

        /// <summary>
        /// Single-button variant. The first call loads matches and relabels the search button as
        /// next; each later call replays one match and advances the index. Once the index passes
        /// the end, it shows an end-of-results notice and resets for a fresh search. With zero
        /// matches that notice appears at once, because 0 is not less than 0.
        /// </summary>
        private void SearchSort()
        {
            if (string.IsNullOrEmpty(txtSearch.Text.Trim())) return;
            if (_firstSearch)
            {
                LoadListView();
                _firstSearch = false;
                btnSearch.Text = "下一个";
            }

            if (_currentSearchIndex >= _searchSortList.Count)
            {
                XtraMessageBox.Show("已到达搜索末端", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                _firstSearch = true;
                _currentSearchIndex = 0;
                btnSearch.Text = "搜索";
                return;
            }

            if (_searchSortList.Count <= 0)
            {
             
                return;
            }
            var selectSort = SelectSort(_searchSortList[_currentSearchIndex].Id);
            for (var j = 0; j < selectSort.Count; j++)
            {
                var id = selectSort[j].Id;
                var ctrls = Controls.Find("listBox" + (j + 1), true);
                if (ctrls != null && ctrls.Length > 0)
                {
                    var listbox = (ListBox)Controls.Find("listBox" + (j + 1), true)[0];
                    if (listbox.Items.Count <= 0) continue;
                    foreach (var item in listbox.Items)
                    {
                        var sort = item as Amazon_browseNode;
                        if (sort != null && sort.Id == id)
                        {
                            listbox.Focus();
                            listbox.SelectedItem = item;
                            break;
                        }
                    }
                }         
            }
            _currentSearchIndex++;
        }

        /// <summary>
        /// The loaded matches belong to the previous keyword, so navigation stays disabled until
        /// another search recomputes the button states.
        /// </summary>
        private void txtSearch_TextChanged(object sender, EventArgs e)
        {
            btnPrev.Enabled = false;
            btnNext.Enabled = false;
        }

        private void LoadListView()
        {
            // The index is reset before the keyword check, so it is 0 even when an empty keyword
            // returns early and the old results stay.
            _currentSearchIndex = 0;
            var keyWord = txtSearch.Text.Trim();
            if (string.IsNullOrEmpty(keyWord)) return;
            _searchSortList = ToolServer.BaseData.GetAmazonBrowseNodeListByName(keyWord);
        }

        /// <summary>
        /// Returns the node's chain from the root down to the node. For node 30, whose parent 20
        /// has parent 10 with Parentid 0, SetSortList collects 30, 20, 10. The reversal yields 10,
        /// 20, 30, the order in which the columns are filled.
        /// </summary>
        private IList<Amazon_browseNode> SelectSort(int sysSortId)
        {
            IList<Amazon_browseNode> list = new List<Amazon_browseNode>();
            SetSortList(list, sysSortId);
            IList<Amazon_browseNode> orderList = new List<Amazon_browseNode>();
            for (var i = list.Count - 1; i >= 0; i--)
            {
                orderList.Add(list[i]);
            }
            return orderList;
        }

        /// <summary>
        /// Adds the node and then, recursively, its ancestors. It stops at a Parentid of 0 or
        /// below, or at an id with no node, in which case the chain starts below the root.
        /// </summary>
        private void SetSortList(IList<Amazon_browseNode> list, int sortid)
        {
            var item = ToolServer.BaseData.GetAmazonBrowseNodeById(sortid);
            if (item == null)
            {
                return;
            }
            list.Add(item);
            var pid = item.Parentid;
            if (pid <= 0)
            {
                return;
            }
            SetSortList(list, pid);
        }
        #endregion

        /// <summary>
        /// Accepts only once a leaf id has been recorded; the OK result is what makes ShowUseDialog
        /// return _sortId.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            if (_sortId > 0)
            {
                DialogResult = DialogResult.OK;
                Close();
                return;
            }
            else
            {
                XtraMessageBox.Show("请先选择商品类目");
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // With _sortId zeroed and no OK result, ShowUseDialog returns 0.
            _sortId = 0;
            Close();
        }

        private void txtSearch_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Enter runs the same search as the button; the handler uses neither argument, so
                // nulls are passed.
                btnSearch_Click(null, null);
            }
        }

        /// <summary>
        /// Resets all per-use state so one instance can be shown repeatedly, then fills listBox1
        /// with root nodes (parent 0) filtered by sortName. It blocks in ShowDialog and returns the
        /// chosen leaf id on OK, otherwise 0. ChangeButtonEnabled disables Prev and Next here
        /// because the fresh result list is empty.
        /// </summary>
        public int ShowUseDialog(int sysId,string sortName)
        {
            _sysId = sysId;
            _sortId = 0;
            _searchSortList = new List<Amazon_browseNode>();
            _currentSearchIndex = 0;
            _firstSearch = true;
            txtSearch.Text = null;
            listBox1.DataSource = null;
            btnSave.Enabled = false;
            ChangeButtonEnabled();
            InitListBox(listBox1, 0, sortName);
            ShowDialog();
            if (DialogResult == DialogResult.OK)
            {
                return _sortId;
            }
            return 0;
        }

        /// <summary>
        /// Same as the other overload, but listBox1 lists all root nodes unfiltered; if there are
        /// none, InitListBox hides listBox1.
        /// </summary>
        public int ShowUseDialog(int sysId)
        {
            _sysId = sysId;
            _sortId = 0;
            _searchSortList = new List<Amazon_browseNode>();
            _currentSearchIndex = 0;
            _firstSearch = true;
            txtSearch.Text = null;
            listBox1.DataSource = null;
            btnSave.Enabled = false;
            ChangeButtonEnabled();
            InitListBox(listBox1, 0);
            ShowDialog();
            if (DialogResult == DialogResult.OK)
            {
                return _sortId;
            }
            return 0;
        }

        /// <summary>
        /// Drill-down from listBox2 into listBox3, clearing from column 3 onward.
        /// </summary>
        private void listBox2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (listBox2.Focused == false)
            {
                return;
            }
            int value = DataConvert.ToInt(listBox2.SelectedValue);
            if (value > 0)
            {
                string name = listBox2.Name.Substring(0, listBox2.Name.Length - 1) + (DataConvert.ToInt(listBox2.Name.Substring(listBox2.Name.Length - 1)) + 1).ToString();
                Point p = default(Point);
                p.X = listBox2.Right + 5;
                p.Y = 7;
                ListBox box = GetListBox(name, p);
                ListBoxVisibleAndDataClear(3);
                InitListBox(box, value);
                if (box.Items.Count > 0)
                {
                    btnSave.Enabled = false;
                }
                else
                {
                    btnSave.Enabled = true;
                    _sortId = listBox2.SelectedValue == null ? 0 : DataConvert.ToInt(listBox2.SelectedValue);
                }
                lblSort.Text = GetSortPath();
                
            }
        }

        /// <summary>
        /// Drill-down from listBox3 into listBox4, which GetListBox creates on first use; it clears
        /// from column 4 onward and scrolls to the new column.
        /// </summary>
        private void listBox3_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (listBox3.Focused == false)
            {
                return;
            }
            int value = DataConvert.ToInt(listBox3.SelectedValue);
            if (value > 0)
            {
                string name = listBox3.Name.Substring(0, listBox3.Name.Length - 1) + (DataConvert.ToInt(listBox3.Name.Substring(listBox3.Name.Length - 1)) + 1).ToString();
                Point p = default(Point);
                p.X = listBox3.Right + 5;
                p.Y = 7;
                ListBox box = GetListBox(name, p);
                ListBoxVisibleAndDataClear(4);
                InitListBox(box, value);
                if (box.Items.Count > 0)
                {
                    btnSave.Enabled = false;
                }
                else
                {
                    btnSave.Enabled = true;
                    _sortId = listBox3.SelectedValue == null ? 0 : DataConvert.ToInt(listBox3.SelectedValue);
                }
                lblSort.Text = GetSortPath();
                MoveScrollBar(box);
            }
        }

        /// <summary>
        /// Disposes the designer components together with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the fixed layout: a search row, the auto-scrolling palChoose holding listBox1 to
        /// listBox3 side by side, and a bottom row with the path label and OK/Cancel. The designer
        /// names "listBox1" to "listBox3" follow the naming pattern the code searches by.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SelectPrdSortView));
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.panel1 = new PanelControl();
            this.pictureEdit1 = new PictureEdit();
            this.txtSearch = new TextEdit();
            this.btnPrev = new SimpleButton();
            this.btnNext = new SimpleButton();
            this.btnSearch = new SimpleButton();
            this.lblSearch = new LabelControl();
            this.palChoose = new Panel();
            this.listBox1 = new ListBox();
            this.panel3 = new PanelControl();
            this.lblSort = new Label();
            this.label1 = new Label();
            this.pictureEdit2 = new PictureEdit();
            this.btnCancel = new SimpleButton();
            this.btnSave = new SimpleButton();
            this.listBox2 = new ListBox();
            this.listBox3 = new ListBox();
            this.tableLayoutPanel1.SuspendLayout();
            ((ISupportInitialize)(this.panel1)).BeginInit();
            this.panel1.SuspendLayout();
            ((ISupportInitialize)(this.pictureEdit1.Properties)).BeginInit();
            ((ISupportInitialize)(this.txtSearch.Properties)).BeginInit();
            this.palChoose.SuspendLayout();
            ((ISupportInitialize)(this.panel3)).BeginInit();
            this.panel3.SuspendLayout();
            ((ISupportInitialize)(this.pictureEdit2.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.palChoose, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.panel3, 0, 2);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Location = new Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 40F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 65F));
            this.tableLayoutPanel1.Size = new Size(783, 442);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panel1.Controls.Add(this.pictureEdit1);
            this.panel1.Controls.Add(this.txtSearch);
            this.panel1.Controls.Add(this.btnPrev);
            this.panel1.Controls.Add(this.btnNext);
            this.panel1.Controls.Add(this.btnSearch);
            this.panel1.Controls.Add(this.lblSearch);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Location = new Point(3, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(777, 34);
            this.panel1.TabIndex = 0;
            // 
            // pictureEdit1
            // 
            this.pictureEdit1.Dock = DockStyle.Bottom;
            this.pictureEdit1.Location = new Point(0, 33);
            this.pictureEdit1.Name = "pictureEdit1";
            this.pictureEdit1.Properties.ShowMenu = false;
            this.pictureEdit1.Size = new Size(777, 1);
            this.pictureEdit1.TabIndex = 3;
            // 
            // txtSearch
            // 
            this.txtSearch.Location = new Point(66, 8);
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.Size = new Size(247, 21);
            this.txtSearch.TabIndex = 2;
            this.txtSearch.KeyDown += new KeyEventHandler(this.txtSearch_KeyDown);
            this.txtSearch.TextChanged += new EventHandler(this.txtSearch_TextChanged);
            // 
            // btnPrev
            // 
            this.btnPrev.Enabled = false;
            this.btnPrev.Location = new Point(406, 6);
            this.btnPrev.Name = "btnPrev";
            this.btnPrev.Size = new Size(75, 23);
            this.btnPrev.TabIndex = 1;
            this.btnPrev.Text = "上一个";
            this.btnPrev.Click += new EventHandler(this.btnPrev_Click);
            // 
            // btnNext
            // 
            this.btnNext.Enabled = false;
            this.btnNext.Location = new Point(487, 6);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new Size(75, 23);
            this.btnNext.TabIndex = 1;
            this.btnNext.Text = "下一个";
            this.btnNext.Click += new EventHandler(this.btnNext_Click);
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new Point(325, 6);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new Size(75, 23);
            this.btnSearch.TabIndex = 1;
            this.btnSearch.Text = "搜索";
            this.btnSearch.Click += new EventHandler(this.btnSearch_Click);
            // 
            // lblSearch
            // 
            this.lblSearch.Location = new Point(4, 10);
            this.lblSearch.Name = "lblSearch";
            this.lblSearch.Size = new Size(48, 14);
            this.lblSearch.TabIndex = 0;
            this.lblSearch.Text = "类目搜索";
            // 
            // palChoose
            // 
            this.palChoose.AutoScroll = true;
            this.palChoose.Controls.Add(this.listBox3);
            this.palChoose.Controls.Add(this.listBox2);
            this.palChoose.Controls.Add(this.listBox1);
            this.palChoose.Dock = DockStyle.Fill;
            this.palChoose.Location = new Point(3, 43);
            this.palChoose.Name = "palChoose";
            this.palChoose.Size = new Size(777, 331);
            this.palChoose.TabIndex = 1;
            // 
            // listBox1
            // 
            this.listBox1.FormattingEnabled = true;
            this.listBox1.ItemHeight = 12;
            this.listBox1.Location = new Point(3, 7);
            this.listBox1.Name = "listBox1";
            this.listBox1.Size = new Size(250, 304);
            this.listBox1.TabIndex = 0;
            this.listBox1.SelectedIndexChanged += new EventHandler(this.listBox1_SelectedIndexChanged);
            // 
            // panel3
            // 
            this.panel3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panel3.Controls.Add(this.lblSort);
            this.panel3.Controls.Add(this.label1);
            this.panel3.Controls.Add(this.pictureEdit2);
            this.panel3.Controls.Add(this.btnCancel);
            this.panel3.Controls.Add(this.btnSave);
            this.panel3.Dock = DockStyle.Fill;
            this.panel3.Location = new Point(3, 380);
            this.panel3.Name = "panel3";
            this.panel3.Size = new Size(777, 59);
            this.panel3.TabIndex = 2;
            // 
            // lblSort
            // 
            this.lblSort.AutoSize = true;
            this.lblSort.ForeColor = Color.Blue;
            this.lblSort.Location = new Point(119, 20);
            this.lblSort.Name = "lblSort";
            this.lblSort.Size = new Size(0, 14);
            this.lblSort.TabIndex = 6;
            // 
            // label1
            // 
            this.label1.Location = new Point(9, 20);
            this.label1.Name = "label1";
            this.label1.Size = new Size(105, 14);
            this.label1.TabIndex = 5;
            this.label1.Text = "你选择的分类是：";
            // 
            // pictureEdit2
            // 
            this.pictureEdit2.Dock = DockStyle.Top;
            this.pictureEdit2.Location = new Point(0, 0);
            this.pictureEdit2.Name = "pictureEdit2";
            this.pictureEdit2.Properties.ShowMenu = false;
            this.pictureEdit2.Size = new Size(777, 1);
            this.pictureEdit2.TabIndex = 4;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new Point(695, 27);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new Point(614, 27);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(75, 23);
            this.btnSave.TabIndex = 2;
            this.btnSave.Text = "确定";
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            // 
            // listBox2
            // 
            this.listBox2.FormattingEnabled = true;
            this.listBox2.ItemHeight = 12;
            this.listBox2.Location = new Point(259, 7);
            this.listBox2.Name = "listBox2";
            this.listBox2.Size = new Size(250, 304);
            this.listBox2.TabIndex = 1;
            this.listBox2.SelectedIndexChanged += new EventHandler(this.listBox2_SelectedIndexChanged);
            // 
            // listBox3
            // 
            this.listBox3.FormattingEnabled = true;
            this.listBox3.ItemHeight = 12;
            this.listBox3.Location = new Point(520, 7);
            this.listBox3.Name = "listBox3";
            this.listBox3.Size = new Size(250, 304);
            this.listBox3.TabIndex = 2;
            this.listBox3.SelectedIndexChanged += new EventHandler(this.listBox3_SelectedIndexChanged);
            // 
            // SelectPrdSortView
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(783, 442);
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectPrdSortView";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "选择商品类目";
            this.Load += new EventHandler(this.ProductCatalogChoose_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            ((ISupportInitialize)(this.panel1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((ISupportInitialize)(this.pictureEdit1.Properties)).EndInit();
            ((ISupportInitialize)(this.txtSearch.Properties)).EndInit();
            this.palChoose.ResumeLayout(false);
            ((ISupportInitialize)(this.panel3)).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            ((ISupportInitialize)(this.pictureEdit2.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
