using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Item.IPresenter;
using Renrafen.Tool.ComModule.Item.ViewEntity;
using Renrafen.Tool.ComModule.Upload.IPresenter;
using Renrafen.Tool.ComModule.Upload.IView;
using Renrafen.Tool.ComModule.Upload.Properties;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Controls;
using static Renrafen.ToolBox.Tool.ToolServer;
using DevExpress.XtraEditors.Controls;

namespace Renrafen.Tool.ComModule.Upload.View
{
    /// <summary>
    /// 新一键上传结果（v1.2版本添加分销关系带到系统中，作为常规操作）
    /// </summary>
    public partial class NewUploadResultView : DevExpress.XtraEditors.XtraUserControl, INewUploadResultView
    {
        /// <summary>
        /// 上传编辑服务类
        /// </summary>
        public INewUploadResultPresenter OneKeyUploadResultPresenter { get; set; }

        private IBatchEditPresenter _batchEditPresenter;
        private IList<int> _batchEditTypeList;
        private DataGridViewTextBoxColumn _dgvcName;
        private IList<int> _itemIdList = new List<int>();
        private IItemFormPresenter _itemFormPresenter;

        private System.ComponentModel.IContainer components = null;
        private Renrafen.ToolBox.Controls.RenrafenDataGridViewWithSelectButton grdUploadResult;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton tsbPicSpace;
        private DevExpress.XtraEditors.TextEdit txtName;
        private DevExpress.XtraEditors.ComboBoxEdit comState;
        private DevExpress.XtraEditors.SimpleButton btnQuery;
        private DevExpress.XtraEditors.LabelControl lblInfo;
        private DevExpress.XtraEditors.LabelControl label2;
        private DevExpress.XtraEditors.LabelControl label3;
        private System.Windows.Forms.Label lblSSFXTips;
        private System.Windows.Forms.Panel palSSFX;
        private System.Windows.Forms.LinkLabel lnkSSFX;

        /// <summary>
        /// 批量编辑之后返回新的itemIdList
        /// </summary>
        public IItemFormPresenter ItemFormPresenter
        {
            get
            {
                if (_itemFormPresenter == null)
                {
                    _itemFormPresenter = ObjectGetter.GetPresenter<IItemFormPresenter>();
                    _itemFormPresenter.ItemEditComplete += _itemFormPresenter_ItemEditComplete;
                    _itemFormPresenter.ToolCode = OneKeyUploadResultPresenter.ToolCode;
                }
                return _itemFormPresenter;
            }
        }

        public NewUploadResultView()
        {
            InitializeComponent();
            InitialColumns();
            grdUploadResult.RenrafenDataGridView.CellMouseDown += RenrafenDataGridView_CellMouseDown;
            InitComBox();
        }

        void RenrafenDataGridView_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0 && grdUploadResult.RenrafenDataGridView.Columns[e.ColumnIndex].Name.Equals("opt")
                && grdUploadResult.RenrafenDataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value != null)
            {
                string optName = grdUploadResult.RenrafenDataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
                int uploadEntityId = grdUploadResult.RenrafenDataGridView.Rows[e.RowIndex].Cells["uploadEntityId"].Value.ToInt();
                if (optName == "编辑" && DataConvert.ToString(grdUploadResult.RenrafenDataGridView.Rows[e.RowIndex].Cells["uploadStateDisplay"].Value) != "上传成功")
                {
                    Dictionary<int, string> itemErrDic;
                    var itemIdList = GetAllItemIdList(out itemErrDic);
                    ItemFormPresenter.ModifyItemList(itemIdList, itemErrDic, uploadEntityId);
                }
                if (optName == "查看")
                {
                    OneKeyUploadResultPresenter.OnViewItem(uploadEntityId);
                }
            }
        }

        #region INewUploadResultView 成员

        /// <summary>
        /// 获取上传成功条数
        /// </summary>
        /// <param name="successCount"></param>
        /// <param name="failCount"></param>
        public void ShowMsg(Int32 successCount, Int32 failCount, Int32 waitCount)
        {
            lblInfo.Text = "等待上传" + waitCount + "条，上传成功" + successCount + "条，失败" + failCount + "条；";
            palSSFX.Location = new Point(this.lblInfo.Location.X + this.lblInfo.Width + 20, this.lblInfo.Location.Y - 6);
        }

        public void ShowView()
        {
            //初始化显示上传成功与失败的条数
            InitialView();
        }

        #endregion

        private void InitComBox()
        {
            var node = this.comState.Properties;
            node.Items.AddRange(new string[] { GetStateName(Sp_uploadTaskDetail.UploadStateEnum.All), GetStateName(Sp_uploadTaskDetail.UploadStateEnum.Wait),
                GetStateName(Sp_uploadTaskDetail.UploadStateEnum.SucceSss), GetStateName(Sp_uploadTaskDetail.UploadStateEnum.Fail) });
            comState.SelectedIndex = 0;
            node.TextEditStyle = TextEditStyles.DisableTextEditor;
        }

        private string GetStateName(Sp_uploadTaskDetail.UploadStateEnum transResultStateEnum)
        {
            switch (transResultStateEnum)
            {
                case Sp_uploadTaskDetail.UploadStateEnum.SucceSss:
                    return "上传成功";
                case Sp_uploadTaskDetail.UploadStateEnum.Fail:
                    return "上传失败";
                case Sp_uploadTaskDetail.UploadStateEnum.Wait:
                    return "等待上传";
                case Sp_uploadTaskDetail.UploadStateEnum.All:
                    return "全部";
                default:
                    return string.Empty;
            }
        }

        private Int32 GetStateId(string transResultStateEnum)
        {
            switch (transResultStateEnum)
            {
                case "等待上传":
                    return (int)Sp_uploadTaskDetail.UploadStateEnum.Wait;
                case "上传成功":
                    return (int)Sp_uploadTaskDetail.UploadStateEnum.SucceSss;
                case "上传失败":
                    return (int)Sp_uploadTaskDetail.UploadStateEnum.Fail;
                case "全部":
                    return (int)Sp_uploadTaskDetail.UploadStateEnum.All;
                default:
                    return (int)Sp_uploadTaskDetail.UploadStateEnum.SucceSss;
            }
        }

        /// <summary>
        /// 初始化DataGridView表头
        /// </summary>
        private void InitialColumns()
        {
            this.grdUploadResult.RenrafenDataGridView.Columns.Clear();
            this.grdUploadResult.RenrafenDataGridView.AddCheckBoxColumn();
            this.grdUploadResult.RenrafenDataGridView.Columns.Add(
                    new DataGridViewTextBoxColumn { Name = "id", HeaderText = "", Visible = false, SortMode = DataGridViewColumnSortMode.NotSortable });
            this.grdUploadResult.RenrafenDataGridView.Columns.Add(
                   new DataGridViewTextBoxColumn { Name = "sysId", HeaderText = "", Visible = false, SortMode = DataGridViewColumnSortMode.NotSortable });
            this.grdUploadResult.RenrafenDataGridView.Columns.Add(
                new DataGridViewTextBoxColumn { Name = "shopId", HeaderText = "", Visible = false, SortMode = DataGridViewColumnSortMode.NotSortable });
            this.grdUploadResult.RenrafenDataGridView.Columns.Add(
                new DataGridViewTextBoxColumn { Name = "uploadEntityId", HeaderText = "", Visible = false, MinimumWidth = 120, SortMode = DataGridViewColumnSortMode.NotSortable });
            this.grdUploadResult.RenrafenDataGridView.Columns.Add(
                new DataGridViewImageColumn { Name = "img", HeaderText = "", Width = 40, Resizable = DataGridViewTriState.False, MinimumWidth = 120, SortMode = DataGridViewColumnSortMode.NotSortable });
            this.grdUploadResult.RenrafenDataGridView.Columns.Add(
                new DataGridViewTextBoxColumn { Name = "uploadStateDisplay", HeaderText = "上传状态", Width = 87, Resizable = DataGridViewTriState.False, MinimumWidth = 120, SortMode = DataGridViewColumnSortMode.Automatic });
            this.grdUploadResult.RenrafenDataGridView.Columns.Add(
                new DataGridViewTextBoxColumn { Name = "shopName", HeaderText = "网店名称", Width = 100, MinimumWidth = 85, SortMode = DataGridViewColumnSortMode.Automatic });
            this.grdUploadResult.RenrafenDataGridView.Columns.Add(
                new DataGridViewTextBoxColumn { Name = "uploadTypeName", Visible = false, HeaderText = "操作", Width = 60, MinimumWidth = 60, SortMode = DataGridViewColumnSortMode.Automatic });
            _dgvcName = new DataGridViewTextBoxColumn { Name = "name", HeaderText = "名称", AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill, Width = 200, MinimumWidth = 60, SortMode = DataGridViewColumnSortMode.Automatic };
            this.grdUploadResult.RenrafenDataGridView.Columns.Add(_dgvcName);
            DataGridViewTextBoxColumn dgvcMsg = new DataGridViewTextBoxColumn { Name = "uploadFailMsg", AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill, HeaderText = "提示", Width = 150, MinimumWidth = 120, SortMode = DataGridViewColumnSortMode.Automatic };
            this.grdUploadResult.RenrafenDataGridView.Columns.Add(dgvcMsg);
            this.grdUploadResult.RenrafenDataGridView.Columns.Add(
                new DataGridViewLinkColumn { Name = "opt", HeaderText = "操作", MinimumWidth = 50, Width = 100, Resizable = DataGridViewTriState.False, SortMode = DataGridViewColumnSortMode.NotSortable });
        }

        /// <summary>
        /// 初始化数据
        /// </summary>
        public void InitialView()
        {
            IList<Sp_uploadTaskDetail> listAllData = OneKeyUploadResultPresenter.GetAllUploadTaskDetailList();
            ShowData(listAllData);
        }

        private void ShowData(IList<Sp_uploadTaskDetail> uploadTaskDetailList)
        {
            try
            {
                int successCount = 0;
                int failCount = 0;
                int waitCount = 0;
                IList<Sp_uploadTaskDetail> listAllData = OneKeyUploadResultPresenter.GetAllUploadTaskDetailList();
                _itemIdList.Clear();
                bool hasProfitPrice = false;
                foreach (Sp_uploadTaskDetail upd in listAllData)
                {
                    if (upd.Uploadstate == (int)Sp_uploadTaskDetail.UploadStateEnum.Wait)
                    {
                        waitCount++;
                    }
                    else if (upd.Uploadstate == (int)Sp_uploadTaskDetail.UploadStateEnum.SucceSss)
                    {
                        successCount++;
                    }
                    else if (upd.Uploadstate == (int)Sp_uploadTaskDetail.UploadStateEnum.Fail)
                    {
                        failCount++;
                    }
                    if (upd.Uploadtype == 1)
                    {
                        hasProfitPrice = true;
                    }
                }
                if (hasProfitPrice == true)
                {
                    palSSFX.Visible = true;
                }
                else
                {
                    palSSFX.Visible = false;
                }
                ShowMsg(successCount, failCount, waitCount);

                //批量刷新结果的时候存在重复行，所以需要先清空再刷新
                if (grdUploadResult.RenrafenDataGridView.Rows.Count > 0)
                {
                    DataGridViewRow row;
                    for (int index = 0; index < grdUploadResult.RenrafenDataGridView.Rows.Count; index++)
                    {
                        row = grdUploadResult.RenrafenDataGridView.Rows[index];
                        grdUploadResult.RenrafenDataGridView.Rows.Remove(row);
                        row.Dispose();
                        index--;
                    }
                    grdUploadResult.RenrafenDataGridView.Rows.Clear();
                }

                grdUploadResult.RenrafenDataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
                Image imgSuccess = Resources.成功;
                Image imgFail = Resources.失败;
                Image imgWait = Resources.等待上传;

                foreach (Sp_uploadTaskDetail upd in uploadTaskDetailList)
                {
                    if (upd.Id <= 0)
                    {
                        continue;
                    }
                    int i = this.grdUploadResult.RenrafenDataGridView.Rows.Add();
                    DataGridViewRow dataGridViewRow = this.grdUploadResult.RenrafenDataGridView.Rows[i];
                    dataGridViewRow.Cells["id"].Value = upd.Id;
                    dataGridViewRow.Cells["uploadEntityId"].Value = upd.Uploadentityid;
                    dataGridViewRow.Cells["sysId"].Value = upd.Sysid;
                    switch (upd.Uploadstate)
                    {
                        case (int)Sp_uploadTaskDetail.UploadStateEnum.Wait:
                            dataGridViewRow.Cells["img"].Value = imgWait;
                            break;
                        case (int)Sp_uploadTaskDetail.UploadStateEnum.SucceSss:
                            dataGridViewRow.Cells["img"].Value = imgSuccess;
                            break;
                        case (int)Sp_uploadTaskDetail.UploadStateEnum.Fail:
                            dataGridViewRow.Cells["img"].Value = imgFail;
                            break;
                    }
                    dataGridViewRow.Cells["uploadStateDisplay"].Value = upd.UploadstateDisplay;
                    dataGridViewRow.Cells["shopName"].Value = upd.Shopname;
                    dataGridViewRow.Cells["shopId"].Value = upd.Shopid;
                    dataGridViewRow.Cells["shopName"].Value = ShopData.GetShopById(upd.Shopid).Name;
                    dataGridViewRow.Cells["name"].Value = upd.Uploadentityname;
                    dataGridViewRow.Cells["uploadFailMsg"].Value = upd.Uploadfailmsg;
                    dataGridViewRow.Cells["opt"].Value = "查看";
                    if (upd.Uploadstate != (int)Sp_uploadTaskDetail.UploadStateEnum.SucceSss)
                    {
                        _itemIdList.Add(upd.Uploadentityid);
                        dataGridViewRow.Cells["opt"].Value = "编辑";
                    }
                }
                grdUploadResult.RenrafenDataGridView.SortRowHeaderIndex();
                if (_batchEditPresenter == null)
                {
                    _batchEditPresenter = ObjectGetter.GetPresenter<IBatchEditPresenter>();
                    _batchEditPresenter.ToolCode = OneKeyUploadResultPresenter.ToolCode;
                    _batchEditPresenter.InitializeView(uploadTaskDetailList[0].Sysid, _batchEditTypeList);
                    _batchEditPresenter.GetSelectedItemIdList += batchEditPresenter_GetSelectedItemIdList;
                    _batchEditPresenter.SaveEnd += _batchEditPresenter_SaveEnd;

                    ToolStripDropDownButton batchEditTSButton = _batchEditPresenter.BatchEditView;
                    toolStrip1.Items.Add(batchEditTSButton);
                }

                while (grdUploadResult.RenrafenDataGridView.SelectedRows.Count > 0)
                {
                    this.grdUploadResult.RenrafenDataGridView.ClearSelectRow(grdUploadResult.RenrafenDataGridView.SelectedRows[0]);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("绑定数据时出现异常", ex);
            }
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            int stateId = GetStateId(DataConvert.ToString(comState.SelectedItem));
            string name = txtName.Text.Trim();
            IList<Sp_uploadTaskDetail> uploadTaskDetailList = OneKeyUploadResultPresenter.GetAllUploadTaskDetailList(name, stateId);
            ShowData(uploadTaskDetailList);
        }

        private List<int> GetSelectedIds()
        {
            List<int> ids = new List<int>();
            foreach (DataGridViewRow dr in grdUploadResult.RenrafenDataGridView.SelectedRows)
            {
                if (DataConvert.ToString(dr.Cells["uploadStateDisplay"].Value) == "上传成功")
                {
                    continue;
                }
                var id = dr.Cells["id"].Value.ToInt();
                ids.Add(id);
            }
            return ids;
        }

        private List<int> batchEditPresenter_GetSelectedItemIdList()
        {
            List<int> ids = new List<int>();
            foreach (DataGridViewRow dr in grdUploadResult.RenrafenDataGridView.SelectedRows)
            {
                if (DataConvert.ToString(dr.Cells["uploadStateDisplay"].Value) == "上传成功")
                {
                    continue;
                }
                var id = dr.Cells["uploadEntityId"].Value.ToInt();
                ids.Add(id);
            }
            return ids;
        }

        private void _batchEditPresenter_SaveEnd(BatchEditTypeEnum batchEditTypeEnum)
        {
            OneKeyUploadResultPresenter.OnBatchRefresh(GetSelectedItemIds());
        }
        void _itemFormPresenter_ItemEditComplete(IList<int> modifyItemIdList)
        {
            OneKeyUploadResultPresenter.OnBatchRefresh(modifyItemIdList);
        }

        public IList<int> GetSelectedItemIds()
        {
            IList<int> ids = new List<int>();
            int id = 0;
            foreach (DataGridViewRow dr in grdUploadResult.RenrafenDataGridView.SelectedRows)
            {
                id = dr.Cells["uploadEntityId"].Value.ToInt();
                ids.Add(id);
            }
            return ids;
        }

        private IList<int> GetAllItemIdList(out Dictionary<int, string> itemErrDic)
        {
            itemErrDic = new Dictionary<int, string>();
            IList<int> ids = new List<int>();
            int id = 0;
            string errMsg = string.Empty;
            foreach (DataGridViewRow dr in grdUploadResult.RenrafenDataGridView.Rows)
            {
                id = dr.Cells["uploadEntityId"].Value.ToInt();
                errMsg = DataConvert.ToString(dr.Cells["uploadFailMsg"].Value);
                if (!string.IsNullOrEmpty(errMsg))
                {
                    itemErrDic[id] = errMsg;
                }
                ids.Add(id);
            }
            return ids;
        }

        private void tsbPicSpace_Click(object sender, EventArgs e)
        {
            OneKeyUploadResultPresenter.EditPicSpace();
        }


        private void lnkSSFX_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            String url = SSFX.GetSSFXLoginUrl();
            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        public void RefreshResult(IList<Sp_uploadTaskDetail> uploadTaskDetailList)
        {
            try
            {
                this.grdUploadResult.RenrafenDataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
                Dictionary<int, DataGridViewRow> editedDataGridViewRowDic = new Dictionary<int, DataGridViewRow>();
                int itemId = 0;
                foreach (DataGridViewRow dr in this.grdUploadResult.RenrafenDataGridView.Rows)
                {
                    itemId = dr.Cells["uploadEntityId"].Value.ToInt();
                    editedDataGridViewRowDic[itemId] = dr;
                }
                Image imgSuccess = Resources.成功;
                Image imgFail = Resources.失败;
                Image imgWait = Resources.等待上传;
                DataGridViewRow dataGridViewRow;
                foreach (Sp_uploadTaskDetail upd in uploadTaskDetailList)
                {
                    if (editedDataGridViewRowDic.ContainsKey(upd.Uploadentityid) && upd.Uploadentityid > 0)
                    {
                        dataGridViewRow = editedDataGridViewRowDic[upd.Uploadentityid];
                        dataGridViewRow.Cells["id"].Value = upd.Id;
                        dataGridViewRow.Cells["uploadEntityId"].Value = upd.Uploadentityid;
                        dataGridViewRow.Cells["sysId"].Value = upd.Sysid;
                        switch (upd.Uploadstate)
                        {
                            case (int)Sp_uploadTaskDetail.UploadStateEnum.Wait:
                                dataGridViewRow.Cells["img"].Value = imgWait;
                                break;
                            case (int)Sp_uploadTaskDetail.UploadStateEnum.SucceSss:
                                dataGridViewRow.Cells["img"].Value = imgSuccess;
                                break;
                            case (int)Sp_uploadTaskDetail.UploadStateEnum.Fail:
                                dataGridViewRow.Cells["img"].Value = imgFail;
                                break;
                        }
                        dataGridViewRow.Cells["uploadStateDisplay"].Value = upd.UploadstateDisplay;
                        dataGridViewRow.Cells["shopName"].Value = upd.Shopname;
                        dataGridViewRow.Cells["shopId"].Value = upd.Shopid;
                        dataGridViewRow.Cells["shopName"].Value = ShopData.GetShopById(upd.Shopid).Name;
                        dataGridViewRow.Cells["name"].Value = upd.Uploadentityname;
                        dataGridViewRow.Cells["uploadFailMsg"].Value = upd.Uploadfailmsg;
                        dataGridViewRow.Cells["opt"].Value = "查看";
                        if (upd.Uploadstate != (int)Sp_uploadTaskDetail.UploadStateEnum.SucceSss)
                        {
                            _itemIdList.Add(upd.Uploadentityid);
                            dataGridViewRow.Cells["opt"].Value = "编辑";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("绑定数据时出现异常", ex);
            }
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            this.grdUploadResult = new Renrafen.ToolBox.Controls.RenrafenDataGridViewWithSelectButton();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tsbPicSpace = new System.Windows.Forms.ToolStripButton();
            this.txtName = new DevExpress.XtraEditors.TextEdit();
            this.comState = new DevExpress.XtraEditors.ComboBoxEdit();
            this.btnQuery = new DevExpress.XtraEditors.SimpleButton();
            this.lblInfo = new DevExpress.XtraEditors.LabelControl();
            this.label2 = new DevExpress.XtraEditors.LabelControl();
            this.label3 = new DevExpress.XtraEditors.LabelControl();
            this.lblSSFXTips = new System.Windows.Forms.Label();
            this.palSSFX = new System.Windows.Forms.Panel();
            this.lnkSSFX = new System.Windows.Forms.LinkLabel();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comState.Properties)).BeginInit();
            this.palSSFX.SuspendLayout();
            this.SuspendLayout();
            // 
            // grdUploadResult
            // 
            this.grdUploadResult.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grdUploadResult.DataName = null;
            this.grdUploadResult.InfoVisible = true;
            this.grdUploadResult.Location = new System.Drawing.Point(9, 65);
            this.grdUploadResult.MinimumSize = new System.Drawing.Size(298, 122);
            this.grdUploadResult.Name = "grdUploadResult";
            this.grdUploadResult.Size = new System.Drawing.Size(932, 472);
            this.grdUploadResult.TabIndex = 32;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.toolStrip1.BackColor = System.Drawing.Color.Transparent;
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbPicSpace});
            this.toolStrip1.Location = new System.Drawing.Point(811, 36);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolStrip1.Size = new System.Drawing.Size(127, 25);
            this.toolStrip1.TabIndex = 39;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // tsbPicSpace
            // 
            this.tsbPicSpace.Image = global::Renrafen.Tool.ComModule.Upload.Properties.Resources.图片搬家;
            this.tsbPicSpace.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbPicSpace.Name = "tsbPicSpace";
            this.tsbPicSpace.Size = new System.Drawing.Size(124, 22);
            this.tsbPicSpace.Text = "图片存放分类设置";
            this.tsbPicSpace.ToolTipText = "图片存放分类设置";
            this.tsbPicSpace.Click += new System.EventHandler(this.tsbPicSpace_Click);
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(243, 37);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(109, 21);
            this.txtName.TabIndex = 35;
            // 
            // comState
            // 
            this.comState.Location = new System.Drawing.Point(58, 37);
            this.comState.Name = "comState";
            this.comState.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comState.Size = new System.Drawing.Size(126, 21);
            this.comState.TabIndex = 38;
            // 
            // btnQuery
            // 
            this.btnQuery.Location = new System.Drawing.Point(358, 36);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Size = new System.Drawing.Size(75, 23);
            this.btnQuery.TabIndex = 36;
            this.btnQuery.Text = "搜索";
            this.btnQuery.Click += new System.EventHandler(this.btnQuery_Click);
            // 
            // lblInfo
            // 
            this.lblInfo.Location = new System.Drawing.Point(25, 16);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(48, 14);
            this.lblInfo.TabIndex = 37;
            this.lblInfo.Text = "上传成功";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(213, 40);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(24, 14);
            this.label2.TabIndex = 34;
            this.label2.Text = "名称";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(28, 40);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(24, 14);
            this.label3.TabIndex = 33;
            this.label3.Text = "状态";
            // 
            // lblSSFXTips
            // 
            this.lblSSFXTips.AutoSize = true;
            this.lblSSFXTips.ForeColor = System.Drawing.Color.DarkRed;
            this.lblSSFXTips.Location = new System.Drawing.Point(3, 6);
            this.lblSSFXTips.Name = "lblSSFXTips";
            this.lblSSFXTips.Size = new System.Drawing.Size(647, 14);
            this.lblSSFXTips.TabIndex = 40;
            this.lblSSFXTips.Text = "对于来源为1688的淘宝商品，如果商品分销关系已上传到示例分销管家中，则可以进行库存同步和一键下单。单击进入：";
            // 
            // palSSFX
            // 
            this.palSSFX.Controls.Add(this.lnkSSFX);
            this.palSSFX.Controls.Add(this.lblSSFXTips);
            this.palSSFX.Location = new System.Drawing.Point(79, 10);
            this.palSSFX.Name = "palSSFX";
            this.palSSFX.Size = new System.Drawing.Size(756, 25);
            this.palSSFX.TabIndex = 41;
            // 
            // lnkSSFX
            // 
            this.lnkSSFX.AutoSize = true;
            this.lnkSSFX.DisabledLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(56)))), ((int)(((byte)(148)))), ((int)(((byte)(228)))));
            this.lnkSSFX.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(56)))), ((int)(((byte)(148)))), ((int)(((byte)(228)))));
            this.lnkSSFX.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.lnkSSFX.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(56)))), ((int)(((byte)(148)))), ((int)(((byte)(228)))));
            this.lnkSSFX.Location = new System.Drawing.Point(643, 6);
            this.lnkSSFX.Name = "lnkSSFX";
            this.lnkSSFX.Size = new System.Drawing.Size(79, 14);
            this.lnkSSFX.TabIndex = 41;
            this.lnkSSFX.TabStop = true;
            this.lnkSSFX.Text = "示例分销管家";
            this.lnkSSFX.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(56)))), ((int)(((byte)(148)))), ((int)(((byte)(228)))));
            this.lnkSSFX.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkSSFX_LinkClicked);
            // 
            // NewUploadResultView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.palSSFX);
            this.Controls.Add(this.grdUploadResult);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.comState);
            this.Controls.Add(this.btnQuery);
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
            this.Name = "NewUploadResultView";
            this.Size = new System.Drawing.Size(950, 552);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comState.Properties)).EndInit();
            this.palSSFX.ResumeLayout(false);
            this.palSSFX.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
