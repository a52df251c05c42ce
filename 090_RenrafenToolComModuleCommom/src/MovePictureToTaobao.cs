/*
 * Copies images from web or local addresses into a shop's Taobao picture space and returns the
 * hosted address. Each path downloads the bytes with GetDataByUrl, retrying once. It then reads an
 * album id from user configuration and falls back to album "0" when GetImgSortExist cannot find
 * that id in the shop's cached category list. Finally it names the file with GetFileName, uploads
 * it, and logs capacity errors apart from other failures. The Move overloads handle one image,
 * optionally resizing it and shrinking it with TrySaveJpeg or ImageCompress to fit maxSize, while
 * MoveWirelessDesc rewrites the img URLs inside a description; failures yield an empty address or
 * unchanged text rather than an exception.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using Top.Api;
using Top.Api.Util;
using Top.Api.Domain;
using Top.Api.Request;
using Top.Api.Response;
using System.Net.Cache;
using Renrafen.CommonUtil;
using System.Text.RegularExpressions;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System.Web;
using System.Drawing;
using System.Drawing.Imaging;

namespace Renrafen.Tool.ComModule.Commom
{
    /// <summary>
    /// 用于复制免费图片到图片空间
    /// </summary>
    public static class MovePictureToTaobao
    {
        /// <summary>
        /// Uploads one image at its original dimensions and returns its picture-space path, or an
        /// empty string on any failure. Every error, including exceptions, is logged instead of
        /// thrown, so callers must treat the empty string as the failure signal.
        /// </summary>
        public static string Move(string localUrl, long maxSize, int shopId)
        {
            // The album id is looked up per shop in the "AppConfig" section under the key "shop_"
            // + shopId. The empty default never matches a category, so unconfigured shops upload
            // to album "0".
            string spaceCategory = ToolServer.ConfigData.GetUserConfig("AppConfig", "SpaceCategary", "shop_" + shopId, "");
            string taobaoUrl = string.Empty;
            try
            {
                byte[] data = null;
                string fileName = GetFileName(localUrl);
                string errorMsg = string.Empty;
                bool isOk = GetDataByUrl(localUrl, out data, out errorMsg);
                // A failed download is retried once with the same arguments; a second failure is
                // logged as a missing image.
                if (!isOk)
                {
                    isOk = GetDataByUrl(localUrl, out data, out errorMsg);
                }
                if (isOk)
                {
                    // An album id that is not in the shop's category list is replaced by "0", so
                    // the upload still goes ahead instead of being rejected for a bad album.
                    if (!GetImgSortExist(shopId, spaceCategory))
                    {
                        spaceCategory = "0";
                    }

                    PictureUploadRequest request = new PictureUploadRequest();
                    request.PictureCategoryId = DataConvert.ToLong(spaceCategory);//图片空间相册编号
                    request.ImageInputTitle = fileName;//上传图片的图片名称
                    // Compression runs only when the byte count exceeds maxSize; smaller images
                    // are uploaded exactly as downloaded.
                    if (data.Length > maxSize)
                    {
                        data = ImageCompress.CompressImageByData(data, maxSize, localUrl);
                    }

                    FileItem fileItem = new FileItem(fileName, data);
                    request.Img = fileItem;//图片数据
                    if (!string.IsNullOrEmpty(fileName))
                    {
                        request.Title = fileName;//图片的标题
                    }

                    // A null response, or one flagged IsError, leaves taobaoUrl empty; only a
                    // non-null Picture supplies the returned path.
                    PictureUploadResponse response = ToolServer.Taobao.Picture.UploadPicture(request, shopId);

                    if (response != null)
                    {
                        if (!response.IsError)
                        {
                            Picture picture = response.Picture;
                            if (picture != null)
                            {
                                taobaoUrl = picture.PicturePath;
                            }
                        }
                        else
                        {
                            // Capacity shortage is recognised by that text in ErrMsg or SubErrMsg,
                            // or by PICTURE_OVER_AVAILSPACE anywhere in SubErrCode regardless of
                            // case. Those cases get a short log asking to enlarge the space, while
                            // all other errors log the URL with both codes and messages.
                            if ((response.ErrMsg != null && response.ErrMsg.Contains("容量不足"))
                                || (response.SubErrMsg != null && response.SubErrMsg.Contains("容量不足"))
                                || (response.SubErrCode != null && response.SubErrCode.IndexOf("PICTURE_OVER_AVAILSPACE", StringComparison.OrdinalIgnoreCase) >= 0))
                            {
                                if (!string.IsNullOrEmpty(response.SubErrMsg))
                                {
                                    Log.WriteLog(response.SubErrMsg + "，请扩容淘宝图片空间");
                                }
                                else
                                {
                                    Log.WriteLog("淘宝图片空间容量不足，请扩容淘宝图片空间");
                                }
                            }
                            else
                            {
                                Log.WriteLog("上传地址为" + localUrl + "的图片时出现异常," + response.ErrMsg + "(" + response.ErrCode + ")," + response.SubErrMsg + "(" + response.SubErrCode + ")");
                            }
                        }
                    }
                    else
                    {
                        Log.WriteLog("上传地址为" + localUrl + "的图片时出现异常,上传图片时返回空应用，可能是网络不通畅");
                    }
                }
                else
                {
                    Log.WriteLog("获取图片失败，无法获取地址为：" + localUrl + "的图片数据,有可能是图片不存在");
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }

            return taobaoUrl;
        }
        /// <summary>
        /// Per-shop cache of picture categories, filled by GetImgSortExist on the first lookup for
        /// a shop. Entries are never refreshed or removed in this class, so categories created
        /// later are not seen while the static dictionary lives.
        /// </summary>
        public static Dictionary<int, IList<Sys_pictureCategory>> shopCateDic = new Dictionary<int, IList<Sys_pictureCategory>>();

        /// <summary>
        /// 防止原图相同，待上传文件被覆盖
        /// </summary>
        public static Dictionary<int, string> dicShopAndcategoryId = new Dictionary<int, string>();

        /// <summary>
        /// 获得不一的cid
        /// </summary>
        /// <param name="shopId"></param>
        /// <param name="oldcid"></param>
        /// <returns></returns>
        private static string GetImgCId(int shopId, string oldCid, IList<string> oldcids)
        {
            // Each non-empty oldCid is appended to the caller's oldcids list, so repeated calls
            // with the same list skip every id already tried. With no oldCid, the id comes
            // straight from dicShopAndcategoryId, whose indexer needs an entry for shopId to exist
            // already.
            if (!string.IsNullOrEmpty(oldCid))
            {
                oldcids.Add(oldCid);
            }
            string cid = string.Empty;
            if (string.IsNullOrEmpty(oldCid))
            {
                cid = dicShopAndcategoryId[shopId];
            }
            else
            {
                // The first category differing from oldCid and from all recorded ids becomes the
                // result and is stored back for the shop. Example: categories A, B, C with oldCid
                // A and oldcids already holding B gives C; if none qualifies, cid stays empty.
                IList<Sys_pictureCategory> categorys = ToolServer.ShopData.GetPictureCategoryList(shopId);
                if (categorys.Count > 0)
                {
                    foreach (Sys_pictureCategory categoty in categorys)
                    {
                        if (string.IsNullOrEmpty(oldCid))
                        {
                            cid = categorys[0].Categoryid;//先获得第一个
                        }
                        else if (categoty.Categoryid != oldCid && !oldcids.Contains(categoty.Categoryid))//不能一样
                        {
                            cid = categoty.Categoryid;
                            // An empty Categoryid stops the search without being cached, so an
                            // empty id is returned.
                            if (string.IsNullOrEmpty(cid))
                            {
                                break;
                            }
                            dicShopAndcategoryId[shopId] = cid;
                            break;
                        }
                    }
                }
            }

            return cid;
        }

        /// <summary>
        /// 复制指定网络图片到某淘宝旺铺的图片空间相册内
        /// </summary>
        /// <param name="localUrl">图片网络地址</param>
        /// <param name="maxSize">最大容量</param>
        /// <param name="shopId">旺铺的数据库主键</param>
        /// <param name="width">宽度</param>
        /// <param name="height">高度</param>
        /// <returns>淘宝云空间的地址</returns>
        public static string Move(string localUrl, long maxSize, int shopId, int width, int height)
        {
            string spaceCategory = ToolServer.ConfigData.GetUserConfig("AppConfig", "SpaceCategary", "shop_" + shopId, "");
            string taobaoUrl = string.Empty;
            try
            {
                byte[] data = null;
                string fileName = GetFileName(localUrl);
                string errorMsg = string.Empty;
                bool isOk = GetDataByUrl(localUrl, out data, out errorMsg);
                if (!isOk)
                {
                    isOk = GetDataByUrl(localUrl, out data, out errorMsg);
                }
                if (isOk)
                {
                    if (!GetImgSortExist(shopId, spaceCategory))
                    {
                        spaceCategory = "0";
                    }

                    PictureUploadRequest request = new PictureUploadRequest();
                    request.PictureCategoryId = DataConvert.ToLong(spaceCategory);//图片空间相册编号
                    request.ImageInputTitle = fileName;//上传图片的图片名称


                    // When bytes were received, the image is redrawn at exactly width by height,
                    // whatever its original aspect ratio, and re-encoded as JPEG by TrySaveJpeg to
                    // fit maxSize.
                    if (data != null && data.Length > 0)
                    {
                        MemoryStream memStm = new MemoryStream(data);
                        Bitmap image = (Bitmap)Image.FromStream(memStm);
                        Size newSize = new Size(width, height);
                        Bitmap newImg = new Bitmap(image, newSize);
                        MemoryStream stream = TrySaveJpeg(newImg, maxSize);
                        newImg.Dispose();
                        image.Dispose();
                        // TrySaveJpeg returns null when even quality 0 exceeds maxSize; the method
                        // then returns an empty address without uploading anything.
                        if (stream == null) return taobaoUrl;
                        data = stream.ToArray();
                    }

                    if (data.Length > maxSize)
                    {
                        data = ImageCompress.CompressImageByData(data, maxSize, localUrl);
                    }

                    FileItem fileItem = new FileItem(fileName, data);
                    request.Img = fileItem;//图片数据
                    if (!string.IsNullOrEmpty(fileName))
                    {
                        request.Title = fileName;//图片的标题
                    }

                    PictureUploadResponse response = ToolServer.Taobao.Picture.UploadPicture(request, shopId);

                    if (response != null)
                    {
                        if (!response.IsError)
                        {
                            Picture picture = response.Picture;
                            if (picture != null)
                            {
                                taobaoUrl = picture.PicturePath;
                            }
                        }
                        else
                        {
                            if ((response.ErrMsg != null && response.ErrMsg.Contains("容量不足"))
                                || (response.SubErrMsg != null && response.SubErrMsg.Contains("容量不足"))
                                || (response.SubErrCode != null && response.SubErrCode.IndexOf("PICTURE_OVER_AVAILSPACE", StringComparison.OrdinalIgnoreCase) >= 0))
                            {
                                if (!string.IsNullOrEmpty(response.SubErrMsg))
                                {
                                    Log.WriteLog(response.SubErrMsg + "，请扩容淘宝图片空间");
                                }
                                else
                                {
                                    Log.WriteLog("淘宝图片空间容量不足，请扩容淘宝图片空间");
                                }
                            }
                            else
                            {
                                Log.WriteLog("上传地址为" + localUrl + "的图片时出现异常," + response.ErrMsg + "(" + response.ErrCode + ")," + response.SubErrMsg + "(" + response.SubErrCode + ")");
                            }
                        }
                    }
                    else
                    {
                        Log.WriteLog("上传地址为" + localUrl + "的图片时出现异常,上传图片时返回空应用，可能是网络不通畅");
                    }

                }
                else
                {
                    Log.WriteLog("获取图片失败，无法获取地址为：" + localUrl + "的图片数据,有可能是图片不存在");
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }

            return taobaoUrl;
        }

        /// <summary>
        /// 取自网上不更改文件大小也能压缩图片的代码
        /// </summary>
        /// <param name="bitmap"></param>
        /// <param name="maxByteSize"></param>
        /// <returns></returns>
        private static MemoryStream TrySaveJpeg(Bitmap bitmap, long maxByteSize)
        {
            // piece and result are two scratch streams. Throughout the search, piece holds the
            // best encoding found so far that fits under maxByteSize, and result receives each new
            // attempt.
            MemoryStream piece = new MemoryStream();
            MemoryStream result = new MemoryStream();

            ImageCodecInfo pFormat = null;
            // The last encoder whose MIME type is image/jpeg is kept. Saving with it and an
            // explicit quality parameter changes the byte size while the pixel dimensions stay the
            // same.
            foreach (ImageCodecInfo format in ImageCodecInfo.GetImageEncoders())
                if (format.MimeType == "image/jpeg")
                    pFormat = format;

            {
                EncoderParameters pQuality = new EncoderParameters(1);
                pQuality.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, 0L);
                // Quality 0 gives the smallest encoding, so if even that exceeds the limit no
                // quality can fit and null is returned. Otherwise piece now holds a valid fallback
                // for every later outcome.
                bitmap.Save(piece, pFormat, pQuality);
                if (piece.Length > maxByteSize)
                {
                    return null;
                }
                // Quality 100 is tried next. If it is strictly below the limit, it is returned at
                // once, rewound so a reader starts at its first byte.
                pQuality.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, 100L);
                bitmap.Save(result, pFormat, pQuality);
                if (result.Length < maxByteSize)
                {
                    result.Seek(0, SeekOrigin.Begin);
                    return result;
                }
                {
                    long pQualityMIN = 1;
                    long pQualityMAX = 99;
                    // Binary search over qualities 1 to 99. Example with a 100 KB limit: quality
                    // 50 gives 120 KB, so the upper bound drops to 49, and quality 25 is tried.
                    // That gives 80 KB, so the lower bound rises to 26 and the streams swap to
                    // keep the 80 KB image; the next try is (26+49)/2 = 37.
                    while (pQualityMIN < pQualityMAX)
                    {
                        long pQualityNow = (pQualityMIN + pQualityMAX) / 2;
                        pQuality.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, pQualityNow);
                        // After a swap, result still holds an older encoding, so it is emptied
                        // before being overwritten.
                        result.SetLength(0);
                        bitmap.Save(result, pFormat, pQuality);
                        // An exact size match ends the search early with that encoding.
                        if (result.Length == maxByteSize)
                        {
                            result.Seek(0, SeekOrigin.Begin);
                            return result;
                        }
                        else if (result.Length > maxByteSize)
                        {
                            pQualityMAX = pQualityNow - 1;
                        }
                        else if (result.Length < maxByteSize)
                        {
                            pQualityMIN = pQualityNow + 1;
                            //交换2个临时用流
                            MemoryStream temp1 = result;
                            result = piece;
                            piece = temp1;
                        }
                    }
                    // When the bounds meet, piece holds the best fitting encoding seen, which is
                    // the quality-0 image if no search step fitted.
                    piece.Seek(0, SeekOrigin.Begin);
                    return piece;
                }
            }
        }

        ///<summary>
        /// 移动无线端描述中的图片到图片空间
        ///</summary>
        public static string MoveWirelessDesc(string wirelessDesc, int shopId, string toolCode)
        {
            string desc = wirelessDesc;
            // The album id here comes from the "AppConfig" entry named by the upper-cased toolCode
            // with key PicCategory, not from the per-shop key used by Move.
            string spaceCategory = ToolServer.ConfigData.GetUserConfig("AppConfig", toolCode.ToUpper(), "PicCategory", "");
            // Maps each successfully uploaded source URL to its new path, so an image appearing
            // several times is uploaded only once. Failed URLs are not recorded and are attempted
            // again if they occur again.
            List<Bean> imgUrlAry = new List<Bean>();

            // Matches img elements whose URL is written as element text before </img>. The named
            // group imgUrl captures that text lazily up to the first closing tag, and (?is) lets a
            // match span lines.
            string pattern = "(?is)<img[^>]*>(?<imgUrl>.*?)</img>";
            MatchCollection mc = Regex.Matches(wirelessDesc, pattern, RegexOptions.IgnoreCase);  //正则表达式 类名：Regex 在System.Text.RegularExpressions命名空间下 
            int notFind = 0;
            foreach (Match m in mc)  //条件用的是Match类下的Success属性 
            {

                string webPath = string.Empty;
                string url = @System.Web.HttpUtility.HtmlDecode("");
                string sourceUrl = m.Groups["imgUrl"].Value;
                // An img element with empty text is counted in notFind and skipped; the count is
                // only logged at the end.
                if (string.IsNullOrEmpty(sourceUrl))
                {
                    notFind++;
                    continue;
                }
                url = sourceUrl;
                Bean finded = imgUrlAry.Find(item => item.Name == url);
                if (finded != null)
                {
                    webPath = finded.Value;
                }
                else
                {
                    try
                    {
                        byte[] data = null;
                        string fileName = GetFileName(sourceUrl);
                        string errorMsg = string.Empty;
                        bool isOk = GetDataByUrl(sourceUrl, out data, out errorMsg);
                        if (!isOk)
                        {
                            isOk = GetDataByUrl(sourceUrl, out data, out errorMsg);
                        }
                        if (isOk)
                        {
                            if (!GetImgSortExist(shopId, spaceCategory))
                            {
                                spaceCategory = "0";
                            }

                            PictureUploadRequest request = new PictureUploadRequest();
                            request.PictureCategoryId = DataConvert.ToLong(spaceCategory);//图片空间相册编号
                            request.ImageInputTitle = fileName;//上传图片的图片名称

                            FileItem fileItem = new FileItem(fileName, data);
                            request.Img = fileItem;//图片数据
                            if (!string.IsNullOrEmpty(fileName))
                            {
                                request.Title = fileName;//图片的标题
                            }

                            // UploadPictureByBt is used here instead of UploadPicture, and there
                            // is no size check or compression, so images go up exactly as
                            // downloaded.
                            PictureUploadResponse response = ToolServer.Taobao.Picture.UploadPictureByBt(request, shopId);
                            bool isCatAdded = false;

                            if (response != null)
                            {
                                if (!response.IsError)
                                {
                                    Picture picture = response.Picture;
                                    if (picture != null)
                                    {
                                        isCatAdded = true;
                                        webPath = picture.PicturePath;
                                        imgUrlAry.Add(new Bean() { Name = sourceUrl, Value = webPath });
                                    }
                                }
                                else
                                {
                                    if ((response.ErrMsg != null && response.ErrMsg.Contains("容量不足"))
                                        || (response.SubErrMsg != null && response.SubErrMsg.Contains("容量不足"))
                                        || (response.SubErrCode != null && response.SubErrCode.IndexOf("PICTURE_OVER_AVAILSPACE", StringComparison.OrdinalIgnoreCase) >= 0))
                                    {
                                        if (!string.IsNullOrEmpty(response.SubErrMsg))
                                        {
                                            Log.WriteLog(response.SubErrMsg + "，请扩容淘宝图片空间");
                                        }
                                        else
                                        {
                                            Log.WriteLog("淘宝图片空间容量不足，请扩容淘宝图片空间");
                                        }
                                        // On a capacity error, this break leaves the whole foreach
                                        // loop, so this image and every later one keep their
                                        // original URLs. Other upload errors only skip the current
                                        // image.
                                        break;//此图片没能上传成功
                                    }
                                    else
                                    {
                                        Log.WriteLog("上传地址为" + sourceUrl + "的图片时出现异常," + response.ErrMsg + "(" + response.ErrCode + ")," + response.SubErrMsg + "(" + response.SubErrCode + ")");
                                    }
                                }
                            }
                            else
                            {
                                Log.WriteLog("上传地址为" + sourceUrl + "的图片时出现异常,上传图片时返回空应用，可能是网络不通畅");
                            }
                            // isCatAdded is set only when a Picture comes back. Any other outcome
                            // clears webPath, so the replacement below is skipped.
                            if (!isCatAdded)
                            {
                                webPath = "";
                            }
                        }
                        else
                        {
                            Log.WriteLog("获取图片失败，无法获取地址为：" + sourceUrl + "的图片数据,有可能是图片不存在");
                            webPath = "";
                        }
                    }
                    catch (Exception ex)
                    {
                        webPath = "";
                        Log.WriteLog(ex);
                    }
                }
                // Replace changes every occurrence of the URL. After a failure webPath is empty,
                // so the URL keeps its original address.
                if (!string.IsNullOrEmpty(webPath) && sourceUrl != webPath && !string.IsNullOrEmpty(desc))
                   desc = desc.Replace(sourceUrl, webPath);
            }
            // notFind counts only empty img elements, not failed downloads or uploads.
            Log.WriteLog("没有找到的图片个数：" + notFind);
            return desc; ;
        }

        /// <summary>
        /// Returns whether categoryId exactly equals one of the shop's category ids. The list is
        /// loaded through ShopData on the first call for a shop and reused from shopCateDic
        /// afterwards. A null or empty list is cached too, and makes every later check for that
        /// shop false, so uploads fall back to album "0".
        /// </summary>
        private static bool GetImgSortExist(int shopId, string categoryId)
        {
            IList<Sys_pictureCategory> catList = null;
            if (shopCateDic.ContainsKey(shopId))
            {
                catList = shopCateDic[shopId];
            }
            else
            {
                catList = ToolServer.ShopData.GetPictureCategoryList(shopId);
                shopCateDic[shopId] = catList;
            }
            if (catList == null || catList.Count <= 0)
            {
                return false;
            }
            foreach (Sys_pictureCategory cat in catList)
            {
                if (cat.Categoryid == categoryId)
                {
                    return true;
                }
            }
            return false;
        }
        #region 其它方法
        /// <summary>
        /// Builds an upload file name from the last path segment of the address. An empty name
        /// becomes a new GUID plus .jpg. A name without a jpg, gif, png, jpeg or bmp ending is cut
        /// at its first dot and given .jpg, or replaced by a GUID name when it has no dot or starts
        /// with one. Example: "pic.png?x=1" becomes "pic.jpg", and "a.b.webp" becomes "a.jpg".
        /// </summary>
        private static string GetFileName(string localUrl)
        {
            string fileName = string.Empty;
            try
            {
                fileName = Path.GetFileName(localUrl);
            }
            catch
            {
                //nothing to do
            }
            if (string.IsNullOrEmpty(fileName))
            {
                Guid id = System.Guid.NewGuid();
                fileName = id + ".jpg";
            }
            else if (!fileName.EndsWith(".jpg", StringComparison.OrdinalIgnoreCase)
                && !fileName.EndsWith(".gif", StringComparison.OrdinalIgnoreCase)
                && !fileName.EndsWith(".png", StringComparison.OrdinalIgnoreCase)
                && !fileName.EndsWith(".jpeg", StringComparison.OrdinalIgnoreCase)
                && !fileName.EndsWith(".bmp", StringComparison.OrdinalIgnoreCase))
            {//自动加上.jpg
                int index = fileName.IndexOf(".");
                if (index > 0)
                {
                    fileName = fileName.Substring(0, index) + ".jpg";
                }
                else
                {
                    fileName = System.Guid.NewGuid().ToString() + ".jpg";
                }
            }

            // A '?' can still remain in names that end in a known extension, such as "a?b.jpg",
            // which becomes "a b.jpg".
            fileName = fileName.Replace('?', ' ');//去掉非法

            return fileName;
        }

        /// <summary>
        /// Fetches the bytes, from a download or a local file, through DownloadAndChangePic and
        /// reports success. Exceptions are logged and turned into false, with the message placed in
        /// errorMsg, so callers only need the return value.
        /// </summary>
        private static bool GetDataByUrl(string localUrl, out byte[] data, out string errorMsg)
        {
            bool ok = false;
            errorMsg = "";
            data = null;
            try
            {
                data = DownloadAndChangePic.DownloadOrLocalPicToBytes(localUrl);
                //跟他看来的图片不用移入webspace中
                if (data != null && (data.Length == 3691 || data.Length == 2121) && localUrl.IndexOf("qpic.cn", StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    // A qpic.cn address whose data is exactly 3691 or 2121 bytes long counts as a
                    // failure, so the caller retries once, then logs it as missing and skips the
                    // upload.
                    ok = false;
                }
                else
                    ok = true;

            }
            catch (Exception ex)
            {
                ok = false;
                errorMsg = ex.Message;
                Log.WriteLog(ex);
            }

            return ok;
        }
        #endregion

        #region 下载图片
        /// <summary>
        /// 下载指定URL的图片,返回一个Byte数组
        /// </summary>
        /// <param name="url">图片url</param>
        /// <returns></returns>
        public static byte[] DownloadPicToBytes(string url)
        {
            // Passes straight through to DownloadAndChangePic.DownloadPicToBytes. Unlike
            // GetDataByUrl, it adds no retry, logging or exception handling.
            return DownloadAndChangePic.DownloadPicToBytes(url);

        }
        #endregion
    }
}
