/*
 * Wizard step panel that reports download progress: a group box holds a status label above a
 * progress bar, and SetProgressInfo rewrites both from values the caller passes in.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Renrafen.CommonUtil;

namespace Renrafen.AutoRepair
{
	public class UclDownFilePanel : StepPanel
	{
		private System.Windows.Forms.GroupBox gbProcess;
		private System.Windows.Forms.ProgressBar prgAllFile;
		private System.Windows.Forms.Label lblAllProcess;
		/// <summary> 
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public UclDownFilePanel()
		{
			InitializeComponent();
		}

		/// <summary> 
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region 
		/// <summary> 
		/// 设计器支持所需的方法 - 不要使用代码编辑器 
		/// 修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.gbProcess = new System.Windows.Forms.GroupBox();
			this.prgAllFile = new System.Windows.Forms.ProgressBar();
			this.lblAllProcess = new System.Windows.Forms.Label();
			this.gbProcess.SuspendLayout();
			this.SuspendLayout();
			// 
			// gbProcess
			// 
			this.gbProcess.Controls.Add(this.prgAllFile);
			this.gbProcess.Controls.Add(this.lblAllProcess);
			this.gbProcess.Location = new System.Drawing.Point(0, 12);
			this.gbProcess.Name = "gbProcess";
			this.gbProcess.Size = new System.Drawing.Size(485, 396);
			this.gbProcess.TabIndex = 2;
			this.gbProcess.TabStop = false;
			this.gbProcess.Text = "下载文件进度";
			// 
			// prgAllFile
			// 
			this.prgAllFile.Location = new System.Drawing.Point(8, 53);
			this.prgAllFile.Name = "prgAllFile";
			this.prgAllFile.Size = new System.Drawing.Size(470, 23);
			this.prgAllFile.TabIndex = 1;
			// 
			// lblAllProcess
			// 
			this.lblAllProcess.Location = new System.Drawing.Point(8, 29);
			this.lblAllProcess.Name = "lblAllProcess";
			this.lblAllProcess.Size = new System.Drawing.Size(470, 16);
			this.lblAllProcess.TabIndex = 0;
			this.lblAllProcess.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// UclDownFilePanel
			// 
			this.Controls.Add(this.gbProcess);
			this.Name = "UclDownFilePanel";
			this.Size = new System.Drawing.Size(488, 416);
			this.gbProcess.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	
		/// <summary>
		/// 显示文件下载进度
		/// </summary>
		/// <param name="maxValue"></param>
		/// <param name="curValue"></param>
		/// <param name="progressInfo"></param>
		public void SetProgressInfo(int maxValue,int curValue,string progressInfo)
		{
			// Maximum is set before Value because Value must lie within Minimum..Maximum; a
			// curValue below zero or above maxValue makes the ProgressBar throw
			// ArgumentOutOfRangeException.
			this.prgAllFile.Maximum = maxValue;
			this.prgAllFile.Minimum = 0;
			this.prgAllFile.Value = curValue;
			this.lblAllProcess.Text = progressInfo;
		}

	}
}
