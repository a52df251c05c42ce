/*
 * A modal viewer that shows one picture at its natural size in a scrolling panel. ShowView loads
 * the picture through LoadImage, sizes the window to it and shows it modally. LoadImage tries a
 * local path, either as given or relative to the app directory, and otherwise downloads from the
 * web. Any failure ends in a message box rather than an exception.
 */
using System;
using System.Drawing;
using System.IO;
using System.Net;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.SnatchPicture.View
{
    /// <summary>
    /// 查看原图：按原大小显示一张本地或网络图片
    /// </summary>
    public class ShowFormerPic : XtraForm
    {
        private Panel panel;
        private PictureBox picBox;

        public ShowFormerPic()
        {
            this.panel = new Panel();
            this.picBox = new PictureBox();
            this.panel.SuspendLayout();
            this.SuspendLayout();
            this.picBox.Location = new Point(0, 0);
            // AutoSize gives the picture box the image's own size, so the panel's AutoScroll adds
            // scroll bars when the picture is larger than the window.
            this.picBox.SizeMode = PictureBoxSizeMode.AutoSize;
            this.panel.AutoScroll = true;
            this.panel.Dock = DockStyle.Fill;
            this.panel.Controls.Add(this.picBox);
            this.ClientSize = new Size(640, 480);
            this.Controls.Add(this.panel);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "查看原图";
            this.panel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// 显示图片
        /// </summary>
        /// <param name="picUrl">本地路径（可相对程序目录）或网络地址</param>
        public void ShowView(string picUrl)
        {
            Image image = LoadImage(picUrl);
            if (image == null)
            {
                XtraMessageBox.Show("无法打开图片：" + picUrl, "提示消息", MessageBoxButtons.OK, MessageBoxIcon.None);
                return;
            }
            this.picBox.Image = image;
            // The window fits the picture, but not beyond the screen; larger pictures scroll.
            Rectangle area = Screen.PrimaryScreen.WorkingArea;
            // Example: a 3000x800 image on a 1920x1040 working area gives a client size of
            // 1880x800.
            this.ClientSize = new Size(Math.Min(image.Width, area.Width - 40), Math.Min(image.Height, area.Height - 60));
            this.Icon = ToolServer.ToolBoxIcon;
            this.ShowDialog();
            // ShowDialog blocks until the viewer is closed, so the image can be disposed right
            // after it returns.
            image.Dispose();
        }

        /// <summary>
        /// 读取图片，出错时返回null
        /// </summary>
        private static Image LoadImage(string picUrl)
        {
            if (string.IsNullOrEmpty(picUrl))
            {
                return null;
            }
            try
            {
                byte[] data;
                // 图片的本地路径是相对程序目录的路径
                string path = File.Exists(picUrl) ? picUrl : Path.Combine(AppConfig.CurrentDomainDirectory, picUrl);
                if (File.Exists(path))
                {
                    data = File.ReadAllBytes(path);
                }
                else
                {
                    using (WebClient client = new WebClient())
                    {
                        // Addresses starting with "//" get an "http:" prefix, because WebClient
                        // needs a scheme.
                        data = client.DownloadData(picUrl.StartsWith("//") ? "http:" + picUrl : picUrl);
                    }
                }
                using (MemoryStream stream = new MemoryStream(data))
                using (Image source = Image.FromStream(stream))
                {
                    // Copying into a new Bitmap lets the stream and the source image be disposed
                    // here; an image from Image.FromStream needs its stream to stay open.
                    return new Bitmap(source);
                }
            }
            catch (Exception ex)
            {
                // Read, download and decode errors are all logged and returned as null, which
                // ShowView then reports to the user.
                Log.WriteLog("打开图片出错：" + picUrl, ex);
                return null;
            }
        }
    }
}
