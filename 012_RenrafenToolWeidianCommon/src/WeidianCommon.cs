/*
 * Downloads pictures into a folder per tool, and signs request parameters. DownloadPicAndSave gets
 * a unique local path from GetFilePath, which combines GetDirectoryInfo and GetUrlSuffix. It
 * downloads under a static lock, retries once, converts webp names to JPEG and rejects 1x1 images.
 * SignRequest sorts the parameters ordinally, concatenates the non-empty key/value pairs and
 * passes the result to MD5Crypt.
 */
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.Commom;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using List = System.Collections.Generic.List<string>;
using System.Drawing.Imaging;
using System.Drawing;

namespace Renrafen.Tool.Weidian.Common
{
    public class WeidianCommon
    {
        #region 下载图片并保存到指定目录
        /// <summary>
        /// Static, so it is shared by every instance: only one DownLoadPicture call runs at a time
        /// in the process.
        /// </summary>
        static object _objecLock = new object();

        /// <summary>
        /// 下载图片并保存到指定目录
        /// </summary>
        /// <param name="imageUrl"></param>
        /// <param name="filePath"></param>
        public bool DownloadPicAndSave(string imageUrl, ref string filePath)
        {
            // result becomes false on a missing file, a 1x1 image or any exception. filePath is
            // cleared first, so an early exception leaves the caller an empty string.
            bool result = true;
            filePath = string.Empty;

            string filename = string.Empty;
            ImageOperator imgOperator = new ImageOperator();
            Bitmap newImage = null;

            try
            {

                // The path is built before the scheme is added, so its suffix comes from the URL
                // as passed. A null URL gives an empty path, then StartsWith throws, and the catch
                // returns false.
                filePath = GetFilePath(imageUrl);
                if (!imageUrl.StartsWith("http"))
                {
                    imageUrl = "http:" + imageUrl;
                }
                lock (_objecLock)
                {
                    imgOperator.DownLoadPicture(imageUrl, filePath, 60000, 60000);
                }

                if (!File.Exists(filePath))//图片不存在，再试一次
                {
                    lock (_objecLock)
                    {
                        imgOperator.DownLoadPicture(imageUrl, filePath, 60000, 60000);
                    }
                }
                if (File.Exists(filePath))
                {
                    // Stripping the application directory makes the path relative. filename then
                    // takes that path if it resolves as is, or the path under StartupPath;
                    // otherwise it stays empty.
                    filePath = filePath.Replace(AppConfig.CurrentDomainDirectory, string.Empty);
                    if (File.Exists(filePath))
                    {
                        filename = filePath;
                    }
                    else if (File.Exists(Path.Combine(System.Windows.Forms.Application.StartupPath, filePath)))
                    {
                        filename = Path.Combine(System.Windows.Forms.Application.StartupPath, filePath);
                    }

                    // For "a.jpg_.webp", removing "_.webp" leaves "a.jpg", which is loaded and
                    // saved back as JPEG.
                    if ((filename.ToLower().Contains(".jpg") && filename.ToLower().Contains(".webp")))
                    {
                        filename = filename.Replace("_.webp", string.Empty);
                        newImage = (Bitmap)Image.FromFile(filename);
                        if (File.Exists(filename))
                        {
                            newImage.Save(filename, ImageFormat.Jpeg);
                        }
                    }
                    else if (filename.ToLower().Contains(".webp"))
                    {
                        // The webp file is loaded before renaming, so "p\abc.webp" is written as
                        // JPEG to "p\abc.jpg" beside the original.
                        newImage = (Bitmap)Image.FromFile(filename);
                        filename = filename.Replace(".webp", ".jpg");
                        if (File.Exists(filePath))
                        {
                            newImage.Save(filename, ImageFormat.Jpeg);
                        }
                    }

                    // The final file is reloaded. A 1x1 bitmap counts as a failed download, but
                    // the file stays on disk.
                    newImage = new Bitmap(filename);
                    if (newImage.Width == 1 && newImage.Height == 1)
                    {
                        result = false;
                    }

                }
                else
                {
                    result = false;
                }
            }
            catch (Exception ex)
            {
                // Failures are logged with the local name and the URL, with any added prefix, and
                // reported as false rather than rethrown.
                result = false;
                Log.WriteLog(ex);
                Log.WriteLog("地址" + filename + "    url地址" + imageUrl);
            }
            finally
            {
                if (newImage != null)
                {
                    newImage.Dispose();
                }
            }

            // On success the caller's filePath is relative to AppConfig.CurrentDomainDirectory and
            // keeps the original suffix, even when a .jpg copy was written.
            return result;
        }

        /// <summary>
        /// 获取文件路径
        /// </summary>
        /// <returns></returns>
        private string GetFilePath(string imageUrl)
        {
            string filePath = string.Empty;
            // A null or empty URL yields an empty path and creates no directory.
            if (!string.IsNullOrEmpty(imageUrl))
            {
                string directory = this.GetDirectoryInfo();
                if (!System.IO.Directory.Exists(directory))
                {
                    System.IO.Directory.CreateDirectory(directory);
                }

                // A new GUID per call keeps downloads of the same URL from overwriting each other.
                string fileName = Guid.NewGuid().ToString() + this.GetUrlSuffix(imageUrl);
                filePath = directory + fileName;
            }
            return filePath;
        }

        /// <summary>
        /// 获取图片URL后缀
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        private string GetUrlSuffix(string url)
        {
            string suffix = string.Empty;
            if (!string.IsNullOrEmpty(url))
            {
                // Takes everything from the last dot. "…/a.png" gives ".png". "…/a.png?w=100"
                // gives ".png?w=100", which is longer than 5 and becomes ".jpg". No dot gives an
                // empty suffix.
                int iFind = url.LastIndexOf(".");
                if (iFind > 0)
                {
                    suffix = url.Substring(iFind);
                }

                if (suffix.Length > 5)
                {
                    suffix = ".jpg";
                }
            }
            return suffix;
        }

        /// <summary>
        /// 获取文件保存地址
        /// </summary>
        /// <returns></returns>
        private string GetDirectoryInfo()
        {
            string directory = string.Empty;
            // Both branches end with a separator so GetFilePath can append the file name.
            // CommonData.Initial should run first, or ToolCode is still empty.
            if (AppConfig.CurrentDomainDirectory.EndsWith(@"\"))
            {
                directory = AppConfig.CurrentDomainDirectory + @"pic\" + CommonData.ToolCode + @"\";
            }
            else
            {
                directory = Path.Combine(AppConfig.CurrentDomainDirectory, "pic", CommonData.ToolCode) + Path.DirectorySeparatorChar;
            }
            return directory;
        }
        #endregion

        #region MD5后加密

        /// <summary>
        /// MD5后加密
        /// </summary>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public string SignRequest(IDictionary<string, string> parameters)
        {
            // Ordinal order puts uppercase before lowercase, so "Sign" sorts before "app". Null
            // parameters make the constructor throw.
            IDictionary<string, string> sortedParams = new SortedDictionary<string, string>(parameters, StringComparer.Ordinal);
            IEnumerator<KeyValuePair<string, string>> dem = sortedParams.GetEnumerator();

            StringBuilder query = new StringBuilder();
            if (dem != null)
            {
                while (dem.MoveNext())
                {
                    string key = dem.Current.Key;
                    string value = dem.Current.Value;
                    if (!string.IsNullOrEmpty(key) && !string.IsNullOrEmpty(value))
                    {
                        // Pairs with an empty key or value are skipped. {"b":"2","a":"1","c":""}
                        // gives "a1b2", which is then hashed.
                        query.Append(key).Append(value);
                    }
                }
            }


            return MD5Crypt.Encrypt(query.ToString());
        }
        #endregion
    }
}
