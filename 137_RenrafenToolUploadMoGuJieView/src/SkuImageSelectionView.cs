/*
 * A borderless modal dialog that lets the user give a replacement image as a web address or as a
 * local file. It reports the choice through events, not a return value. ShowView records whether
 * the image is a description image, which adds gif to the accepted formats, and then blocks in
 * ShowDialog. The OK button checks the typed address in order: not empty, not containing
 * "qpic.cn", an allowed extension, then a live HEAD request. Only then does it raise OnClickBtnOk
 * and close with OK. The local-file button raises OnClickBtnLocalVideoPic with the chosen path,
 * and Cancel raises OnClickBtnCancle. Because the dialog blocks, handlers are to be attached
 * before ShowView.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Renrafen.Tool.UploadMoGuJie.View
{
    public class SkuImageSelectionView  : DevExpress.XtraEditors.XtraForm
    {
        public delegate void OnClickBtnOkEventHandler(string picUrl);
        public delegate void OnClickBtnCancleEventHandler();
        public delegate void OnClickBtnLocalVideoPicEventHandler(string picUrl);
        /// <summary>
        /// Set only by ShowView. When true, ".gif" and ".GiF" become accepted endings, and "*.gif"
        /// is added to the file filter.
        /// </summary>
        private bool _ifDescPic = false;

        public event OnClickBtnOkEventHandler OnClickBtnOk;
        public event OnClickBtnCancleEventHandler OnClickBtnCancle;
        public event OnClickBtnLocalVideoPicEventHandler OnClickBtnLocalVideoPic;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private DevExpress.XtraEditors.SimpleButton sbLocalVideoPic;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel1;
        private DevExpress.XtraEditors.SimpleButton sbOK;
        private System.Windows.Forms.TextBox txtImageAddress;
        private DevExpress.XtraEditors.SimpleButton sbCanle;
        private System.Windows.Forms.Label label2;

        public SkuImageSelectionView()
        {
            InitializeComponent();
        }

        public void ShowView(bool ifDescPic)
        {
            _ifDescPic = ifDescPic;
            this.Icon = Renrafen.ToolBox.Tool.ToolServer.ToolBoxIcon;
            this.ShowDialog();
        }
        
        private void sbOK_Click(object sender, EventArgs e)
        {
            // Empty or whitespace-only input stops here, before any other check.
            if (string.IsNullOrEmpty(this.txtImageAddress.Text.Trim()))
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("图片地址不能为空", "提示消息", MessageBoxButtons.OK, MessageBoxIcon.None);
                return;
            }
            if (txtImageAddress.Text.Contains("qpic.cn"))
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("暂不支持拍拍的网络图片！", "提示消息", MessageBoxButtons.OK, MessageBoxIcon.None);
                return;
            }
            if (_ifDescPic)
            {
                // Matching is case-sensitive on the trimmed text. For example, "a.jpg" and "a.PNG"
                // pass, while "a.Jpg" and "a.JPG" fail.
                if (!txtImageAddress.Text.Trim().EndsWith(".jpg") && !txtImageAddress.Text.Trim().EndsWith(".PNG") && !txtImageAddress.Text.Trim().EndsWith(".JPEG")
                    && !txtImageAddress.Text.Trim().EndsWith(".png") && !txtImageAddress.Text.Trim().EndsWith(".jpeg") && !txtImageAddress.Text.Trim().EndsWith(".GiF") && !txtImageAddress.Text.Trim().EndsWith(".gif"))
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("图片格式不支持，只支持jpg|png|jpeg|gif格式的图片！", "提示消息", MessageBoxButtons.OK, MessageBoxIcon.None);
                    return;
                }
            }
            else if (!txtImageAddress.Text.Trim().EndsWith(".jpg") && !txtImageAddress.Text.Trim().EndsWith(".PNG") && !txtImageAddress.Text.Trim().EndsWith(".JPEG")
                    && !txtImageAddress.Text.Trim().EndsWith(".png") && !txtImageAddress.Text.Trim().EndsWith(".jpeg"))
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("图片格式不支持，只支持jpg|png|jpeg格式的图片！", "提示消息", MessageBoxButtons.OK, MessageBoxIcon.None);
                return;
            }

            // Runs after the text checks, so a request is only made for text that passed them. The
            // request is synchronous, so the dialog is unresponsive until it completes or fails.
            if (!UrlIsExist(txtImageAddress.Text))
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("图片地址有误，请重新输入！", "提示消息", MessageBoxButtons.OK, MessageBoxIcon.None);
                return;
            }
            if (OnClickBtnOk != null)
            {
                // Raised with the untrimmed text, before the dialog closes.
                OnClickBtnOk(txtImageAddress.Text);
            }

            this.DialogResult = DialogResult.OK;
            this.Close();
        }
        private bool UrlIsExist(string url)
        {
            System.Uri u =null;
            try
            {
               u = new System.Uri(url);
            }
            catch
            {
                return false;
            }

            bool res = false;
            System.Net.HttpWebRequest req ;
            System.Net.HttpWebResponse resp;
            try
            {
                req = System.Net.WebRequest.Create(u) as System.Net.HttpWebRequest;
                if (req == null)
                {
                    return false;
                }
                // HEAD asks only for the headers, so the image body is not downloaded.
                req.Method = "HEAD";
                resp = req.GetResponse() as System.Net.HttpWebResponse;
                // The response is closed whether or not the status is OK.
                using (resp)
                {
                    if (resp.StatusCode == System.Net.HttpStatusCode.OK)
                    {
                        res = true;
                    }
                }
            }
            catch (System.Net.WebException ex)
            {
                // Only WebException is caught; other exceptions from the request propagate to the
                // click handler. An error response such as 404 comes attached to the exception,
                // and it is closed here.
                if (ex.Response != null)
                {
                    ex.Response.Close();
                }
                res = false;
            }
            return res;
        }

        private void sbCanle_Click(object sender, EventArgs e)
        {
            if (OnClickBtnCancle != null)
            {
                OnClickBtnCancle();
            }

            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void sbLocalVideoPic_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.OpenFileDialog of = new OpenFileDialog();
            of.Filter = "图片文件|*.jpeg;*.jpg;*.png";
            if (_ifDescPic)
            {
                // Replaces the whole filter rather than appending, so gif is added alongside the
                // three default patterns.
                of.Filter = "图片文件|*.jpeg;*.jpg;*.png;*.gif";
            }
            
            if (of.ShowDialog() == DialogResult.OK)
            {
                string sucPath = of.FileName;
                // The event is raised only when the file exists and there is a subscriber.
                // Otherwise the not-found message is shown, even if the file exists but nobody
                // subscribed.
                if (System.IO.File.Exists(sucPath) && OnClickBtnLocalVideoPic != null)
                {
                    OnClickBtnLocalVideoPic(sucPath);
                }
                else
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("选择的图片不存在！", "提示消息", MessageBoxButtons.OK, MessageBoxIcon.None);
                }
                
                // Once a file is picked, the dialog closes with OK on either branch. Cancelling
                // the file dialog leaves this dialog open.
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            
        }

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
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.sbLocalVideoPic = new DevExpress.XtraEditors.SimpleButton();
            this.label1 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.sbOK = new DevExpress.XtraEditors.SimpleButton();
            this.txtImageAddress = new System.Windows.Forms.TextBox();
            this.sbCanle = new DevExpress.XtraEditors.SimpleButton();
            this.label2 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(18, 32);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(114, 14);
            this.label4.TabIndex = 104;
            this.label4.Text = "1.从本地电脑中选择";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 7);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(139, 14);
            this.label3.TabIndex = 103;
            this.label3.Text = "两种方式替换图片地址：";
            // 
            // sbLocalVideoPic
            // 
            this.sbLocalVideoPic.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.sbLocalVideoPic.Location = new System.Drawing.Point(276, 44);
            this.sbLocalVideoPic.Name = "sbLocalVideoPic";
            this.sbLocalVideoPic.Size = new System.Drawing.Size(66, 23);
            this.sbLocalVideoPic.TabIndex = 102;
            this.sbLocalVideoPic.Text = "选择";
            this.sbLocalVideoPic.Click += new System.EventHandler(this.sbLocalVideoPic_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(18, 71);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(90, 14);
            this.label1.TabIndex = 0;
            this.label1.Text = "2.网络图片地址";
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.sbLocalVideoPic);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.sbOK);
            this.panel1.Controls.Add(this.txtImageAddress);
            this.panel1.Controls.Add(this.sbCanle);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(362, 251);
            this.panel1.TabIndex = 103;
            // 
            // sbOK
            // 
            this.sbOK.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.sbOK.Location = new System.Drawing.Point(201, 215);
            this.sbOK.Name = "sbOK";
            this.sbOK.Size = new System.Drawing.Size(66, 23);
            this.sbOK.TabIndex = 101;
            this.sbOK.Text = "确定";
            this.sbOK.Click += new System.EventHandler(this.sbOK_Click);
            // 
            // txtImageAddress
            // 
            this.txtImageAddress.Location = new System.Drawing.Point(19, 98);
            this.txtImageAddress.Multiline = true;
            this.txtImageAddress.Name = "txtImageAddress";
            this.txtImageAddress.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtImageAddress.Size = new System.Drawing.Size(328, 79);
            this.txtImageAddress.TabIndex = 99;
            // 
            // sbCanle
            // 
            this.sbCanle.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.sbCanle.Location = new System.Drawing.Point(276, 215);
            this.sbCanle.Name = "sbCanle";
            this.sbCanle.Size = new System.Drawing.Size(66, 23);
            this.sbCanle.TabIndex = 100;
            this.sbCanle.Text = "取消";
            this.sbCanle.Click += new System.EventHandler(this.sbCanle_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.Red;
            this.label2.Location = new System.Drawing.Point(18, 186);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(327, 14);
            this.label2.TabIndex = 1;
            this.label2.Text = "示例： http://img01.taobaocdn.com/imgextra/430303.jpg";
            // 
            // NetworkImageAddressView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(362, 251);
            this.ControlBox = false;
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NetworkImageAddressView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "图片替换";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

    }
}
