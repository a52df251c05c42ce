/*
 * Collects a picture address for a caller, either as a typed web address or as a local file, and
 * reports it back through events while shown as a modal dialog. ShowView stores whether GIF is
 * allowed and then blocks in ShowDialog. The OK path checks that the text is not empty, checks the
 * blocked host, checks the extension and finally sends a HEAD request before raising OnClickBtnOk.
 * The local-file path uses an extension filter chosen by the same flag and raises
 * OnClickBtnLocalVideoPic instead.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using System.Net;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.ComModule.Item.View.UCL
{
    public class NetworkImageAddressView : XtraForm
    {
        public delegate void OnClickBtnOkEventHandler(string picUrl);

        public delegate void OnClickBtnCancleEventHandler();

        public delegate void OnClickBtnLocalVideoPicEventHandler(string picUrl);

        public event OnClickBtnOkEventHandler OnClickBtnOk;
        public event OnClickBtnCancleEventHandler OnClickBtnCancle;
        public event OnClickBtnLocalVideoPicEventHandler OnClickBtnLocalVideoPic;

        private IContainer components;
        private Label label1;
        private Label label2;
        private TextBox txtImageAddress;
        private SimpleButton sbCanle;
        private SimpleButton sbOK;
        private Panel panel1;
        private Label label3;
        private SimpleButton sbLocalVideoPic;
        private Label label4;

        public NetworkImageAddressView()
        {
            InitializeComponent();

        }
        /// <summary>
        /// When true, both the typed address and the file filter also accept GIF. It is set by
        /// ShowView before the dialog opens.
        /// </summary>
        private bool _ifDescPic = false;
        public void ShowView(bool ifDescPic)
        {
            // Stored before ShowDialog because the click handlers read it while the modal loop
            // runs.
            this._ifDescPic = ifDescPic;
            this.Icon = ToolServer.ToolBoxIcon;
            this.ShowDialog();
        }

        private void sbOK_Click(object sender, EventArgs e)
        {
            //基本的判断：
            if (string.IsNullOrEmpty(this.txtImageAddress.Text.Trim()))
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("图片地址不能为空", "提示消息", MessageBoxButtons.OK, MessageBoxIcon.None);
                return;
            }

            //CSDN bug(162222) 需要屏蔽淘宝秒拍来的图片
            if (this.txtImageAddress.Text.Contains("qpic.cn"))
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("暂不支持拍拍的网络图片！", "提示消息", MessageBoxButtons.OK, MessageBoxIcon.None);
                return;
            }

            // True when the trimmed text ends in none of the accepted spellings. The match is
            // case-sensitive, so "a.jpg" passes but "a.JPG" or "a.Png" does not.
            bool ifTrue = !this.txtImageAddress.Text.Trim().EndsWith(".jpg")
                          && !this.txtImageAddress.Text.Trim().EndsWith(".PNG")
                          && !this.txtImageAddress.Text.Trim().EndsWith(".JPEG")
                          && !this.txtImageAddress.Text.Trim().EndsWith(".png")
                          && !this.txtImageAddress.Text.Trim().EndsWith(".jpeg");

            if (this._ifDescPic)
            {

                // In GIF mode only ".gif" and ".GiF" are added, so "x.GIF" is still rejected.
                if (ifTrue && !this.txtImageAddress.Text.Trim().EndsWith(".GiF") && !this.txtImageAddress.Text.Trim().EndsWith(".gif"))//添加GiF
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("图片格式不支持，只支持jpg|png|jpeg|gif格式的图片！", "提示消息", MessageBoxButtons.OK, MessageBoxIcon.None);
                    return;
                }
            }

            else
            {

                if (ifTrue)
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("图片格式不支持，只支持jpg|png|jpeg格式的图片！", "提示消息", MessageBoxButtons.OK, MessageBoxIcon.None);
                    return;
                }


            }

            // Runs last because it blocks on a network round trip. The untrimmed text is passed
            // here.
            if (!UrlIsExist(txtImageAddress.Text))
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("图片地址有误，请重新输入！", "提示消息", MessageBoxButtons.OK, MessageBoxIcon.None);
                return;
            }

            // Only a subscribed handler receives the address; the dialog closes with OK either
            // way.
            if (this.OnClickBtnOk != null)
            {
                this.OnClickBtnOk(this.txtImageAddress.Text);
            }

            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Returns true only when the text parses as an absolute Uri, yields an HttpWebRequest, and
        /// a HEAD request comes back with status 200.
        /// </summary>
        private bool UrlIsExist(string url)
        {
            Uri ur = null;
            try
            {
                // The Uri constructor throws on relative or malformed text, which is caught and
                // turned into false.
                ur = new Uri(url);
            }
            catch
            {
                return false;
            }

            bool result = false;
            HttpWebRequest req;
            HttpWebResponse rsp;
            try
            {
                req = WebRequest.Create(ur) as HttpWebRequest;
                // Schemes other than http or https produce a different WebRequest type, so the
                // cast gives null and the method returns false.
                if (req == null) return false;
                req.Method = "HEAD";
                rsp = req.GetResponse() as HttpWebResponse;
                using (rsp)
                {
                    if (rsp.StatusCode == HttpStatusCode.OK) result = true;
                }
            }
            catch (WebException ex)
            {
                if (ex.Response != null) ex.Response.Close();
                result = false;
            }
            return result;
        }


        /// <summary>
        /// Raises the cancel event, if any handler is subscribed, before closing with Cancel.
        /// </summary>
        private void sbCanle_Click(object sender, EventArgs e)
        {
            if (this.OnClickBtnCancle != null)
            {
                this.OnClickBtnCancle();
            }
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }



        private void sbLocalVideoPic_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "图片文件|*.jpeg;*.jpg;*.png";

            if (this._ifDescPic)
            {
                openFileDialog.Filter = "图片文件|*.jpeg;*.jpg;*.png;*.gif";
            }

            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                string picFilePath = openFileDialog.FileName;
                // The event fires only if the file exists and a handler is attached; otherwise the
                // not-found message is shown.
                if (System.IO.File.Exists(picFilePath) && OnClickBtnLocalVideoPic != null)
                {
                    OnClickBtnLocalVideoPic(picFilePath);
                }
                else
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("选择的图片不存在！", "提示消息", MessageBoxButtons.OK, MessageBoxIcon.None);
                }
                // Reached after either branch, so the dialog closes with OK even when the message
                // was shown.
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
            this.label1 = new Label();
            this.label2 = new Label();
            this.txtImageAddress = new TextBox();
            this.sbCanle = new SimpleButton();
            this.sbOK = new SimpleButton();
            this.panel1 = new Panel();
            this.label4 = new Label();
            this.label3 = new Label();
            this.sbLocalVideoPic = new SimpleButton();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(18, 71);
            this.label1.Name = "label1";
            this.label1.Size = new Size(90, 14);
            this.label1.TabIndex = 0;
            this.label1.Text = "2.网络图片地址";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = Color.Red;
            this.label2.Location = new Point(18, 186);
            this.label2.Name = "label2";
            this.label2.Size = new Size(327, 14);
            this.label2.TabIndex = 1;
            this.label2.Text = "示例： http://img01.taobaocdn.com/imgextra/430303.jpg";
            // 
            // txtImageAddress
            // 
            this.txtImageAddress.Location = new Point(19, 98);
            this.txtImageAddress.Multiline = true;
            this.txtImageAddress.Name = "txtImageAddress";
            this.txtImageAddress.ScrollBars = ScrollBars.Vertical;
            this.txtImageAddress.Size = new Size(328, 79);
            this.txtImageAddress.TabIndex = 99;
            // 
            // sbCanle
            // 
            this.sbCanle.Anchor = AnchorStyles.Top;
            this.sbCanle.Location = new Point(276, 215);
            this.sbCanle.Name = "sbCanle";
            this.sbCanle.Size = new Size(66, 23);
            this.sbCanle.TabIndex = 100;
            this.sbCanle.Text = "取消";
            this.sbCanle.Click += new EventHandler(this.sbCanle_Click);
            // 
            // sbOK
            // 
            this.sbOK.Anchor = AnchorStyles.Top;
            this.sbOK.Location = new Point(201, 215);
            this.sbOK.Name = "sbOK";
            this.sbOK.Size = new Size(66, 23);
            this.sbOK.TabIndex = 101;
            this.sbOK.Text = "确定";
            this.sbOK.Click += new EventHandler(this.sbOK_Click);
            // 
            // panel1
            // 
            this.panel1.BorderStyle = BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.sbLocalVideoPic);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.sbOK);
            this.panel1.Controls.Add(this.txtImageAddress);
            this.panel1.Controls.Add(this.sbCanle);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Location = new Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(362, 251);
            this.panel1.TabIndex = 102;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(18, 32);
            this.label4.Name = "label4";
            this.label4.Size = new Size(114, 14);
            this.label4.TabIndex = 104;
            this.label4.Text = "1.从本地电脑中选择";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(6, 7);
            this.label3.Name = "label3";
            this.label3.Size = new Size(139, 14);
            this.label3.TabIndex = 103;
            this.label3.Text = "两种方式替换图片地址：";
            // 
            // sbLocalVideoPic
            // 
            this.sbLocalVideoPic.Anchor = AnchorStyles.Top;
            this.sbLocalVideoPic.Location = new Point(276, 44);
            this.sbLocalVideoPic.Name = "sbLocalVideoPic";
            this.sbLocalVideoPic.Size = new Size(66, 23);
            this.sbLocalVideoPic.TabIndex = 102;
            this.sbLocalVideoPic.Text = "选择";
            this.sbLocalVideoPic.Click += new EventHandler(this.sbLocalVideoPic_Click);
            // 
            // NetworkImageAddressView
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(362, 251);
            this.ControlBox = false;
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NetworkImageAddressView";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "网络图片地址";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }

    }
}
