/*
 * Final wizard step panel: a bold heading, a note line and a closing prompt on a window-coloured
 * background, with ShowUclFinish letting the caller restyle the note to report the outcome.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Imaging;
using Renrafen.CommonUtil;

namespace Renrafen.AutoRepair
{
	public class UclUpdateFinish : StepPanel
	{
		private System.Windows.Forms.Label lblUpdate;
		private System.Windows.Forms.Label lbllNote;
		private System.Windows.Forms.Label label1;
		/// <summary> 
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public UclUpdateFinish()
		{
			// 该调用是 Windows.Forms 窗体设计器所必需的。
			InitializeComponent();
		}

		/// <summary> 
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region 
		/// <summary> 
		/// 设计器支持所需的方法 - 不要使用代码编辑器 
		/// 修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.lblUpdate = new System.Windows.Forms.Label();
			this.lbllNote = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lblUpdate
			// 
			this.lblUpdate.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.lblUpdate.Location = new System.Drawing.Point(8, 24);
			this.lblUpdate.Name = "lblUpdate";
			this.lblUpdate.Size = new System.Drawing.Size(456, 40);
			this.lblUpdate.TabIndex = 0;
			this.lblUpdate.Text = "修复完成";
			this.lblUpdate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lbllNote
			// 
			this.lbllNote.Location = new System.Drawing.Point(8, 72);
			this.lbllNote.Name = "lbllNote";
			this.lbllNote.Size = new System.Drawing.Size(400, 38);
			this.lbllNote.TabIndex = 1;
			this.lbllNote.Text = "应用程序已成功修复到最新版本。";
			this.lbllNote.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(9, 382);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(400, 24);
			this.label1.TabIndex = 4;
			this.label1.Text = "请单击【完成】结束修复程序";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// UclUpdateFinish
			// 
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.label1);
			this.Controls.Add(this.lbllNote);
			this.Controls.Add(this.lblUpdate);
			this.Name = "UclUpdateFinish";
			this.Size = new System.Drawing.Size(487, 415);
			this.Load += new System.EventHandler(this.UclUpdateFinish_Load);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Only the note label changes: it takes the caller's message and colour, while the heading
		/// and the bottom prompt keep their designer text.
		/// </summary>
		public void ShowUclFinish(bool updateSuc,string message,string lastestVerDesc,System.Drawing.Color color)
		{
			lbllNote.Text = message;
			lbllNote.ForeColor = color;			

		}

		private void UclUpdateFinish_Load(object sender, System.EventArgs e)
		{

		}
	}
}
