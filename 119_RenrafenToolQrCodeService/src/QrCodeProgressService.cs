/*
 * Turns a product item into a QR code image and records it in the database. The code is a link
 * built from the item's online key, saved as a 198×198 JPEG with a GUID file name under
 * pic/QRCODE/QRCODE in the application's base directory. A QR-code record pointing at the image's
 * relative path is inserted only after the image is saved. Both GenerateQrCode overloads catch and
 * log exceptions and report false, so a failed render never reaches the insert.
 */
using System;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.QrCode.DbEntity;
using Renrafen.Tool.QrCode.IDao;
using Renrafen.Tool.QrCode.IService;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using ZXing;
using ZXing.QrCode;
using System.Drawing;
using System.Drawing.Imaging;
using ZXing.Common;
using System.IO;

namespace Renrafen.Tool.QrCode.Service
{
    public class QrCodeProgressService:IQrCodeProgressService, IServiceBase
    {
        private IQrCodeProgressDao _qrCodeProgressDao;

        public QrCodeProgressService(IQrCodeProgressDao qrCodeProgressDao)
        {
            _qrCodeProgressDao = qrCodeProgressDao;
        }

        /// <summary>
        /// 获取所有商品数据
        /// </summary>
        /// <returns></returns>
        public IList<Sp_item> GetSpItemList()
        {
            return _qrCodeProgressDao.GetSpItemList();

        }

        /// <summary>
        /// 生成item图片
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public bool GenerateQrCode(Sp_item item)
        {
            bool result = false;
            try
            {
                // The same relative path builds the disk location and is stored in Qrpic, so the
                // database keeps paths relative to the application directory.
                string relativePath = GetRelativePath();
                // GetFilePath guarantees a trailing separator, so plain concatenation yields a
                // well-formed directory path.
                string filePath = GetFilePath() + relativePath;  //磁盘地址
                // CreateDirectory also creates any missing parent folders, so the first run can
                // start from an empty base directory.
                if (!Directory.Exists(filePath))
                {
                    Directory.CreateDirectory(filePath);
                }
                // A fresh GUID name per call means repeated runs for the same item write new files
                // rather than overwrite old ones.
                string picname = Guid.NewGuid().ToString() + ".jpg";
                filePath = filePath + picname;
                string barcodeContent = "https://items.example/page/item?id=" + item.Onlinekey;
                // Height and width are both 198, so swapping them in the overload's parameter
                // order changes nothing here.
                result = GenerateQrCode(barcodeContent, "UTF-8", 198, 198, filePath); //生成图片
                // False means the private overload already logged a render or save error; no
                // record is written in that case.
                if (result)
                {
                    Sp_qrcode c = new Sp_qrcode();
                    c.ItemId = item.Id;
                    c.Name = item.Name;
                    c.Pic = item.Photo;
                    // On Windows this gives, for example, pic\QRCODE\QRCODE\<guid>.jpg.
                    c.Qrpic = relativePath + picname;
                    c.Showurl = item.Showurl;
                    c.Sszgusername = item.Sszgusername;
                    _qrCodeProgressDao.InsertQrcode(c); //写入二维码表中
                }
                
                
            }
            catch (Exception e)
            {
                // Reached by directory or insert failures. If the insert throws after the image
                // was saved, the file stays on disk although false is returned.
                result = false;
                Log.WriteLog(e);
            }
           
            
            return result;
        }

        /// <summary>
        /// 生成二维码文件
        /// </summary>
        /// <param name="barcodeContent">生成二维码的内容</param>
        /// <param name="characterSet">编码方式</param>
        /// <param name="height"></param>
        /// <param name="width"></param>
        /// <param name="filename">生成的文件名称</param>
        /// <returns></returns>
        private bool GenerateQrCode(string barcodeContent, string characterSet, int height, int width,string filename)
        {
            bool result = false;
            try
            {
                BarcodeWriter bw = new BarcodeWriter();     
                bw.Format = BarcodeFormat.QR_CODE;     //编码格式
                QrCodeEncodingOptions options = new QrCodeEncodingOptions();
                //这句是生成中文二维码关键， 如果没有这句生成的使用扫描软件扫描会是乱码 zxing默认编码是UTF-8
                options.DisableECI = true;
                //设置内容编码  
                options.CharacterSet = characterSet;      //编码方式
                options.Width = width;   //二维码宽度
                options.Height = height;   //二维码高度
                // A one-module quiet zone keeps the code readable while using little of the
                // 198-pixel image.
                options.Margin = 1;         //设置外边距
                bw.Options = options;
                Bitmap img = bw.Write(barcodeContent);//调用第三方组件生成的二维码图片类

                // The file name already ends in .jpg, and the format argument makes the encoding
                // match it.
                img.Save(filename, ImageFormat.Jpeg); //保存成JPG　
                img.Dispose();
                result = true;
            }
            catch (Exception e)
            {
                result = false;
                Log.WriteLog(e);
            }
            
            return result;

        }

        /// <summary>
        /// 获取图片文件夹存储路径
        /// </summary>
        /// <returns></returns>
        private string GetFilePath()
        {

            string path = CurrentPath;
            // BaseDirectory usually already ends with a separator; the check adds one only when it
            // is missing, avoiding a doubled separator.
            if (!path.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                path += Path.DirectorySeparatorChar;
            }
            return path;
        }

        /// <summary>
        /// 获取二维码图片的相对路径
        /// </summary>
        /// <returns></returns>
        private string GetRelativePath()
        {
            // Path.Combine joins the folders with the platform's separator, and the appended
            // separator lets a file name be concatenated directly.
            return Path.Combine("pic", "QRCODE", "QRCODE") + Path.DirectorySeparatorChar;

        }
        //取应用程序所在目录
        private string CurrentPath
        {
            get
            {
                return AppDomain.CurrentDomain.BaseDirectory;
            }
        }
        

    }
}
