namespace Renrafen.Tool.SnatchPicture.View
{
    partial class GetItemContentByWebView
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.renrafenProgressBar1 = new Renrafen.ToolBox.Controls.RenrafenProgressBar();
            this.wb = new Renrafen.ToolBox.Engine.MyWebBrowser();
            this.SuspendLayout();
            // 
            // renrafenProgressBar1
            // 
            this.renrafenProgressBar1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.renrafenProgressBar1.Location = new System.Drawing.Point(5, 32);
            this.renrafenProgressBar1.Name = "renrafenProgressBar1";
            this.renrafenProgressBar1.Size = new System.Drawing.Size(371, 74);
            this.renrafenProgressBar1.TabIndex = 9;
            // 
            // wb
            // 
            this.wb.AlertConfirm = false;
            this.wb.AllowAlertInfo = true;
            this.wb.AllowNewWindow = false;
            this.wb.Border3DEnabled = false;
            this.wb.DocumentSource = "<HTML><HEAD></HEAD>\r\n<BODY></BODY></HTML>";
            this.wb.DocumentTitle = "";
            this.wb.DownloadActiveX = true;
            this.wb.DownloadFrames = true;
            this.wb.DownloadImages = true;
            this.wb.DownloadJava = true;
            this.wb.DownloadScripts = true;
            this.wb.DownloadSounds = true;
            this.wb.DownloadVideo = true;
            this.wb.FileDownloadDirectory = "C:\\Documents and Settings\\admin\\My Documents\\";
            this.wb.InserJsCodeWhenDocumentComplete = false;
            this.wb.IsLeftMouseClicked = false;
            this.wb.IsWebBrowserContextMenuEnabled = true;
            this.wb.Location = new System.Drawing.Point(27, 10);
            this.wb.LocationUrl = "about:blank";
            this.wb.Name = "wb";
            this.wb.NeedInsertJSCode = false;
            this.wb.ObjectForScripting = this.wb;
            this.wb.OffLine = false;
            this.wb.RegisterAsBrowser = false;
            this.wb.RegisterAsDropTarget = false;
            this.wb.RegisterForInternalDragDrop = true;
            this.wb.ScrollBarsEnabled = true;
            this.wb.SendSourceOnDocumentCompleteWBEx = false;
            this.wb.Silent = true;
            this.wb.Size = new System.Drawing.Size(1, 1);
            this.wb.TabIndex = 22;
            this.wb.Text = "myWebBrowser1";
            this.wb.TextSize = IfacesEnumsStructsClasses.TextSizeWB.Medium;
            this.wb.UseInternalDownloadManager = true;
            this.wb.WBDOCDOWNLOADCTLFLAG = 112;
            this.wb.WBDOCHOSTUIDBLCLK = IfacesEnumsStructsClasses.DOCHOSTUIDBLCLK.DEFAULT;
            this.wb.WBDOCHOSTUIFLAG = 262276;
            this.wb.DocumentComplete += new csExWB.DocumentCompleteEventHandler(this.wb_DocumentComplete);
            // 
            // GetItemContentByWebView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(384, 139);
            this.Controls.Add(this.wb);
            this.Controls.Add(this.renrafenProgressBar1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GetItemContentByWebView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "获取商品信息";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.GetItemContentByWebView_FormClosing);
            this.ResumeLayout(false);

        }

        private Renrafen.ToolBox.Controls.RenrafenProgressBar renrafenProgressBar1;
        private Renrafen.ToolBox.Engine.MyWebBrowser wb;
    }
}
