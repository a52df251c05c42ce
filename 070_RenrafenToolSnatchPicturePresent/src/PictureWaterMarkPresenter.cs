/*
 * Applies text or image watermarks to the stored pictures of a list of items, and can undo them.
 * Each remaining picture is loaded, normalised to 96 dpi if it reports a resolution of 1,
 * watermarked and saved beside the original with "_wdajtser" inserted before the extension. Its
 * record, and the item's Photo when it names the same file, are then pointed at the new file. The
 * main photo is recompressed to a limit chosen by Sysid. RevertPic strips the suffix from these
 * paths again. Start keeps the picture-handle presenter that later receives refresh requests.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.SnatchPicture.IPresenter;
using Renrafen.Tool.SnatchPicture.IView;
using Renrafen.Tool.SnatchPicture.IService;

namespace Renrafen.Tool.SnatchPicture.Presenter
{
    public class PictureWaterMarkPresenter : IPictureWaterMarkPresenter
    {
        private IPictureWaterMarkView _pictureWaterMarkView = null;
        private IPictureWaterMarkService _pictureWaterMarkService = null;
        /// <summary>
        /// Set by Start and used by RefreshViewByWaterMarkByRowIndex, so Start must run before any
        /// refresh.
        /// </summary>
        private IPictureHandlePresenter _pictureHandlePresenter = null;

        /// <summary>
        /// Registers itself as the view's presenter so the view can call the watermark methods on
        /// it.
        /// </summary>
        public PictureWaterMarkPresenter(IPictureWaterMarkView pictureWaterMarkView, IPictureWaterMarkService pictureWaterMarkService)
        {
            this._pictureWaterMarkView = pictureWaterMarkView;
            this._pictureWaterMarkView.Presenter = this;
            this._pictureWaterMarkService = pictureWaterMarkService;
        }

        /// <summary>
        /// The Picture Water Mark View
        /// </summary>
        public UserControl PictureWaterMarkView
        {
            // Returns null when the view is not a UserControl, since the cast uses as.
            get { return _pictureWaterMarkView as UserControl; }
        }

        /// <summary>
        /// 启动水印设置
        /// </summary>
        /// <param name="itemIdList">宝贝Id列表</param>
        /// <param name="rowIndexList">宝贝所在的Grid行</param>
        /// <param name="batchEditTypeList">批处理图片类型列表</param>
        /// <param name="pictureHandlePresenter">图片处理Presenter</param>
        public void Start(List<int> itemIdList, List<int> rowIndexList, IList<int> batchEditTypeList, IPictureHandlePresenter pictureHandlePresenter)
        {
            // The picture-handle presenter is stored before the view is shown, so refresh calls
            // made from the view can reach it.
            this._pictureHandlePresenter = pictureHandlePresenter;
            _pictureWaterMarkView.ShowView(itemIdList, rowIndexList, batchEditTypeList);
        }

        /// <summary>
        /// 加文字水印
        /// </summary>
        /// <param name="itemIdlist">批量宝贝Id列表</param>
        /// <param name="waterText">加水印文字</param>
        /// <param name="textFont">加水印文字字体</param>
        /// <param name="textColor">字体颜色</param>
        /// <param name="transparence">字体透明度</param>
        /// <param name="markLocation">水印位置</param>
        /// <param name="isAddWaterToo">添加水印后是否遗留原图</param>
        /// <param name="compressSize">水印压缩类型</param>
        public void AddTextWaterMark(List<int> itemIdlist,  string waterText, System.Drawing.Font textFont, System.Drawing.Color textColor, float transparence, ComModule.Commom.MarkLocation markLocation,bool isAddWaterToo,ComModule.Commom.CompressSize compressSize)
        {
            // Processes each item on its own. A failure on one picture is logged and the loop
            // moves to the next picture, so pictures already done keep their new paths and
            // records.
            System.Collections.Generic.IList<DbEntity.Sp_newpictures> _spPicturesList =null;
            ComModule.DbEntity.Sp_item _spItem = null;
            string _spItemPhoto = string.Empty;
            // Default size limit for the main-photo recompression. It is reset at the top of each
            // item's loop and replaced below for 1688 and Tmall items.
            long _photoMaxLight = (long)ComModule.Commom.MaxLight.MaxLightOwner;
            #region 获取需要处理的图片列表
            foreach (int _itemId in itemIdlist)
            {
                _photoMaxLight = (long)ComModule.Commom.MaxLight.MaxLightOwner;
                _spPicturesList = _pictureWaterMarkService.GetSpPictureList(_itemId);
                System.Collections.Generic.IList<DbEntity.Sp_newpictures> _delPicturesList = new List<DbEntity.Sp_newpictures>();
                // Pictures whose type is switched off in the user's config are removed before any
                // file is touched. Remove finds them because DelPicturesList returns the same
                // objects it read from this list.
                _delPicturesList = DelPicturesList(_spPicturesList);
                foreach (DbEntity.Sp_newpictures _del in _delPicturesList)
                {
                    _spPicturesList.Remove(_del);
                }
                
                _spItem = _pictureWaterMarkService.GetSpItemById(_itemId);
                if (_spItem != null && !string.IsNullOrEmpty(_spItem.Photo))
                {
                    _spItemPhoto = _spItem.Photo;

                    // Only an item with a non-empty Photo can change the limit; sysids other than
                    // the two listed keep MaxLightOwner.
                    switch (_spItem.Sysid)
                    {
                        case (int)ToolBox.DbEntity.GlobalSysid.SYSID_1688:
                            _photoMaxLight = (long)ComModule.Commom.MaxLight.MaxLight1688;
                            break;
                        case (int)ToolBox.DbEntity.GlobalSysid.SYSID_ALIBABA_TMALL:
                            _photoMaxLight = (long)ComModule.Commom.MaxLight.MaxLight1688_2;
                            break;
                        default:
                            break;

                    }
                }

                #endregion
                #region 锁定需要处理的图片路径
                if (_spPicturesList != null && _spPicturesList.Count > 0)
                {
                    for (int i = 0; i < _spPicturesList.Count; i++)
                    {
                        var _spPictures = _spPicturesList[i];
                        string _localpath =_spPictures.Localpath;

                        string _newLocalpath = string.Empty;
                        // Stored paths are relative to the application directory. A picture whose
                        // file is missing is skipped without any log entry.
                        if (System.IO.File.Exists(CommonUtil.AppConfig.CurrentDomainDirectory + _localpath))
                        {
                            try
                            {
                                #region 锁定要处理的图片存储地址,主图先原图，详图后存
                                // A path that already has the suffix is watermarked in place when
                                // isAddWaterToo is false and skipped when it is true. Any other
                                // path gets the suffix inserted before its last dot, e.g.
                                // pic/a.jpg becomes pic/a_wdajtser.jpg, so the original stays on
                                // disk. A path with no dot makes Insert throw, which the outer
                                // catch logs.
                                if (_localpath.Contains("_wdajtser"))
                                {
                                    _newLocalpath = _localpath;
                                    if (isAddWaterToo)
                                    {
                                        continue;
                                    }
                                }
                                else
                                {
                                    _newLocalpath = _localpath.Insert(_localpath.LastIndexOf('.'), "_wdajtser");
                                }
                                #endregion
                                // Image.FromFile keeps the source file locked until the image is
                                // disposed. Disposing it before the save below is what allows an
                                // already-suffixed path to be overwritten in place.
                                var _currentImage = System.Drawing.Image.FromFile(CommonUtil.AppConfig.CurrentDomainDirectory + _localpath);

                                #region 较正图片分辨率
                                // An image reporting a resolution of 1 in either direction is
                                // redrawn onto a 24-bit bitmap set to 96 dpi. That bitmap is saved
                                // as a uniquely named file under pic/SNATCHPIC and reloaded, so
                                // the following steps see 96 dpi.
                                if (_currentImage.HorizontalResolution == 1f || _currentImage.VerticalResolution == 1f)
                                {
                                    System.Drawing.Bitmap _bitmap = new System.Drawing.Bitmap(_currentImage.Width, _currentImage.Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
                                    _bitmap.SetResolution(96, 96);
                                    System.Drawing.Graphics _g = System.Drawing.Graphics.FromImage(_bitmap);
                                    _g.DrawImage(_currentImage, new System.Drawing.Rectangle(0, 0, _currentImage.Width, _currentImage.Height), 0, 0, _currentImage.Width, _currentImage.Height, System.Drawing.GraphicsUnit.Pixel);
                                    _g.Dispose();

                                    string _tempPath = System.IO.Path.Combine(CommonUtil.AppConfig.CurrentDomainDirectory, "pic", "SNATCHPIC", Guid.NewGuid().ToString() + ".jpg");
                                    _bitmap.Save(_tempPath);
                                    _bitmap.Dispose();
                                    // The first loaded image is disposed before it is replaced,
                                    // so its file is released. The temporary JPEG is
                                    // never deleted.
                                    _currentImage.Dispose();
                                    _currentImage = System.Drawing.Image.FromFile(_tempPath);
                                }
                                #endregion

                                // The watermark is built from the text, font, colour,
                                // transparency, location and compression settings. The marked
                                // image is then written to the suffixed path through
                                // SaveBmpWithImageCodecInfo.
                                var _pictureWaterMarkInstance = new ComModule.Commom.PictureWaterMark(_currentImage, waterText, textFont, textColor, transparence,markLocation,compressSize);
                                System.Drawing.Image _saveImage = _pictureWaterMarkInstance.MarkByLocation();
                                _currentImage.Dispose();
                                _pictureWaterMarkInstance.SaveBmpWithImageCodecInfo(_saveImage, CommonUtil.AppConfig.CurrentDomainDirectory + _newLocalpath);
                                _saveImage.Dispose();

                                // The picture record is repointed only when the new file exists
                                // after saving, so a save that produced no file leaves the record
                                // on the original path.
                                if (System.IO.File.Exists(CommonUtil.AppConfig.CurrentDomainDirectory + _newLocalpath))
                                {
                                    _spPictures.Localpath = _newLocalpath;
                                    _pictureWaterMarkService.UpdateSpPicture(_spPictures);
                                }

                                #region 锁定同步宝贝数据处理
                                // The item's Photo is compared case-insensitively with the path
                                // before suffixing. When they match, the item is repointed too and
                                // the new file is recompressed in place with the per-system limit.
                                // A compression failure is swallowed, so it never reaches the log
                                // below.
                                if (_spItemPhoto.ToUpper().Equals(_localpath.ToUpper()))
                                {
                                    _spItem.Photo = _newLocalpath;
                                    _pictureWaterMarkService.UpdateSpItem(_spItem);

                                    try
                                    {
                                        if (System.IO.File.Exists(CommonUtil.AppConfig.CurrentDomainDirectory + _newLocalpath))
                                        {
                                            ComModule.Commom.ImageCompress.ChangeImage(CommonUtil.AppConfig.CurrentDomainDirectory + _newLocalpath,
                                                _photoMaxLight, (CommonUtil.AppConfig.CurrentDomainDirectory + _newLocalpath));
                                        }
                                    }
                                    catch (Exception) { }
                                }
                                #endregion
                            }
                            catch (Exception ex)
                            {
                                // Any other failure for this picture, such as loading, saving or a
                                // database update, is logged, and the loop continues with the next
                                // picture.
                                CommonUtil.Log.WriteLog(ex);
                            }
                        }

                    }
                }
                #endregion
            }
        }
        #region 加图片水印

        /// <summary>
        /// 去除特殊要求图片索引
        /// </summary>
        /// <param name="spPicturesList"></param>
        /// <returns></returns>
        private IList<DbEntity.Sp_newpictures> DelPicturesList(IList<DbEntity.Sp_newpictures> spPicturesList)
        {
            // Reads the five WaterMark flags from user config on every call, which means once per
            // item. It returns the pictures whose type flag is false and does not change the list
            // passed in. Pictures of any type other than these five are never returned, so they
            // are always kept.
            bool isMainPic = CommonUtil.DataConvert.ToBoolean(ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "WaterMark", "MainPic", ""));
            bool isDescPic = CommonUtil.DataConvert.ToBoolean(ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "WaterMark", "DescPic", ""));
            bool isPhonePic = CommonUtil.DataConvert.ToBoolean(ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "WaterMark", "PhonePic", ""));
            bool isColorPic = CommonUtil.DataConvert.ToBoolean(ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "WaterMark", "ColorPic", ""));
            bool isTagPic = CommonUtil.DataConvert.ToBoolean(ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "WaterMark", "TagPic", ""));
            IList<DbEntity.Sp_newpictures> _delPictures = new List<DbEntity.Sp_newpictures>();
            foreach (var item in spPicturesList)
            {
                #region 去除不需要的图片列表索引

                if (isMainPic == false && item.PicType == (int)ToolBox.DbEntity.PicType.PicType_Main)
                {
                    _delPictures.Add(item);
                }
                if (isDescPic == false && item.PicType == (int)ToolBox.DbEntity.PicType.PicType_Desc)
                {
                    _delPictures.Add(item);
                }
                if (isPhonePic == false && item.PicType == (int)ToolBox.DbEntity.PicType.PicType_Phone)
                {
                    _delPictures.Add(item);
                }
                if (isColorPic == false && item.PicType == (int)ToolBox.DbEntity.PicType.PicType_Color)
                {
                    _delPictures.Add(item);
                }
                if (isTagPic == false && item.PicType == (int)ToolBox.DbEntity.PicType.PicType_Tag)
                {
                    _delPictures.Add(item);
                }
                #endregion
            }
            return _delPictures;
        }

        /// <summary>
        /// 加图片水印
        /// </summary>
        /// <param name="itemIdlist">批量宝贝Id列表</param>
        /// <param name="waterImg">水印图片</param>
        /// <param name="transparence">图片透明度</param>
        /// <param name="markLocation">水印位置</param>
        /// <param name="isAddWaterToo">添加水印后是否遗留原图</param>
        /// <param name="compressSize">水印压缩类型</param>
        public void AddPicWaterMark(List<int> itemIdlist, System.Drawing.Image waterImg, float transparence, ComModule.Commom.MarkLocation markLocation, bool isAddWaterToo,ComModule.Commom.CompressSize compressSize)
        {
            // Runs the same steps as AddTextWaterMark: type filtering, suffix rules, resolution
            // fix, record updates and main-photo recompression. The only difference is that the
            // watermark is built from waterImg instead of text, font and colour.
            System.Collections.Generic.IList<DbEntity.Sp_newpictures> _spPicturesList = null;
            ComModule.DbEntity.Sp_item _spItem = null;
            long _photoMaxLight = (long)ComModule.Commom.MaxLight.MaxLightOwner;
            string _spItemPhoto = string.Empty;
            #region 获取需要处理的图片列表
            foreach (int _itemId in itemIdlist)
            {
                _photoMaxLight = (long)ComModule.Commom.MaxLight.MaxLightOwner;
                _spPicturesList = _pictureWaterMarkService.GetSpPictureList(_itemId);
                System.Collections.Generic.IList<DbEntity.Sp_newpictures> _delPicturesList = new List<DbEntity.Sp_newpictures>();
                _delPicturesList = DelPicturesList(_spPicturesList);
                foreach (DbEntity.Sp_newpictures _del in _delPicturesList)
                {
                    _spPicturesList.Remove(_del);
                }
                _spItem = _pictureWaterMarkService.GetSpItemById(_itemId);
                if (_spItem != null && !string.IsNullOrEmpty(_spItem.Photo))
                {
                    _spItemPhoto = _spItem.Photo;

                    switch (_spItem.Sysid)
                    {
                        case (int)ToolBox.DbEntity.GlobalSysid.SYSID_1688:
                            _photoMaxLight = (long)ComModule.Commom.MaxLight.MaxLight1688;
                            break;
                        case (int)ToolBox.DbEntity.GlobalSysid.SYSID_ALIBABA_TMALL:
                            _photoMaxLight = (long)ComModule.Commom.MaxLight.MaxLight1688_2;
                            break;
                        default:
                            break;

                    }
                }

                #endregion
                #region 锁定需要处理的图片路径
                if (_spPicturesList != null && _spPicturesList.Count > 0)
                {
                    for (int i = 0; i < _spPicturesList.Count; i++)
                    {
                        var _spPictures = _spPicturesList[i];
                        string _localpath = _spPictures.Localpath;

                        string _newLocalpath = string.Empty;
                        if (System.IO.File.Exists(CommonUtil.AppConfig.CurrentDomainDirectory + _localpath))
                        {
                            try
                            {
                                #region 锁定要处理的图片存储地址,主图先原图，详图后存
                                // Same suffix rule as the text variant: an already-suffixed path
                                // is overwritten in place unless isAddWaterToo is set, in which
                                // case it is skipped.
                                if (_localpath.Contains("_wdajtser"))
                                {
                                    _newLocalpath = _localpath;
                                    if (isAddWaterToo)
                                    {
                                        continue;
                                    }
                                }
                                else
                                {
                                    _newLocalpath = _localpath.Insert(_localpath.LastIndexOf('.'), "_wdajtser");
                                }
                                #endregion
                                var _currentImage = System.Drawing.Image.FromFile(CommonUtil.AppConfig.CurrentDomainDirectory + _localpath);

                                #region 较正图片分辨率
                                if (_currentImage.HorizontalResolution == 1f || _currentImage.VerticalResolution == 1f)
                                {
                                    System.Drawing.Bitmap _bitmap = new System.Drawing.Bitmap(_currentImage.Width, _currentImage.Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
                                    _bitmap.SetResolution(96, 96);
                                    System.Drawing.Graphics _g = System.Drawing.Graphics.FromImage(_bitmap);
                                    _g.DrawImage(_currentImage, new System.Drawing.Rectangle(0, 0, _currentImage.Width, _currentImage.Height), 0, 0, _currentImage.Width, _currentImage.Height, System.Drawing.GraphicsUnit.Pixel);
                                    _g.Dispose();

                                    string _tempPath = System.IO.Path.Combine(CommonUtil.AppConfig.CurrentDomainDirectory, "pic", "SNATCHPIC", Guid.NewGuid().ToString() + ".jpg");
                                    _bitmap.Save(_tempPath);
                                    _bitmap.Dispose();
                                    // Disposing the first image releases its file before the
                                    // temporary copy replaces it.
                                    _currentImage.Dispose();
                                    _currentImage = System.Drawing.Image.FromFile(_tempPath);
                                }
                                #endregion

                                // The same waterImg instance is reused for every picture of every
                                // item and is not disposed here, so the caller keeps ownership of
                                // it.
                                var _pictureWaterMarkInstance = new ComModule.Commom.PictureWaterMark(_currentImage, waterImg, transparence, markLocation,compressSize);
                                System.Drawing.Image _saveImage = _pictureWaterMarkInstance.MarkByLocation();
                                _currentImage.Dispose();
                                _pictureWaterMarkInstance.SaveBmpWithImageCodecInfo(_saveImage, CommonUtil.AppConfig.CurrentDomainDirectory + _newLocalpath);
                                _saveImage.Dispose();

                                if (System.IO.File.Exists(CommonUtil.AppConfig.CurrentDomainDirectory + _newLocalpath))
                                {
                                    _spPictures.Localpath = _newLocalpath;
                                    _pictureWaterMarkService.UpdateSpPicture(_spPictures);
                                }

                                #region 锁定同步宝贝数据处理
                                if (_spItemPhoto.ToUpper().Equals(_localpath.ToUpper()))
                                {
                                    _spItem.Photo = _newLocalpath;
                                    _pictureWaterMarkService.UpdateSpItem(_spItem);

                                    try
                                    {
                                        if (System.IO.File.Exists(CommonUtil.AppConfig.CurrentDomainDirectory + _newLocalpath))
                                        {
                                            ComModule.Commom.ImageCompress.ChangeImage(CommonUtil.AppConfig.CurrentDomainDirectory + _newLocalpath,
                                                _photoMaxLight, (CommonUtil.AppConfig.CurrentDomainDirectory + _newLocalpath));
                                        }
                                    }
                                    catch (Exception) { }
                                }
                                #endregion
                            }
                            catch (Exception ex)
                            {
                                CommonUtil.Log.WriteLog(ex);
                            }
                        }
                    }
                }
                #endregion
            }
        }

        #endregion

        /// <summary>
        /// 还原图片（去除水印）
        /// </summary>
        /// <param name="itemIdlist">批量宝贝Id列表</param>
        public void RevertPic(List<int> itemIdlist)
        {
            // Only rewrites stored paths: every occurrence of the suffix is removed from the
            // item's Photo and from each picture's Localpath. No file is checked or deleted, so
            // the unsuffixed files must still exist on disk. Errors are caught per item, so one
            // failing item does not stop the rest.
            System.Collections.Generic.IList<DbEntity.Sp_newpictures> _spPicturesList = null;
            ComModule.DbEntity.Sp_item _spItem = null;
            string _spItemPhoto = string.Empty;
            #region 获取需要处理的图片列表
            foreach (int _itemId in itemIdlist)
            {
                try
                {
                    _spItem = _pictureWaterMarkService.GetSpItemById(_itemId);
                    if (_spItem != null && !string.IsNullOrEmpty(_spItem.Photo))
                    {
                        _spItemPhoto = _spItem.Photo;
                    }
                    #region 宝贝数据
                    // IndexOf greater than zero means the suffix is present and is not at the very
                    // start of the path.
                    if (_spItemPhoto.IndexOf("_wdajtser") > 0)
                    {
                        _spItemPhoto = _spItemPhoto.Replace("_wdajtser", String.Empty);
                        _spItem.Photo = _spItemPhoto;
                        _pictureWaterMarkService.UpdateSpItem(_spItem);
                    }
                    #endregion

                    _spPicturesList = _pictureWaterMarkService.GetSpPictureList(_itemId);
                    #region 锁定需要处理的图片路径
                    if (_spPicturesList != null && _spPicturesList.Count > 0)
                    {
                        for (int i = 0; i < _spPicturesList.Count; i++)
                        {
                            var _spPictures = _spPicturesList[i];
                            string _localpath = _spPictures.Localpath;
                            string _newLocalpath = string.Empty;
                            // For example, pic/a_wdajtser.jpg becomes pic/a.jpg; paths without the
                            // suffix are left unchanged and their records are not updated.
                            if (_localpath.IndexOf("_wdajtser") > 0)
                            {
                                _newLocalpath = _localpath.Replace("_wdajtser", String.Empty);
                                _spPictures.Localpath = _newLocalpath;
                                _pictureWaterMarkService.UpdateSpPicture(_spPictures);
                            }
                        }
                    }
                    #endregion
                }
                catch (Exception ex)
                {
                    CommonUtil.Log.WriteLog(ex);
                }
            }
            #endregion
        }

        /// <summary>
        /// 刷新视图里对应的宝贝展示
        /// </summary>
        /// <param name="rowIndexList"></param>
        public void RefreshViewByWaterMarkByRowIndex(List<int> rowIndexList)
        {
            // Forwards to the presenter stored by Start; the field is still null if Start has not
            // run.
            _pictureHandlePresenter.RefreshViewByWaterMarkByRowIndex(rowIndexList);
        }
    }
}
