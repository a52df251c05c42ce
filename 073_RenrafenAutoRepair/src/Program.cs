/*
 * Entry point: sets up Windows Forms rendering, turns off the HTTP Expect: 100-continue handshake,
 * runs the FrmDown wizard, and reports any startup exception in a message box and in the log.
 */
using System;
using System.Windows.Forms;
using Renrafen.AutoRepair;
namespace Renrafen.AutoRepair
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            try
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

                // Requests sent through ServicePointManager then send their body at once, rather
                // than waiting for the server's 100 Continue reply first.
                System.Net.ServicePointManager.Expect100Continue = false;

                Application.Run(new FrmDown());
                Application.Exit();
            }
            catch (Exception err)
            {
                System.Windows.Forms.MessageBox.Show("启动修复程序失败，"+ err.Message);
                Renrafen.CommonUtil.Log.WriteLog("启动修复程序失败", err);
            }
        }
    }
}
