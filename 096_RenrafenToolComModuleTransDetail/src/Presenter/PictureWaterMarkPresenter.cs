/*
 * Stamps text or image watermarks onto the locally stored pictures of a batch of items, and can
 * point those items back at their unmarked pictures. For each item id, the methods load the
 * picture records and the item through the injected service. They write each watermarked image
 * next to its source under a marked file name, then update the picture record. When the picture is
 * the item's main photo, they also update the item record and recompress that file. RevertPic only
 * rewrites the stored paths. Start keeps the result presenter that
 * RefreshViewByWaterMarkByRowIndex later forwards row indexes to, so Start must come first.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Autofac;
using Renrafen.Tool.ComModule.Batch;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.Commom;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.TransDetail.IPresenter;
using Renrafen.Tool.ComModule.TransDetail.IService;
using Renrafen.Tool.ComModule.TransDetail.IView;
using static Renrafen.ToolBox.Tool.ToolServer;

namespace Renrafen.Tool.ComModule.TransDetail.Presenter
{
   public class PictureWaterMarkPresenter:CommonBasePresenter,IPictureWaterMarkPresenter
    {
        private IPictureWaterMarkView _pictureWaterMarkView;
        private IPictureWaterMarkService _pictureWaterMarkService;
        private ITransDetailResultPresenter _transDetailResultPresenter;

        public PictureWaterMarkPresenter(IPictureWaterMarkView pictureWaterMarkView, IPictureWaterMarkService pictureWaterMarkService)
            : base()
        {
            _pictureWaterMarkView = pictureWaterMarkView;
            // The view reaches this presenter through its Presenter property.
            _pictureWaterMarkView.Presenter = this;
            _pictureWaterMarkService = pictureWaterMarkService;
            RegisterService(pictureWaterMarkService);
        }

        public UserControl PictureWaterMarkView
        {
            get
            {
                // Null when the view is not a UserControl, since as returns null on a failed cast.
                return _pictureWaterMarkView as UserControl;
            }
        }

        public void Start(List<int> itemIdList, List<int> rowIndexList,IList<int> batchEditTypeList,ITransDetailResultPresenter transDetailResultPresenter)
        {
            _transDetailResultPresenter = transDetailResultPresenter;
            _pictureWaterMarkView.ShowView(itemIdList,rowIndexList,batchEditTypeList);
        }

        /// <summary>
        /// 添加文本水印
        /// </summary>
        /// <param name="waterText">水印文字</param>
        /// <param name="textFont">文字字体</param>
        /// <param name="textColor">文字颜色</param>
        /// <param name="transparence">透明度</param>
        /// <param name="markLocation">水印位置</param>
        public void AddTextWaterMark(List<int> itemIdlist, string waterText, Font textFont, Color textColor, float transparence, MarkLocation markLocation, bool isAddWaterToo, CompressSize compressSize)
        {
            IList<Sp_pictures> pictures = null;
            Sp_item item = null;
            string itemPhoto = string.Empty;
            long compressPicSize = 2097152;
            foreach (int itemId in itemIdlist)
            {
                pictures = _pictureWaterMarkService.GetSpPictureList(itemId);
                item = _pictureWaterMarkService.GetSpItemById(itemId);
                if (item != null && !string.IsNullOrEmpty(item.Photo))
                {
                    itemPhoto = item.Photo;
                    // The compression target later passed to ImageCompress.ChangeImage depends on
                    // the item's Sysid: 1 and 2 have their own values, and every other value falls
                    // back to the same default as the initial one.
                    switch (item.Sysid)
                    {
                        case 1:
                            compressPicSize = 512 * 1024;
                            break;
                        case 2:
                            compressPicSize = 1782579;
                            break;
                        default:
                            compressPicSize = 2097152;
                            break;
                    }
                }

                if (pictures != null && pictures.Count > 0)
                {
                    for (int i = 0; i < pictures.Count; i++)
                    {
                        Sp_pictures picture = pictures[i];
                        string filtPath = picture.Localpath;
                        string newFilePath = string.Empty;
                        // Localpath is stored relative to CurrentDomainDirectory; pictures whose
                        // file is missing there are skipped and their records are left unchanged.
                        if (System.IO.File.Exists(CommonUtil.AppConfig.CurrentDomainDirectory + filtPath))
                        {
                            try
                            {
                                // A path that already carries the marker is a watermarked copy:
                                // with isAddWaterToo set it is left alone, otherwise it is
                                // watermarked again and overwritten at the same path.
                                if (filtPath.Contains("_wdajtser"))
                                {
                                    newFilePath = filtPath;
                                    if (isAddWaterToo)
                                    {
                                        continue;
                                    }
                                }
                                else
                                {
                                    // The marker goes right before the extension, e.g.
                                    // "pics/a.jpg" becomes "pics/a_wdajtser.jpg", so the original
                                    // file stays in place and stripping the marker later points
                                    // back to it. A path without a dot makes LastIndexOf return
                                    // -1, Insert then throws, and the catch below logs it.
                                    newFilePath = filtPath.Insert(filtPath.LastIndexOf('.'), "_wdajtser");
                                }

                                Image img = Image.FromFile(CommonUtil.AppConfig.CurrentDomainDirectory + filtPath);
                                PictureWaterMark pictureWaterMark = new PictureWaterMark(img, waterText, textFont, textColor, transparence, markLocation, compressSize);
                                Image bitmap = pictureWaterMark.MarkByLocation();
                                // The source image is disposed before saving because
                                // Image.FromFile keeps its file locked until disposal, and the
                                // target path is the same file when a marked picture is
                                // watermarked again.
                                img.Dispose();
                                pictureWaterMark.SaveBmpWithImageCodecInfo(bitmap, CommonUtil.AppConfig.CurrentDomainDirectory + newFilePath);
                                bitmap.Dispose();

                                // The record is switched to the new path only when the save
                                // actually produced a file.
                                if (System.IO.File.Exists(CommonUtil.AppConfig.CurrentDomainDirectory + newFilePath))
                                {
                                    picture.Localpath = newFilePath;
                                    _pictureWaterMarkService.UpdateSpPicture(picture);
                                }

                                // Case-insensitive match against the item's main photo path. On a
                                // match the item is also moved to the watermarked file, and that
                                // file is recompressed in place, with input and output path being
                                // the same.
                                if (itemPhoto.ToUpper().Equals(filtPath.ToUpper()))
                                {
                                    item.Photo = newFilePath;
                                    _pictureWaterMarkService.UpdateSpItem(item);
                                    // Compression failures are swallowed here, so the watermarked
                                    // picture and both record updates stand even if compression
                                    // fails.
                                    try
                                    {
                                        if (System.IO.File.Exists(CommonUtil.AppConfig.CurrentDomainDirectory + newFilePath))
                                        {
                                            ImageCompress.ChangeImage(CommonUtil.AppConfig.CurrentDomainDirectory + newFilePath, compressPicSize, CommonUtil.AppConfig.CurrentDomainDirectory + newFilePath);
                                        }
                                    }
                                    catch (Exception) { }
                                }
                            }
                            catch (Exception ex)
                            {
                                // Each picture is handled in its own try, so a failing picture is
                                // logged and the loop moves on to the next one.
                                CommonUtil.Log.WriteLog(ex);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 添加图片水印
        /// </summary>
        /// <param name="waterImg">水印图片</param>
        /// <param name="transparence">透明度</param>
        /// <param name="markLocation">水印位置</param>
        public void AddPicWaterMark(List<int> itemIdlist, Image waterImg, float transparence, MarkLocation markLocation, bool isAddWaterToo, CompressSize compressSize)
        {
            // Same per-item and per-picture flow as AddTextWaterMark, including the marker naming,
            // skip rules, record updates and main-photo compression; only the PictureWaterMark
            // built below differs, stamping waterImg instead of text.
            IList<Sp_pictures> pictures = null;
            Sp_item item = null;
            long compressPicSize = 2097152;
            string itemPhoto = string.Empty;
            foreach (int itemId in itemIdlist)
            {
                pictures = _pictureWaterMarkService.GetSpPictureList(itemId);
                item = _pictureWaterMarkService.GetSpItemById(itemId);
                if (item != null && !string.IsNullOrEmpty(item.Photo))
                {
                    itemPhoto = item.Photo;
                    switch (item.Sysid)
                    {
                        case 1:
                            compressPicSize = 512 * 1024;
                            break;
                        case 2:
                            compressPicSize = 1782579;
                            break;
                        default:
                            compressPicSize = 2097152;
                            break;
                    }
                }

                if (pictures != null && pictures.Count > 0)
                {
                    for (int i = 0; i < pictures.Count; i++)
                    {
                        Sp_pictures picture = pictures[i];
                        string filtPath = picture.Localpath;
                        string newFilePath = string.Empty;
                        if (System.IO.File.Exists(CommonUtil.AppConfig.CurrentDomainDirectory + filtPath))
                        {
                            try
                            {
                                if (filtPath.Contains("_wdajtser"))
                                {
                                    newFilePath = filtPath;
                                    if (isAddWaterToo)
                                    {
                                        continue;
                                    }
                                }
                                else
                                {
                                    newFilePath = filtPath.Insert(filtPath.LastIndexOf('.'), "_wdajtser");
                                }

                                Image img = Image.FromFile(CommonUtil.AppConfig.CurrentDomainDirectory + filtPath);
                                // This method never disposes waterImg; the same image is passed to
                                // each PictureWaterMark in turn.
                                PictureWaterMark pictureWaterMark = new PictureWaterMark(img, waterImg, transparence, markLocation, compressSize);
                                Image bitmap = pictureWaterMark.MarkByLocation();
                                img.Dispose();
                                pictureWaterMark.SaveBmpWithImageCodecInfo(bitmap, CommonUtil.AppConfig.CurrentDomainDirectory + newFilePath);
                                bitmap.Dispose();

                                if (System.IO.File.Exists(CommonUtil.AppConfig.CurrentDomainDirectory + newFilePath))
                                {
                                    picture.Localpath = newFilePath;
                                    _pictureWaterMarkService.UpdateSpPicture(picture);
                                }

                                if (itemPhoto.ToUpper().Equals(filtPath.ToUpper()))
                                {
                                    item.Photo = newFilePath;
                                    _pictureWaterMarkService.UpdateSpItem(item);
                                    try
                                    {
                                        if (System.IO.File.Exists(CommonUtil.AppConfig.CurrentDomainDirectory + newFilePath))
                                        {
                                            ImageCompress.ChangeImage(CommonUtil.AppConfig.CurrentDomainDirectory + newFilePath, compressPicSize, CommonUtil.AppConfig.CurrentDomainDirectory + newFilePath);
                                        }
                                    }
                                    catch (Exception) { }
                                }
                            }
                            catch (Exception ex)
                            {
                                CommonUtil.Log.WriteLog(ex);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Undoes watermarking in the database only: the marker is stripped from the item's photo
        /// path and from the picture paths, and no image files are read, written or deleted.
        /// </summary>
        public void RevertPic(List<int> itemIdlist)
        {
            IList<Sp_pictures> pictures = null;
            Sp_item item = null;
            string itemPhoto = string.Empty;
            foreach (int itemId in itemIdlist)
            {
                // The try wraps one whole item, so an error stops the rest of that item's pictures
                // but not the items after it.
                try
                {
                    item = _pictureWaterMarkService.GetSpItemById(itemId);
                    if (item != null && !string.IsNullOrEmpty(item.Photo))
                    {
                        itemPhoto = item.Photo;
                    }

                    if (itemPhoto.IndexOf("_wdajtser") > 0)
                    {
                        // Replace removes every occurrence of the marker, e.g.
                        // "pics/a_wdajtser.jpg" goes back to "pics/a.jpg".
                        itemPhoto = itemPhoto.Replace("_wdajtser", string.Empty);
                        item.Photo = itemPhoto;
                        _pictureWaterMarkService.UpdateSpItem(item);
                    }
                    pictures = _pictureWaterMarkService.GetSpPictureList(itemId);
                    if (pictures != null && pictures.Count > 0)
                    {
                        for (int i = 0; i < pictures.Count; i++)
                        {
                            Sp_pictures picture = pictures[i];
                            string filtPath = picture.Localpath;
                            string newFilePath = string.Empty;
                            // Only paths holding the marker are rewritten and saved; other
                            // pictures are left as they are.
                            if (filtPath.IndexOf("_wdajtser") > 0)
                            {
                                newFilePath = filtPath.Replace("_wdajtser", string.Empty);
                                picture.Localpath = newFilePath;
                                _pictureWaterMarkService.UpdateSpPicture(picture);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    CommonUtil.Log.WriteLog(ex);
                }
            }
        }

        /// <summary>
        /// Needs Start to have run first, since the result presenter is only set there.
        /// </summary>
        public void RefreshViewByWaterMarkByRowIndex(List<int> rowIndexList)
        {
            _transDetailResultPresenter.RefreshViewByWaterMarkByRowIndex(rowIndexList);
        }
    }
}
