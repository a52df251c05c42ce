/*
 * Shows a modal dialog listing the items to export, lets the user choose a CSV export format and a
 * target file path, and hands the export request to the presenter. A caller runs InitView, which
 * stores the view entity, fills the format list for the entity's platform and then calls ShowView,
 * which fills the grid and blocks in ShowDialog until the form closes. The export button writes
 * the chosen path and format flag back into that same shared entity before calling the presenter.
 * The presenter then drives the progress bar and the button enabling through the view interface
 * methods.
 */
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.CommOperate.IPresenter;
using Renrafen.Tool.ComModule.CommOperate.IView;
using Renrafen.Tool.ComModule.CommOperate.ViewEntity;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace Renrafen.Tool.ComModule.CommOperate.View
{
    public partial class ExportForm : XtraForm, IExportView
    {
        /// <summary>
        /// Set only by InitView. The export click dereferences it, so InitView must run before the
        /// user can press export.
        /// </summary>
        private ExportViewEntity _exportViewEntity = null;

        public ExportForm()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because the grid is created there. ShowView later
            // addresses cells by the column names "Id", "ItemName" and "SysInfo" that are defined
            // here.
            InitColumns();
            this.Icon = ToolServer.ToolBoxIcon;
        }

        #region  public方法

        /// <summary>
        /// 初始化导出界面
        /// </summary>
        public void InitView(ExportViewEntity exportViewEntity)
        {
            _exportViewEntity = exportViewEntity;
            switch (exportViewEntity.SysEnum)
            {
                // Taobao offers two formats but preselects neither, so the combo text stays empty
                // until the user picks one; the export click rejects that empty text. The
                // single-format platforms below preselect their only entry and lock the combo. Any
                // other platform leaves the combo as the designer set it: disabled and with no
                // items.
                case SysEnumSnatch.Taobao:
                    cmbSysInfo.Items.Clear();
                    cmbSysInfo.Items.Add("淘宝助理4CSV");
                    cmbSysInfo.Items.Add("淘宝助理5CSV");
                    cmbSysInfo.Enabled = true;
                    break;
                case SysEnumSnatch.Paipai:
                    cmbSysInfo.Items.Clear();
                    cmbSysInfo.Items.Add("拍拍助理CSV");
                    cmbSysInfo.SelectedIndex = 0;
                    cmbSysInfo.Enabled = false;
                    break;
                case SysEnumSnatch.Alibaba:
                    cmbSysInfo.Items.Clear();
                    cmbSysInfo.Items.Add("阿里巴巴商机助理CSV");
                    cmbSysInfo.SelectedIndex = 0;
                    cmbSysInfo.Enabled = false;
                    break;
                default:
                    break;
            }
            this.txtFileName.Text = exportViewEntity.ExportFileName;
            this.renrafenProgressBar1.Initial("", 1, 0);
            // ShowView opens the dialog modally, so this call returns only after the form is
            // closed, unless the list is empty.
            ShowView(exportViewEntity.SpItemList, exportViewEntity.SysEnum);
        }

        /// <summary>
        /// 显示视图
        /// </summary>
        public void ShowView(IList<Sp_item> list, SysEnumSnatch sysInfo)
        {
            if (list == null || list.Count == 0)
            {
                // On a null or empty list the grid is left untouched and the dialog is never
                // shown, so InitView returns immediately.
                return;
            }
            this.dgvExportItem.Rows.Clear();
            for (int i = 0; i < list.Count; i++)
            {
                int rowIndex = this.dgvExportItem.Rows.Add();
                DataGridViewRow currentRow = this.dgvExportItem.Rows[rowIndex];
                currentRow.Cells["Id"].Value = list[i].Id;
                currentRow.Cells["ItemName"].Value = list[i].Name;
                // Only an exact match with the Taobao value shows "淘宝网"; every other Sysid,
                // including unknown ones, is shown as "拍拍网".
                currentRow.Cells["SysInfo"].Value = DataConvert.ToInt(list[i].Sysid) == DataConvert.ToInt(SysEnumSnatch.Taobao) ? "淘宝网" : "拍拍网";
                // The row header shows a 1-based sequence number, so the third item is labelled
                // "3".
                currentRow.HeaderCell.Value = (i + 1).ToString();
            }
            this.lblInfo.Text = "您将导出" + list.Count + "条商品";
            this.ShowDialog();
        }
        #endregion

        #region  private方法

        /// <summary>
        /// 初始化商品列表的列
        /// </summary>
        private void InitColumns()
        {
            this.dgvExportItem.Columns.Clear();
            #region ItemList
            this.dgvExportItem.Columns.Add(new DataGridViewTextBoxColumn()
            {
                Name = "Id",
                HeaderText = "",
                ValueType = typeof(int),
                Visible = false,
            });
            this.dgvExportItem.Columns.Add(new DataGridViewTextBoxColumn()
            {
                Name = "ItemName",
                HeaderText = "商品名称",
                ValueType = typeof(string),
                Visible = true,
                Width = 400,
            });
            this.dgvExportItem.Columns.Add(new DataGridViewTextBoxColumn()
            {
                Name = "SysInfo",
                HeaderText = "所属平台",
                ValueType = typeof(string),
                Visible = true,
                Width = 100,
            });
            #endregion
        }
        #endregion

        #region Event

        /// <summary>
        /// 打开文件夹
        /// </summary>
        private void btnOpenFolder_Click(object sender, System.EventArgs e)
        {
            FolderBrowserDialog d = new FolderBrowserDialog();
            try
            {
                if (d.ShowDialog() == DialogResult.OK)
                {
                    // Base name is a twelve-digit minute stamp, so two exports started within the
                    // same minute with the same format get the same name. If the combo text
                    // matches none of the branches, the stamp alone is used.
                    string filePathName = System.DateTime.Now.ToString("yyyyMMddHHmm");
                    // The combo text is matched by substring, so "淘宝助理4CSV" gives the prefix
                    // "淘宝助理4数据包". Choosing folder C:\out then yields C:\out\淘宝助理4数据包 followed by
                    // the stamp and ".csv".
                    if (cmbSysInfo.Text.IndexOf("淘宝助理4") >= 0)
                    {
                        filePathName = "淘宝助理4数据包" + filePathName;
                    }
                    else if (cmbSysInfo.Text.IndexOf("淘宝助理5") >= 0)
                    {
                        filePathName = "淘宝助理5数据包" + filePathName;
                    }
                    else if (cmbSysInfo.Text.IndexOf("拍拍") >= 0)
                    {
                        filePathName = "拍拍数据包" + filePathName;
                    }
                    else if (cmbSysInfo.Text.IndexOf("亚马逊") >= 0)
                    {
                        filePathName = "亚马逊数据包" + filePathName;
                    }
                    else if (cmbSysInfo.Text.IndexOf("阿里巴巴") >= 0)
                    {
                        filePathName = "阿里巴巴商机助理数据包" + filePathName;
                    }
                    this.txtFileName.Text = d.SelectedPath + "\\" + filePathName + ".csv";
                }
            }
            catch (System.Exception ex)
            {
                XtraMessageBox.Show(ex.Message.ToString());
            }
        }

        /// <summary>
        /// 导出
        /// </summary>
        private void btnExport_Click(object sender, System.EventArgs e)
        {
            // The path is copied into the entity before validation, so even a rejected click
            // leaves the entity holding the current text box value.
            _exportViewEntity.ExportFileName = this.txtFileName.Text;
            if (string.IsNullOrEmpty(cmbSysInfo.Text))
            {
                XtraMessageBox.Show("请选择文件导出类型");
                return;
            }
            if (string.IsNullOrEmpty(_exportViewEntity.ExportFileName))
            {
                XtraMessageBox.Show("请选择文件的存储位置");
                return;
            }
            if (File.Exists(_exportViewEntity.ExportFileName))
            {
                // Cancel is the default button, so pressing Enter on this prompt aborts instead of
                // overwriting the file.
                var dr = XtraMessageBox.Show("此文件已存在,您确定要覆盖吗?", "提示信息", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
                if (dr == DialogResult.Cancel)
                {
                    return;
                }
            }
            IList<int> itemList = new List<int>();
            int rowCount = this.dgvExportItem.Rows.Count;
            // Collects the hidden Id of every row in the grid, whether or not its checkbox is
            // ticked.
            for (int i = 0; i < rowCount; i++)
            {
                int itemID = DataConvert.ToInt(this.dgvExportItem.Rows[i].Cells["Id"].Value);
                itemList.Add(itemID);
            }
            // The flag is set from the current selection on every export.
            if (cmbSysInfo.Text.Equals("淘宝助理5CSV"))
            {
                // Only the exact text "淘宝助理5CSV" sets the flag; the Taobao 4, Paipai and Alibaba
                // selections all clear it.
                _exportViewEntity.isTaobao5 = true;
            }
            else
            {
                _exportViewEntity.isTaobao5 = false;
            }
            // Presenter must have been assigned before the user clicks export, or this line
            // throws.
            this.Presenter.OnExprot(_exportViewEntity);
        }

        /// <summary>
        /// 关闭
        /// </summary>
        private void btnClose_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        #endregion

        #region IView成员
        /// <summary>
        /// 初始化进度视图
        /// </summary>
        public void InitialProgressView(string taskInfo, int maxValue, int minValue)
        {
            renrafenProgressBar1.Initial(taskInfo, 1, 0);
        }
        /// <summary>
        /// 设置当前进度
        /// </summary>
        /// <param name="currentValue">当前值</param>
        /// <param name="currentProgressInfo">当前任务名称</param>
        public void SetCurrentProgress(int currentValue, string currentProgressInfo)
        {
            renrafenProgressBar1.SetCurrentProgress(currentValue, currentProgressInfo);
        }
        /// <summary>
        /// 设置当前进度
        /// </summary>
        /// <param name="maxValue">最大值</param>
        /// <param name="currentValue">当前值</param>
        /// <param name="currentProgressInfo">当前任务名称</param>
        /// <param name="taskInfo">正在做的任务</param>
        public void SetCurrentProgress(int maxValue, int currentValue, string currentProgressInfo, string taskInfo)
        {
            renrafenProgressBar1.SetCurrentProgress(maxValue, currentValue, currentProgressInfo, taskInfo);
        }

        /// <summary>
        /// 导出Presenter
        /// </summary>       
        public IExportPresenter Presenter
        {
            get;
            set;
        }

        /// <summary>
        /// 设置按钮可用性
        /// </summary>
        /// <param name="bEnable"></param>
        public void SetBtnEnable(bool bEnable)
        {
            // Close and folder browsing are disabled together with export, so while the presenter
            // keeps them off the user cannot start a second export or dismiss the dialog. The
            // combo and the path box stay editable.
            this.btnExport.Enabled = bEnable;
            this.btnClose.Enabled = bEnable;
            this.btnOpenFolder.Enabled = bEnable;
        }

        #endregion

        private void cmbSysInfo_SelectedValueChanged(object sender, System.EventArgs e)
        {
            // Keeps the version marker in an already generated path in step with the chosen
            // format. For example, switching to Taobao 4 turns "…\淘宝助理5数据包….csv" into
            // "…\淘宝助理4数据包….csv". Replace changes every occurrence, including any inside the folder
            // part of the path. A path without the other marker, or any non-Taobao selection, is
            // left unchanged.
            if (cmbSysInfo.Text.IndexOf("淘宝助理4") >= 0)
            {
                if (this.txtFileName.Text.IndexOf("淘宝助理5") >= 0)
                {
                    this.txtFileName.Text = this.txtFileName.Text.Replace("淘宝助理5", "淘宝助理4");
                }
            }
            else if (cmbSysInfo.Text.IndexOf("淘宝助理5") >= 0)
            {
                if (this.txtFileName.Text.IndexOf("淘宝助理4") >= 0)
                {
                    this.txtFileName.Text = this.txtFileName.Text.Replace("淘宝助理4", "淘宝助理5");
                }
            }
        }
    }
}
