/*
 * Dialog that tells the user to edit the hosts file by hand, with a button that opens the file's
 * folder in the shell.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace Renrafen.ToolBox.Business.View
{
    /// <summary>
    /// 提示修复 hosts 文件的窗口：hosts 文件把本软件的网站地址指向了 127.0.0.1，软件无法联网。
    /// </summary>
    public partial class NeedRepairHostsView : Form
    {
        public NeedRepairHostsView()
        {
            InitializeComponent();
            this.Icon = Renrafen.ToolBox.Tool.ToolServer.ToolBoxIcon;
        }

        /// <summary>
        /// 打开 hosts 文件所在的目录
        /// </summary>
        private void btnOpenFolder_Click(object sender, EventArgs e)
        {
            try
            {
                // SystemDirectory is the system32 path, so this opens drivers\etc under it; any
                // failure is only logged, and the dialog stays open.
                Process.Start(Environment.SystemDirectory + "\\Drivers\\etc");
            }
            catch (Exception ex)
            {
                Renrafen.CommonUtil.Log.WriteLog(ex);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
