/*
 * Lists the items handed in by the presenter, lets the user pick an export type and a CSV
 * destination, then passes the choice back to the presenter to run the export. ShowView fills the
 * grid and the type combo from the entity list and opens the form modally. btnOpenFolder_Click
 * proposes a folder and a timestamped file name. btnExport_Click checks the path, takes the
 * platform from the first grid row and the ids from all rows, and calls Presenter.OnExprot. While
 * the export runs, the presenter drives the progress and SetBtnEnable methods here.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.Export.ViewEntity;
using SysEnum = Renrafen.Tool.ComModule.Export.ViewEntity.SysEnum;
using Renrafen.Tool.ComModule.TransDetail.IPresenter;
using Renrafen.Tool.ComModule.TransDetail.IView;
using Renrafen.Tool.ComModule.TransDetail.ViewEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Controls;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.ComModule.TransDetail.View
{
    /// <summary>
    /// ExportView
    /// </summary>
    public partial class ExportView : XtraForm, IExportView, IViewBase
    {
        /// <summary>
        /// InitializeComponent must run first, because Intianl works on dgvExportItem, which is
        /// only created there.
        /// </summary>
        public ExportView()
        {
            InitializeComponent();
            Intianl();
        }

        #region IViewBase 成员

        /// <summary>
        /// btnExport_Click calls OnExprot on this without a null check, so it must be assigned
        /// before the user can press export.
        /// </summary>
        public IExportPresenter Presenter { get; set; }

        #endregion

        #region IExportView 成员

        public void ShowView(IList<ExportViewEntity> exportViewEntityList)
        {
            // For a null or empty list the form is never shown; this also keeps the [0] lookups
            // below in range.
            if (exportViewEntityList == null || exportViewEntityList.Count == 0)
            {
                return;
            }

            dgvExportItem.Rows.Clear();
            // Auto-sizing is off while rows are added and set back to Fill afterwards, so the
            // column widths are worked out once for the full set of rows.
            dgvExportItem.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
            for (int i = 0; i < exportViewEntityList.Count; i++)
            {
                int rowIndex = dgvExportItem.Rows.Add();
                DataGridViewRow row = dgvExportItem.Rows[rowIndex];
                // These cell names must match the columns that Intianl creates.
                row.Cells["Id"].Value = exportViewEntityList[i].ItemId;
                row.Cells["ItemName"].Value = exportViewEntityList[i].ItemName;
                row.Cells["SysInfo"].Value = exportViewEntityList[i].SysInfo;
            }
            dgvExportItem.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgvExportItem.SortRowHeaderIndex();
            //根据数据所属平台初始化导出类型
            cmbSysInfo.Items.Clear();
            // Only the first entity's platform string picks the export types. For "淘宝" the combo
            // gets "淘宝助理4CSV" and "淘宝助理5CSV" and stays selectable. The other platforms get one
            // fixed entry and the combo is locked.
            if (exportViewEntityList[0].SysInfo.Equals("淘宝"))
            {
                cmbSysInfo.Items.Add(exportViewEntityList[0].SysInfo + "助理4CSV");
                cmbSysInfo.Items.Add(exportViewEntityList[0].SysInfo + "助理5CSV");
                cmbSysInfo.Enabled = true;
            }
            else if (exportViewEntityList[0].SysInfo.Equals("拍拍"))
            {
                cmbSysInfo.Items.Add(exportViewEntityList[0].SysInfo + "助理CSV");
                cmbSysInfo.Enabled = false;
            }
            else if (exportViewEntityList[0].SysInfo.Equals("阿里巴巴"))
            {
                cmbSysInfo.Items.Add(exportViewEntityList[0].SysInfo + "商机助理CSV");
                cmbSysInfo.Enabled = false;
            }
            // Setting the index raises cmbSysInfo_SelectedIndexChanged.
            cmbSysInfo.SelectedIndex = 0;

            // Resets the progress bar to an empty task with range 0..1 before the dialog opens.
            InitialProgressView("", 1, 0);
            Width = 608;
            Height = 463;
            // Modal, so ShowView returns only after the form is closed.
            ShowDialog();
        }

        #region UI事件
        /// <summary>
        /// 选择文件导出路径
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOpenFolder_Click(object sender, EventArgs e)
        {
            try
            {
                // 设置保存文件对话框
                SaveFileDialog saveFileDialog = new SaveFileDialog();
                saveFileDialog.Filter = "CSV文件(*.csv)|*.csv";

                // The 14-digit timestamp becomes the base of the default file name.
                string fileName = DateTime.Now.ToString("yyyyMMddHHmmss");
                string saveFileName = string.Empty;
                var savePath = string.Empty;
                // 如果文件名为空，设置默认路径
                if (string.IsNullOrEmpty(fileNameText.Text))
                {
                    // The prefix is chosen by substring match on the combo text. For example,
                    // "淘宝助理5CSV" matches the second branch and gives "淘宝助理5数据包" followed by the
                    // timestamp.
                    if (cmbSysInfo.Text.IndexOf("淘宝助理4") >= 0)
                    {
                        fileName = "淘宝助理4数据包" + fileName;
                    }
                    else if (cmbSysInfo.Text.IndexOf("淘宝助理5") >= 0)
                    {
                        fileName = "淘宝助理5数据包" + fileName;
                    }
                    else if (cmbSysInfo.Text.IndexOf("拍拍") >= 0)
                    {
                        fileName = "拍拍数据包" + fileName;
                    }
                    else if (cmbSysInfo.Text.IndexOf("亚马逊") >= 0)
                    {
                        fileName = "亚马逊数据包" + fileName;
                    }
                    else if (cmbSysInfo.Text.IndexOf("阿里巴巴") >= 0)
                    {
                        fileName = "阿里巴巴数据包" + fileName;
                    }

                    // 读取配置文件中的导出路径，为空则使用程序所在盘根目录下的数据包文件夹
                    savePath = ToolServer.ConfigData.GetUserConfig("AppConfig", "ExportPath", "DefaultPath", "");

                    // With no configured path, the folder falls back to "示例工具数据包" at the drive
                    // root of the application directory. For example, an app in D:\Tools\App gives
                    // D:\示例工具数据包.
                    if (string.IsNullOrEmpty(savePath))
                    {
                        //读取应用程序的目录根目录
                        DirectoryInfo root = new System.IO.DirectoryInfo(AppConfig.CurrentDomainDirectory);
                        savePath = root.Root.FullName + "示例工具数据包";
                    }
                    saveFileName = fileName + ".csv";
                }
                else if (fileNameText.Text.TrimEnd('\\').IndexOf('\\') > 0)
                {
                    string saveFullPath = fileNameText.Text.TrimEnd('\\');
                    savePath = saveFullPath.Substring(0, saveFullPath.LastIndexOf('\\'));
                    saveFileName = saveFullPath.Substring(saveFullPath.LastIndexOf('\\') + 1);
                }

                // If the folder can't be created, the error is logged and the drive-root folder is
                // offered instead. That folder is not created here.
                try
                {
                    if (!Directory.Exists(savePath))
                    {
                        Directory.CreateDirectory(savePath);
                    }
                }
                catch (Exception ecp)
                {
                    Log.WriteLog(ecp);
                    //读取应用程序的目录根目录
                    DirectoryInfo root = new System.IO.DirectoryInfo(AppConfig.CurrentDomainDirectory);
                    var rootPath = root.Root.FullName;
                    savePath = rootPath + "示例工具数据包";
                }

                saveFileDialog.InitialDirectory = savePath;
                saveFileDialog.FileName = saveFileName;

                // 获取保存文件的路径
                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    // Only OK changes the path; Cancel keeps the previous text.
                    fileNameText.Text = saveFileDialog.FileName;
                }
            }
            catch (Exception ecp)
            {
                // Any other failure is shown to the user rather than thrown out of the click
                // handler.
                XtraMessageBox.Show(ecp.Message.ToString());
            }
        }
        /// <summary>
        /// 设置默认导出路径
        /// </summary>
        public void SetDefaultExportPath(string path)
        {
            // A filled path makes btnOpenFolder_Click take the split branch instead of building a
            // default name.
            fileNameText.Text = path;
        }

        /// <summary>
        /// 导出
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnExport_Click(object sender, EventArgs e)
        {
            string savePath = fileNameText.Text;
            // Exact match on the combo text; only the second "淘宝" entry sets this.
            var is5Export = cmbSysInfo.Text.Equals("淘宝助理5CSV");
            if (string.IsNullOrEmpty(savePath))
            {
                XtraMessageBox.Show("请选择文件存储位置!");
                return;
            }

            //判断文件是否存在,显示是否覆盖信息
            if (File.Exists(savePath))
            {
                // The default button is Cancel, so pressing Enter does not overwrite the file.
                DialogResult result = XtraMessageBox.Show("此文件存在,您确定要覆盖吗?",
                    "提示信息", MessageBoxButtons.OKCancel,
                    MessageBoxIcon.Exclamation,
                    MessageBoxDefaultButton.Button2);
                if (result == DialogResult.Cancel)
                {
                    return;
                }
            }
            //去除文件后缀
            string filePathName = string.Empty;
            try
            {
                // LastIndexOf returns -1 when there is no dot, which makes Substring throw and
                // shows the format message. "C:\Data\a.csv" becomes "C:\Data\a".
                filePathName = savePath.Substring(0, savePath.LastIndexOf('.'));
            }
            catch
            {
                XtraMessageBox.Show("存储格式不正确");
                return;
            }

            var sysEnum = GetSysEnum();
            var itemIdList = GetItemIdList();
            // Both the full path and the path without its extension are passed on.
            Presenter.OnExprot(sysEnum, itemIdList, savePath, filePathName, is5Export);
        }

        private SysEnum GetSysEnum()
        {
            // Reads only the first row. That row exists because the form opens only for a
            // non-empty list. Unknown strings map to None.
            switch (dgvExportItem.Rows[0].Cells["SysInfo"].Value.ToString())
            {
                case "淘宝":
                    return SysEnum.C;
                case "拍拍":
                    return SysEnum.P;
                case "阿里巴巴":
                    return SysEnum.Alibaba;
                default:
                    return SysEnum.None;
            }
        }

        private IList<int> GetItemIdList()
        {
            IList<int> list = new List<int>();
            foreach (DataGridViewRow row in dgvExportItem.Rows)
            {
                // Every grid row is included, whether or not its check box is ticked.
                list.Add(DataConvert.ToInt(row.Cells["Id"].Value));
            }
            return list;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Closes the dialog, which lets ShowView return.
            Close();
        }
        #endregion

        /// <summary>
        /// 初始化
        /// </summary>
        private void Intianl()
        {
            // Defines the three grid columns whose names ShowView, GetSysEnum and GetItemIdList
            // use. "Id" stays hidden.
            Icon = ToolServer.ToolBoxIcon;

            //导出类型标题
            Text = "导出";
            //导出数据Grid
            #region Grid初始化
            dgvExportItem.Columns.Clear();
            dgvExportItem.Columns.Add(new DataGridViewTextBoxColumn()
            {
                Name = "Id",
                HeaderText = "",
                Visible = false,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
            });
            dgvExportItem.Columns.Add(new DataGridViewTextBoxColumn()
            {
                Name = "ItemName",
                HeaderText = "商品名称",
                Visible = true,
                Width = 350,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
            });
            dgvExportItem.Columns.Add(new DataGridViewTextBoxColumn()
            {
                Name = "SysInfo",
                HeaderText = "所属平台",
                Visible = true,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                DefaultCellStyle = new DataGridViewCellStyle()
                {
                    Alignment = DataGridViewContentAlignment.TopCenter
                }
            });
            #endregion
        }

        #endregion


        #region IViewBase 成员


        public void InitialProgressView(string taskInfo, int maxValue, int minValue)
        {
            // Passes the call straight to the progress bar; ShowView uses it to reset the bar.
            renrafenProgressBar1.Initial(taskInfo, maxValue, minValue);
        }

        public void SetCurrentProgress(int currentValue, string currentProgressInfo)
        {
            // Progress updates go straight to the progress bar.
            renrafenProgressBar1.SetCurrentProgress(currentValue, currentProgressInfo);
        }

        #endregion

        #region IViewBase 成员


        public void SetCurrentProgress(int maxValue, int currentValue, string currentProgressInfo, string taskInfo)
        {
            // Overload that can also change the maximum and the task text in the same call.
            renrafenProgressBar1.SetCurrentProgress(maxValue, currentValue, currentProgressInfo, taskInfo);
        }
        #endregion


        /// <summary>
        /// Toggles the three buttons together; the type combo is not affected.
        /// </summary>
        public void SetBtnEnable(bool bEnable)
        {
            btnExport.Enabled = bEnable;
            btnClose.Enabled = bEnable;
            btnOpenFolder.Enabled = bEnable;
        }

        public void CloseForm()
        {
            Close();
        }


        /// <summary>
        /// When the user switches between the two "淘宝" types, the helper version in the chosen path
        /// follows. For example, "...淘宝助理5数据包...csv" becomes "...淘宝助理4数据包...csv". Replace changes
        /// every occurrence, including any in folder names.
        /// </summary>
        private void cmbSysInfo_SelectedIndexChanged(object sender, EventArgs e)
        {
            //只有淘宝助理支持多个导出类型,改变导入文件名
            if (cmbSysInfo.Text.IndexOf("淘宝助理4") >= 0 &&
                fileNameText.Text.IndexOf("淘宝助理5") >= 0)
            {
                fileNameText.Text = fileNameText.Text.Replace("淘宝助理5", "淘宝助理4");
            }
            else if (cmbSysInfo.Text.IndexOf("淘宝助理5") >= 0 &&
                fileNameText.Text.IndexOf("淘宝助理4") >= 0)
            {
                fileNameText.Text = fileNameText.Text.Replace("淘宝助理4", "淘宝助理5");
            }

        }




    }
}
