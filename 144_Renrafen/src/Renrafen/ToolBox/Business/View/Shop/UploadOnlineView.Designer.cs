namespace Renrafen.ToolBox.Business.View.Shop
{
    partial class UploadOnlineView
    {
        /// <summary>
        /// 必需的设计器变量
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UploadOnlineView));
            this.myWebBrowser1 = new Renrafen.ToolBox.Engine.MyWebBrowser();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // myWebBrowser1
            // 
            this.myWebBrowser1.AlertConfirm = true;
            this.myWebBrowser1.AllowAlertInfo = true;
            this.myWebBrowser1.AllowNewWindow = false;
            this.myWebBrowser1.Border3DEnabled = false;
            this.myWebBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myWebBrowser1.DocumentSource = "<HTML><HEAD></HEAD>\r\n<BODY></BODY></HTML>";
            this.myWebBrowser1.DocumentTitle = "";
            this.myWebBrowser1.DownloadActiveX = true;
            this.myWebBrowser1.DownloadFrames = true;
            this.myWebBrowser1.DownloadImages = true;
            this.myWebBrowser1.DownloadJava = true;
            this.myWebBrowser1.DownloadScripts = true;
            this.myWebBrowser1.DownloadSounds = true;
            this.myWebBrowser1.DownloadVideo = true;
            this.myWebBrowser1.FileDownloadDirectory = "C:\\Users\\jdoe\\Documents\\";
            this.myWebBrowser1.InserJsCodeWhenDocumentComplete = true;
            this.myWebBrowser1.IsLeftMouseClicked = false;
            this.myWebBrowser1.IsWebBrowserContextMenuEnabled = true;
            this.myWebBrowser1.Location = new System.Drawing.Point(0, 0);
            this.myWebBrowser1.LocationUrl = "about:blank";
            this.myWebBrowser1.Name = "myWebBrowser1";
            this.myWebBrowser1.NeedInsertJSCode = true;
            this.myWebBrowser1.ObjectForScripting = this.myWebBrowser1;
            this.myWebBrowser1.OffLine = false;
            this.myWebBrowser1.RegisterAsBrowser = false;
            this.myWebBrowser1.RegisterAsDropTarget = false;
            this.myWebBrowser1.RegisterForInternalDragDrop = true;
            this.myWebBrowser1.ScrollBarsEnabled = true;
            this.myWebBrowser1.SendSourceOnDocumentCompleteWBEx = false;
            this.myWebBrowser1.Silent = true;
            this.myWebBrowser1.Size = new System.Drawing.Size(981, 599);
            this.myWebBrowser1.TabIndex = 0;
            this.myWebBrowser1.Text = "myWebBrowser1";
            this.myWebBrowser1.TextSize = IfacesEnumsStructsClasses.TextSizeWB.Medium;
            this.myWebBrowser1.UseInternalDownloadManager = true;
            this.myWebBrowser1.WBDOCDOWNLOADCTLFLAG = 112;
            this.myWebBrowser1.WBDOCHOSTUIDBLCLK = IfacesEnumsStructsClasses.DOCHOSTUIDBLCLK.DEFAULT;
            this.myWebBrowser1.WBDOCHOSTUIFLAG = 262276;
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // UploadOnlineView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(981, 599);
            this.Controls.Add(this.myWebBrowser1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UploadOnlineView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "手动执行界面";
            this.Load += new System.EventHandler(this.UploadOnlineView_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.UploadOnlineView_FormClosing);
            this.ResumeLayout(false);
        }

        #endregion

        private Renrafen.ToolBox.Engine.MyWebBrowser myWebBrowser1;
        private System.Windows.Forms.Timer timer1;
    }
}
