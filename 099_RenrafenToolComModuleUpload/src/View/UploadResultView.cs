/*
 * Shows the results of an upload task in a grid, with filter controls for shop, upload state and
 * name, and passes user actions to an IUploadResultPresenter. The presenter is expected to call
 * InitialView first to fill the filter lists and store the batch-edit types, then ShowUploadResult
 * to rebuild the grid rows and the toolbar. Grid cells are addressed by the column names created
 * in InitialColumns, so those names act as keys for every handler. Clicking Query, a row's
 * operation link, the picture-move button or the export link reads values back out of the grid
 * cells and hands them to the presenter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Item.IPresenter;
using Renrafen.Tool.ComModule.Upload.IPresenter;
using Renrafen.Tool.ComModule.Upload.IView;
using Renrafen.Tool.ComModule.Upload.ViewEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Controls;

namespace Renrafen.Tool.ComModule.Upload.View
{
    internal class UploadResultView : XtraUserControl, IUploadResultView, IViewBase
    {
        #region 公共属性

        /// <summary>
        /// Handlers call this without a null check, so it must be assigned before the user can
        /// query, click a row link, move pictures or export.
        /// </summary>
        public IUploadResultPresenter Presenter { get; set; }

        #endregion

        #region 字段

        /// <summary>
        /// 批量编辑类型
        /// </summary>
        private IList<int> _batchEditTypeList;

        /// <summary>
        /// Holds the name column created in InitialColumns, so it is set only after the constructor
        /// has run.
        /// </summary>
        private DataGridViewTextBoxColumn _dgvcName;

        private IContainer components = null;
        private RenrafenDataGridViewWithSelectButton grdUploadResult;
        private LabelControl label1;
        private LookUpEdit cmbShop;
        private LabelControl label2;
        private TextEdit txtName;
        private SimpleButton btnQuery;
        private ToolStrip toolStrip;
        private LabelControl label3;
        private LookUpEdit cmbState;
        private LabelControl lblInfo;
        private ToolStripButton tsbMovePictures;
        private SplitContainer splitContainer1;
        private LinkLabel lnkUploadError;
        private LinkLabel lnkExport;

        #endregion

        #region 构造函数

        public UploadResultView()
        {
            // This has to run first because it creates grdUploadResult and the lookup editors that
            // the following steps configure.
            InitializeComponent();

            //初始化表格列
            InitialColumns();

            // The Name field is shown and the Value field is hidden; the data source itself is
            // bound later, when the presenter calls InitialView.
            cmbShop.Properties.Columns.Add(new LookUpColumnInfo() { FieldName = "Name", Caption = "网店" });
            cmbShop.Properties.Columns.Add(new LookUpColumnInfo() { FieldName = "Value", Caption = "id", Visible = false });

            cmbState.Properties.Columns.Add(new LookUpColumnInfo() { FieldName = "Name", Caption = "状态" });
            cmbState.Properties.Columns.Add(new LookUpColumnInfo() { FieldName = "Value", Caption = "id", Visible = false });

            // Row links in the opt column are handled on mouse down rather than through a
            // link-click event.
            grdUploadResult.RenrafenDataGridView.CellMouseDown += RenrafenDataGridView_CellMouseDown;
        }

        private void RenrafenDataGridView_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // A click on a header gives a negative row or column index, so it is ignored here, as
            // are clicks outside the opt column and clicks on rows whose opt cell was left null.
            if ((e.RowIndex >= 0) && (e.ColumnIndex >= 0) && (grdUploadResult.RenrafenDataGridView.Columns[e.ColumnIndex].Name.Equals("opt")) && (grdUploadResult.RenrafenDataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value != null))
            {
                string value = grdUploadResult.RenrafenDataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
                int uploadEntityid = DataConvert.ToInt(grdUploadResult.RenrafenDataGridView.Rows[e.RowIndex].Cells["uploadEntityId"].Value);
                if (value == "编辑")
                {
                    // Editing sends every row currently marked for editing, not just the clicked
                    // one, together with the clicked row's entity id.
                    var itemEditObjForUploadList = GetAllItemNeedEdit();
                    Presenter.OnModifyItemList(itemEditObjForUploadList, uploadEntityid);
                }
                else if (value == "查看")
                {
                    Presenter.OnViewItem(uploadEntityid);
                }
            }
        }

        private IList<ItemEditObjForUpload> GetAllItemNeedEdit()
        {
            IList<ItemEditObjForUpload> itemEditObjForUploadList = new List<ItemEditObjForUpload>();
            int itemId = 0;
            int taskid = 0;
            int sysId = 0;
            string errMsg = string.Empty;
            string opt = string.Empty;
            foreach (DataGridViewRow row in grdUploadResult.RenrafenDataGridView.Rows)
            {
                // Checkbox state is not read here; only the opt text decides whether a row is
                // collected.
                opt = DataConvert.ToString(row.Cells["opt"].Value);
                if (opt != "编辑")
                {
                    continue;
                }
                // The uploadEntityId cell becomes ItemId and the id cell becomes UploadTaskId, so
                // the presenter receives both the item and its task row.
                itemId = DataConvert.ToInt(row.Cells["uploadEntityId"].Value);
                taskid = DataConvert.ToInt(row.Cells["id"].Value);
                sysId = DataConvert.ToInt(row.Cells["sysId"].Value);
                errMsg = DataConvert.ToString(row.Cells["uploadFailMsg"].Value);
                ItemEditObjForUpload itemEditObjForUpload = new ItemEditObjForUpload
                {
                    ErrMsg = errMsg,
                    ItemId = itemId,
                    SysId = sysId,
                    UploadTaskId = taskid
                };
                itemEditObjForUploadList.Add(itemEditObjForUpload);
            }
            return itemEditObjForUploadList;
        }

        #endregion

        #region 事件处理

        public void InitialView(IList<Bean> shops,
                                IList<Bean> uploadStates,
                                IList<int> batchEditTypeList)
        {
            // Kept for ShowUploadResult, which passes it to the batch-edit presenter each time the
            // grid is rebuilt.
            _batchEditTypeList = batchEditTypeList;
            //初始化网店
            IntialShops(shops);
            //初始化状态
            IntialUploadStates(uploadStates);
        }

        public void ShowMsg(int successCount, int failCount)
        {
            // For example, 5 successes and 2 failures produce "上传成功5条，失败2条；".
            lblInfo.Text = "上传成功" + successCount + "条，失败" + failCount + "条；";
        }

        public void ShowUploadResult(int shopId, int uploadState, IList<Sp_uploadTaskDetail> uploadTaskDetails)
        {
            // The picture-move button is always offered through this overload.
            ShowUploadResult(shopId, uploadState, uploadTaskDetails, true);
        }

        public int GetRowsCount()
        {
            // If the grid has not been created yet, this returns 0 instead of throwing.
            if (grdUploadResult == null || grdUploadResult.RenrafenDataGridView == null)
            {
                return 0;
            }
            return grdUploadResult.RenrafenDataGridView.Rows.Count;
        }
        public void ShowUploadResult(int shopId, int uploadState, IList<Sp_uploadTaskDetail> uploadTaskDetails, bool showMovePhoto)
        {
            // Set to true as soon as any row gets a 查看 or 编辑 link, and used after the loop to
            // decide how the opt column is laid out.
            bool needShowOptColumn = false;
            //先清空
            if (grdUploadResult.RenrafenDataGridView.Rows.Count > 0)
            {
                DataGridViewRow row = null;
                // Because the step expression decrements and then increments i, i stays at 0, so
                // each pass removes and disposes the current first row until the count reaches
                // zero.
                for (int i = 0; i < grdUploadResult.RenrafenDataGridView.Rows.Count; i--, i++)
                {
                    row = grdUploadResult.RenrafenDataGridView.Rows[i];
                    grdUploadResult.RenrafenDataGridView.Rows.Remove(row);
                    row.Dispose();
                }
                grdUploadResult.RenrafenDataGridView.Rows.Clear();
            }

            // The toolbar is rebuilt from nothing, so it ends up empty when there are no detail
            // rows.
            toolStrip.Items.Clear();
            List<int> sysIdList = new List<int>();
            // The three state images are loaded once per call and shared by all rows.
            Image waitUplaodImg = Properties.Resource.等待上传;
            Image finishImg = Properties.Resource.完成;
            Image failImg = Properties.Resource.失败;
            if (uploadTaskDetails != null &&
                uploadTaskDetails.Count > 0)
            {
                foreach (Sp_uploadTaskDetail item in uploadTaskDetails)
                {
                    int rowIndex = grdUploadResult.RenrafenDataGridView.Rows.Add();
                    DataGridViewRow row = grdUploadResult.RenrafenDataGridView.Rows[rowIndex];
                    row.Cells["id"].Value = item.Id;
                    row.Cells["sysId"].Value = item.Sysid;

                    // Collects the distinct platform ids across the rows; later this decides where
                    // the batch-edit platform comes from.
                    if (!sysIdList.Contains(item.Sysid))
                    {
                        sysIdList.Add(item.Sysid);
                    }
                    row.Cells["shopId"].Value = item.Shopid;
                    row.Cells["uploadEntityId"].Value = item.Uploadentityid;
                    row.Cells["img"].Value = GetImageByUploadState(item.Uploadstate, waitUplaodImg, finishImg, failImg);
                    row.Cells["uploadStateDisplay"].Value = item.UploadstateDisplay;
                    row.Cells["shopName"].Value = item.Shopname;
                    row.Cells["uploadTypeName"].Value = item.Uploadtypename;
                    row.Cells["name"].Value = item.Uploadentityname;
                    row.Cells["uploadFailMsg"].Value = item.Uploadfailmsg;
                    // Only the 上传 and 上架 upload types get an operation link: finished rows show 查看
                    // (view) and rows in any other state show 编辑 (edit). Other upload types get a
                    // null cell, which the click handler skips.
                    if (item.Uploadtype == (int)Sp_uploadTask.UploadTypeEnum.上传 || item.Uploadtype == (int)Sp_uploadTask.UploadTypeEnum.上架)
                    {
                        row.Cells["opt"].Value = item.Uploadstate == (int)Sp_uploadTaskDetail.UploadStateEnum.上传完成 ? "查看" : "编辑";
                        needShowOptColumn = true;
                    }
                    else
                    {
                        row.Cells["opt"].Value = null;
                    }
                    // Row headers are numbered from 1, so the row at index 0 shows "1".
                    row.HeaderCell.Value = (rowIndex + 1).ToString();
                }

                // The batch-edit presenter is fetched and given this presenter's ToolCode whenever
                // the grid is rebuilt with at least one row.
                var batchEditPresenter = ObjectGetter.GetPresenter<IBatchEditPresenter>();
                batchEditPresenter.ToolCode = this.Presenter.ToolCode;
                if (showMovePhoto)
                {
                    toolStrip.Items.Add(tsbMovePictures);
                }

                // When every row shares one platform id, that id is used. For example, rows with
                // sysId 1 and 1 give the list [1] and sysId 1, while rows with 1 and 2 fall back
                // to the platform of the shop chosen by shopId. If that shop is not found, sysId
                // stays null and no batch-edit button is added.
                int? sysId=null;
               if (sysIdList != null && sysIdList.Count ==1)
                {
                    sysId = sysIdList[0];
                }
                else
                {
                    var shop = ToolBox.Tool.ToolServer.ShopData.GetShopById(shopId);
                    if(shop!=null)
                    {
                        sysId = shop.Sysid;
                    }
                }

                if (sysId.HasValue)
                {
                    batchEditPresenter.InitializeView(sysId.Value, _batchEditTypeList);
                    // Batch edit gets its item ids from the rows whose checkbox is ticked, through
                    // GetSelectedItemIds.
                    batchEditPresenter.GetSelectedItemIdList += batchEditPresenter_GetSelectedItemIdList;
                    ToolStripDropDownButton btnBatchEdit = batchEditPresenter.BatchEditView;
                    // The button is added only when the presenter supplies one and reports it as
                    // visible.
                    if ((btnBatchEdit != null) && (batchEditPresenter.GetVisible()))
                    {
                        toolStrip.Items.Add(btnBatchEdit);
                    }
                }
            }
            // The toolbar is hidden whenever neither the picture-move button nor the batch-edit
            // button was added, which includes an empty or null result list.
            if (toolStrip.Items.Count > 0)
            {
                toolStrip.Visible = true;
            }
            else
            {
                toolStrip.Visible = false;
            }
            // When any row has a link, the opt column fills the spare width; otherwise the column
            // is hidden and the failure-message column fills that width instead.
            if (needShowOptColumn)
            {
                this.grdUploadResult.RenrafenDataGridView.Columns["opt"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                this.grdUploadResult.RenrafenDataGridView.Columns["opt"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                this.grdUploadResult.RenrafenDataGridView.Columns["opt"].Visible = true;
            }
            else
            {
                this.grdUploadResult.RenrafenDataGridView.Columns["uploadFailMsg"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                this.grdUploadResult.RenrafenDataGridView.Columns["opt"].Visible = false;
            }
            // Brings the state filter back in line with the state these results were queried with,
            // using its text form.
            cmbState.EditValue = uploadState.ToString();
        }

        /// <summary>
        /// Updates only the first row whose task id matches. If no row matches, the grid is left
        /// unchanged.
        /// </summary>
        public void ShowUploadResult(int uploadTaskId, string uploadMsg)
        {
            foreach (DataGridViewRow row in grdUploadResult.RenrafenDataGridView.Rows)
            {
                int id = DataConvert.ToInt(row.Cells["id"].Value);
                if (id == uploadTaskId)
                {
                    row.Cells["uploadFailMsg"].Value = uploadMsg;
                    break;
                }
            }
            return;
        }

        IList<int> batchEditPresenter_GetSelectedItemIdList()
        {
            return GetSelectedItemIds();
        }

        /// <summary>
        /// 根据上传状态，返回上传状态图片
        /// </summary>
        /// <param name="uploadState">上传状态</param>
        /// <param name="waitUplaodImg">等待上传图片</param>
        /// <param name="finishImg">上传完成图片</param>
        /// <param name="failImg">上传失败图片</param>
        private Image GetImageByUploadState(int uploadState, Image waitUplaodImg,
            Image finishImg, Image failImg)
        {
            // Any state other than these three, such as 所有, returns null and leaves the image cell
            // blank.
            switch (uploadState)
            {
                case (int)Sp_uploadTaskDetail.UploadStateEnum.等待上传:
                    {
                        return waitUplaodImg;
                    }
                case (int)Sp_uploadTaskDetail.UploadStateEnum.上传完成:
                    {
                        return finishImg;
                    }
                case (int)Sp_uploadTaskDetail.UploadStateEnum.上传失败:
                    {
                        return failImg;
                    }
            }
            return null;
        }
        /// <summary>
        /// 查询按钮事件处理
        /// </summary>
        private void btnQuery_Click(object sender, EventArgs e)
        {
            int shopId = DataConvert.ToInt(cmbShop.EditValue);
            Sp_uploadTaskDetail.UploadStateEnum uploadState;
            // Values 0 to 3 map in order to waiting, finished, failed and all, and any other value
            // also means all, so the filter never passes an undefined state.
            switch (DataConvert.ToInt(cmbState.EditValue))
            {
                case 0: //等待上传
                    {
                        uploadState = Sp_uploadTaskDetail.UploadStateEnum.等待上传;
                    }
                    break;
                case 1:  //上传完成
                    {
                        uploadState = Sp_uploadTaskDetail.UploadStateEnum.上传完成;
                    }
                    break;
                case 2: //上传失败
                    {
                        uploadState = Sp_uploadTaskDetail.UploadStateEnum.上传失败;
                    }
                    break;
                case 3: // 所有
                    {
                        uploadState = Sp_uploadTaskDetail.UploadStateEnum.所有;
                    }
                    break;
                default:
                    {
                        uploadState = Sp_uploadTaskDetail.UploadStateEnum.所有;
                    }
                    break;
            }

            // The name filter is trimmed, so input made only of spaces searches with an empty
            // name.
            string entityName = txtName.Text.Trim();

            Presenter.OnQueryUploadResult(shopId, uploadState, entityName);
        }
        /// <summary>
        /// 图片搬家
        /// </summary>
        private void tsbMovePictures_Click(object sender, EventArgs e)
        {
            // Picture moving acts on the rows whose checkbox is ticked, not on the highlighted
            // grid selection.
            var items = GetSelectedItemIds();
            Presenter.OnPictureMove(items);
        }

        private IList<int> GetSelectedItemIds()
        {
            // Reads the checkBox cell of each row and collects the uploadEntityId of every checked
            // row; an empty list is returned when none are checked.
            IList<int> result = new List<int>();
            foreach (DataGridViewRow row in grdUploadResult.RenrafenDataGridView.Rows)
            {
                if (DataConvert.ToBoolean(row.Cells["checkBox"].Value))
                {
                    //获取uploadEntityId
                    int uploadEntityId = DataConvert.ToInt(row.Cells["uploadEntityId"].Value);
                    result.Add(uploadEntityId);
                }
            }
            return result;
        }

        #endregion

        #region 私有方法

        /// <summary>
        /// 初始化表格列
        /// </summary>
        private void InitialColumns()
        {
            // Every handler looks cells up by the Name strings given here (id, sysId, shopId,
            // uploadEntityId, img, uploadStateDisplay, shopName, uploadTypeName, name,
            // uploadFailMsg, opt), so renaming a column means changing those lookups as well.
            grdUploadResult.RenrafenDataGridView.Columns.Clear();

            // The selection checkbox column is added first; GetSelectedItemIds reads it through a
            // cell named checkBox.
            grdUploadResult.RenrafenDataGridView.AddCheckBoxColumn();
            //上传任务Id
            grdUploadResult.RenrafenDataGridView.Columns.Add(new DataGridViewTextBoxColumn()
            {
                Name = "id",
                HeaderText = "",
                Visible = false,
                SortMode = DataGridViewColumnSortMode.NotSortable
            });
            //平台Id
            grdUploadResult.RenrafenDataGridView.Columns.Add(new DataGridViewTextBoxColumn()
            {
                Name = "sysId",
                HeaderText = "",
                Visible = false,
                SortMode = DataGridViewColumnSortMode.NotSortable
            });
            //网店Id
            grdUploadResult.RenrafenDataGridView.Columns.Add(new DataGridViewTextBoxColumn()
            {
                Name = "shopId",
                HeaderText = "",
                Visible = false,
                SortMode = DataGridViewColumnSortMode.NotSortable
            });
            //商品实体Id
            grdUploadResult.RenrafenDataGridView.Columns.Add(new DataGridViewTextBoxColumn()
            {
                Name = "uploadEntityId",
                HeaderText = "",
                Visible = false,
                MinimumWidth = 120,
                SortMode = DataGridViewColumnSortMode.NotSortable
            });
            //状态图片
            grdUploadResult.RenrafenDataGridView.Columns.Add(new DataGridViewImageColumn()
            {
                Name = "img",
                HeaderText = "",
                Width = 40,
                Resizable = DataGridViewTriState.False,
                MinimumWidth = 120,
                SortMode = DataGridViewColumnSortMode.NotSortable
            });
            //上传状态
            grdUploadResult.RenrafenDataGridView.Columns.Add(new DataGridViewTextBoxColumn()
            {
                Name = "uploadStateDisplay",
                HeaderText = "上传状态",
                Width = 87,
                Resizable = DataGridViewTriState.False,
                MinimumWidth = 120,
                SortMode = DataGridViewColumnSortMode.Automatic
            });
            //网店名称
            grdUploadResult.RenrafenDataGridView.Columns.Add(new DataGridViewTextBoxColumn()
            {
                Name = "shopName",
                HeaderText = "网店名称",
                Width = 100,
                MinimumWidth = 85,
                SortMode = DataGridViewColumnSortMode.Automatic
            });
            //上传类型
            grdUploadResult.RenrafenDataGridView.Columns.Add(new DataGridViewTextBoxColumn()
            {
                Name = "uploadTypeName",
                HeaderText = "操作",
                Width = 60,
                MinimumWidth = 60,
                SortMode = DataGridViewColumnSortMode.Automatic
            });
            //名称
            _dgvcName = new DataGridViewTextBoxColumn()
            {
                Name = "name",
                HeaderText = "名称",
                Width = 200,
                MinimumWidth = 60,
                SortMode = DataGridViewColumnSortMode.Automatic
            };
            grdUploadResult.RenrafenDataGridView.Columns.Add(_dgvcName);
            // 上传失败消息
            DataGridViewTextBoxColumn dgvcUploadFailMsg = new DataGridViewTextBoxColumn()
            {
                Name = "uploadFailMsg",
                HeaderText = "上传失败原因",
                Width = 150,
                MinimumWidth = 120,
                SortMode = DataGridViewColumnSortMode.Automatic
            };
            grdUploadResult.RenrafenDataGridView.Columns.Add(dgvcUploadFailMsg);
            //操作
            grdUploadResult.RenrafenDataGridView.Columns.Add(new DataGridViewLinkColumn()
            {
                Name = "opt",
                HeaderText = "",
                MinimumWidth = 50,
                Width = 100,
                Resizable = DataGridViewTriState.False,
                SortMode = DataGridViewColumnSortMode.NotSortable
            });
        }

        /// <summary>
        /// 初始化网店
        /// </summary>
        private void IntialShops(IList<Bean> shops)
        {
            // A null list leaves the shop editor exactly as it was.
            if (shops == null)
            {
                return;
            }
            //格式化网店
            cmbShop.Properties.DataSource = null;
            cmbShop.Properties.DataSource = shops;
            cmbShop.Properties.ValueMember = "Value";
            cmbShop.Properties.DisplayMember = "Name";
            // The first shop is preselected, so the query has a shop even if the user never opens
            // the list.
            if (shops.Count >= 1)
            {
                cmbShop.EditValue = shops[0].Value;
            }
            // The drop-down is shrunk to fit short lists; for example, 3 shops give 3 rows, while
            // 7 or more keep the editor's default height.
            if (shops.Count < 7)
            {
                cmbShop.Properties.DropDownRows = shops.Count;
            }
        }

        /// <summary>
        /// 初始化上传状态
        /// </summary>
        private void IntialUploadStates(IList<Bean> uploadStates)
        {
            if (uploadStates == null)
            {
                return;
            }
            cmbState.Properties.DataSource = null;
            cmbState.Properties.DataSource = uploadStates;
            cmbState.Properties.ValueMember = "Value";
            cmbState.Properties.DisplayMember = "Name";
            if (uploadStates.Count < 7)
            {
                cmbState.Properties.DropDownRows = uploadStates.Count;
            }
            // The third entry is preselected only when at least three states were supplied;
            // shorter lists leave the previous value in place.
            if (uploadStates.Count >= 3)
            {
                cmbState.EditValue = uploadStates[2].Value; // 默认是上传失败
            }
        }

        private void UploadResultView_Resize(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 上传失败怎么办
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void lnkUploadError_Click(object sender, EventArgs e)
        {
            // The help address comes from configuration and gets the current user's Sequence
            // appended as the secId parameter; it is opened only when the result is not empty.
            string url = AppConfig.GetConfig("AppConfig", "Url", "UploadFail");
            url = UrlUtil.AddParmToUrl(url, "secId", CurrentLoginUser.Sequence);
            if (!string.IsNullOrEmpty(url))
            {
                UrlUtil.OpenUrlUseDefaultBrowser(url);
            }
        }

        private void lnkExport_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Export uses the highlighted grid selection, unlike picture moving and batch edit,
            // which use the checkboxes.
            if (grdUploadResult.RenrafenDataGridView.SelectedRows.Count <= 0)
            {
                XtraMessageBox.Show("请先选择需要导出的商品数据", "导出商品提示", MessageBoxButtons.OK);
                return;
            }

            var viewEntityList = GetExportViewEntityList();
            // The selection can be non-empty and still give nothing to export, because rows
            // without a 编辑 or 查看 link are skipped.
            if (viewEntityList.Count <= 0)
            {
                XtraMessageBox.Show("选中数据中，没有可导出的商品数据", "导出商品提示", MessageBoxButtons.OK);
                return;
            }
            Presenter.OnExportItem(viewEntityList);
        }

        private IList<ExportViewEntity> GetExportViewEntityList()
        {
            IList<ExportViewEntity> list = new List<ExportViewEntity>();
            foreach (DataGridViewRow row in grdUploadResult.RenrafenDataGridView.SelectedRows)
            {
                // Only rows that received an operation link, that is the 上传 and 上架 upload types,
                // are exported.
                if (DataConvert.ToString(row.Cells["opt"].Value).Equals("编辑") || DataConvert.ToString(row.Cells["opt"].Value).Equals("查看"))
                {
                    ExportViewEntity view = new ExportViewEntity();
                    view.ItemId = DataConvert.ToInt(row.Cells["uploadEntityId"].Value);
                    view.ItemName = DataConvert.ToString(row.Cells["name"].Value);
                    // A sysId of 1 gets the first platform label, and any other value, including 0
                    // for an empty cell, gets the second.
                    view.SysInfo = DataConvert.ToInt(row.Cells["sysId"].Value) == 1 ? "淘宝网" : "拍拍网";
                    list.Add(view);
                }
            }
            return list;
        }

        #endregion

        #region 设计器代码

        protected override void Dispose(bool disposing)
        {
            // This releases the designer component container when the control is disposed
            // explicitly.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the filter panel in the fixed 60-pixel top half of the split container and the
        /// grid in the lower half; the toolbar initially holds only the picture-move button, and
        /// ShowUploadResult replaces that content.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(UploadResultView));
            this.grdUploadResult = new RenrafenDataGridViewWithSelectButton();
            this.label1 = new LabelControl();
            this.cmbShop = new LookUpEdit();
            this.label2 = new LabelControl();
            this.txtName = new TextEdit();
            this.btnQuery = new SimpleButton();
            this.toolStrip = new ToolStrip();
            this.tsbMovePictures = new ToolStripButton();
            this.label3 = new LabelControl();
            this.cmbState = new LookUpEdit();
            this.lblInfo = new LabelControl();
            this.splitContainer1 = new SplitContainer();
            this.lnkExport = new LinkLabel();
            this.lnkUploadError = new LinkLabel();
            ((ISupportInitialize)(this.cmbShop.Properties)).BeginInit();
            ((ISupportInitialize)(this.txtName.Properties)).BeginInit();
            this.toolStrip.SuspendLayout();
            ((ISupportInitialize)(this.cmbState.Properties)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // grdUploadResult
            // 
            this.grdUploadResult.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.grdUploadResult.DataName = null;
            this.grdUploadResult.InfoVisible = true;
            this.grdUploadResult.Location = new Point(0, 0);
            this.grdUploadResult.MinimumSize = new Size(298, 122);
            this.grdUploadResult.Name = "grdUploadResult";
            this.grdUploadResult.Size = new Size(950, 508);
            this.grdUploadResult.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.Location = new Point(18, 33);
            this.label1.Name = "label1";
            this.label1.Size = new Size(24, 14);
            this.label1.TabIndex = 1;
            this.label1.Text = "网店";
            // 
            // cmbShop
            // 
            this.cmbShop.Location = new Point(53, 30);
            this.cmbShop.Name = "cmbShop";
            this.cmbShop.Size = new Size(121, 21);
            this.cmbShop.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.Location = new Point(349, 33);
            this.label2.Name = "label2";
            this.label2.Size = new Size(24, 14);
            this.label2.TabIndex = 3;
            this.label2.Text = "名称";
            // 
            // txtName
            // 
            this.txtName.Location = new Point(379, 30);
            this.txtName.Name = "txtName";
            this.txtName.Size = new Size(109, 21);
            this.txtName.TabIndex = 4;
            // 
            // btnQuery
            // 
            this.btnQuery.Location = new Point(494, 29);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Size = new Size(75, 23);
            this.btnQuery.TabIndex = 5;
            this.btnQuery.Text = "搜索";
            this.btnQuery.Click += new EventHandler(this.btnQuery_Click);
            // 
            // toolStrip
            // 
            this.toolStrip.Anchor = AnchorStyles.None;
            this.toolStrip.BackColor = Color.Transparent;
            this.toolStrip.Dock = DockStyle.None;
            this.toolStrip.Items.AddRange(new ToolStripItem[] { this.tsbMovePictures });
            this.toolStrip.Location = new Point(698, 27);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Size = new Size(88, 25);
            this.toolStrip.TabIndex = 6;
            this.toolStrip.Text = "toolStrip1";
            // 
            // tsbMovePictures
            // 
            this.tsbMovePictures.ForeColor = Color.Blue;
            this.tsbMovePictures.Image = ((Image)(resources.GetObject("tsbMovePictures.Image")));
            this.tsbMovePictures.ImageTransparentColor = Color.Magenta;
            this.tsbMovePictures.Name = "tsbMovePictures";
            this.tsbMovePictures.Size = new Size(76, 22);
            this.tsbMovePictures.Text = "图片搬家";
            this.tsbMovePictures.Click += new EventHandler(this.tsbMovePictures_Click);
            // 
            // label3
            // 
            this.label3.Location = new Point(186, 32);
            this.label3.Name = "label3";
            this.label3.Size = new Size(24, 14);
            this.label3.TabIndex = 1;
            this.label3.Text = "状态";
            // 
            // cmbState
            // 
            this.cmbState.Location = new Point(216, 30);
            this.cmbState.Name = "cmbState";
            this.cmbState.Size = new Size(121, 21);
            this.cmbState.TabIndex = 2;
            // 
            // lblInfo
            // 
            this.lblInfo.Location = new Point(18, 10);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new Size(48, 14);
            this.lblInfo.TabIndex = 7;
            this.lblInfo.Text = "上传成功";
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.FixedPanel = FixedPanel.Panel1;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = Orientation.Horizontal;
            this.splitContainer1.Panel1.Controls.Add(this.toolStrip);
            this.splitContainer1.Panel1.Controls.Add(this.lblInfo);
            this.splitContainer1.Panel1.Controls.Add(this.label3);
            this.splitContainer1.Panel1.Controls.Add(this.label1);
            this.splitContainer1.Panel1.Controls.Add(this.cmbState);
            this.splitContainer1.Panel1.Controls.Add(this.label2);
            this.splitContainer1.Panel1.Controls.Add(this.txtName);
            this.splitContainer1.Panel1.Controls.Add(this.lnkExport);
            this.splitContainer1.Panel1.Controls.Add(this.lnkUploadError);
            this.splitContainer1.Panel1.Controls.Add(this.btnQuery);
            this.splitContainer1.Panel2.Controls.Add(this.grdUploadResult);
            this.splitContainer1.Size = new Size(950, 572);
            this.splitContainer1.SplitterDistance = 60;
            this.splitContainer1.TabIndex = 8;
            // 
            // lnkExport
            // 
            this.lnkExport.Anchor = AnchorStyles.None;
            this.lnkExport.Font = new Font("Tahoma", 9F);
            this.lnkExport.LinkBehavior = LinkBehavior.HoverUnderline;
            this.lnkExport.Location = new Point(616, 29);
            this.lnkExport.Name = "lnkExport";
            this.lnkExport.Size = new Size(79, 14);
            this.lnkExport.TabIndex = 1;
            this.lnkExport.TabStop = true;
            this.lnkExport.Text = "导出选中商品";
            this.lnkExport.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lnkExport_LinkClicked);
            // 
            // lnkUploadError
            // 
            this.lnkUploadError.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.lnkUploadError.AutoSize = true;
            this.lnkUploadError.Location = new Point(839, 10);
            this.lnkUploadError.Name = "lnkUploadError";
            this.lnkUploadError.Size = new Size(91, 14);
            this.lnkUploadError.TabIndex = 0;
            this.lnkUploadError.TabStop = true;
            this.lnkUploadError.Text = "上传失败怎么办";
            this.lnkUploadError.Click += new EventHandler(this.lnkUploadError_Click);
            // 
            // UploadResultView
            // 
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.Controls.Add(this.cmbShop);
            this.Controls.Add(this.splitContainer1);
            this.Name = "UploadResultView";
            this.Size = new Size(950, 572);
            this.Resize += new EventHandler(this.UploadResultView_Resize);
            ((ISupportInitialize)(this.cmbShop.Properties)).EndInit();
            ((ISupportInitialize)(this.txtName.Properties)).EndInit();
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            ((ISupportInitialize)(this.cmbState.Properties)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
