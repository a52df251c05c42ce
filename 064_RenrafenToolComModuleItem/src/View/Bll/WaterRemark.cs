/*
 * Stamps a text watermark onto an image file and saves the result as JPEG at quality 89.
 * DrawTextWaterReMark copies the source into a new bitmap and draws styled, semi-transparent text
 * at a clamped and optionally rotated position. It then moves any existing output file into a bak
 * folder beside it and saves, with GetCodecInfo supplying the JPEG encoder. Failures are logged
 * and reported through errMsg with a false return instead of being thrown.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Drawing.Imaging;
using Renrafen.CommonUtil;
namespace Renrafen.Tool.ComModule.Item.View.Bll
{
    public class WaterRemark
    {

        /// <summary> 
        /// 绘制文字水印 
        /// </summary> 
        /// <param name="srcImgAddr">原图片地址</param> 
        /// <param name="text">要添加的文本</param> 
        /// <param name="bold">文本是否为粗体</param> 
        /// <param name="italic">文本是否带有倾斜</param> 
        /// <param name="underline">文本是否带有下划线</param> 
        /// <param name="shadow">文本是否带有阴影</param> 
        /// <param name="opacity">不透明度</param> 
        /// <param name="fName">字体名称</param> 
        /// <param name="fSize">字体大小</param> 
        /// <param name="fColor">字体颜色</param> 
        /// <param name="marleft">距图片左边位置</param> 
        /// <param name="marTop">距图片顶部位置</param> 
        /// <param name="newFile">新路径文件名</param> 
        /// <param name="isRewrite">是否覆盖原图片</param>
        /// <param name="errMsg">错误信息</param> 
        public static bool DrawTextWaterReMark(string srcImgAddr, string text, bool bold, bool italic, bool underline, 
            bool shadow, float opacity, string fName, float fSize, Color fColor, float marleft, float marTop, 
            double rotateAngle, string newFile, bool isRewrite, out string errMsg)
        {
            // These are declared outside the try so the finally block can dispose whatever was
            // created if an exception cuts the work short.
            Image image = null;
            Graphics g = null;
            try
            {
                // 建立Image对象 
                using (FileStream IMGFile = new FileStream(srcImgAddr, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    image = Image.FromStream(IMGFile);
                    //获取原图片宽高
                    int width = image.Width;
                    // The source is redrawn at its own size into a fresh Bitmap, so all drawing
                    // and saving happen on that copy rather than on the loaded image.
                    int height = image.Height;
                    //创建Bitmap对象
                    Bitmap bitmap = new Bitmap(width, height);
                    // 建立Graphics对象 
                    g = Graphics.FromImage(bitmap);
                    //绘制原图像指定的大小和位置
                    g.DrawImage(image, 0, 0, width, height);

                    //设置是否为斜体,粗体,下划线 
                    FontStyle fstyle = FontStyle.Regular;
                    // Style flags are OR-ed together. Just below, opacity is read as a percent and
                    // mapped to alpha 255*(100-opacity)/100, so 0 draws fully opaque text and 20
                    // gives alpha 204. The font size is given in pixels.
                    if (bold)
                    {
                        fstyle = fstyle | FontStyle.Bold;
                    }
                    if (italic)
                    {
                        fstyle = fstyle | FontStyle.Italic;
                    }
                    if (underline)
                    {
                        fstyle = fstyle | FontStyle.Underline;
                    }
                    //将要添加的文本内容不透明度转换为Alpha值 
                    int a = Convert.ToInt32((255 * (100F - opacity)) / 100F);
                    //创建字体
                    Font myFont = new Font(fName, fSize, fstyle, GraphicsUnit.Pixel);
                    //创建文字显示的颜色
                    Brush fBrush = new SolidBrush(Color.FromArgb(a, fColor));
                    //开始旋转
                    SizeF s0 = g.MeasureString(text, myFont);
                    //矫正旋转点
                    if (s0.Width + marleft > image.Width)
                    {
                        // Pulls the text back inside the right edge. For an image 800 pixels wide,
                        // text measuring 200 and marleft 700, marleft becomes 600; text wider than
                        // the image ends up with a negative offset.
                        marleft = image.Width - s0.Width;
                    }
                    // The same clamp is applied against the bottom edge, using the measured text
                    // height.
                    if (s0.Height + marTop > image.Height)
                    {
                        marTop = image.Height - s0.Height;
                    }
                    // The offsets are pixels from the left and top edges, as the edge check above
                    // treats them: marleft 10 gives x = 10.
                    PointF p = new PointF(marleft, marTop);
                    // Sin and Cos need radians, while RotateTransform takes degrees. The
                    // translation keeps the rotated text centred where the unrotated box would be.
                    // At 0 degrees the origin is exactly (marleft, marTop); at 90 degrees, for
                    // text w wide and h high, it moves to (marleft+(w+h)/2, marTop+(h-w)/2).
                    double angle = (rotateAngle / 180) * Math.PI;
                    //矫正旋转
                    g.TranslateTransform(p.X + (float)((s0.Width + s0.Height * Math.Sin(angle) - s0.Width * Math.Cos(angle)) / 2), p.Y + (float)((s0.Height - s0.Height * Math.Cos(angle) - s0.Width * Math.Sin(angle)) / 2));
                    g.RotateTransform((float)rotateAngle);
                    //将文本绘入图象中
                    g.DrawString(text, myFont, fBrush, new PointF(0, 0));
                    g.ResetTransform();
                    // Drawing is complete, so the Graphics is released before the bitmap is
                    // encoded.
                    g.Dispose();
                    //关闭文件流
                    IMGFile.Close();
                    //1、解决绘制后的图片越来越模糊的问题
                    //质量压缩
                    EncoderParameters parameters = new EncoderParameters();
                    // The quality setting applies because the codec used below is always the JPEG
                    // encoder, whatever extension newFile carries.
                    EncoderParameter parameter = new EncoderParameter(Encoder.Quality, 89L); //质量为89
                    parameters.Param[0] = parameter;

                    //备份原图片
                    newFile = newFile.Replace("\\\\", "\\").Replace("//", "/");
                    // Doubled separators are collapsed first. An existing output file is moved to
                    // a bak subfolder only when no backup of that name exists yet; otherwise it
                    // stays in place and the save overwrites it.
                    if (File.Exists(newFile))
                    {
                        string bakpath = Path.GetDirectoryName(newFile) + "\\bak\\";
                        string bakFile = Path.GetFileName(newFile);
                        if (!Directory.Exists(bakpath))
                        {
                            Directory.CreateDirectory(bakpath);
                        }
                        if (!File.Exists(bakpath + bakFile))
                        {
                            File.Move(newFile, bakpath + bakFile);
                        }
                    }
                    //2、释放占用资源
                    image.Dispose();

                    // Writes to newFile, which may be the path just emptied by the backup move.
                    bitmap.Save(newFile, GetCodecInfo("image/jpeg"), parameters);
                    //释放bitmap对象占用的资源
                    bitmap.Dispose();
                    errMsg = "";
                    return true;
                }

            }
            catch (Exception ex)
            {
                // The exception text and the target file name are logged, and errMsg carries the
                // full exception text back to the caller.
                Log.WriteLog(ex + "文件名：" + newFile);
                errMsg = ex.ToString();
                return false;
            }
            finally
            {
                // On success these are already disposed; this pass covers the exception path.
                if (image != null)
                {
                    image.Dispose();
                }
                if (g != null)
                {
                    g.Dispose();
                }
            }

        }

        /// <summary>
        /// 获取图像编码信息
        /// </summary>
        /// <param name="mimeType">IANA规定的MIME类型</param>
        /// <returns></returns>
        private static ImageCodecInfo GetCodecInfo(String mimeType)
        {
            int j;
            ImageCodecInfo[] encoders;
            // Scans the installed encoders in order and returns the first whose MimeType matches
            // exactly, or null if none matches.
            encoders = ImageCodecInfo.GetImageEncoders();
            for (j = 0; j < encoders.Length; ++j)
            {
                if (encoders[j].MimeType == mimeType)
                    return encoders[j];
            }
            return null;
        }

    }
}
