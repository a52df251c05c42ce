/*
 * Prepares product images for upload by checking and rewriting local picture files. GetContentImgs
 * pulls picture links out of the product description, resolves them to local files and keeps only
 * those at least 640 pixels wide, widening mid-sized ones through ZoomPicture, which overwrites
 * the file in place. Resize pads an image to a 2:3 width-to-height canvas and writes it beside the
 * source under a new name. Each method catches its own exceptions, logs them, and returns an empty
 * or false result instead of throwing.
 */
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.Commom;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Web;

namespace Renrafen.Tool.UploadMoGuJie.Common
{
    /// <summary>
    /// 常用方法工具类
    /// </summary>
    public class MogujieCommon
    {

        /// <summary>
        /// 根据产品介绍获取产品相关图片,需进行拉伸
        /// </summary>
        /// <param name="content"></param>
        /// <returns></returns>
        public static IList<string> GetContentImgs(string content)
        {
            try
            {
                IList<string> contentImgs = null;
                IList<string> li = new List<string>();
                if (!string.IsNullOrEmpty(content))
                {
                    content = TransContent.TransContentFunction(content);

                    contentImgs = DownloadContentPic.GetAllPicUrlByItemContent(content);
                    if (contentImgs != null && contentImgs.Count > 0)
                    {
                        foreach (string img in contentImgs)
                        {
                            string newImg = img;
                            if (img .StartsWith ("file:///"))
                            {
                                newImg = DownloadContentPic.GetLocalPath(img);
                            }
                            newImg = HttpUtility.UrlDecode(newImg);
                            if (File.Exists(newImg))
                            {
                                Image imageGet = Image.FromFile(newImg);
                                if (imageGet != null)
                                {
                                    int width = imageGet.Width;
                                    // The width is read and the image disposed before ZoomPicture
                                    // runs, because Image.FromFile keeps the file locked and
                                    // ZoomPicture saves over that same file.
                                    imageGet.Dispose();
                                    // Width 700 is kept as is, 500 is widened to 640 first and
                                    // kept only if that succeeds, and 400 or less is dropped.
                                    if (DataConvert.ToDecimal(width) >= 640)
                                    {
                                        li.Add(newImg);
                                    }
                                    else if ((DataConvert.ToDecimal(width) > 400) && (DataConvert.ToDecimal(width) < 640))
                                    {
                                        if (ZoomPicture(newImg))
                                        {
                                            li.Add(newImg);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                return li;
            }
            catch(Exception ex)
            {
                Log.WriteLog(ex.ToString());
                // Any failure discards the images collected so far.
                return new List<string>();
            }
        }

        /// <summary>
        /// 拉伸图片,需要小于640宽度
        /// </summary>
        /// <param name="url">图片</param>
        /// <returns></returns>
        public static bool ZoomPicture(string url)
        {
            bool flag = false;

            try
            {
                url = HttpUtility.UrlDecode(url);
                // A path that does not exist as given is retried relative to the application's
                // startup folder; if neither exists, false is returned.
                if (!File.Exists(url))
                {
                    if (!File.Exists(Path.Combine(System.Windows.Forms.Application.StartupPath, url)))
                    {
                        return flag;
                    }
                    url = Path.Combine(System.Windows.Forms.Application.StartupPath, url);
                }
                Image image = Image.FromFile(url);
                if (image == null)
                {
                    return flag;
                }

                // Wider images count as success untouched, while exactly 640 falls through and is
                // redrawn at the same size.
                if (image.Width > 640)
                {
                    flag = true;
                    return flag;
                }
                int w = 640;
                // Height keeps the aspect ratio in integer math: 500x300 becomes 640x384, since
                // 300*640/500 = 384.
                int h = image.Height * w / image.Width;


                ImageFormat imgFormat = image.RawFormat;
                Bitmap outBitmap = new Bitmap(w, h);
                Graphics gp = Graphics.FromImage(outBitmap);
                gp.Clear(Color.White);
                gp.DrawImage(image, new Rectangle(0, 0, w, h),
                    new Rectangle(0, 0, image.Width, image.Height),
                    GraphicsUnit.Pixel);
                // The source is disposed before saving because the output overwrites the file it
                // was loaded from, keeping the original format.
                image.Dispose();
                outBitmap.Save(url, imgFormat);
                outBitmap.Dispose();
                flag = true;
            }
            catch (Exception ex)
            {
                Log.WriteLog("拉伸图片异常," + url, ex);
            }
            return flag;
        }

        /// <summary>
        ///  在上下补白resize为1:1.5图片,并保存为原文件目录下的新文件名
        /// </summary>
        /// <param name="filePath">图片文件路径</param>
        /// <returns></returns>
        public static string Resize(string filePath)
        {
            // Relative paths are resolved against the startup folder, and an unresolvable path
            // returns an empty string.
            if (!File.Exists(filePath))
            {
                filePath = Path.Combine(System.Windows.Forms.Application.StartupPath, filePath);
            }
            if (!File.Exists(filePath))
            {
                return string.Empty;
            }
            try
            {
                // The brace-less using covers the whole if/else, so srcImg is disposed on every
                // return path.
                using (Image srcImg = Image.FromFile(filePath))
                if ((srcImg.Height / ((double)srcImg.Width)) != 1.5)
                {
                    string dir = Path.GetDirectoryName(filePath);
                    string fileName = Path.GetFileNameWithoutExtension(filePath);
                    string ext = Path.GetExtension(filePath);
                    // The new name appends a GUID's hash code, which may be negative; a collision
                    // with an existing file returns an empty string instead of overwriting.
                    string newFileName = string.Format("{0}-{1}{2}", fileName, Guid.NewGuid().GetHashCode(), ext);
                    string newFilePath = Path.Combine(dir, newFileName);

                    if (File.Exists(newFilePath))
                    {
                        return string.Empty;
                    }
                    // Target height is (width/2)*3 with integer division, so widths 400 and 401
                    // both give 600.
                    Size downloadSize = new Size(srcImg.Width, (srcImg.Width / 2) * 3);
                    using (Bitmap tthumb = new Bitmap(downloadSize.Width, downloadSize.Height))
                    {
                        using (Graphics g = Graphics.FromImage(tthumb))
                        {
                            g.InterpolationMode = InterpolationMode.Low;
                            // A 400x500 image on a 400x600 canvas starts at y = 300 - 250 = 50,
                            // leaving 50-pixel bands; a source taller than the canvas gets a
                            // negative shift and is cut at both edges.
                            int srcYShift = downloadSize.Height / 2 - srcImg.Height / 2;
                            g.DrawImageUnscaled(srcImg, new Rectangle(0, srcYShift, srcImg.Width, srcImg.Height));

                            tthumb.Save(newFilePath);
                        }
                    }
                    return newFilePath;
                }
                else
                {
                    // An image already at exactly a 1.5 ratio is returned under its own path,
                    // unchanged.
                    return filePath;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("resize图片异常," + filePath, ex);
                return string.Empty;
            }
        }
    }
}
