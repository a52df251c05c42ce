/*
 * Shows one sales-property value as a tile: a thumbnail of its picture with a gray "替换" overlay,
 * or an add button when there is no picture, with the value's name centered underneath. The
 * constructor prepares a download callback and hands the value to InitView, which lays out the
 * name, adds the overlay and picks which picture box is visible. Clicking the add button or the
 * overlay label runs SkuImageChange, which opens a selection dialog whose event handlers write the
 * chosen path into _iamgeLocation. A local file is applied at once. An http address is downloaded
 * on a thread-pool thread, and the callback then applies the local copy on the UI thread and
 * writes PicUri back into the same value object.
 */
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.Commom;

using Renrafen.Tool.UploadMoGuJie.ViewEntity;
using System;

using System.Drawing;

using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace Renrafen.Tool.UploadMoGuJie.View
{
    public class SkuImageView : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Signature of the download callback; its argument is the local path that the download
        /// returns.
        /// </summary>
        private delegate void WebImageCallback(string fileName);
        /// <summary>
        /// The value shown by this tile; SkuImageChange writes a newly chosen local file path into
        /// its PicUri.
        /// </summary>
        private SellPropertyValue _propValue = default(SellPropertyValue);
        /// <summary>
        /// Set in the constructor and invoked from the thread-pool thread in DownloadPicture.
        /// </summary>
        WebImageCallback callback;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lblPropName;
        private System.Windows.Forms.PictureBox addSkuImg;
        private System.Windows.Forms.PictureBox picSkuImg;

        public SkuImageView(SellPropertyValue prop)
        {

            InitializeComponent();
            // Captures the constructor's prop, the same object stored in _propValue, so a finished
            // download updates the model and the thumbnail together. BeginInvoke posts the work to
            // the thread that owns the control, because controls may only be touched there, and it
            // returns without waiting.
            this.callback = (fileName) =>
             {
                 this.BeginInvoke(new MethodInvoker(() =>
                 {
                     prop.PicUri = fileName;
                     this.picSkuImg.ImageLocation = fileName;
                 }));
             };
            InitView(prop);

        }
        /// <summary>
        /// Holds the dialog's choice: SkuImageChange clears it, the dialog handlers fill it, and
        /// SkuImageChange reads it back.
        /// </summary>
        private string _iamgeLocation = string.Empty;

        /// <summary>
        /// 初始化数据
        /// </summary>
        /// <param name="prop"></param>
        private void InitView(SellPropertyValue prop)
        {
            this._propValue = prop;
            var propName = string.Empty;
            if (prop != null && !string.IsNullOrEmpty(prop.Name))
            {
                propName = prop.Name;
                // Names of 10 or more characters are cut to their first 7 characters plus "...",
                // with the full name kept in a balloon tooltip. For example, a 12-character name
                // shows 7 characters and then "...".
                if (prop.Name.Length >= 10)
                {
                    var toolTip = new ToolTip();
                    toolTip.InitialDelay = 200;
                    toolTip.AutoPopDelay = 10000;
                    toolTip.ReshowDelay = 200; //这个值不宜过大，否则在鼠标移往旁边一个元素的时候也无法和AutoPopDelay自动完成当前的提示。无法显示
                    toolTip.ShowAlways = true;
                    toolTip.IsBalloon = true;
                    toolTip.SetToolTip(this.lblPropName, propName);

                    propName = propName.Substring(0, 7) + "...";
                }
                this.lblPropName.Text = propName;
                // Centers the auto-sized label horizontally in the panel at a fixed y of 117. With
                // the designer's 101-wide panel and 52-wide label, x = (101 - 52) / 2 = 24.
                var propNameWidth = this.lblPropName.Width;
                this.lblPropName.Location = new Point((this.panel1.Width - propNameWidth) / 2, 117);
            }

            InitSkuImg();

            // Both picture boxes start hidden in the designer, and only one is made visible here:
            // the thumbnail when PicUri is set, the add button otherwise.
            if (!string.IsNullOrEmpty(prop.PicUri))
            {
                var localfile = prop.PicUri;
                //如果不是绝对文件
                if (!File.Exists(localfile))
                {
                    //则添加完整路径
                    localfile = AppConfig.CurrentDomainDirectory + localfile;
                }
                this.picSkuImg.ImageLocation = localfile;

                this.picSkuImg.Visible = true;
            }
            else
            {
                this.addSkuImg.Visible = true;
            }

        }

        /// <summary>
        /// 选择本地图片
        /// </summary>
        /// <returns></returns>
        string OpenFile()
        {
            // Returns the chosen .jpg or .jpeg path, or an empty string if the dialog is not
            // confirmed with OK.
            var picUrl = string.Empty;
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "jpg|*.jpg;*.jpeg";
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                picUrl = dlg.FileName;

            }
            return picUrl;
        }

        /// <summary>
        /// 更换图片
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lblRepPic_Click(object sender, EventArgs e)
        {
            // The result is ignored here because the overlay sits on picSkuImg, which is already
            // visible.
            SkuImageChange();
        }


        /// <summary>
        /// 添加sku图片点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void addSkuImg_Click(object sender, EventArgs e)
        {
            // Visibility is swapped only on success, so backing out of the dialog leaves the add
            // button in place.
            if (SkuImageChange())
            {
                this.addSkuImg.Visible = false;
                this.picSkuImg.Visible = true;
            }

        }

        /// <summary>
        /// 更换图片事件
        /// </summary>
        private bool SkuImageChange()
        {
            // Cleared first so a path from an earlier choice can't be taken as a new one; if no
            // handler sets it, the method returns false.
            this._iamgeLocation = string.Empty;
            ReplaceVideoPic();
            var picPath = this._iamgeLocation;
            if (string.IsNullOrEmpty(picPath))
            {
                return false;
            }
            // An existing local file is applied to the thumbnail and the model at once.
            if (File.Exists(picPath))
            {
                this.picSkuImg.ImageLocation = picPath;
                this._propValue.PicUri = picPath;
                return true;
            }
            // A web address returns true without touching the thumbnail, because view_OnClickBtnOk
            // has already queued the download and its callback sets ImageLocation and PicUri. Any
            // other string returns false.
            if (picPath.StartsWith("http"))
            {
                return true;
            }
            return false;

        }


        /// <summary>
        /// 替换图片
        /// </summary>
        private void ReplaceVideoPic()
        {
            SkuImageSelectionView replacePicDialog = new SkuImageSelectionView();
            // Each handler sets Visible on this control back to true; the OK and local-picture
            // handlers also store the chosen path in _iamgeLocation.
            replacePicDialog.OnClickBtnOk += new SkuImageSelectionView.OnClickBtnOkEventHandler(view_OnClickBtnOk);
            replacePicDialog.OnClickBtnCancle += new SkuImageSelectionView.OnClickBtnCancleEventHandler(view_OnClickBtnCancle);
            replacePicDialog.OnClickBtnLocalVideoPic += new SkuImageSelectionView.OnClickBtnLocalVideoPicEventHandler(view_OnClickBtnLocalVideoPic);
            replacePicDialog.ShowView(true);
        }
        private void view_OnClickBtnLocalVideoPic(string picUrl)
        {
            this._iamgeLocation = picUrl;
            base.Visible = true;
        }
        private void view_OnClickBtnCancle()
        {
            base.Visible = true;
        }
        private void view_OnClickBtnOk(string picUrl)
        {
            this._iamgeLocation = picUrl;
            //开启线程下载图片
            ThreadPool.QueueUserWorkItem(DownloadPicture, picUrl);
            base.Visible = true;
        }
        /// <summary>
        /// Runs on a thread-pool thread, so it does not touch controls itself and passes the
        /// downloaded file's local path to callback instead.
        /// </summary>
        private void DownloadPicture(object data)
        {
            var picUrl = data as string;
            ImageOperator opr = new ImageOperator();
            string localpath = opr.DownLoadPicture(picUrl, null, 3000, 5000);
            callback.Invoke(localpath);

        }
        /// <summary>
        /// Builds the overlay at runtime: a strip 32 pixels high in gray at alpha 100, placed at y
        /// 58 inside the thumbnail and as wide as picSkuImg (101 after InitializeComponent). It
        /// holds a "替换" label whose click runs lblRepPic_Click.
        /// </summary>
        private void InitSkuImg()
        {
            // 创建遮罩层1 and  label1  
            var label1 = new Label();
            label1.Location = new Point(32, 2);

            label1.Text = "替换";
            label1.ForeColor = Color.White;
            label1.Font = new Font("微软雅黑", 10.5F);
            label1.Click += lblRepPic_Click;

            var mask1 = new Panel();
            mask1.BackColor = Color.FromArgb(100, Color.Gray);
            mask1.Size = new Size(this.picSkuImg.Width, 32);
            mask1.Location = new Point(0, 58);

            mask1.Controls.Add(label1);
            this.picSkuImg.Controls.Add(mask1);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// Designer layout; InitView overrides the position of lblPropName and the visibility of
        /// both picture boxes set here.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.addSkuImg = new System.Windows.Forms.PictureBox();
            this.picSkuImg = new System.Windows.Forms.PictureBox();
            this.lblPropName = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.addSkuImg)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picSkuImg)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.addSkuImg);
            this.panel1.Controls.Add(this.picSkuImg);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(101, 140);
            this.panel1.TabIndex = 4;
            // 
            // addSkuImg
            // 
            this.addSkuImg.Image = Properties.Resources.addSkuP1;
            this.addSkuImg.Location = new System.Drawing.Point(26, 33);
            this.addSkuImg.Name = "addSkuImg";
            this.addSkuImg.Size = new System.Drawing.Size(48, 48);
            this.addSkuImg.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.addSkuImg.TabIndex = 4;
            this.addSkuImg.TabStop = false;
            this.addSkuImg.Visible = false;
            this.addSkuImg.Click += new System.EventHandler(this.addSkuImg_Click);
            // 
            // picSkuImg
            // 
            this.picSkuImg.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.picSkuImg.Location = new System.Drawing.Point(0, 0);
            this.picSkuImg.Name = "picSkuImg";
            this.picSkuImg.Size = new System.Drawing.Size(101, 112);
            this.picSkuImg.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picSkuImg.TabIndex = 5;
            this.picSkuImg.TabStop = false;
            this.picSkuImg.Visible = false;
            // 
            // lblPropName
            // 
            this.lblPropName.AutoSize = true;
            this.lblPropName.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPropName.Location = new System.Drawing.Point(24, 117);
            this.lblPropName.Name = "lblPropName";
            this.lblPropName.Size = new System.Drawing.Size(52, 17);
            this.lblPropName.TabIndex = 6;
            this.lblPropName.Text = "sku名称";
            this.lblPropName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // SkuImageView
            // 
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblPropName);
            this.Controls.Add(this.panel1);
            this.Name = "SkuImageView";
            this.Size = new System.Drawing.Size(101, 140);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.addSkuImg)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picSkuImg)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
