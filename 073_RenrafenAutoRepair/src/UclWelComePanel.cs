/*
 * First wizard step panel: a heading, an explanatory line and a start prompt on a window-coloured
 * panel, whose first two texts InitialView rewrites to name the tool being repaired.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Renrafen.AutoRepair
{
	public class UclWelComePanel : StepPanel
	{
		private System.Windows.Forms.Panel pnlWelcome;
		private System.Windows.Forms.Label lblWelcome;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label lblStart;
		/// <summary> 
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public UclWelComePanel()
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

		public void InitialView(string toolName)
		{
			// A null or empty name returns early, so the designer's default heading and
			// explanation stay on screen.
			if (string.IsNullOrEmpty(toolName))
			{
				return;
			}
			this.label1.Text = "";
			this.lblWelcome.Text = "";
			// For toolName "X" the heading becomes 欢迎进行 X 修复 and the line below names the tool
			// twice.
			this.label1.Text = "欢迎进行 " + toolName + " 修复。本程序将把当前版本的 " + toolName + " 修复到最新版本。";
			this.lblWelcome.Text = "欢迎进行 " + toolName + " 修复";
		}

		#region 
		/// <summary> 
		/// 设计器支持所需的方法 - 不要使用代码编辑器 
		/// 修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.pnlWelcome = new System.Windows.Forms.Panel();
			this.lblStart = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.lblWelcome = new System.Windows.Forms.Label();
			this.pnlWelcome.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlWelcome
			// 
			this.pnlWelcome.BackColor = System.Drawing.SystemColors.Window;
			this.pnlWelcome.Controls.Add(this.lblStart);
			this.pnlWelcome.Controls.Add(this.label1);
			this.pnlWelcome.Controls.Add(this.lblWelcome);
			this.pnlWelcome.Location = new System.Drawing.Point(0, 0);
			this.pnlWelcome.Name = "pnlWelcome";
			this.pnlWelcome.Size = new System.Drawing.Size(488, 416);
			this.pnlWelcome.TabIndex = 0;
			// 
			// lblStart
			// 
			this.lblStart.Location = new System.Drawing.Point(24, 160);
			this.lblStart.Name = "lblStart";
			this.lblStart.Size = new System.Drawing.Size(304, 24);
			this.lblStart.TabIndex = 3;
			this.lblStart.Text = "单击 [下一步] 开始修复。";
			this.lblStart.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.label1.Location = new System.Drawing.Point(24, 80);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(448, 56);
			this.label1.TabIndex = 2;
			this.label1.Text = "欢迎进行助发工具箱修复。本程序将把当前版本的助发工具箱修复到最新版本。";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblWelcome
			// 
			this.lblWelcome.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.lblWelcome.Location = new System.Drawing.Point(24, 32);
			this.lblWelcome.Name = "lblWelcome";
			this.lblWelcome.Size = new System.Drawing.Size(448, 40);
			this.lblWelcome.TabIndex = 0;
			this.lblWelcome.Text = "欢迎进行助发工具箱修复";
			this.lblWelcome.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// UclWelComePanel
			// 
			this.Controls.Add(this.pnlWelcome);
			this.Name = "UclWelComePanel";
			this.Size = new System.Drawing.Size(487, 415);
			this.pnlWelcome.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
