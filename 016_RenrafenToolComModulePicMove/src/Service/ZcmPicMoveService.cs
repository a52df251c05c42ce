/*
 * Reads the user's IsMoveWeiboPic setting, which defaults to false. It then checks every URL in
 * each img tag of the description, skipping protected pictures, t.cn short links unless the
 * setting is on, and images already on myzcm.com. The remaining images come from movedPhotos, or
 * are downloaded with one retry, compressed when over the size limit and uploaded with
 * ZcmPicture.UploadPic. New addresses go into the tag and the description, the content is saved,
 * and the counts go to GetPicMoveItemViewEntity. No out-of-space flag is ever passed.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Open.Zcm;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.Commom;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.PicMove.IDao;
using Renrafen.Tool.ComModule.PicMove.IService;
using Renrafen.Tool.ComModule.PicMove.ViewEntity;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.ComModule.PicMove.Service
{
    /// <summary>
    /// Moves the images in one item's description to the Zcm (招财猫) folder in
    /// picMoveEntity.PicCategoryId (the folder's full path) and writes the rewritten description
    /// back through the DAO.
    /// </summary>
    class ZcmPicMoveService : BasePicMoveService, IPicMoveBaseService
    {
        #region 字段
        private IPicMoveDao _picMoveDao;
        /// <summary>
        /// Upload size limit in bytes (2 MB); larger downloads are compressed toward this size.
        /// </summary>
        private long _maxPicLength = 2097152;
        #endregion

        public ZcmPicMoveService(IPicMoveDao picMoveDao)
        {
            _picMoveDao = picMoveDao;
            RegisterDao(_picMoveDao);
        }

        #region Public 公共方法
        /// <summary>
        /// Returns null when the item has no content row. movedPhotos is shared across calls so
        /// that an image already uploaded is reused.
        /// </summary>
        public PicMoveItemViewEntity PicMove(KeyValuePair<int, string> itemIdToName, PicMoveViewEntity picMoveEntity, ref List<Bean> movedPhotos)
        {
            // The setting is read again on every call, so a change takes effect from the next item
            // on.
            string configMovePic = ToolServer.ConfigData.GetUserConfig("AppConfig", "PicMove", "IsMoveWeiboPic", "false");
            bool isMoveWeiboPic = DataConvert.ToBoolean(configMovePic);
            if (movedPhotos == null)
            {
                movedPhotos = new List<Bean>();
            }
            Sp_itemContent itemContent = _picMoveDao.GetItemContent(itemIdToName.Key);
            if (itemContent == null)
            {
                return null;
            }
            // Matched with Contains, so any URL that holds this text anywhere counts as already
            // hosted.
            string targetHost = "myzcm.com/";
            MatchCollection mcs = Regex.Matches(itemContent.Content ?? string.Empty, DownloadContentPic._imgPatern, RegexOptions.IgnoreCase);
            int noUrlCount = 0;
            int faildCount = 0;
            // Protected, skipped short-link and already-hosted images are subtracted below.
            int totalCount = mcs.Count;
            foreach (Match s in mcs)
            {
                // Groups[0] is the whole tag text that is later replaced in the description.
                string subString = s.Groups[0].Value;
                if (string.IsNullOrEmpty(subString))
                {
                    noUrlCount++;
                    continue;
                }
                Dictionary<string, string> dicSourceUrl = DownloadContentPic.GetSourceUrlDic(subString);
                if (dicSourceUrl.Count == 0)
                {
                    noUrlCount++;
                    continue;
                }
                foreach (KeyValuePair<string, string> keyValue in dicSourceUrl)
                {
                    string sourceUrl = keyValue.Key;
                    string wordUrl = keyValue.Value;
                    string destUrl = string.Empty;
                    if (wordUrl == DownloadContentPic._baohuSrcUrl
                        || (!isMoveWeiboPic && sourceUrl.StartsWith("http://t.cn/", StringComparison.OrdinalIgnoreCase))
                        || sourceUrl.Contains(targetHost))
                    {
                        // 地址保护的图片、不移动的微博图片和已在招财猫的图片不用移动
                        totalCount--;
                        continue;
                    }
                    // An image uploaded earlier, for this item or a previous one, is reused
                    // without downloading again.
                    Bean b = movedPhotos.Find(item => { return item.Name == sourceUrl; });
                    if (b != null)
                    {
                        destUrl = b.Value;
                    }
                    else
                    {
                        try
                        {
                            byte[] data = null;
                            string errorMsg = string.Empty;
                            // A failed download is retried once.
                            bool successful = GetDataByUrl(sourceUrl, out data, out errorMsg);
                            if (!successful)
                            {
                                // Runs only after the first read failed; the errorMsg logged below
                                // is the one from the last attempt.
                                successful = GetDataByUrl(sourceUrl, out data, out errorMsg);
                            }
                            // Example: a 3,000,000-byte download is compressed toward 2,097,152
                            // bytes, while a 2,000,000-byte one is sent as it is.
                            if (successful && data != null && data.Length > _maxPicLength)
                            {
                                data = ImageCompress.CompressImageByData(data, _maxPicLength, sourceUrl);
                            }
                            // After two failed reads no upload is tried; newUrl stays null and the
                            // failure branch counts the image.
                            string newUrl = successful ? ZcmPicture.UploadPic(picMoveEntity.PicCategoryId, GetFileName(sourceUrl), data) : null;
                            if (!string.IsNullOrEmpty(newUrl))
                            {
                                destUrl = newUrl;
                                // Only uploads that returned an address are stored, so failed
                                // images are tried again on later items.
                                movedPhotos.Add(new Bean(sourceUrl, newUrl));
                            }
                            else
                            {
                                Log.WriteLog("图片搬家到招财猫失败：" + sourceUrl + " " + errorMsg);
                                faildCount++;
                                // With AutoClearFailPic the tag points to the blank image.
                                // Otherwise destUrl equals sourceUrl, and no replacement is made
                                // below.
                                destUrl = picMoveEntity.AutoClearFailPic ? ToolBox.Com.ImageServer.BlankImgUrl : sourceUrl;
                            }
                        }
                        catch (Exception ex)
                        {
                            // A thrown error is counted and handled like a failed upload.
                            faildCount++;
                            destUrl = picMoveEntity.AutoClearFailPic ? ToolBox.Com.ImageServer.BlankImgUrl : sourceUrl;
                            Log.WriteLog(ex);
                        }
                    }
                    // subString then holds the new tag text so that a second URL in the same tag
                    // is found in the updated text.
                    if (sourceUrl != destUrl && !string.IsNullOrEmpty(itemContent.Content))
                    {
                        string tem = subString.Replace(wordUrl, destUrl);
                        // String.Replace changes every identical tag text in the description, not
                        // only this match.
                        itemContent.Content = itemContent.Content.Replace(subString, tem);
                        subString = tem;
                    }
                }
            }
            if (picMoveEntity.AutoClearFailPic)
            {
                // Runs once after all replacements, so blanked failed images are cleaned up
                // together.
                itemContent.Content = DownloadContentPic.RemoveUselessPictures(itemContent.Content);
            }
            _picMoveDao.UpdateItemContent(itemContent);
            // This service always passes false and an empty error, so it never reports an
            // out-of-space stop.
            return GetPicMoveItemViewEntity(totalCount, faildCount, noUrlCount, itemIdToName, false, string.Empty);
        }
        #endregion
    }
}
