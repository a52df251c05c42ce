/*
 * Draws a text watermark onto an image file and saves the result as a JPEG. The source is loaded
 * through a FileStream and copied onto a new Bitmap of the same size. The text is drawn on that
 * copy with the requested style, alpha, position and rotation. Any file already at the target path
 * is first moved into a "bak" folder beside it. Errors are logged and reported through errMsg and
 * the false return, not thrown.
 */
using System;
using System.Text;
using System.Drawing;
using Renrafen.CommonUtil;
using System.Drawing.Imaging;
using System.IO;

namespace Renrafen.ToolBox.Service.Shop
{
    class WaterRemark
    {
        /// <summary> 
        /// 图片加文字水印 
        /// </summary> 
        /// <param name="srcImgAddr">源图片文件名</param> 
        /// <param name="text">水印文字</param> 
        /// <param name="bold">水印文字样式（加粗）</param> 
        /// <param name="italic">水印文字样式（倾斜）</param> 
        /// <param name="underline">水印文字样式（下划线）</param> 
        /// <param name="shadow">水印文字样式（阴影）</param> 
        /// <param name="opacity">水印文字样式（透明度  0：完全不透明 ， 100：完全透明）</param> 
        /// <param name="fName">水印文字字体名称</param> 
        /// <param name="fSize">水印文字字体大小</param> 
        /// <param name="fColor">水印文字字体颜色</param> 
        /// <param name="marleft">文字与图片的左边距</param> 
        /// <param name="marTop">文字与图片的顶边距</param> 
        /// <param name="rotateAngle">文字的旋转角度</param> 
        /// <param name="newFile">水印后新图片文件名称</param> 
        /// <param name="isRewrite">是否覆盖</param> 
        /// <returns>操作成功，返回 True</returns> 
        public static bool DrawTextWaterReMark(string srcImgAddr, string text, bool bold, bool italic,
                                        bool underline, bool shadow, float opacity, string fName,
                                        float fSize, Color fColor, float marleft, float marTop, double rotateAngle,
                                        string newFile, bool isRewrite,out string errMsg)
        {
            // Declared outside the try so the finally block can dispose them on both the success
            // path and the exception path.
            Image img = null;
            Graphics g = null;
            try
            {
                using (FileStream fs = new FileStream(srcImgAddr, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    //加载要做成水印图片
                    img = Image.FromStream(fs);

                    int imgWidth = img.Width;
                    int imgHeight = img.Height;

                    // The watermark is drawn on this copy, so the loaded source image is only
                    // read.
                    Bitmap bw = new Bitmap(imgWidth, imgHeight);
                    g = Graphics.FromImage(bw);

                    g.DrawImage(img, 0, 0, imgWidth, imgHeight);

                    //设置字体样式    
                    FontStyle fStyle = FontStyle.Regular;
                    if (bold) fStyle = fStyle | FontStyle.Bold;
                    if (italic) fStyle = fStyle | FontStyle.Italic;
                    if (underline) fStyle = fStyle | FontStyle.Underline;

                    //处理水印文字的透明度   
                    int alpha = System.Convert.ToInt32(255 * (100 - opacity) / 100);

                    //创建水印文字对象    
                    Font font = new Font(fName, fSize, fStyle, GraphicsUnit.Pixel);
                    Brush brush = new SolidBrush(Color.FromArgb(alpha, fColor));

                    //测量文字区域       
                    SizeF SizeText = g.MeasureString(text, font);
                    // The margins are pixels from the left and top edges, clamped so the text
                    // ends at the right or bottom edge.
                    if (SizeText.Width + marleft > img.Width) marleft = img.Width - SizeText.Width;
                    // Example: a 400-pixel-wide image, 120-pixel-wide text and marleft 300 give
                    // 420 > 400, so marleft becomes 280. Text wider or taller than the image
                    // yields a negative margin.
                    if (SizeText.Height + marTop > img.Height) marTop = img.Height - SizeText.Height;

                    //绘制水印文字   
                    PointF pointText = new PointF(marleft, marTop);
                    // RotateTransform takes degrees while Math.Sin and Math.Cos take radians, so
                    // both forms are used; 90 degrees gives PI / 2.
                    double radians = rotateAngle / 180 * System.Math.PI;

                    // Shifts the origin to the text point so the rotated text box stays roughly
                    // where the unrotated box was; at 0 degrees only the text point remains.
                    g.TranslateTransform(
                        pointText.X + (SizeText.Width + (float)(SizeText.Height * Math.Sin(radians))
                        - (float)( SizeText.Width * Math.Cos(radians) )) / 2,
                        pointText.Y + (SizeText.Height - (float)(SizeText.Height * Math.Cos(radians))
                        - (float)(SizeText.Width * Math.Sin(radians))) / 2
                        );
                    g.RotateTransform((float)rotateAngle);
                    g.DrawString(text, font, brush, new PointF(0, 0));
                    g.ResetTransform();
                    g.Dispose();

                    //关闭流
                    fs.Close();

                    //设置添加水印的文件保存参数    
                    EncoderParameters myEncoderParameters = new EncoderParameters();
                    // Sets the JPEG quality encoder parameter to 89 on its 0 to 100 scale.
                    EncoderParameter myEncoderParameter = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, 89L);
                    myEncoderParameters.Param[0] = myEncoderParameter;

                    //备份原图
                    newFile = newFile.Replace("\\\\", "\\").Replace("//", "/");
                    if (File.Exists(newFile))
                    {
                        string newPath = Path.GetDirectoryName(newFile) + "\\bak\\";
                        string newName = Path.GetFileName(newFile);

                        if (!Directory.Exists(newPath)) Directory.CreateDirectory(newPath);
                        // A backup is made only when bak holds no file of that name yet, so the
                        // first backup of a file is kept and later runs leave it as it is.
                        if (!File.Exists(newPath + newName)) File.Move(newFile,newPath + newName);
                    }
                    img.Dispose();
                    //保存为新图片
                    bw.Save(newFile, GetCodecInfo("image/jpeg"), myEncoderParameters);
                    bw.Dispose();

                    errMsg = "";
                    return true;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex+"文件名："+newFile);
                errMsg = ex.ToString();
                return false;
            }
            finally
            {
                if (img != null)
                    img.Dispose();

                if (g != null)
                    g.Dispose();
            }
        }
        /// <summary> 
        /// 获取图片格式信息 
        /// </summary> 
        /// <param name="mimeType">描述图片格式的MIME类型</param> 
        private static ImageCodecInfo GetCodecInfo(string mimeType)
        {
            ImageCodecInfo[] CodecInfo = ImageCodecInfo.GetImageEncoders();
            foreach (ImageCodecInfo ici in CodecInfo)
            {
                if (ici.MimeType == mimeType) return ici;
            }
            return null;
        }
    }
}
