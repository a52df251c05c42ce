/*
 * Modal export dialog for a list of items. ShowView fills a grid with each item's id, name and
 * platform, offers CSV formats chosen from the first item's platform, and opens the form. The user
 * picks a target file through a save dialog or gets one from SetDefaultExportPath. Export then
 * passes the platform, every row's id, the full path, the path without extension and the
 * assistant-5 flag to Presenter.OnExprot. The presenter drives the progress bar, toggles the
 * buttons and closes the form through the public methods.
 */
namespace Renrafen.Tool.ComModule.Upload.View
{
    using DevExpress.XtraEditors;
    using Renrafen.CommonUtil;
    using Renrafen.Tool.ComModule.Upload.IPresenter;
    using Renrafen.Tool.ComModule.Upload.IView;
    using Renrafen.Tool.ComModule.Upload.ViewEntity;
    using Renrafen.ToolBox.Common;
    using Renrafen.ToolBox.Controls;
    using Renrafen.ToolBox.Tool;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;

	public class ExportView : XtraForm, IExportView, IViewBase  
	{
		private LabelControl label5;
		private LabelControl label4;
		private SimpleButton btnClose;
		private SimpleButton btnExport;
		private SimpleButton btnOpenFolder;
		private TextEdit fileNameText;
		private LabelControl label2;
		private LabelControl label1;
		private RenrafenDataGridViewWithCheckBox dgvExportItem;
		private RenrafenProgressBar renrafenProgressBar1;

		private IContainer components;
		private ComboBox cmbSysInfo;

		public IExportPresenter Presenter
		{
			get;
			set;
		}

		public ExportView()
		{
			this.InitializeComponent();
			// Intianl needs the grid created by InitializeComponent. It defines the Id, ItemName
			// and SysInfo columns that ShowView, GetSysEnum and GetItemIdList address by name.
			this.Intianl();
		}
		public void ShowView(IList<ExportViewEntity> exportViewEntityList)
		{
			// A null or empty list returns without showing the form, so later code may read row 0
			// and list entry 0.
			if (exportViewEntityList == null || exportViewEntityList.Count == 0)
			{
				return;
			}
			this.dgvExportItem.Rows.Clear();
			// Auto-sizing is off while rows are added and switched to Fill afterwards, so columns
			// are sized once after all rows exist.
			this.dgvExportItem.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
			for (int i = 0; i < exportViewEntityList.Count; i++)
			{
				int rowIndex = this.dgvExportItem.Rows.Add();
				DataGridViewRow row = this.dgvExportItem.Rows[rowIndex];
				row.Cells["Id"].Value = exportViewEntityList[i].ItemId;
				row.Cells["ItemName"].Value = exportViewEntityList[i].ItemName;
				row.Cells["SysInfo"].Value = exportViewEntityList[i].SysInfo;
			}
			this.dgvExportItem.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
			this.dgvExportItem.SortRowHeaderIndex();

            this.cmbSysInfo.Items.Clear();
            // Format entries come from the first item only. "淘宝网" gives "淘宝网助理CSV" plus
            // "淘宝网助理5CSV" and an enabled combo. "拍拍网" gives just "拍拍网助理CSV" and a disabled combo.
            this.cmbSysInfo.Items.Add(exportViewEntityList[0].SysInfo + "助理CSV");
            if (exportViewEntityList[0].SysInfo.Equals("淘宝网"))
            {
                this.cmbSysInfo.Items.Add(exportViewEntityList[0].SysInfo + "助理5CSV");
                this.cmbSysInfo.Enabled = true;
            }
            else
            {
                this.cmbSysInfo.Enabled = false;
            }
            this.cmbSysInfo.SelectedIndex = 0;

			// The progress bar is reset to a 0-to-1 range with empty task text before each
			// showing.
			this.InitialProgressView(string.Empty, 1, 0);
            this.Width = 608;
            this.Height = 463;
			base.ShowDialog();
		}
		private void btnOpenFolder_Click(object sender, EventArgs e)
		{
			try
			{
				SaveFileDialog saveFileDialog1 = new SaveFileDialog();
				saveFileDialog1.Filter = "CSV文件(*.csv)|*.csv";

				string strDefaultName = string.Empty;
				string strDefaultDir = string.Empty;
				string strTime = DateTime.Now.ToString("yyyyMMddHHmmss");
				// With no path yet, the folder comes from user config ExportPath/DefaultPath, or
				// else a folder on the root of the application's drive. The name is "数据包" plus a
				// yyyyMMddHHmmss timestamp.
				if (string.IsNullOrEmpty(this.fileNameText.Text))
				{
					strDefaultDir = ToolServer.ConfigData.GetUserConfig("AppConfig", "ExportPath", "DefaultPath", "");
					if (string.IsNullOrEmpty(strDefaultDir))
					{
						DirectoryInfo directoryInfo = new DirectoryInfo(AppConfig.CurrentDomainDirectory);
                        strDefaultDir = directoryInfo.Root.FullName + "示例软件数据包";
					}
					strDefaultName = "数据包" + strTime + ".csv";
				}
				else
				{
					// An existing path is split at its last backslash after trailing ones are
					// trimmed. For example, "D:\out\a.csv" gives the folder "D:\out" and the name
					// "a.csv". A path with no backslash past index 0 leaves both empty.
					if (this.fileNameText.Text.TrimEnd(new char[]
					{
						'\\'
					}).IndexOf('\\') > 0)
					{
						string strFullName = this.fileNameText.Text.TrimEnd(new char[]
						{
							'\\'
						});
						strDefaultDir = strFullName.Substring(0, strFullName.LastIndexOf('\\'));
						strDefaultName = strFullName.Substring(strFullName.LastIndexOf('\\') + 1);
					}
				}
				try
				{
					// If the folder is empty or cannot be created, the catch falls back to the
					// drive-root folder.
					if (!Directory.Exists(strDefaultDir))
					{
						Directory.CreateDirectory(strDefaultDir);
					}
				}
				catch (Exception ex)
				{
					Log.WriteLog(ex);
					DirectoryInfo directoryInfo = new DirectoryInfo(AppConfig.CurrentDomainDirectory);
					string strDriv = directoryInfo.Root.FullName;
					strDefaultDir = strDriv + "示例软件数据包";
				}
				saveFileDialog1.InitialDirectory = strDefaultDir;
				saveFileDialog1.FileName = strDefaultName;

				if (saveFileDialog1.ShowDialog() == DialogResult.OK)
				{
					// fileNameText is disabled in the designer, so only this dialog's OK result or
					// SetDefaultExportPath change it.
					this.fileNameText.Text = saveFileDialog1.FileName;
				}
			}
			catch (Exception ex)
			{
				XtraMessageBox.Show(ex.Message.ToString());
			}
		}
		public void SetDefaultExportPath(string path)
		{
			this.fileNameText.Text = path;
		}

		private void btnExport_Click(object sender, EventArgs e)
		{
			string txtPath = this.fileNameText.Text;

			if (string.IsNullOrEmpty(txtPath))
			{
				XtraMessageBox.Show("请选择文件存储位置!");
				return;
			}
			if (File.Exists(txtPath))
			{
				// Button2, Cancel, is the default, so pressing Enter keeps the existing file.
				DialogResult boxresult = XtraMessageBox.Show("此文件存在,您确定要覆盖吗?", "提示信息", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2);
				if (boxresult == DialogResult.Cancel)
				{
					return;
				}
			}
			string path = string.Empty;
			try
			{
				// This strips the extension: "D:\out\a.csv" becomes "D:\out\a". With no dot,
				// LastIndexOf gives -1 and Substring throws, which is reported as a bad format.
				path = txtPath.Substring(0, txtPath.LastIndexOf('.'));
			}
			catch (Exception)
			{
				XtraMessageBox.Show("存储格式不正确");
				return;
			}

			// This matches the second entry ShowView adds only for "淘宝网".
			bool isAssistant5Csv = this.cmbSysInfo.Text.Equals("淘宝网助理5CSV");
			Renrafen.Tool.ComModule.Export.ViewEntity.SysEnum sysEnum = GetSysEnum();

			IList<int> itemIdList = GetItemIdList();
			this.Presenter.OnExprot(sysEnum, itemIdList, txtPath, path, isAssistant5Csv);
		}

		private Renrafen.Tool.ComModule.Export.ViewEntity.SysEnum GetSysEnum()
		{
			// Row 0 exists because ShowView returns early on an empty list. Any platform other
			// than the two listed maps to SysEnum.None.
			switch (this.dgvExportItem.Rows[0].Cells["SysInfo"].Value.ToString())
			{
                case "淘宝网":
                    return Renrafen.Tool.ComModule.Export.ViewEntity.SysEnum.淘宝网;
                case "拍拍网":
                    return Renrafen.Tool.ComModule.Export.ViewEntity.SysEnum.拍拍网;
                default:
					break;
			}
			return Renrafen.Tool.ComModule.Export.ViewEntity.SysEnum.None;
		}

		private IList<int> GetItemIdList()
		{
			IList<int> itemlist = new List<int>();
			// Ids are taken from every grid row, whatever each row's checkbox state.
			foreach (DataGridViewRow row in this.dgvExportItem.Rows)
			{
				itemlist.Add(DataConvert.ToInt(row.Cells["Id"].Value));
			}
			return itemlist;
		}
		private void btnClose_Click(object sender, EventArgs e)
		{
			base.Close();
		}

		private void Intianl()
		{
			// The Id column is hidden. It only carries each row's item id for GetItemIdList.
			base.Icon = ToolServer.ToolBoxIcon;
			base.Text = "导出";
			this.dgvExportItem.Columns.Clear();
			this.dgvExportItem.Columns.Add(new DataGridViewTextBoxColumn
			{
				Name = "Id",
				HeaderText = "",
				Visible = false,
				AutoSizeMode = DataGridViewAutoSizeColumnMode.None
			});
			this.dgvExportItem.Columns.Add(new DataGridViewTextBoxColumn
			{
				Name = "ItemName",
				HeaderText = "商品名称",
				Visible = true,
				Width = 350,
				AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill
			});
			this.dgvExportItem.Columns.Add(new DataGridViewTextBoxColumn
			{
				Name = "SysInfo",
				HeaderText = "所属平台",
				Visible = true,
				AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
				DefaultCellStyle = new DataGridViewCellStyle
				{
					Alignment = DataGridViewContentAlignment.TopCenter
				}
			});
		}
		/// <summary>
		/// 初始化界面
		/// </summary>
		/// <param name="taskInfo"></param>
		/// <param name="maxValue"></param>
		/// <param name="minValue"></param>
		public void InitialProgressView(string taskInfo, int maxValue, int minValue)
		{
			this.renrafenProgressBar1.Initial(taskInfo, maxValue, minValue);
		}
		/// <summary>
		/// 设置当前进度
		/// </summary>
		/// <param name="currentValue"></param>
		/// <param name="currentProgressInfo"></param>
		public void SetCurrentProgress(int currentValue, string currentProgressInfo)
		{
			this.renrafenProgressBar1.SetCurrentProgress(currentValue, currentProgressInfo);
		}
		/// <summary>
		/// 设置当前进度
		/// </summary>
		/// <param name="maxValue"></param>
		/// <param name="currentValue"></param>
		/// <param name="currentProgressInfo"></param>
		/// <param name="taskInfo"></param>
		public void SetCurrentProgress(int maxValue, int currentValue, string currentProgressInfo, string taskInfo)
		{
			this.renrafenProgressBar1.SetCurrentProgress(maxValue, currentValue, currentProgressInfo, taskInfo);
		}
		/// <summary>
		/// One flag toggles Export, Close and Select together, so the user cannot start another
		/// export or close the form mid-run.
		/// </summary>
		public void SetBtnEnable(bool bEnable)
		{
			this.btnExport.Enabled = bEnable;
			this.btnClose.Enabled = bEnable;
			this.btnOpenFolder.Enabled = bEnable;
		}
		public void CloseForm()
		{
			base.Close();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
            System.Windows.Forms.DataGridViewCellStyle style = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle style2 = new System.Windows.Forms.DataGridViewCellStyle();
			label5 = new DevExpress.XtraEditors.LabelControl();
			label4 = new DevExpress.XtraEditors.LabelControl();
			btnClose = new DevExpress.XtraEditors.SimpleButton();
			btnExport = new DevExpress.XtraEditors.SimpleButton();
			btnOpenFolder = new DevExpress.XtraEditors.SimpleButton();
			fileNameText = new DevExpress.XtraEditors.TextEdit();
			label2 = new DevExpress.XtraEditors.LabelControl();
			label1 = new DevExpress.XtraEditors.LabelControl();
			dgvExportItem = new Renrafen.ToolBox.Controls.RenrafenDataGridViewWithCheckBox();
			renrafenProgressBar1 = new Renrafen.ToolBox.Controls.RenrafenProgressBar();
            this.cmbSysInfo = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.fileNameText.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvExportItem)).BeginInit();
            this.SuspendLayout();
            // 
            // label5
            // 
            label5.Appearance.ForeColor = System.Drawing.Color.Red;
            label5.Appearance.Options.UseForeColor = true;
            label5.Location = new System.Drawing.Point(71, 23);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(7, 14);
            label5.TabIndex = 33;
            label5.Text = "*";
            // 
            // label4
            // 
            label4.Appearance.ForeColor = System.Drawing.Color.Red;
            label4.Appearance.Options.UseForeColor = true;
            label4.Location = new System.Drawing.Point(90, 274);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(7, 14);
            label4.TabIndex = 32;
            label4.Text = "*";
            // 
            // btnClose
            // 
            btnClose.Location = new System.Drawing.Point(506, 378);
            btnClose.Name = "btnClose";
            btnClose.Size = new System.Drawing.Size(75, 23);
            btnClose.TabIndex = 31;
            btnClose.Text = "关闭";
            btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnExport
            // 
            btnExport.Location = new System.Drawing.Point(415, 378);
            btnExport.Name = "btnExport";
            btnExport.Size = new System.Drawing.Size(75, 23);
            btnExport.TabIndex = 30;
            btnExport.Text = "导出";
            btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // btnOpenFolder
            // 
            btnOpenFolder.Location = new System.Drawing.Point(506, 271);
            btnOpenFolder.Name = "btnOpenFolder";
            btnOpenFolder.Size = new System.Drawing.Size(75, 23);
            btnOpenFolder.TabIndex = 28;
            btnOpenFolder.Text = "选择";
            btnOpenFolder.Click += new System.EventHandler(this.btnOpenFolder_Click);
            // 
            // fileNameText
            // 
            fileNameText.Enabled = false;
            fileNameText.Location = new System.Drawing.Point(107, 271);
            fileNameText.Name = "fileNameText";
            fileNameText.Size = new System.Drawing.Size(383, 21);
            fileNameText.TabIndex = 26;
            // 
            // label2
            // 
            label2.Location = new System.Drawing.Point(11, 274);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(72, 14);
            label2.TabIndex = 24;
            label2.Text = "文件存储位置";
            // 
            // label1
            // 
            label1.Location = new System.Drawing.Point(13, 23);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(48, 14);
            label1.TabIndex = 21;
            label1.Text = "导出类型";
            // 
            // dgvExportItem
            // 
            dgvExportItem.AllowUserToAddRows = false;
            dgvExportItem.AllowUserToDeleteRows = false;
            style.BackColor = System.Drawing.SystemColors.Info;
            dgvExportItem.AlternatingRowsDefaultCellStyle = style;
            dgvExportItem.BackgroundColor = System.Drawing.SystemColors.Window;
            dgvExportItem.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dgvExportItem.CheckBoxColumnVisible = true;
            dgvExportItem.CheckedChangedWithRowSelected = true;
            style2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            style2.BackColor = System.Drawing.SystemColors.Control;
            style2.Font = new System.Drawing.Font("Tahoma", 9F);
            style2.ForeColor = System.Drawing.SystemColors.WindowText;
            style2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            style2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            style2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            dgvExportItem.ColumnHeadersDefaultCellStyle = style2;
            dgvExportItem.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvExportItem.DispalyTotalInfo = true;
            dgvExportItem.Location = new System.Drawing.Point(13, 46);
            dgvExportItem.Name = "dgvExportItem";
            dgvExportItem.ReadOnly = true;
            dgvExportItem.RowHeadersWidth = 65;
            dgvExportItem.RowTemplate.Height = 18;
            dgvExportItem.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            dgvExportItem.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            dgvExportItem.Size = new System.Drawing.Size(568, 208);
            dgvExportItem.TabIndex = 23;
            // 
            // renrafenProgressBar1
            // 
            renrafenProgressBar1.Location = new System.Drawing.Point(11, 298);
            renrafenProgressBar1.Name = "renrafenProgressBar1";
            renrafenProgressBar1.Size = new System.Drawing.Size(569, 74);
            renrafenProgressBar1.TabIndex = 34;
            // 
            // cmbSysInfo
            // 
            this.cmbSysInfo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSysInfo.FormattingEnabled = true;
            this.cmbSysInfo.Location = new System.Drawing.Point(84, 20);
            this.cmbSysInfo.Name = "cmbSysInfo";
            this.cmbSysInfo.Size = new System.Drawing.Size(142, 20);
            this.cmbSysInfo.TabIndex = 35;
            // 
            // ExportView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(612, 463);
            this.Controls.Add(this.cmbSysInfo);
            this.Controls.Add(renrafenProgressBar1);
            this.Controls.Add(btnClose);
            this.Controls.Add(btnExport);
            this.Controls.Add(label5);
            this.Controls.Add(label4);
            this.Controls.Add(btnOpenFolder);
            this.Controls.Add(fileNameText);
            this.Controls.Add(label2);
            this.Controls.Add(dgvExportItem);
            this.Controls.Add(label1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ExportView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            ((System.ComponentModel.ISupportInitialize)(this.fileNameText.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvExportItem)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}

	}
}
