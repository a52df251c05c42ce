// Per-tool copy of 143 QuaveZaTransDetailResultView (the on-sale and member-discount batch menus left out: 011 has no presenter call for them) (QuaveZa), with the Mogujie names.
using Renrafen.Tool.ComModule.CommOperate.Common;
using System;
using System.Collections.Generic;
using Renrafen.Tool.UploadMoGuJie.IView;
using Renrafen.Tool.UploadMoGuJie.ViewEntity;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Resources;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using Renrafen.ToolBox.Tool;
using Renrafen.Tool.UploadMoGuJie.IPresenter;
using Renrafen.Tool.UploadMoGuJie.Common;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.UploadMoGuJie.View
{
    public partial class MogujieTransDetailResultView : DevExpress.XtraEditors.XtraUserControl, IMogujieTransDetailResultView
    {
        /// <summary>
        /// InitializeComponent must run first, since the combo box and grid it creates are
        /// configured by the two calls after it.
        /// </summary>
        public MogujieTransDetailResultView()
        {
            InitializeComponent();
            InitialComBoBox();
            InitialColumns();
        }

        #region Property

        public IMogujieTransDetailResultPresenter MogujieTransDetailResultPresenter { get; set; }

        private IBatchEditPresenter _batchEditPresenter;

        /// <summary>
        /// Resolved lazily through ObjectGetter on first read; the setter can replace it, and a
        /// null assigned there is resolved again on the next read.
        /// </summary>
        public IBatchEditPresenter BatchEditPresenter
        {
            get
            {
                if (_batchEditPresenter == null)
                {
                    _batchEditPresenter = ObjectGetter.GetPresenter<IBatchEditPresenter>();
                }
                return _batchEditPresenter;
            }
            set
            {
                _batchEditPresenter = value;
            }
        }

        #endregion

        #region Method

        /// <summary>
        /// The view is shown in the host tool only when one is found for the tool code; the grid is
        /// filled either way.
        /// </summary>
        public void ShowView(IList<MogujieTransDetailItemViewEntity> viewEntityList)
        {
            ToolViewBase toolView = ToolInfo.GetToolView(CommonData.ToolCode);
            if (toolView != null)
            {
                toolView.DisplayView(this); 
            }
            ShowTransDetailResult(viewEntityList);
        }

        /// <summary>
        /// Item order follows the filter states, with the "all" entry first, so index 0 starts the
        /// view unfiltered.
        /// </summary>
        private void InitialComBoBox()
        {
            RepositoryItemComboBox cmbRepository = cmbTransState.Properties;
            cmbRepository.Items.AddRange(new string[] { GetStateName(MogujieTransResultStateEnum.All), GetStateName(MogujieTransResultStateEnum.Integrity), GetStateName(MogujieTransResultStateEnum.NotIntegrity) });
            cmbTransState.SelectedIndex = 0;
            cmbRepository.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
        }

        /// <summary>
        /// States outside the three handled ones return an empty string.
        /// </summary>
        private string GetStateName(MogujieTransResultStateEnum transResultStateEnum)
        {
            switch (transResultStateEnum)
            {
                case MogujieTransResultStateEnum.All:
                    return "全部状态";
                case MogujieTransResultStateEnum.Integrity:
                    return "完整";
                case MogujieTransResultStateEnum.NotIntegrity:
                    return "不完整";
                default:
                    return string.Empty;
            }
        }

        private void InitialColumns()
        {
            grdTransDetailResult.RenrafenDataGridView.RowTemplate.Height = 40;
            // Existing columns are cleared first, so the named columns added below are the only
            // ones; every cell lookup in this class uses these names.
            grdTransDetailResult.RenrafenDataGridView.Columns.Clear();
            grdTransDetailResult.RenrafenDataGridView.AddCheckBoxColumn();
            grdTransDetailResult.RenrafenDataGridView.Columns.Add(new DataGridViewTextBoxColumn()
            {
                Name = "sysId",
                HeaderText = "目标平台",
                Visible = false,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                SortMode = DataGridViewColumnSortMode.NotSortable
            });
            grdTransDetailResult.RenrafenDataGridView.Columns.Add(new DataGridViewTextBoxColumn()
            {
                Name = "shopId",
                HeaderText = "目标网店",
                Visible = false,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                SortMode = DataGridViewColumnSortMode.NotSortable
            });
            // Hidden columns sysId, shopId, itemId and showUrl keep row data that the link
            // handlers and deletes read back.
            grdTransDetailResult.RenrafenDataGridView.Columns.Add(new DataGridViewTextBoxColumn()
            {
                Name = "itemId",
                HeaderText = "目标商品id",
                Visible = false,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                SortMode = DataGridViewColumnSortMode.NotSortable
            });
            grdTransDetailResult.RenrafenDataGridView.Columns.Add(new DataGridViewImageColumn()
            {
                Name = "img",
                HeaderText = "",
                Width = 50,
                MinimumWidth = 40,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                SortMode = DataGridViewColumnSortMode.NotSortable
            });
            grdTransDetailResult.RenrafenDataGridView.Columns.Add(new DataGridViewTextBoxColumn()
            {
                Name = "transDetailStateDisplay",
                MinimumWidth = 55,
                Width = 80,                
                HeaderText = "完整性",
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                SortMode = DataGridViewColumnSortMode.Automatic
            });
            grdTransDetailResult.RenrafenDataGridView.Columns.Add(new DataGridViewImageColumn()
            {
                Name = "photo",
                HeaderText = "图片",
                Width = 40,                
                ImageLayout = DataGridViewImageCellLayout.Zoom,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                SortMode = DataGridViewColumnSortMode.NotSortable
            });
            grdTransDetailResult.RenrafenDataGridView.Columns.Add(new DataGridViewTextBoxColumn()
            {
                Name = "itemName",
                HeaderText = "商品名称",
                MinimumWidth = 100,
                Width = 350,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                SortMode = DataGridViewColumnSortMode.Automatic
            });
            grdTransDetailResult.RenrafenDataGridView.Columns.Add(new DataGridViewLinkColumn()
            {
                Name = "view",
                HeaderText = "详情",
                Width = 50,
                MinimumWidth = 40,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                SortMode = DataGridViewColumnSortMode.NotSortable
            });            
            grdTransDetailResult.RenrafenDataGridView.Columns.Add(new DataGridViewTextBoxColumn()
            {
                Name = "showUrl",
                HeaderText = "详情地址",
                Visible = false,
                SortMode = DataGridViewColumnSortMode.NotSortable
            });
            // ValueType double and int let edited cells parse as numbers for the custom comparers.
            grdTransDetailResult.RenrafenDataGridView.Columns.Add(new DataGridViewTextBoxColumn()
            {
                Name = "price",
                HeaderText = "价格",
                Visible = true,
                MinimumWidth = 40,
                ValueType = typeof(double),
                Width = 60,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                SortMode = DataGridViewColumnSortMode.Programmatic
            });
            grdTransDetailResult.RenrafenDataGridView.Columns.Add(new DataGridViewTextBoxColumn()
            {
                Name = "num",
                HeaderText = "数量",
                Visible = true,
                MinimumWidth = 40,
                ValueType = typeof(int),
                Width = 60,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                SortMode = DataGridViewColumnSortMode.Programmatic
            });
            grdTransDetailResult.RenrafenDataGridView.Columns.Add(new DataGridViewTextBoxColumn()
            {
                Name = "code",
                HeaderText = "商家编码",
                Visible = false,
                MinimumWidth = 70,
                Width = 100,                
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                SortMode = DataGridViewColumnSortMode.Automatic
            });

            grdTransDetailResult.RenrafenDataGridView.Columns.Add(new DataGridViewTextBoxColumn()
            {
                Name = "shopSort",
                HeaderText = "自定义分类",
                MinimumWidth = 85,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                SortMode = DataGridViewColumnSortMode.Automatic
            }); 
            grdTransDetailResult.RenrafenDataGridView.Columns.Add(new DataGridViewTextBoxColumn()
            {
                Name = "modifyInfo",
                HeaderText="修改提示",
                Width=100,
                MinimumWidth = 70,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
                SortMode = DataGridViewColumnSortMode.Automatic
            });           
            grdTransDetailResult.RenrafenDataGridView.Columns.Add(new DataGridViewLinkColumn()
            {
                Name = "modify",
                HeaderText = "",
                Width = 50,
                MinimumWidth = 40,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                SortMode = DataGridViewColumnSortMode.NotSortable
            });
            grdTransDetailResult.RenrafenDataGridView.Columns.Add(new DataGridViewLinkColumn()
            {
                Name = "delete",
                HeaderText = "",
                Width = 50,
                MinimumWidth = 40,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                SortMode = DataGridViewColumnSortMode.NotSortable
            });
            grdTransDetailResult.RenrafenDataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            // Handlers are attached once, from the constructor; attaching them again would run
            // every action twice.
            grdTransDetailResult.RenrafenDataGridView.CellMouseDown += new DataGridViewCellMouseEventHandler(RenrafenDataGridView_CellMouseDown);
            grdTransDetailResult.RenrafenDataGridView.ColumnHeaderMouseClick += new DataGridViewCellMouseEventHandler(RenrafenDataGridView_ColumnHeaderMouseClick);   
        }

        //单元格点击事件
        private void RenrafenDataGridView_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Negative indexes belong to header cells, which carry no item.
            if (e.ColumnIndex < 0 || e.RowIndex < 0)
            {
                return;
            }

            if (e.Button == MouseButtons.Left)
            {
                if (grdTransDetailResult.RenrafenDataGridView.Columns[e.ColumnIndex].Name == "modify")
                {
                    // All item ids go along in current grid order, so the edit view can follow the
                    // rows as they are sorted now. The error dictionary filled by GetAllItemIdList
                    // is not used here.
                    DataGridViewRow row = grdTransDetailResult.RenrafenDataGridView.Rows[e.RowIndex];
                    int itemId = DataConvert.ToInt(row.Cells["itemId"].Value);
                    Dictionary<int, string> dic = null;
                    IList<int> itemIdList = GetAllItemIdList(out dic);
                    int shopId = DataConvert.ToInt(row.Cells["shopId"].Value);
                    MogujieTransDetailResultPresenter.OnModifyItem(itemIdList, itemId, shopId);   
                }
                else if (grdTransDetailResult.RenrafenDataGridView.Columns[e.ColumnIndex].Name == "delete")
                {
                    DialogResult dialogResult = XtraMessageBox.Show("确认删除此商品?", "删除确认", MessageBoxButtons.OKCancel);
                    if (dialogResult == DialogResult.OK)
                    {
                        DataGridViewRow row = grdTransDetailResult.RenrafenDataGridView.Rows[e.RowIndex];
                        int itemId = DataConvert.ToInt(row.Cells["itemId"].Value);
                        MogujieTransDetailResultPresenter.OnDeleteItem(itemId);
                        DeleteRow(itemId);   
                    }
                }
                else if (grdTransDetailResult.RenrafenDataGridView.Columns[e.ColumnIndex].Name == "view")
                {
                    DataGridViewRow row = grdTransDetailResult.RenrafenDataGridView.Rows[e.RowIndex];
                    string url = DataConvert.ToString(row.Cells["showUrl"].Value);
                    // Rows without a URL show an empty link cell, and clicking it does nothing.
                    if (!string.IsNullOrEmpty(url))
                    {
                        UrlUtil.OpenUrlUseDefaultBrowser(url);
                    }
                }
            }
        }

        //list header事件
        private void RenrafenDataGridView_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.ColumnIndex < 0)
            {
                return;
            }
            // Price and num are declared Programmatic, so the grid does not sort them by itself;
            // this handler sorts them through a comparer so they order as numbers.
            if (grdTransDetailResult.RenrafenDataGridView.Columns[e.ColumnIndex].Name.Equals("price"))
            {
                DataGridViewColumn oldColumn = this.grdTransDetailResult.RenrafenDataGridView.Columns[e.ColumnIndex];

                // A column that has not been sorted yet shows no glyph, so the first click always
                // sorts ascending; every later click toggles the direction.
                if (oldColumn.HeaderCell.SortGlyphDirection == System.Windows.Forms.SortOrder.Ascending)
                {
                    oldColumn.HeaderCell.SortGlyphDirection = System.Windows.Forms.SortOrder.Descending;
                }
                else
                {
                    oldColumn.HeaderCell.SortGlyphDirection = System.Windows.Forms.SortOrder.Ascending;
                }
                SortPrice sortPrice = new SortPrice(oldColumn.HeaderCell.SortGlyphDirection);
                grdTransDetailResult.RenrafenDataGridView.Sort(sortPrice);
            }
            else if (grdTransDetailResult.RenrafenDataGridView.Columns[e.ColumnIndex].Name.Equals("num"))
            {
                DataGridViewColumn oldColumn = this.grdTransDetailResult.RenrafenDataGridView.Columns[e.ColumnIndex];

                if (oldColumn.HeaderCell.SortGlyphDirection == System.Windows.Forms.SortOrder.Ascending)
                {
                    oldColumn.HeaderCell.SortGlyphDirection = System.Windows.Forms.SortOrder.Descending;
                }
                else
                {
                    oldColumn.HeaderCell.SortGlyphDirection = System.Windows.Forms.SortOrder.Ascending;
                }
                SortNum sortNum = new SortNum(oldColumn.HeaderCell.SortGlyphDirection);
                grdTransDetailResult.RenrafenDataGridView.Sort(sortNum);
            }
        }

        internal class SortNum : System.Collections.IComparer
        {
            System.Windows.Forms.SortOrder _order = System.Windows.Forms.SortOrder.Ascending;
            public SortNum(System.Windows.Forms.SortOrder order)
            {
                _order = order;
            }
            /// <summary>
            /// Flips the sign for descending order, so one comparison serves both directions.
            /// Example: num 3 against 5 gives -1 ascending and 1 descending; equal values always
            /// give 0.
            /// </summary>
            private int GetReturnValue(int compare)
            {
                if (compare < 0)//x<y
                {
                    if (this._order == System.Windows.Forms.SortOrder.Ascending)
                    {
                        return -1;
                    }
                    else
                    {
                        return 1;
                    }
                }
                else if (compare == 0)//x==y
                {
                    return 0;
                }
                else//x>y
                {
                    if (this._order == System.Windows.Forms.SortOrder.Ascending)
                    {
                        return 1;
                    }
                    else
                    {
                        return -1;
                    }
                }
            }
            /// <summary>
            /// Rows are ordered by num, and equal nums by an ordinal compare of itemName, so ties
            /// land in a fixed order. Any exception is logged and the pair is treated as equal.
            /// </summary>
            public int Compare(object x, object y)
            {
                try
                {
                    DataGridViewRow row1 = x as DataGridViewRow;
                    DataGridViewRow row2 = y as DataGridViewRow;
                    int num1 = DataConvert.ToInt(row1.Cells["num"].Value);
                    int num2 = DataConvert.ToInt(row2.Cells["num"].Value);
                    if (num1 < num2)
                    {
                        return this.GetReturnValue(-1);
                    }
                    else if (num1 == num2)
                    {
                        string name1 = DataConvert.ToString(row1.Cells["itemName"].Value);
                        string name2 = DataConvert.ToString(row2.Cells["itemName"].Value);
                        return this.GetReturnValue(string.CompareOrdinal(name1, name2));
                    }
                    return this.GetReturnValue(1);
                }
                catch (System.Exception ex)
                {
                    Log.WriteLog(ex);
                    return 0;
                }
            }
        }

        internal class SortPrice : System.Collections.IComparer
        {
            System.Windows.Forms.SortOrder _order = System.Windows.Forms.SortOrder.Ascending;
            public SortPrice(System.Windows.Forms.SortOrder order)
            {
                _order = order;
            }
            private int GetReturnValue(int compare)
            {
                if (compare < 0)//x<y
                {
                    if (this._order == System.Windows.Forms.SortOrder.Ascending)
                    {
                        return -1;
                    }
                    else
                    {
                        return 1;
                    }
                }
                else if (compare == 0)//x==y
                {
                    return 0;
                }
                else//x>y
                {
                    if (this._order == System.Windows.Forms.SortOrder.Ascending)
                    {
                        return 1;
                    }
                    else
                    {
                        return -1;
                    }
                }
            }

            #region IComparer 成员

            /// <summary>
            /// Same rule as SortNum on the price cell: rows are ordered by price, ties are broken
            /// by an ordinal itemName compare, and a failure is logged and counts as equal.
            /// </summary>
            public int Compare(object x, object y)
            {
                try
                {
                    DataGridViewRow row1 = x as DataGridViewRow;
                    DataGridViewRow row2 = y as DataGridViewRow;
                    double price1 = DataConvert.ToDouble(row1.Cells["price"].Value);
                    double price2 = DataConvert.ToDouble(row2.Cells["price"].Value);
                    if (price1 < price2)
                    {
                        return this.GetReturnValue(-1);
                    }
                    else if (price1 == price2)
                    {
                        string name1 = DataConvert.ToString(row1.Cells["itemName"].Value);
                        string name2 = DataConvert.ToString(row2.Cells["itemName"].Value);
                        return this.GetReturnValue(string.CompareOrdinal(name1, name2));
                    }
                    return this.GetReturnValue(1);
                }
                catch (System.Exception ex)
                {
                    Log.WriteLog(ex);
                    return 0;
                }
            }

            #endregion
        }


        public void ShowTransDetailResult(IList<MogujieTransDetailItemViewEntity> viewEntityList)
        {
            string photoFilePath = string.Empty;
            try
            {
                int successCount = 0;
                int failCount = 0;
                if (grdTransDetailResult.RenrafenDataGridView.Rows.Count > 0)
                {
                    DataGridViewRow row = null;
                    // The i--, i++ pair leaves i at 0, so each pass removes whatever row is first
                    // until Count reaches 0; the Clear call after it then has nothing left to
                    // remove.
                    for (int i = 0; i < grdTransDetailResult.RenrafenDataGridView.Rows.Count; i--, i++)
                    {
                        row = grdTransDetailResult.RenrafenDataGridView.Rows[i];
                        grdTransDetailResult.RenrafenDataGridView.Rows.Remove(row);
                        row.Dispose();
                    }
                    grdTransDetailResult.RenrafenDataGridView.Rows.Clear();
                }
                // Auto-sizing is turned off while rows are added, so columns are not re-measured
                // for every row, and is turned back to Fill once all rows are in.
                grdTransDetailResult.RenrafenDataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
                bool showImage = true;
                Image imgSuccess = Properties.Resources.成功;
                Image imgFail = Properties.Resources.失败;                
                foreach (MogujieTransDetailItemViewEntity viewEntity in viewEntityList)
                {
                    // Entities with ItemId of 0 or less are counted as failed conversions and get
                    // no row.
                    if (viewEntity.ItemId > 0)
                    {
                        successCount++;
                    }
                    else
                    {
                        failCount++;
                        continue;
                    }
                    int rowIndex = grdTransDetailResult.RenrafenDataGridView.Rows.Add();
                    DataGridViewRow row = grdTransDetailResult.RenrafenDataGridView.Rows[rowIndex];
                    row.Cells["sysId"].Value = viewEntity.SysId;
                    row.Cells["shopId"].Value = viewEntity.ShopId;
                    row.Cells["itemId"].Value = viewEntity.ItemId;
                    row.Cells["img"].Value = viewEntity.Integrity ? imgSuccess : imgFail;
                    row.Cells["transDetailStateDisplay"].Value = viewEntity.Integrity ? "完整" : "不完整";
                    row.Cells["itemName"].Value = viewEntity.ItemName;
                    row.Cells["view"].Value = string.IsNullOrEmpty(viewEntity.ShowUrl) ? "" : "详情";
                    row.Cells["showUrl"].Value = viewEntity.ShowUrl;
                    row.Cells["price"].Value = DataConvert.ToDouble(viewEntity.Price);
                    row.Cells["num"].Value = DataConvert.ToInt(viewEntity.Num);
                    row.Cells["code"].Value = viewEntity.Code;
                    row.Cells["shopSort"].Value = viewEntity.ShopSortNames;
                    row.Cells["modifyInfo"].Value = viewEntity.Modifyinfo;
                    row.Cells["modify"].Value = viewEntity.ModifyName;
                    row.Cells["delete"].Value = viewEntity.DeleteName;    
                     
                    if (!string.IsNullOrEmpty(viewEntity.Photo))
                    {
                        if (showImage)
                        {
                            photoFilePath = Application.StartupPath + "/" + viewEntity.Photo;
                            if (File.Exists(photoFilePath))
                            {
                                try
                                {
                                    // The image is copied into a new 40x40 Bitmap so the file can
                                    // be released when the using block ends; Image.FromFile keeps
                                    // the file open while the image lives.
                                    using (Image img = Image.FromFile(photoFilePath))
                                    {
                                        row.Cells["photo"].Value = new Bitmap(img, new Size(40, 40));
                                        img.Dispose();
                                    }
                                }
                                catch { }
                            } 
                        }
                    }
                }
                grdTransDetailResult.RenrafenDataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill; 
                grdTransDetailResult.RenrafenDataGridView.SortRowHeaderIndex();
                this.ShowMsg(successCount, failCount);
                // ClearSelectRow must drop the passed row from SelectedRows, otherwise this loop
                // never ends; it always takes index 0 because the collection shrinks on each call.
                while (grdTransDetailResult.RenrafenDataGridView.SelectedRows.Count > 0)
                {
                    grdTransDetailResult.RenrafenDataGridView.ClearSelectRow(grdTransDetailResult.RenrafenDataGridView.SelectedRows[0]);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("绑定数据时出现异常", ex);
            }
        }
        
        private void ShowMsg(int successCount, int failCount)
        {
            lblInfo.Text = "已转换" + successCount + "条，未转换" + failCount + "条";
            lblInfo.ForeColor = Color.Blue;
            // Any failure replaces the count text with the discard notice. Example: 8 successes
            // and 0 failures show 已转换8条，未转换0条; 8 and 2 show only the notice about 2 failed items.
            if (failCount > 0)
            {
                lblInfo.Text = "数据转换完成，" + failCount + "条转换时出错，转换出错的数据已被自动丢弃。";
            }
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            string spItemName = txtName.Text.TrimStart().TrimEnd();
            // The combo box hides its text editor, so Text is always one of the three names from
            // GetStateName and these string comparisons hold.
            if (cmbTransState.Text.Equals(GetStateName(MogujieTransResultStateEnum.All)))
            {
                IList<Sp_item> spItemList = MogujieTransDetailResultPresenter.GetSpitem(spItemName);
                IList<MogujieTransDetailItemViewEntity> viewEntityList = GetViewEntityList(spItemList);
                // GetViewEntityList never returns null, so this check always passes; an empty
                // result clears the grid.
                if (viewEntityList != null)
                {
                    ShowTransDetailResult(viewEntityList);
                }
            }
            else
            {
                // Only 完整 maps to state 1; every other non-"all" choice maps to 0.
                var state = cmbTransState.Text.Equals(GetStateName(MogujieTransResultStateEnum.Integrity)) ? 1 : 0;
                IList<Sp_item> spItemList = MogujieTransDetailResultPresenter.GetSpitem(spItemName, state);
                IList<MogujieTransDetailItemViewEntity> viewEntityList = GetViewEntityList(spItemList);
                if (viewEntityList != null)
                {
                    ShowTransDetailResult(viewEntityList);
                }
            }
        }
       
        /// <summary>
        /// Always returns a list, empty when spItemList is null or empty. Num and Price are carried
        /// as strings here and turned back into numbers when rows are filled.
        /// </summary>
        private IList<MogujieTransDetailItemViewEntity> GetViewEntityList(IList<Sp_item> spItemList)
        {
            IList<MogujieTransDetailItemViewEntity> viewEntityList = null;
            viewEntityList = new List<MogujieTransDetailItemViewEntity>();
            if (spItemList != null && spItemList.Count > 0)
            {
                MogujieTransDetailItemViewEntity viewEntity = null;
                for (int i = 0; i < spItemList.Count; i++)
                {
                    viewEntity = new MogujieTransDetailItemViewEntity();
                    viewEntity.ItemId = spItemList[i].Id;
                    viewEntity.ItemName = spItemList[i].Name;
                    viewEntity.ModifyName = "编辑";
                    viewEntity.DeleteName = "删除";
                    viewEntity.Code = spItemList[i].Code;
                    viewEntity.Num = DataConvert.ToString(spItemList[i].Nums);
                    viewEntity.Photo = spItemList[i].Photo;
                    viewEntity.Price = DataConvert.ToString(spItemList[i].Price);
                    viewEntity.ShopId = spItemList[i].Shopid;
                    viewEntity.ShopSortNames = spItemList[i].Shopsortnames;
                    viewEntity.ShowUrl = spItemList[i].Showurl;
                    viewEntity.SysId = spItemList[i].Sysid;
                    viewEntity.Modifyinfo = spItemList[i].SellPoint;
                    // An empty SellPoint is the only thing that marks an item complete; any text
                    // in it is shown as the modify hint and makes the item incomplete.
                    if (string.IsNullOrEmpty(viewEntity.Modifyinfo))
                    {
                        viewEntity.Integrity = true;
                    }
                    viewEntityList.Add(viewEntity);
                }
            }
            return viewEntityList;
        }

        /// <summary>
        /// Removes only the first row with that itemId, then renumbers the row headers. The loop
        /// breaks right after Remove so enumeration does not go on over a changed collection.
        /// </summary>
        public void DeleteRow(int itemId)
        {
            foreach (DataGridViewRow row in grdTransDetailResult.RenrafenDataGridView.Rows)
            {
                if (DataConvert.ToInt(row.Cells["itemId"].Value) == itemId)
                {
                    grdTransDetailResult.RenrafenDataGridView.Rows.Remove(row);
                    row.Dispose();
                    break;
                }
            }
            grdTransDetailResult.RenrafenDataGridView.SortRowHeaderIndex();
        }

        /// <summary>
        /// Reads SelectedRows; the result is empty when nothing is selected, which every batch
        /// handler checks first.
        /// </summary>
        private IList<int> GetSelectedItemIds()
        {
            IList<int> itemIdList = new List<int>();
            int itemId = 0;           
             
            foreach (DataGridViewRow row in grdTransDetailResult.RenrafenDataGridView.SelectedRows)
            {
                itemId = DataConvert.ToInt(row.Cells["itemId"].Value);
                itemIdList.Add(itemId);    
            }
            return itemIdList;
        }

        /// <summary>
        /// Ids go into the list in row order, duplicates included; the dictionary keeps one message
        /// per id, and a later row with the same id overwrites the earlier one.
        /// </summary>
        private IList<int> GetAllItemIdList(out Dictionary<int,string> itemErrDic)
        {
            itemErrDic = new Dictionary<int, string>();
            IList<int> itemIdList = new List<int>();
            int itemId = 0;
            string msg = string.Empty;
            foreach (DataGridViewRow row in grdTransDetailResult.RenrafenDataGridView.Rows)
            {
                itemId = DataConvert.ToInt(row.Cells["itemId"].Value);
                msg = DataConvert.ToString(row.Cells["modifyInfo"].Value);
                if (!string.IsNullOrEmpty(msg))
                {
                    itemErrDic[itemId] = msg;
                }
                itemIdList.Add(itemId);
            }
            return itemIdList;
        }

        private void lnkBatchDelete_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            IList<Sp_item> spItemList = GetSelectedEntityList();
            if (spItemList == null || spItemList.Count <= 0)
            {
                XtraMessageBox.Show("请先从列表中选中需要删除的商品", "删除提示");
                return;
            }
            DialogResult dialogResult=XtraMessageBox.Show("您确定需要批量删除选中的商品吗?","删除提示",MessageBoxButtons.OKCancel);
            if (dialogResult == DialogResult.Cancel)
            {
                return;
            }
            // More than 30 items run through the progress-bar runner; smaller batches run directly
            // on the calling thread.
            if (spItemList.Count > 30)
            {
                ExcuteUseProgessBar.Excute("删除选中商品", new ExcuteDelegate(DeleteItems), spItemList);
            }
            else
            {
                DeleteItems(spItemList);
            }
            // Grid rows are removed only after all presenter deletes have returned.
            foreach (var spItem in spItemList)
            {
                DeleteRow(spItem.Id);
            }
        }

        /// <summary>
        /// Adapter for ExcuteDelegate: parms[0] must be an IList of Sp_item, any other type turns
        /// into null and deletes nothing. The return value is always null.
        /// </summary>
        private object  DeleteItems(params object[] parms)
        {
            if (parms != null && parms.Length > 0)
            {
                IList<Sp_item> dataEntityList = parms[0] as IList<Sp_item>; 
                DeleteItems(dataEntityList);
            }
            return null;
        }

        private void DeleteItems(IList<Sp_item> exportViewEntityList)
        {
            if (exportViewEntityList == null)
            {
                return;
            }          
            foreach (var viewEntity in exportViewEntityList)
            {
                MogujieTransDetailResultPresenter.OnDeleteItem(viewEntity.Id);
            }            
        }

        /// <summary>
        /// The Sp_item objects built here carry only Id and Name, which is all the delete path
        /// reads.
        /// </summary>
        private IList<Sp_item> GetSelectedEntityList()
        {
            IList<Sp_item> spItemList = new List<Sp_item>();
            Sp_item sp_item = null;
            foreach (DataGridViewRow row in grdTransDetailResult.RenrafenDataGridView.SelectedRows)
            {
                sp_item = new Sp_item();
                sp_item.Id = DataConvert.ToInt(row.Cells["itemId"].Value);
                sp_item.Name = DataConvert.ToString(row.Cells["itemName"].Value);
                spItemList.Add(sp_item);
            }
            return spItemList;
        }

        private void btnNextStep_Click(object sender, EventArgs e)
        {
            // Completeness is checked before the empty-grid case, so with no rows CheckData passes
            // and the user sees the "no items" message.
            if (!CheckData())
            {
                XtraMessageBox.Show("请确保所有商品信息完整再进行下一步", "提示");
                return;
            }
            if (grdTransDetailResult.RenrafenDataGridView.Rows.Count == 0)
            {
                XtraMessageBox.Show("当前页面无商品，请重新抓取", "提示");
                return;
            } 
            MogujieTransDetailResultPresenter.NextStep();
        }

        /// <summary>
        /// Uses the same rule as GetViewEntityList: a row with any modifyInfo text counts as
        /// incomplete and blocks the next step.
        /// </summary>
        private bool CheckData()
        {
            foreach (DataGridViewRow row in grdTransDetailResult.RenrafenDataGridView.Rows)
            {
                if (!string.IsNullOrEmpty(DataConvert.ToString(row.Cells["modifyInfo"].Value)))
                {
                    return false;
                }
            }
            return true;
        }

        private void linkAagin_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            DialogResult dialogResult = XtraMessageBox.Show("重新开始后，会把当前已下载和编辑的商品数据删除，您确定要重新开始吗?", ToolInfo.GetToolName(CommonData.ToolCode) + "提示", MessageBoxButtons.OKCancel);
            // OnRestart runs only after the user confirms, since the prompt warns that downloaded
            // and edited data will be deleted.
            if (dialogResult.Equals(DialogResult.OK))
            {
                MogujieTransDetailResultPresenter.OnRestart();
            }
        }

        private void btnBeforeStep_Click(object sender, EventArgs e)
        {
            MogujieTransDetailResultPresenter.OnBeforeStep();
        }
        #endregion
       
        /// <summary>
        /// Reloads with an empty name, so the data covers all items whatever filter is set in the
        /// search box.
        /// </summary>
        private void RefreshDGVData()
        {
            IList<Sp_item> spItemList = MogujieTransDetailResultPresenter.GetSpitem("");
            IList<MogujieTransDetailItemViewEntity> viewEntityList = GetViewEntityList(spItemList);
            if (viewEntityList != null)
            {
                RefreshTransDetailResult(viewEntityList);
            }
        }         

        private void 名称ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var selectItemIds = GetSelectedItemIds();
            if (selectItemIds.Count == 0)
            {
                XtraMessageBox.Show("请先勾选需要批量修改的商品");
                return;
            }
            IList<Sp_item> spItemlist = new List<Sp_item>();
            foreach (var itemId in selectItemIds)
            {
                // Each item is reloaded by id so the batch edit view works on stored data, not on
                // grid text.
                var spItem = MogujieTransDetailResultPresenter.GetSpitem(itemId);
                spItemlist.Add(spItem);
            }

            BatchEditPresenter.ShowBatchEditView(spItemlist, "名称");
            // After the batch edit returns, every grid row is refreshed from the full, unfiltered
            // item list.
            RefreshDGVData();      
        }

        private void 价格ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var selectItemIds = GetSelectedItemIds();
            if (selectItemIds.Count == 0)
            {
                XtraMessageBox.Show("请先勾选需要批量修改的商品");
                return;
            }
            IList<Sp_item> spItemlist = new List<Sp_item>();
            foreach (var itemId in selectItemIds)
            {
                var spItem = MogujieTransDetailResultPresenter.GetSpitem(itemId);
                spItemlist.Add(spItem);
            }

            BatchEditPresenter.ShowBatchEditView(spItemlist, "价格");
            RefreshDGVData(); 
        }

        private void 库存ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var selectItemIds = GetSelectedItemIds();
            if (selectItemIds.Count == 0)
            {
                XtraMessageBox.Show("请先勾选需要批量修改的商品");
                return;
            }
            IList<Sp_item> spItemlist = new List<Sp_item>();
            foreach (var itemId in selectItemIds)
            {
                var spItem = MogujieTransDetailResultPresenter.GetSpitem(itemId);
                spItemlist.Add(spItem);
            }

            BatchEditPresenter.ShowBatchEditView(spItemlist, "库存");
            RefreshDGVData(); 
        }

        private void 分类ToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }
         
        public void RefreshTransDetailResult(IList<MogujieTransDetailItemViewEntity> viewEntityList)
        {
            string photoFilePath = string.Empty;

            Image imgSuccess = Properties.Resources.成功;
            Image imgFail = Properties.Resources.失败;

            // Rows are updated in place and matched to entities by itemId; this method adds and
            // removes no rows, so items missing from the grid stay missing.
            List<MogujieTransDetailItemViewEntity> viewEntitys = viewEntityList as List<MogujieTransDetailItemViewEntity>;
            foreach (DataGridViewRow row in grdTransDetailResult.RenrafenDataGridView.Rows)
            {
                // The lookup reruns the itemId conversion for each entity it checks.
                MogujieTransDetailItemViewEntity viewEntity = viewEntitys.Find(s => s.ItemId == DataConvert.ToInt(row.Cells["itemId"].Value));

                row.Cells["sysId"].Value = viewEntity.SysId;
                row.Cells["shopId"].Value = viewEntity.ShopId;
                row.Cells["itemId"].Value = viewEntity.ItemId;
                row.Cells["transDetailStateDisplay"].Value = viewEntity.Integrity ? "完整" : "不完整";
                row.Cells["itemName"].Value = viewEntity.ItemName;
                row.Cells["view"].Value = string.IsNullOrEmpty(viewEntity.ShowUrl) ? "" : "详情";
                row.Cells["showUrl"].Value = viewEntity.ShowUrl;
                row.Cells["price"].Value = DataConvert.ToDouble(viewEntity.Price);
                row.Cells["num"].Value = DataConvert.ToInt(viewEntity.Num);
                row.Cells["code"].Value = viewEntity.Code;
                row.Cells["shopSort"].Value = viewEntity.ShopSortNames;
                row.Cells["modifyInfo"].Value = viewEntity.Modifyinfo;
                row.Cells["modify"].Value = viewEntity.ModifyName;
                row.Cells["delete"].Value = viewEntity.DeleteName;
                row.Cells["img"].Value = viewEntity.Integrity ? imgSuccess : imgFail;

                if (!string.IsNullOrEmpty(viewEntity.Photo))
                { 
                    photoFilePath = Application.StartupPath + "/" + viewEntity.Photo;
                    if (File.Exists(photoFilePath))
                    {
                        try
                        {
                            using (Image img = Image.FromFile(photoFilePath))
                            {
                                row.Cells["photo"].Value = new Bitmap(img, new Size(40, 40));
                                img.Dispose();
                            }
                        }
                        catch { }
                    } 
                }
            }
        }

        private void 运费ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var selectItemIds = GetSelectedItemIds();
            if (selectItemIds.Count == 0)
            {
                XtraMessageBox.Show("请先勾选需要批量修改的商品");
                return;
            }
            IList<Sp_item> spItemlist = new List<Sp_item>();
            foreach (var itemId in selectItemIds)
            {
                var spItem = MogujieTransDetailResultPresenter.GetSpitem(itemId);
                spItemlist.Add(spItem);
            }

            BatchEditPresenter.ShowBatchEditView(spItemlist, "运费");
            RefreshDGVData(); 
        }





        private void 限购ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var selectItemIds = GetSelectedItemIds();
            if (selectItemIds.Count == 0)
            {
                XtraMessageBox.Show("请先勾选需要批量修改的商品");
                return;
            }
            IList<Sp_item> spItemlist = new List<Sp_item>();
            foreach (var itemId in selectItemIds)
            {
                var spItem = MogujieTransDetailResultPresenter.GetSpitem(itemId);
                spItemlist.Add(spItem);
            }

            BatchEditPresenter.ShowBatchEditView(spItemlist, "限购");
            RefreshDGVData(); 
        }
    }
}
