/*
 * Stamps a text watermark onto an image file and saves the result as a JPEG, reporting success as
 * a bool and any failure as exception text in error. The source is read through a shared-read
 * stream and copied onto a fresh bitmap of the same size. Text style flags, an alpha value derived
 * from the transparency percentage, a position given as fractions of the image size and a rotation
 * are then applied. The output path has its suffix stripped, and an existing file there is moved
 * into a backup subfolder before saving. GetImageCodecInfo supplies the JPEG encoder used for the
 * save.
 */
using System;
using System.Text;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

using Renrafen.CommonUtil;

namespace ImageWatermark
{
    /// <summary>
    /// 提供图片处理类
    /// </summary>
    internal class WatermarkImage
    {
        /// <summary>
        /// 给图片加水印
        /// </summary>
        /// <param name="path">图片的路径</param>
        /// <param name="str">水印要显示的字符串</param>
        /// <param name="bold">是否加粗</param>
        /// <param name="italic">是否倾斜,使用斜体</param>
        /// <param name="underline">是否增加下划线</param>
        /// <param name="reserved"></param>
        /// <param name="transparency">字符透明度</param>
        /// <param name="FontFamily">字体名称如宋体,楷体,幼园等</param>
        /// <param name="FontSize">字体大小</param>
        /// <param name="FontColor">字体颜色</param>
        /// <param name="xPos"></param>
        /// <param name="yPos"></param>
        /// <param name="angle">倾斜的角度</param>
        /// <param name="newimagepath">生成新的图片保存路径</param>
        /// <returns></returns>
        public static bool AddTextWatermark(string path, string str, bool bold, bool italic, bool underline, bool reserved, float transparency, string FontFamily, float FontSize, Color FontColor, float xPos, float yPos, double angle, string newimagepath, bool isgray, out string error)
            {
            //建立图像对象        
            Image image = null;
            Graphics g = null;
            try
            {
                // FileShare.ReadWrite lets the source be opened even while another handle holds it
                // for writing.
                using (System.IO.FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    image = Image.FromStream(fs);
                    int width = image.Width;
                    int height = image.Height;
                    // Drawing onto a new Bitmap gives Graphics.FromImage a surface it accepts,
                    // since it throws for indexed pixel formats that some source images use.
                    Bitmap bitmap = new Bitmap(width, height);
                    g = Graphics.FromImage(bitmap);
                    g.DrawImage(image, 0, 0, width, height);
                    FontStyle f = FontStyle.Regular;
                    if (bold)
                        f |= FontStyle.Bold;
                    if (italic)
                        f |= FontStyle.Italic;
                    if (underline)
                        f |= FontStyle.Underline;
                    // Transparency is a percentage mapped to alpha: 30 gives 255*70/100 = 178.5,
                    // which Convert rounds to even as 178. Values outside 0 to 100 give an alpha
                    // outside 0 to 255, so Color.FromArgb throws and the method returns false.
                    int t = System.Convert.ToInt32(255 * (100 - transparency) / 100);
                    // GraphicsUnit.Pixel makes FontSize a pixel height, not a point size.
                    System.Drawing.Font font = new System.Drawing.Font(FontFamily, FontSize, f, GraphicsUnit.Pixel);
                    System.Drawing.Brush brush = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(t, FontColor));
                    SizeF sizef = g.MeasureString(str, font);
                    // xPos and yPos are fractions of the image size; overflow moves the text flush
                    // to the edge. Example: width 800, text 200 wide, xPos 0.9 gives 920 > 800, so
                    // xPos becomes 600/800 = 0.75 and x is 600.
                    if (sizef.Width + xPos * width > image.Width)
                        xPos = (image.Width - sizef.Width) / image.Width;
                    if (sizef.Height + yPos * height > image.Height)
                        yPos = (image.Height - sizef.Height) / image.Height;
                    System.Drawing.PointF pointf = new PointF(width * xPos, height * yPos);
                    // With rotation applied before this translation, the offset keeps the centre
                    // of a W×H box drawn at the origin in place; at 0 degrees both terms are zero.
                    // The draw point itself is rotated about the top-left corner along with the
                    // text.
                    g.TranslateTransform((sizef.Width + (float)((sizef.Height) * System.Math.Sin(angle / 180 * System.Math.PI)) - (float)((sizef.Width) * System.Math.Cos(angle / 180 * System.Math.PI))) / 2, ((sizef.Height) - (float)((sizef.Height) * System.Math.Cos(angle / 180 * System.Math.PI)) - (float)((sizef.Width) * System.Math.Sin(angle / 180 * System.Math.PI))) / 2);
                    // RotateTransform takes degrees, while the offset above converts angle to
                    // radians with angle/180*π.
                    g.RotateTransform((float)angle);
                    g.DrawString(str, font, brush, pointf);
                    g.ResetTransform();
                    g.Dispose();
                    // Closing the stream releases the source file handle before the output path is
                    // moved or written, which matters when both paths name the same file.
                    fs.Close();

                    #region 压缩图片，设置 quality 的值越低压缩度越大（图片越小越不清晰）
                    EncoderParameters eps = new EncoderParameters();
                    // JPEG quality runs 0 to 100; 89 is passed as a long, as the Quality encoder
                    // parameter expects.
                    EncoderParameter ep = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, (long)89);
                    eps.Param[0] = ep;
                    #endregion

                    #region 修改路径错误
                    // "photo_postFix.jpg" and "photo_postFixGray.jpg" both become "photo.jpg";
                    // Replace is case-sensitive and matches anywhere in the path.
                    newimagepath = newimagepath.Replace("_postFixGray.jpg", ".jpg").Replace("_postFix.jpg", ".jpg");
                    if (System.IO.File.Exists(newimagepath))
                    {
                        string newimagepathback = System.IO.Path.GetDirectoryName(newimagepath) + "\\backup\\";
                        string newFileName = System.IO.Path.GetFileName(newimagepath);
                        if (!System.IO.Directory.Exists(newimagepathback))
                            System.IO.Directory.CreateDirectory(newimagepathback);
                        // If the backup folder already holds a file of that name, nothing is moved
                        // and Save overwrites the existing output.
                        if (!System.IO.File.Exists(newimagepathback + newFileName))
                            System.IO.File.Move(newimagepath, newimagepathback + newFileName);
                    }
                    #endregion
                    image.Dispose();
                    // If no JPEG encoder is installed the codec is null, Save throws and the catch
                    // returns false.
                    bitmap.Save(newimagepath, GetImageCodecInfo("image/jpeg"), eps);
                    bitmap.Dispose();
                    error = "";
                    return true;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex + " 修改图片名称为 " + newimagepath);
                error = ex.ToString();
                return false;
            }
            finally
            {
                if (image != null)
                    image.Dispose();
                if (g != null)
                    g.Dispose();
            }
        }

        /// <summary>
        /// Linear search of the installed encoders by exact MIME string; returns null when none
        /// matches.
        /// </summary>
        private static ImageCodecInfo GetImageCodecInfo(string mimeType)
        {
            ImageCodecInfo[] CodecInfo = System.Drawing.Imaging.ImageCodecInfo.GetImageEncoders();
            foreach (ImageCodecInfo ici in CodecInfo)
            {
                if (ici.MimeType == mimeType)
                    return ici;
            }
            return null;
        }
    }
}
