/*
 * Builds a sell-property editor for one product sort: each property gets a panel of checkboxes or
 * typed values, and every selection is multiplied into rows of a shared grid holding price,
 * quantity and barcode per value combination. InitSellproperty rebuilds all controls for a sort,
 * then replays the entity stored by LoadSellPropertyCS through LoadPropertyTaobaoViewEntity. The
 * checkbox and text handlers keep the combination grid and optional remark/picture grids in step,
 * with txtDic remembering each typed value's previous text. GetCSSellPropertyViewEntity reads the
 * controls back into a new entity.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.Item.IPresenter;
using Renrafen.Tool.ComModule.Item.IView;
using Renrafen.Tool.ComModule.Item.ViewEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using DevExpress.XtraEditors;

namespace Renrafen.Tool.ComModule.Item.View
{
    /// <summary>
    ///     销售属性淘宝视图类 
    /// </summary>
    public class SellPropertyTaobaoCSView :XtraUserControl, ISellPropertyTaobaoCSView, IViewBase
    {
        /// <summary>
        ///      销售属性淘宝视图实体
        /// </summary>
        private SellPropertyTaobaoViewEntity _sellPropertyTaobaoViewEntity;
        private bool _documentCompleted = false;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Top-level scrolling panel. InitSellproperty clears it and fills it with one bordered
        /// panel per property, followed by the bulk-fill text box, two fill buttons and dgvSell.
        /// LoadPropertyTaobaoViewEntity and GetCSSellPropertyViewEntity walk its direct children by
        /// exact type, so wrapping these controls in another container would hide them from both.
        /// </summary>
        private System.Windows.Forms.FlowLayoutPanel flpSellPro;
        /// <summary>
        /// Only the top-level panel is built here; all other controls appear when InitSellproperty
        /// runs.
        /// </summary>
        public SellPropertyTaobaoCSView()
        {
            InitializeComponent();
        }
        /// <summary>
        ///     加载视图
        /// </summary>
        public void LoadView()
        {
        }
        /// <summary>
        /// Counter for keys of user-typed values. Each new text box gets Value
        /// "&lt;Keys&gt;:&lt;counter&gt;" and the counter drops by one, so the first is ":-1001",
        /// the next ":-1002". It is shared by all properties and is not reset by InitSellproperty,
        /// so keys stay distinct across rebuilds. LoadPropertyTaobaoViewEntity recognises such
        /// saved values by the "-1" they contain.
        /// </summary>
        private int _value=-1001;
        /// <summary>
        /// Combination grid, one instance reused across rebuilds: one read-only column per sell
        /// property, named by the property Id, then Price, Num and SKU last. Code compares against
        /// Columns.Count - 3 and skips these three names, so they must stay the last three columns
        /// and keep these names.
        /// </summary>
        private System.Windows.Forms.DataGridView dgvSell = new System.Windows.Forms.DataGridView();
        /// <summary>
        /// Shared input for the two bulk-fill buttons; its text is parsed only when one of them is
        /// clicked.
        /// </summary>
        private System.Windows.Forms.TextBox txb = new TextBox();
        /// <summary>
        /// Property names from the CSSortProperty setting that match the current sort. A property
        /// whose header label text is in this list gets a remark grid, and the handlers use the
        /// same test to decide whether to touch that grid.
        /// </summary>
        private IList<string> _propertyNameList = new List<string>();
        Dictionary<string, IList<Sys_sysPropertyValue>> ProDic;
        /// <summary>
        /// Maps a typed value's key (its tag Value) to the text it last had. Text_Changed reads the
        /// previous text from here to tell a first entry, a rename and a clearing apart, and
        /// removes the key when the box is cleared.
        /// </summary>
        Dictionary<string, string> txtDic = new Dictionary<string, string>();
        int _sellPropertyNum;
        int _sortid;
        /// <summary>
        /// Rebuilds the whole editor for a sort, then restores the stored entity. The sort must
        /// exist, and _sellPropertyTaobaoViewEntity must already be set, because
        /// LoadPropertyTaobaoViewEntity dereferences it at its start.
        /// </summary>
        public void InitSellproperty(int sortId)
        {
            _sortid = sortId;
            ProDic = new Dictionary<string, IList<Sys_sysPropertyValue>>();
            // The sort's Path, Name and IsNewSellPro drive the config matching and the button
            // layout below.
            Sys_sysSort sort = ToolServer.ProductData.GetSortById(sortId);
            _propertyNameList = new List<string>();
            string cSSortName = ToolServer.ConfigData.GetSysConfig("AppConfig", "Basic", "CSSortProperty", string.Empty);
            // The setting is a '|'-separated list of entries "prefix,name1,name2,...". Only the
            // first entry whose prefix starts the sort's full path is used (break), and duplicate
            // names are skipped. Example: entry "A>>B,Color,Size" with Path "A>>B" and Name
            // "Shirt" gives "A>>B>>Shirt", which starts with "A>>B", so the list becomes Color,
            // Size.
            string[] propertyArr = cSSortName.Split('|');
            foreach (string p in propertyArr)
            {

                if (!string.IsNullOrEmpty(p))
                {
                    string[] array = p.Split(',');
                    // IndexOf(...) == 0 is a prefix test; a prefix found later in the path, such
                    // as "B" inside "A>>B>>Shirt", does not match.
                    if ((sort.Path + ">>" + sort.Name).IndexOf(array[0]) == 0)
                    {
                        for (int i = 1; i < array.Length; i++)
                        {
                            if (!_propertyNameList.Contains(array[i]))
                            {
                                _propertyNameList.Add(array[i]);
                            }
                        }
                        break;
                    }
                }
            }

            // Discards the previous sort's panels. dgvSell is not recreated; initDGVSell
            // reconfigures the same instance.
            flpSellPro.Controls.Clear();
            //绑定销售属性
            _sellPropertyNum = 0;
            // Must run before the loop adds property columns, so the grid starts without columns
            // from an earlier sort.
            initDGVSell();
            IList<Sys_sysProperty> list = ToolServer.ProductData.GetSellPropertyBySortId(sortId);
            // With no sell properties only a notice label is shown. No columns, bulk-fill controls
            // or dgvSell are added, and restoring the entity then finds nothing to match.
            if ((list == null) || (list.Count == 0))
            {
                Label lab = new Label();
                lab.Text = "该商品暂无销售属性";
                flpSellPro.Controls.Add(lab);
            }
            else
            {
                foreach (Sys_sysProperty item in list)
                {
                    _sellPropertyNum++;
                    // flp1 is the bordered outer panel holding the header label, an optional add
                    // button, the inner panel and an optional remark grid. flp is the inner panel
                    // holding the value checkboxes or typed text boxes. Both carry the property in
                    // Tag, which the handlers read through a control's Parent.
                    FlowLayoutPanel flp1 = new FlowLayoutPanel();
                    FlowLayoutPanel flp = new FlowLayoutPanel();
                    flp1.Tag = item;
                    flp1.BorderStyle = BorderStyle.FixedSingle;
                    flp1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
                    flp1.AutoSize = true;
                    flp1.Width = 840;
                    flp1.Anchor = AnchorStyles.Left;
                    flp1.Anchor = AnchorStyles.Right;
                    flp1.Anchor = AnchorStyles.Top;
                    flp1.Dock = DockStyle.None;

                    flp.Tag = item;
                    flp.BorderStyle = BorderStyle.None;
                    flp.AutoSizeMode = AutoSizeMode.GrowAndShrink;
                    flp.AutoSize = true;
                    flp.Width = 840;
                    flp.Anchor = AnchorStyles.Left;
                    flp.Anchor = AnchorStyles.Right;
                    flp.Anchor = AnchorStyles.Top;
                    flp.Dock = DockStyle.None;
                    IList<Sys_sysPropertyValue> valueList = ToolServer.ProductData.GetPropertyValuesByPropertyId(item.Id);
                    // Type 1 properties with predefined values get one checkbox per value. The add
                    // button for extra typed values appears only when the sort's IsNewSellPro is
                    // set, and the label shrinks from 830 to 730 to leave room for the 90-wide
                    // button.
                    if ((item.Valuetype == 1) && (valueList!=null&&valueList.Count>0))
                    {

                        Label lb = new Label();
                        lb.Text = item.Name;
                        if (sort.IsNewSellPro)
                        {
                            lb.Width = 730;          
                            flp1.Controls.Clear(); 
                            flp1.Controls.Add(lb);
                            Button btnSort=new Button();
                            btnSort.Width = 90;
                            btnSort.Text = "添加销售属性";
                            btnSort.Click += new EventHandler(btnAdd_Click);
                            flp1.Controls.Add(btnSort);
                        }
                        else
                        {
                            lb.Width = 830;
                            flp1.Controls.Clear();
                            flp1.Controls.Add(lb);
                        }
                   
                    
                        foreach (Sys_sysPropertyValue pv in valueList)
                        {
                            CheckBox cb = new CheckBox();

                            // Wired before the checkbox is shown; setting Checked later, including
                            // from LoadPropertyTaobaoViewEntity, runs this handler and updates the
                            // grids.
                            cb.CheckedChanged += new EventHandler(Checked_CheckedChanged);
                            cb.AutoSize = true;
                            cb.Text = pv.Name;
                            // The tag carries the value record; its Value string is the identity
                            // compared when restoring and when reading remark rows back.
                            cb.Tag = pv;
                            flp.Controls.Add(cb);
                        }
                    }
                    else if (item.Valuetype == 2 || valueList.Count == 0)
                    {

                        Label pv = new Label();
                        string str = ToolServer.ConfigData.GetSysConfig("AppConfig", "Basic", "CSSortNames",
                                                                        string.Empty);
                        string tip = "格式为：数字+单位，单位是：";
                        // Unlike the property list above, the hint collects the units of every
                        // matching CSSortNames entry. Example: entries "A,cm,mm|A>>B,kg" for path
                        // "A>>B>>Shirt" both match, giving units "cm,mm,kg," before the trailing
                        // comma is trimmed.
                        foreach (string s in str.Split('|'))
                        {
                            string[] strs = s.Split(',');
                            if (strs.Length > 0 && (sort.Path + ">>" + sort.Name).IndexOf(strs[0]) == 0)
                            {
                                for (int i = 1; i < strs.Length; i++)
                                {
                                    tip = tip + strs[i] + ",";
                                }
                            }
                        }

                        pv.Text = tip.Trim(',');
                        pv.Width = 500;
                        Label lb1 = new Label();
                        lb1.Text = item.Name;
                        lb1.Width = 220;


                        flp1.Controls.Clear();

                        flp1.Controls.Add(lb1);

                        flp1.Controls.Add(pv);
                        Button btn = new Button();
                        btn.Width = 90;
                        btn.Text = "添加销售属性";
                        btn.Click += new EventHandler(btnAdd_Click);
                        flp1.Controls.Add(btn);
                    }
                    // The inner panel goes after the header controls and the remark grid after it;
                    // the handlers find both in flp1.Controls by type.
                    flp1.Controls.Add(flp);
                    // Only properties named in the configured list get a remark grid.
                    if (_propertyNameList.Contains(item.Name))
                    {
                        AddRemarkDgv(item.Name, flp1);
                    }
                    flpSellPro.Controls.Add(flp1);
                    // Each property becomes a read-only column in dgvSell named by its Id, so the
                    // handlers address a property's cell with panelProperty.Id.ToString().
                    DataGridViewTextBoxColumn dgvPriceColumn = new DataGridViewTextBoxColumn
                    {
                        Name = item.Id.ToString(),
                        HeaderText = item.Name,
                        Width = 80,
                        Visible = true,
                        ReadOnly = true,
                        AutoSizeMode = DataGridViewAutoSizeColumnMode.None
                    };
                    dgvSell.Columns.Add(dgvPriceColumn);
                }

                // These controls exist only when the sort has properties. The Price, Num and SKU
                // columns are added after all property columns.
                txb.Name = "NumOrPrice";
                txb.Width = 100;
                Button batPrice = new System.Windows.Forms.Button();
                batPrice.Width = 120;
                batPrice.Text = "填充全部价格";
                batPrice.Click += new System.EventHandler(btnAddPrice_Click);
                Button batNum = new System.Windows.Forms.Button();
                batNum.Width = 120;
                batNum.Text = "填充全部数量";
                batNum.Click += new System.EventHandler(btnAddNum_Click);
                DataGridViewTextBoxColumn priceColumn = new DataGridViewTextBoxColumn
                {
                    Name = "Price",
                    HeaderText = "价格",
                    Width = 80,
                    Visible = true,
                    AutoSizeMode = DataGridViewAutoSizeColumnMode.None
                };
                dgvSell.Columns.Add(priceColumn);
                DataGridViewTextBoxColumn numColumn = new DataGridViewTextBoxColumn
                {
                    Name = "Num",
                    HeaderText = "数量",
                    Width = 80,
                    Visible = true,
                    AutoSizeMode = DataGridViewAutoSizeColumnMode.None
                };
                dgvSell.Columns.Add(numColumn);
                DataGridViewTextBoxColumn skuColumn = new DataGridViewTextBoxColumn
                {
                    Name = "SKU",
                    HeaderText = "SKU条码",
                    Width = 80,
                    Visible = true,
                    AutoSizeMode = DataGridViewAutoSizeColumnMode.None
                };
                dgvSell.Columns.Add(skuColumn);
                flpSellPro.Controls.Add(txb);
                flpSellPro.Controls.Add(batPrice);
                flpSellPro.Controls.Add(batNum);
                flpSellPro.Controls.Add(dgvSell);
            }
            // Runs in both branches. It replays saved choices by setting checkbox state and text
            // box text, which fires the same handlers a user's edits would.
            LoadPropertyTaobaoViewEntity();
        }
       
        /// <summary>
        /// Adds a grid to a property's outer panel listing its selected values with an editable
        /// remark. Rows are added and removed by the checkbox and text handlers, not here. Column 0
        /// holds the value name with the value record in its Tag; column 1 is Remark.
        /// </summary>
        private void AddRemarkDgv(string propertyName,FlowLayoutPanel flp)
        {
            DataGridView dgvRemark = new DataGridView();
            dgvRemark.Columns.Clear();
            // Sized to 20 less than the width of flpSellPro.
            dgvRemark.Width = flpSellPro.Width-20;
            dgvRemark.AllowUserToAddRows = false;
            dgvRemark.AllowUserToResizeRows = false;
            dgvRemark.RowHeadersVisible = false;
            dgvRemark.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            dgvRemark.BorderStyle = BorderStyle.None;
            dgvRemark.CellBorderStyle = DataGridViewCellBorderStyle.Single;
            dgvRemark.GridColor = ColorTranslator.FromHtml("#DCDCDC");
            dgvRemark.AutoGenerateColumns = false;
            dgvRemark.BackgroundColor = System.Drawing.Color.White;
            dgvRemark.MultiSelect = false;
            dgvRemark.ColumnHeadersHeight = 30;
            dgvRemark.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgvRemark.RowsDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgvRemark.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dgvRemark.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dgvRemark.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
            dgvRemark.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            dgvRemark.CellClick -= new DataGridViewCellEventHandler(dgvRemark_CellClick);
            dgvRemark.CellClick += new DataGridViewCellEventHandler(dgvRemark_CellClick);

            DataGridViewTextBoxColumn boxColumn = new DataGridViewTextBoxColumn
            {
                Name = "Color",
                HeaderText = propertyName,
                Width = 100,
                Visible = true,
                ReadOnly = true,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None
            };
            dgvRemark.Columns.Add(boxColumn);
            DataGridViewTextBoxColumn remarkBoxColumn = new DataGridViewTextBoxColumn
            {
                Name = "Remark",
                HeaderText = "备注",
                Width = 100,
                Visible = true,
                ReadOnly = false,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None
            };
            dgvRemark.Columns.Add(remarkBoxColumn);
            // Names containing 颜 or 色 get two more columns, Pic and PicUrlBtn, making four.
            // Elsewhere Columns.Count == 4 is the test for picture support, so adding any other
            // column would change that test's outcome.
            if (propertyName.IndexOf("颜") >= 0 || propertyName.IndexOf("色") >= 0)
            {
                DataGridViewImageColumn picTextBoxColumn = new DataGridViewImageColumn
                {
                    Name = "Pic",
                    HeaderText = "图片",
                    Width = 100,
                    Visible = true,
                    ReadOnly = true,
                    AutoSizeMode = DataGridViewAutoSizeColumnMode.None
                };
                dgvRemark.Columns.Add(picTextBoxColumn);
                DataGridViewButtonColumn picUrlTextBoxColumn = new DataGridViewButtonColumn
                {
                    Name = "PicUrlBtn",
                    HeaderText = "选择",
                    Width = 100,
                    Visible = true,
                    ReadOnly = true,
                    AutoSizeMode = DataGridViewAutoSizeColumnMode.None
                };
                dgvRemark.Columns.Add(picUrlTextBoxColumn);

                // Null image cells then show nothing instead of the image column's default
                // placeholder.
                dgvRemark.Columns["Pic"].DefaultCellStyle.NullValue = null;
            }
            
            flp.Controls.Add(dgvRemark);
        }

        /// <summary>
        /// Replays a saved entity onto freshly built controls in two passes. The first re-selects
        /// values per property, which through the handlers builds dgvSell's rows and the remark
        /// rows. The second copies saved price, quantity and barcode onto rows whose values match,
        /// so it depends on the first having built them.
        /// </summary>
        private void LoadPropertyTaobaoViewEntity()
        {
            //加载销售属性
            List<PropertyItem> sellPropertyList = _sellPropertyTaobaoViewEntity.SellPropertyList;
            foreach (Control control in flpSellPro.Controls)
            {
                // Exact type test: only the per-property outer panels qualify; the notice label,
                // bulk controls and dgvSell are skipped.
                if (control.GetType() == typeof(FlowLayoutPanel))
                {
                    FlowLayoutPanel flp = control as FlowLayoutPanel;
                    Sys_sysProperty panelProperty = flp.Tag as Sys_sysProperty;
                    // Saved items belonging to this panel's property.
                    List<PropertyItem> pList = sellPropertyList.FindAll(p => p.PropertyId == panelProperty.Id);
                    DataGridView dgv = null;
                    // The remark grid, if any; dgv stays null when the property has none.
                    foreach (Control c1 in flp.Controls)
                    {
                        if (c1.GetType() == typeof(DataGridView))
                        {
                            dgv = c1 as DataGridView;
                        }
                    }
                    foreach (Control c1 in flp.Controls)
                    {
                        if (c1.GetType() == typeof(FlowLayoutPanel))
                        {
                            foreach (PropertyItem item in pList)
                            {
                                //新增
                                if (item.Value.IndexOf("-1") >= 0)
                                {
                                    // A saved value whose Value contains "-1" is treated as typed,
                                    // since typed keys end in negative numbers from _value. It is
                                    // recreated under a fresh key rather than its saved one, so
                                    // the matches below use ee.Value.
                                    TextBox add = new TextBox();
                                    var ee = new Sys_sysPropertyValue
                                                 {
                                                     Value = panelProperty.Keys + ":" + _value,
                                                     Propertyid = panelProperty.Id
                                                 }; //value 要按顺序递减 为了判断是新增的销售属性
                                    _value--;
                                    add.Tag = ee;
                                    add.TextChanged += new EventHandler(Text_Changed);
                                    // Adding before setting Text matters: Text_Changed reads the
                                    // box's Parent, so the box must already sit in the inner panel
                                    // when the text is assigned. Setting Text then adds its rows
                                    // to dgvSell and, if the property has a remark grid, a remark
                                    // row tagged with ee.
                                    c1.Controls.Add(add);
                                    add.Text = item.Name;
                                    // Remark and picture are restored when the item has either a
                                    // picture file or an alias; the remark row matches because
                                    // Text_Changed tagged it with ee.
                                    if ((!string.IsNullOrEmpty(item.PicFile) || !string.IsNullOrEmpty(item.Aliasname)) && dgv!=null) 
                                    {
                                        foreach (DataGridViewRow row1 in dgv.Rows)
                                        {
                                            Sys_sysPropertyValue row1Value = row1.Cells[0].Tag as Sys_sysPropertyValue;
                                            if (row1Value.Value == ee.Value)
                                            {
                                                row1.Cells[1].Value = item.Aliasname;
                                                if (dgv.Columns.Count == 4)
                                                {
                                                    // Saved picture paths are joined to
                                                    // AppConfig.CurrentDomainDirectory; a missing file
                                                    // leaves the picture cell empty.
                                                    string picurl = AppConfig.CurrentDomainDirectory +item.PicFile;
                                                    if (System.IO.File.Exists(picurl))
                                                    {
                                                        // The 40x40 Bitmap is a separate copy, so the loaded
                                                        // image can be disposed at once, releasing the lock
                                                        // Image.FromFile keeps on the file.
                                                        Image img = Image.FromFile(picurl);
                                                        row1.Cells["Pic"].Tag = picurl;
                                                        row1.Cells["Pic"].Value = new Bitmap(img, new Size(40, 40));
                                                        img.Dispose();
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                else //标记
                                {
                                    // Predefined values: the checkbox with the same Value is
                                    // checked, which runs Checked_CheckedChanged and creates the
                                    // rows. In this branch remark and picture are restored only
                                    // when the item has an alias.
                                    foreach (Control c2 in c1.Controls)
                                    {
                                        if (c2.GetType() == typeof(CheckBox))
                                        {

                                            CheckBox cb = c2 as CheckBox;
                                            Sys_sysPropertyValue cbValue = cb.Tag as Sys_sysPropertyValue;
                                            if (cbValue != null && cbValue.Value == item.Value)
                                            {
                                                cb.Checked = true;
                                                if (string.IsNullOrEmpty(item.Aliasname) || dgv==null)
                                                {
                                                    break;
                                                }
                                                foreach (DataGridViewRow row1 in dgv.Rows)
                                                {
                                                    Sys_sysPropertyValue row1Value = row1.Cells[0].Tag as Sys_sysPropertyValue;
                                                    if (row1Value.Value == cbValue.Value)
                                                    {
                                                        row1.Cells[1].Value = item.Aliasname;
                                                        if (dgv.Columns.Count == 4)
                                                        {
                                                            string picurl = AppConfig.CurrentDomainDirectory + item.PicFile;
                                                            if (System.IO.File.Exists(picurl))
                                                            {
                                                                Image img = Image.FromFile(picurl);
                                                                row1.Cells["Pic"].Tag = picurl;
                                                                row1.Cells["Pic"].Value = new Bitmap(img, new Size(40, 40));
                                                                img.Dispose();
                                                            }
                                                        }
                                                    }
                                                }
                                                break;
                                            }

                                        }
                                    }
                                }

                            }

                        }
                    }
                }
            }

            //加载销售规格，价格、数量、SKU条码
            IList<SellPropertyItem> spvList = _sellPropertyTaobaoViewEntity.SellPropertyValueList;
            // Second pass: each combination row is compared with every saved SellPropertyItem;
            // when several match, the last one's values remain.
            foreach (DataGridViewRow row in dgvSell.Rows)
            {
                if (spvList == null)
                {
                    break;
                }
                foreach (SellPropertyItem item in spvList)
                {
                    int sameCont = 0;
                    // SellProInfos is a '|'-separated list written by GetCSSellPropertyViewEntity
                    // as Propertyid:info:text, where info may itself hold a colon, giving four
                    // parts. Either way the last part, the displayed text, is kept. Example:
                    // "7:-1001:Red|8:20:M" yields Red and M.
                    string[] proinfo = item.SellProInfos.Split('|');
                    IList<string> proinfoId = new List<string>();
                    foreach (String s in proinfo)
                    {
                        var split = s.Split(':');
                        if (split.Length == 3)
                        {
                            proinfoId.Add(split[2]);
                        }
                        else if (split.Length == 4)
                        {
                            proinfoId.Add(split[3]);
                        }
                    }
                    // Counts property cells whose text appears in the saved list. Matching is by
                    // text, so typed values recreated with new keys still find their saved price.
                    foreach (DataGridViewColumn col in dgvSell.Columns)
                    {
                        if (col.Name != "Price" && col.Name != "Num" && col.Name != "SKU" &&
                            proinfoId.Contains(DataConvert.ToString(row.Cells[col.Name].Value)))
                        {
                            sameCont++;
                        }
                    }
                    // Every property column must match. Example: dgvSell has two property columns
                    // plus Price, Num and SKU, so 5 - 3 = 2; row (Red, M) against Red and M counts
                    // 2 and receives the saved price, quantity and barcode.
                    if (sameCont == dgvSell.Columns.Count - 3)
                    {
                        row.Cells["Price"].Value = item.Price;
                        row.Cells["Num"].Value = item.Nums;
                        row.Cells["SKU"].Value = item.BarCode;
                    }
                }
            }
        }
    
        /// <summary>
        /// 初始化销售属性
        /// </summary>
        private void initDGVSell()
        {
            // Clearing first matters because dgvSell is one instance reused across sorts. The rest
            // only sets look and editing options; columns are added by InitSellproperty
            // afterwards.
            dgvSell.Columns.Clear();
            dgvSell.Width = flpSellPro.Width - 20;
            // Rows are created only by the handlers, so the blank new-row line is turned off.
            dgvSell.AllowUserToAddRows = false;
            dgvSell.AllowUserToResizeRows = false;
            dgvSell.RowHeadersVisible = false;
            dgvSell.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            dgvSell.BorderStyle = BorderStyle.None;
            dgvSell.CellBorderStyle = DataGridViewCellBorderStyle.Single;
            dgvSell.GridColor = ColorTranslator.FromHtml("#DCDCDC");
            dgvSell.AutoGenerateColumns = false;
            dgvSell.BackgroundColor = System.Drawing.Color.White;
            dgvSell.MultiSelect = false;
            dgvSell.ColumnHeadersHeight = 30;
            dgvSell.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgvSell.RowsDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgvSell.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dgvSell.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dgvSell.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
            dgvSell.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
        }

        //也可以文本对应销售属性 也就是不加待选项的销售属性

        /// <summary>
        /// 新增销售属性 只能新增到对应选项卡
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            // The button sits in the outer panel, so its Parent's Tag is the property.
            Button btn = sender as Button;
            // Adds an empty typed-value box to the property's inner panel. Nothing reaches the
            // grids until text is entered, when Text_Changed takes over. Its key uses the next
            // _value, for example "<Keys>:-1001".
            TextBox add = new TextBox();
            Sys_sysProperty panelProperty = btn.Parent.Tag as Sys_sysProperty;
            var ee = new Sys_sysPropertyValue { Value = panelProperty.Keys + ":" + _value,Propertyid = panelProperty.Id }; //value 要按顺序递减 为了判断是新增的销售属性
            _value--;
            add.Tag = ee;
            add.TextChanged += new EventHandler(Text_Changed);
            // The first FlowLayoutPanel child of the outer panel is the inner value panel.
            foreach (Control control in btn.Parent.Controls)
            {
                if (control.GetType() == typeof(FlowLayoutPanel))
                {
                    control.Controls.Add(add);
                    break;
                }

            }
        }

        /// <summary>
        /// 勾选CheckBox 生成对应表格
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Checked_CheckedChanged(object sender, EventArgs e)
        {
            // The checkbox's Parent is the inner panel tagged with the property. Its grandparent,
            // the outer panel, is scanned for a header label in the remark list (setting flag) and
            // for the remark grid.
            CheckBox cb = sender as CheckBox;
            Sys_sysProperty panelProperty = cb.Parent.Tag as Sys_sysProperty;
            string pName = panelProperty.Name;
            bool flag = false;
            DataGridView dgv = null;
            foreach (Control c in cb.Parent.Parent.Controls)
            {
                if (c.GetType() == typeof(Label))
                {
                    Label lb = c as Label;
                    if (_propertyNameList.Contains(lb.Text))
                    {
                        flag = true;
                    }
                }
                else if (c.GetType() == typeof (DataGridView))
                {
                    dgv = c as DataGridView;
                }
            }
            //判断当前选中还是取消
            if (cb.Checked)
            {
                // On check, the remark grid gets a row with the value name and record; when it has
                // four columns, that row's button cell is replaced by one captioned 预览.
                if (flag && dgv!=null)
                {
                    //添加颜色、备注
                    int rowNum =dgv.Rows.Add();
                    dgv.Rows[rowNum].Cells[0].Value = cb.Text;
                    dgv.Rows[rowNum].Cells[0].Tag = cb.Tag;
                    if (dgv.Columns.Count == 4)
                    {
                        DataGridViewButtonCell bt = new DataGridViewButtonCell();
                        bt.Value = "预览";
                        dgv.Rows[rowNum].Cells[3] = bt;
                    }
                }
                //在dgv中找当前列数据为空或者和勾选名称一样的
                IList<DataGridViewRow> rowList = new List<DataGridViewRow>();
                // Combination rows that do not already hold this value are the candidates for
                // extension.
                foreach (DataGridViewRow row in dgvSell.Rows)
                {
                    if ((DataConvert.ToString(row.Cells[panelProperty.Id.ToString()].Value) != cb.Text))
                    {
                        rowList.Add(row);
                    }
                }
                IList<DataGridViewRow> nullList = new List<DataGridViewRow>();
                IList<DataGridViewRow> notNullList = new List<DataGridViewRow>();
                IList<string> rowInfoList = new List<string>();
                // Rows are grouped by the text of their other property cells (Price, Num, SKU and
                // this property excluded), and only the first row of each group is used. A first
                // row with this property empty is filled in place; one already holding another
                // value is copied into a new row carrying this value. This keeps dgvSell the cross
                // product of the selections.
                foreach (DataGridViewRow row in rowList)
                {
                    string rowInfo = "";
                    foreach (DataGridViewColumn col in dgvSell.Columns)
                    {
                        if (col.Name != "Price" && col.Name != "Num" && col.Name != "SKU")
                        {
                            if (col.Name != panelProperty.Id.ToString())
                            {
                                rowInfo += DataConvert.ToString(row.Cells[col.Name].Value);
                            }
                        }
                    }
                    // Example: rows (Red,S) and (Blue,S) with Size M checked give keys "Red" and
                    // "Blue", both holding S, so new rows (Red,M) and (Blue,M) are added. Rows
                    // (Red,"") and (Blue,"") would instead be filled in place to (Red,M) and
                    // (Blue,M).
                    if (!rowInfoList.Contains(rowInfo))
                    {
                        if (string.IsNullOrEmpty(DataConvert.ToString(row.Cells[panelProperty.Id.ToString()].Value)))
                        {
                            nullList.Add(row);
                        }
                        else
                        {
                            notNullList.Add(row);
                        }
                        rowInfoList.Add(rowInfo);
                    }

                }
                // With no candidate rows, as in an empty grid after a rebuild, a single row
                // holding only this value is added.
                if ((notNullList == null || notNullList.Count == 0) && (nullList == null || nullList.Count == 0))
                {
                    int rowNum = dgvSell.Rows.Add();
                    dgvSell.Rows[rowNum].Cells[panelProperty.Id.ToString()].Value = cb.Text;
                    dgvSell.Rows[rowNum].Cells[panelProperty.Id.ToString()].Tag = cb.Tag;
                }
                else
                {
                    foreach (DataGridViewRow row in nullList)
                    {
                        row.Cells[panelProperty.Id.ToString()].Value = cb.Text;
                        row.Cells[panelProperty.Id.ToString()].Tag = cb.Tag;
                    }
                    foreach (DataGridViewRow row in notNullList)
                    {
                        int rowNum = dgvSell.Rows.Add();
                        // Other property cells are copied with their tags, so the new row keeps
                        // each value's record. Price, Num and SKU start empty.
                        foreach (DataGridViewColumn col in dgvSell.Columns)
                        {
                            if (col.Name != "Price" && col.Name != "Num" && col.Name != "SKU")
                            {
                                if (col.Name != panelProperty.Id.ToString())
                                {
                                    dgvSell.Rows[rowNum].Cells[col.Name].Value = row.Cells[col.Name].Value;
                                    dgvSell.Rows[rowNum].Cells[col.Name].Tag = row.Cells[col.Name].Tag;
                                }
                            }
                        }
                        dgvSell.Rows[rowNum].Cells[panelProperty.Id.ToString()].Value = cb.Text;
                        dgvSell.Rows[rowNum].Cells[panelProperty.Id.ToString()].Tag = cb.Tag;
                    }
                }

            }
            else
            {
                // On uncheck, remark rows with this name are removed first; the combination rows
                // then follow the rule noted below.
                if (flag && dgv != null)
                {
                    //移除颜色、备注
                    for (int i = dgv.Rows.Count-1; i >-1; i--)
                    {
                        if (DataConvert.ToString(dgv.Rows[i].Cells[0].Value) == cb.Text)
                        {
                            dgv.Rows.Remove(dgv.Rows[i]);
                        }
                    }
                }
                bool flagsellNull = false;
                // Checked checkboxes and typed values with text in the same panel count here. The
                // sender is already unchecked.
                foreach (Control c in cb.Parent.Controls)
                {
                    CheckBox tb = c as CheckBox;
                    TextBox txt = c as TextBox;

                    if ((tb != null && tb.Checked) || (txt != null && !string.IsNullOrEmpty(txt.Text)))
                    {
                        flagsellNull = true;
                        break;
                    }
                }
                // If another value in this panel is still selected, rows with this value are
                // removed. If none is, the cell is only blanked, so the combinations of the other
                // properties stay. Unchecking the last colour turns (Red,S),(Red,M) into
                // ("",S),("",M).
                for (int i = dgvSell.Rows.Count - 1; i > -1; i--)
                {
                    if (flagsellNull)
                    {
                        if (DataConvert.ToString(dgvSell.Rows[i].Cells[panelProperty.Id.ToString()].Value) == cb.Text)
                        {
                            dgvSell.Rows.Remove(dgvSell.Rows[i]);
                        }
                    }
                    else
                    {
                        if (DataConvert.ToString(dgvSell.Rows[i].Cells[panelProperty.Id.ToString()].Value) == cb.Text)
                        {
                            dgvSell.Rows[i].Cells[panelProperty.Id.ToString()].Value = "";
                            dgvSell.Rows[i].Cells[panelProperty.Id.ToString()].Tag = null;
                        }
                    }
                }
            }


        }

        /// <summary>
        /// 销售属性新增则赋值给专门的控件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Text_Changed(object sender, EventArgs e)
        {
            // Handles each edit of a typed value box by comparing its new text with the previous
            // text kept in txtDic. Empty to text adds the value as a check would, text to empty
            // removes it as an uncheck would, and text to other text renames it in place. Example:
            // typing "Red" fires on "R" (added), then "Re" and "Red" (renamed); deleting it all
            // fires a removal with oldName "Red".
            string oldName = "";
            TextBox tb = sender as TextBox;
            // Parent is the inner panel; the outer panel is searched for the remark-list label and
            // the remark grid as in Checked_CheckedChanged.
            Sys_sysProperty panelProperty = tb.Parent.Tag as Sys_sysProperty;
            Sys_sysPropertyValue tbProperty = tb.Tag as Sys_sysPropertyValue;
            bool flag = false;
            DataGridView dgv=null;
            foreach (Control c in tb.Parent.Parent.Controls)
            {
                if (c.GetType() == typeof (Label))
                {
                    Label lb = c as Label;
                    if (_propertyNameList.Contains(lb.Text))
                    {
                        flag = true;
                    }
                }
                else if (c.GetType() == typeof(DataGridView))
                {
                    dgv = c as DataGridView;
                }
            }

            // txtDic is updated before any grid work, so the stored text is already the new one
            // when the branches below run.
            if (tbProperty != null)
            {
                if (txtDic.ContainsKey(tbProperty.Value))
                {
                    oldName = txtDic[tbProperty.Value];
                    txtDic[tbProperty.Value] = tb.Text;
                }
                else
                {
                    txtDic.Add(tbProperty.Value, tb.Text);
                }
            }
            // Nothing was shown and nothing is to be shown, such as a box that stays empty.
            if (string.IsNullOrEmpty(oldName) && string.IsNullOrEmpty(tb.Text))
            {
                return;
            }
            if (string.IsNullOrEmpty(tb.Text))
            {
                
                if (flag && dgv!=null)
                {
                    //移除颜色、备注
                    for (int i = dgv.Rows.Count - 1; i > -1; i--)
                    {
                        var tag=dgv.Rows[i].Cells[0].Tag as Sys_sysPropertyValue;
                        var tag1 = tb.Tag as Sys_sysPropertyValue;
                        // Remark rows are removed only when both the name and the record's Value
                        // match, so another value with the same text keeps its row.
                        if (DataConvert.ToString(dgv.Rows[i].Cells[0].Value) == oldName &&tag1!=null&&tag!=null&&tag.Value==tag1.Value )
                        {
                            dgv.Rows.Remove(dgv.Rows[i]);
                        }
                    }
                }
                // The key is dropped so that typing into this box again counts as a new value.
                if (txtDic.ContainsKey(tbProperty.Value))
                {
                    txtDic.Remove(tbProperty.Value);
                }
                bool flagsellNull = false;
                // Text boxes with text and checked checkboxes in the same panel count. The cleared
                // box is itself empty, so it is excluded.
                foreach (Control c in tb.Parent.Controls)
                {
                    TextBox tbc = c as TextBox;
                    CheckBox cbc = c as CheckBox;
                   
                    if ((tbc != null && !string.IsNullOrEmpty(tbc.Text)) || (cbc != null && cbc.Checked))
                    {
                        flagsellNull = true;
                        break;
                    }
                }
                // Same remove-or-blank rule as for an unchecked checkbox, matched on the previous
                // text.
                for (int i = dgvSell.Rows.Count - 1; i > -1; i--)
                {
                    if (flagsellNull)
                    {
                        if (DataConvert.ToString(dgvSell.Rows[i].Cells[panelProperty.Id.ToString()].Value) == oldName)
                        {
                            dgvSell.Rows.Remove(dgvSell.Rows[i]);
                        }
                    }
                    else
                    {
                        if (DataConvert.ToString(dgvSell.Rows[i].Cells[panelProperty.Id.ToString()].Value) == oldName)
                        {
                            dgvSell.Rows[i].Cells[panelProperty.Id.ToString()].Value = "";
                            dgvSell.Rows[i].Cells[panelProperty.Id.ToString()].Tag = null;
                        }
                    }
                }
            }
            else
            {
                // First text for this box: the same add logic as checking a checkbox, using the
                // box's text and tag.
                if (string.IsNullOrEmpty(oldName))
                {
                    if (flag && dgv!=null)
                    {
                        //添加颜色、备注
                        int rowNum = dgv.Rows.Add();
                        dgv.Rows[rowNum].Cells[0].Value = tb.Text;
                        dgv.Rows[rowNum].Cells[0].Tag = tb.Tag;
                        if (dgv.Columns.Count == 4)
                        {
                            DataGridViewButtonCell bt = new DataGridViewButtonCell();
                            bt.Value = "预览";
                            dgv.Rows[rowNum].Cells[3] = bt;
                        }
                    }
                 

                    //在dgv中找当前列数据为空或者和勾选名称一样的
                    IList<DataGridViewRow> rowList = new List<DataGridViewRow>();
                    foreach (DataGridViewRow row in dgvSell.Rows)
                    {
                        if ((DataConvert.ToString(row.Cells[panelProperty.Id.ToString()].Value) != tb.Text))
                        {
                            rowList.Add(row);
                        }

                    }
                    IList<DataGridViewRow> nullList = new List<DataGridViewRow>();
                    IList<DataGridViewRow> notNullList = new List<DataGridViewRow>();
                    IList<string> rowInfoList = new List<string>();
                    // Grouping and fill-or-copy work as in Checked_CheckedChanged.
                    foreach (DataGridViewRow row in rowList)
                    {
                        string rowInfo = "";
                        foreach (DataGridViewColumn col in dgvSell.Columns)
                        {
                            if (col.Name != "Price" && col.Name != "Num" && col.Name != "SKU")
                            {
                                if (col.Name != panelProperty.Id.ToString())
                                {
                                    rowInfo += DataConvert.ToString(row.Cells[col.Name].Value);
                                }
                            }
                        }

                        if (!rowInfoList.Contains(rowInfo))
                        {
                            if (string.IsNullOrEmpty(DataConvert.ToString(row.Cells[panelProperty.Id.ToString()].Value)))
                            {
                                nullList.Add(row);
                            }
                            else
                            {
                                notNullList.Add(row);
                            }
                            rowInfoList.Add(rowInfo);
                        }

                    }
                    if ((notNullList == null || notNullList.Count == 0) && (nullList == null || nullList.Count == 0))
                    {
                        int rowNum = dgvSell.Rows.Add();
                        dgvSell.Rows[rowNum].Cells[panelProperty.Id.ToString()].Value = tb.Text;
                        dgvSell.Rows[rowNum].Cells[panelProperty.Id.ToString()].Tag = tb.Tag;
                    }
                    else
                    {
                        foreach (DataGridViewRow row in nullList)
                        {
                            row.Cells[panelProperty.Id.ToString()].Value = tb.Text;
                            row.Cells[panelProperty.Id.ToString()].Tag = tb.Tag;
                        }
                        foreach (DataGridViewRow row in notNullList)
                        {
                            int rowNum = dgvSell.Rows.Add();
                            foreach (DataGridViewColumn col in dgvSell.Columns)
                            {
                                if (col.Name != "Price" && col.Name != "Num" && col.Name != "SKU")
                                {
                                    if (col.Name != panelProperty.Id.ToString())
                                    {
                                        dgvSell.Rows[rowNum].Cells[col.Name].Value = row.Cells[col.Name].Value;
                                        dgvSell.Rows[rowNum].Cells[col.Name].Tag = row.Cells[col.Name].Tag;
                                    }
                                }
                            }
                            dgvSell.Rows[rowNum].Cells[panelProperty.Id.ToString()].Value = tb.Text;
                            dgvSell.Rows[rowNum].Cells[panelProperty.Id.ToString()].Tag = tb.Tag;
                        }
                    }
                }
                else
                {
                    //修改颜色、备注
                    if (flag && dgv!=null)
                    {
                        // Rename: remark rows with the old name and this box's Value get the new
                        // text.
                        foreach (DataGridViewRow row in dgv.Rows)
                        {
                            var tag = row.Cells[0].Tag as Sys_sysPropertyValue;
                            var tag1 = tb.Tag as Sys_sysPropertyValue;
                            if (DataConvert.ToString(row.Cells[0].Value) == oldName && tag1 != null && tag != null && tag.Value == tag1.Value)
                            {
                                row.Cells[0].Value = tb.Text;
                                var tag2 = row.Cells[0].Tag as Sys_sysPropertyValue;
                                if (tag2 != null)
                                {
                                    // The cell tags hold the text box's own Sys_sysPropertyValue
                                    // instance, set when rows were added, so assigning Name
                                    // changes that one shared record.
                                    tag2.Name = tb.Text;
                                    row.Cells[0].Tag = tag2;
                                    
                                }
                            }
                        }
                    }
                    // Combination cells are renamed by matching the old text and their record's
                    // Name follows; prices already entered stay on those rows.
                    foreach (DataGridViewRow row in dgvSell.Rows)
                    {
                        if (DataConvert.ToString(row.Cells[panelProperty.Id.ToString()].Value) == oldName)
                        {
                            row.Cells[panelProperty.Id.ToString()].Value = tb.Text;
                            var tag = row.Cells[panelProperty.Id.ToString()].Tag as Sys_sysPropertyValue;
                            if (tag != null)
                            {
                                tag.Name = tb.Text;
                                row.Cells[panelProperty.Id.ToString()].Tag = tag;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 单元格点击事件 选择图片
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvRemark_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Any click in a button column, which only the picture-enabled remark grids have,
            // opens a file chooser; other cells are ignored.
            DataGridView dgv = (DataGridView)sender;
            DataGridViewColumn dc = dgv.Columns[e.ColumnIndex];
            if (dc is DataGridViewButtonColumn)
            {
                try
                {
                    OpenFileDialog fd = new OpenFileDialog();
                    fd.Filter = @"所有图片|*.bmp;*.jpg;*.gif;*.png;*.jpeg|BMP图片(*.bmp)|*.bmp
                            |JPG图片(*.jpg)|*.jpg|GIF图片(*.gif)|*.gif|PNG图片(*.png)|*.png|JPEG图片(*.jpeg)|*.jpeg";
                    // Cancelling leaves the cell unchanged.
                    if (fd.ShowDialog() != DialogResult.OK)
                    {
                        return;
                    }
                    string fileName = fd.FileName;

                    // The chosen file's full path goes in the Pic cell's Tag, where
                    // GetCSSellPropertyViewEntity reads it as PicFile, and a 40x40 copy is shown.
                    // The source image is disposed right after copying so the file is not held
                    // open.
                    if (IsImage(fileName))
                    {
                        Image img = Image.FromFile(fileName);
                        dgv.Rows[e.RowIndex].Cells["Pic"].Tag = fileName;
                        dgv.Rows[e.RowIndex].Cells["Pic"].Value = new Bitmap(img, new Size(40, 40));
                        img.Dispose();
                    }
                }
                catch (Exception ex)
                {
                    // Failures while choosing or loading the picture are logged rather than
                    // raised.
                    Log.WriteLog("新增图片失败", ex);
                }
            }
        }
        private bool IsImage(string fileName)
        {
            // Null or empty names are rejected before the path reaches FileUtil.IsImage, whose
            // answer is returned as is.
            if (string.IsNullOrEmpty(fileName) || fileName.Length <= 0)
            {
                return false;
            }
            if (FileUtil.IsImage(fileName))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 获取对应的数据
        /// </summary>
        /// <returns></returns>
        public SellPropertyTaobaoViewEntity GetCSSellPropertyViewEntity()
        {

            //根据选项卡获取销售属性
            SellPropertyTaobaoViewEntity v = new SellPropertyTaobaoViewEntity();
            // Reads the editor into a new entity without touching the stored one. Each outer panel
            // contributes a PropertyItem per checked checkbox and per non-empty text box, and
            // dgvSell contributes a SellPropertyItem per row. Only direct children of flpSellPro
            // are visited, so remark grids inside property panels are never taken for dgvSell.
            List<PropertyItem> sellPropertyList = new List<PropertyItem>();
            List<SellPropertyItem> sellPropertyValueList = new List<SellPropertyItem>();
            foreach (Control control in flpSellPro.Controls)
            {
                if (control.GetType() == typeof(FlowLayoutPanel))
                {
                    FlowLayoutPanel flp = control as FlowLayoutPanel;
                    DataGridView dgv = null;
                    // Remark grid of this property, if any.
                    foreach (Control c in flp.Controls)
                    {
                        if (c.GetType() == typeof(DataGridView))
                        {
                            dgv = c as DataGridView;
                        }
                    }
                    foreach (Control control2 in flp.Controls)
                    {
                        if (control2.GetType() == typeof(FlowLayoutPanel))
                        {              //得到对应的选项卡显示的控件
                            foreach (Control control3 in control2.Controls)
                            {
                                if (control3.GetType() == typeof(CheckBox))
                                {
                                    CheckBox cb = control3 as CheckBox; //采用选中的销售属性
                                    //当前控件是 销售属性值
                                    if (cb.Checked)
                                    {
                                        var cbValue = cb.Tag as Sys_sysPropertyValue;
                                        if (cbValue != null)
                                        {
                                            // A checked value takes Name from the checkbox text
                                            // and Value and PropertyId from its record; Aliasname
                                            // comes only from the remark cell.
                                            var item = new PropertyItem {Name = cb.Text,Value = cbValue.Value,PropertyId = cbValue.Propertyid};
                                            if (dgv != null)
                                            {
                                                foreach (DataGridViewRow row in dgv.Rows)
                                                {
                                                    var row0Value = row.Cells[0].Tag as Sys_sysPropertyValue;
                                                    // The remark row is found by the record's Value.
                                                    // PicFile is read from the Pic cell's Tag only when
                                                    // the grid has the four picture columns.
                                                    if (row0Value != null && row0Value.Value == item.Value)
                                                    {
                                                        item.Aliasname = DataConvert.ToString(row.Cells["Remark"].Value);
                                                        if (dgv.Columns.Count != 4)
                                                        {
                                                            break;
                                                        }
                                                        item.PicFile = DataConvert.ToString(row.Cells["Pic"].Tag);
                                                        break;
                                                    }
                                                }
                                            }
                                            sellPropertyList.Add(item);
                                        }

                                    }
                                }
                                else if (control3.GetType() == typeof(TextBox))
                                {
                                    TextBox cb = control3 as TextBox; //采用销售属性值
                                    if (!string.IsNullOrEmpty(cb.Text))
                                    {
                                        var cbValue = cb.Tag as Sys_sysPropertyValue;

                                        if (cbValue != null)
                                        {
                                            // A typed value uses its text as Aliasname by default;
                                            // a matching remark row replaces it with the remark
                                            // cell's text, even when that is empty.
                                            var item = new PropertyItem
                                            {
                                                Name = cb.Text,
                                                Aliasname = cb.Text,
                                                Value = cbValue.Value,
                                                PropertyId = cbValue.Propertyid
                                            };
                                            if (dgv != null)
                                            {
                                                foreach (DataGridViewRow row in dgv.Rows)
                                                {
                                                    var row0Value = row.Cells[0].Tag as Sys_sysPropertyValue;
                                                    if (row0Value != null && row0Value.Value == item.Value)
                                                    {
                                                        item.Aliasname = DataConvert.ToString(row.Cells["Remark"].Value);
                                                        if (dgv.Columns.Count != 4)
                                                        {
                                                            break;
                                                        }
                                                        item.PicFile = DataConvert.ToString(row.Cells["Pic"].Tag);
                                                        break;
                                                    }
                                                }
                                            }
                                            sellPropertyList.Add(item);
                                        }


                                    }
                                }
                            }
                        }
                    }
                }
                else if (control.GetType() == typeof(DataGridView))
                {
                    // The only DataGridView directly under flpSellPro is dgvSell.
                    DataGridView tempDgvSell = control as DataGridView;
                    foreach (DataGridViewRow row in tempDgvSell.Rows)
                    {
                        SellPropertyItem item = new SellPropertyItem();
                        string sr1 = "";
                        foreach (DataGridViewColumn col in tempDgvSell.Columns)
                        {
                            if (col.Name != "Price" && col.Name != "Num" && col.Name != "SKU")
                            {
                                // Cells without a record, such as ones blanked by an uncheck, add
                                // nothing, so a row's info may list fewer properties than there
                                // are columns.
                                var scellValue = row.Cells[col.Name].Tag as Sys_sysPropertyValue;
                                if (scellValue!=null)
                                {
                                    string value = scellValue.Value.Substring(0, scellValue.Value.IndexOf(":"));
                                    string info = "";
                                    if (scellValue.Value.IndexOf(":") >= 0)
                                    {
                                        // info is everything after the first colon of the record's
                                        // Value. The entry becomes Propertyid:info:text, or
                                        // Propertyid:Id:text when info is empty. Example:
                                        // Propertyid 7, Value "K:-1001", text "Red" gives
                                        // "7:-1001:Red"; LoadPropertyTaobaoViewEntity later keeps
                                        // the last part of each entry.
                                        info = scellValue.Value.Substring(scellValue.Value.IndexOf(":") + 1,
                                                                          scellValue.Value.Length -
                                                                          scellValue.Value.IndexOf(":") - 1);
                                    }
                                    if (!string.IsNullOrEmpty(info))
                                    {
                                        sr1 += scellValue.Propertyid + ":" + info + ":" + DataConvert.ToString(row.Cells[col.Name].Value) +
                                               "|";
                                    }
                                    else
                                    {
                                        sr1 += scellValue.Propertyid + ":" + scellValue.Id + ":" + DataConvert.ToString(row.Cells[col.Name].Value) +
                                               "|";
                                    }
                                }
                                

                            }
                            else
                            {
                                // Price, Num and SKU go to typed fields through DataConvert; SKU
                                // stays a string.
                                if (col.Name == "Price")
                                {
                                    item.Price = DataConvert.ToDecimal(row.Cells[col.Name].Value);
                                }
                                else if (col.Name == "Num")
                                {
                                    item.Nums = DataConvert.ToInt(row.Cells[col.Name].Value);
                                }
                                else if (col.Name == "SKU")
                                {
                                    item.BarCode = DataConvert.ToString(row.Cells[col.Name].Value);
                                }
                            }
                        }
                        // The trailing '|' left by the last entry is trimmed.
                        item.SellProInfos = sr1.Trim('|');
                        sellPropertyValueList.Add(item);
                    }
                }
            }
            v.SellPropertyList = sellPropertyList;
            v.SellPropertyValueList = sellPropertyValueList;
            return v;
        }

        /// <summary>
        ///    设置或获取销售属性淘宝表示器接口 
        /// </summary>
        public ISellPropertyTaobaoPresenter SellPropertyTaobaoPresenter { get; set; }

        /// <summary>
        /// 加载淘宝销售属性
        /// </summary>
        /// <param name="sellPropertyTaobaoViewEntity">销售属性淘宝视图实体</param>
        public void LoadSellPropertyCS(SellPropertyTaobaoViewEntity sellPropertyTaobaoViewEntity)
        {
            // Stores the entity for InitSellproperty to replay; with a null entity nothing further
            // happens. Otherwise the presenter, which must be assigned beforehand, is given the
            // entity's SysSortId.
            _sellPropertyTaobaoViewEntity = sellPropertyTaobaoViewEntity;
            _documentCompleted = false;
            if (_sellPropertyTaobaoViewEntity == null)
            {
                return;
            }
            SellPropertyTaobaoPresenter.OnShowSellPropertyCS(_sellPropertyTaobaoViewEntity.SysSortId);
        }
        #region 销售属性批量处理 新搜橙数据编辑
        private void btnAddNum_Click(object sender, EventArgs e)
        {
            // Writes one quantity to every combination row; negatives are refused with a message
            // and change nothing. Example: "5" sets Num to 5 on each row, and 0 is allowed.
            int num = DataConvert.ToInt(this.txb.Text);
            if (num < 0)
            {
                XtraMessageBox.Show("数量必须是不小于0的数字");
                return;
            }
            foreach (DataGridViewRow row in dgvSell.Rows)
            {
                row.Cells["Num"].Value = num;
            }
        }

        private void btnAddPrice_Click(object sender, EventArgs e)
        {
            // Same for price, but zero is refused too, so only values above 0 are written; for
            // example "19.9" sets every Price cell to 19.9.
            double num = DataConvert.ToDouble(this.txb.Text);
            if (num <= 0)
            {
                XtraMessageBox.Show("价格必须是大于0的数字");
                return;
            }
            foreach (DataGridViewRow row in dgvSell.Rows)
            {
                row.Cells["Price"].Value = num;
            }
        }
        /// <summary>
        /// 清理资源
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container when called from Dispose(); base.Dispose then
            // disposes the control and its child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.flpSellPro = new System.Windows.Forms.FlowLayoutPanel();
            this.SuspendLayout();
            // 
            // flpSellPro
            // 
            this.flpSellPro.AutoScroll = true;
            this.flpSellPro.Location = new System.Drawing.Point(0, 0);
            this.flpSellPro.Name = "flpSellPro";
            this.flpSellPro.Size = new System.Drawing.Size(851, 465);
            this.flpSellPro.TabIndex = 1;
            // 
            // SellPropertyTaobaoCSView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.flpSellPro);
            this.Name = "SellPropertyTaobaoCSView";
            this.Size = new System.Drawing.Size(850, 465);
            this.ResumeLayout(false);

        }
        #endregion


    }
}
