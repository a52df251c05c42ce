/*
 * Scans each img tag matched by DownloadContentPic's pattern and asks GetSourceUrlDic for the URLs
 * in it. For each local file URL it either reuses the address stored in movedPhotos or reads the
 * file with the base class's GetDataByUrl and uploads it with AddUserLocalPicture. The new address
 * is swapped into the tag and into the description. After the content is saved, the counts of
 * total, failed and URL-less pictures and the out-of-space flag go to GetPicMoveItemViewEntity
 * from the base class.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using Renrafen.ApiClient.Photo;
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
    /// Moves the local pictures (file:///) of one item's description into the official picture
    /// space (官网图片空间) folder picMoveEntity.PicCategoryId through ToolServer.RenrafenData; web
    /// pictures stay where they are. The rewritten description is saved through the DAO.
    /// </summary>
    class RenrafenPicMoveService : BasePicMoveService, IPicMoveBaseService
    {
        #region 字段
        private IPicMoveDao _picMoveDao;
        #endregion

        public RenrafenPicMoveService(IPicMoveDao picMoveDao)
        {
            _picMoveDao = picMoveDao;
            // The DAO is handed to the base service as well as kept in the field.
            RegisterDao(_picMoveDao);
        }

        #region Public 公共方法
        /// <summary>
        /// Returns null when the item has no content row. movedPhotos is shared across calls so
        /// that a picture already uploaded is reused.
        /// </summary>
        public PicMoveItemViewEntity PicMove(KeyValuePair<int, string> itemIdToName, PicMoveViewEntity picMoveEntity, ref List<Bean> movedPhotos)
        {
            // Created here when the caller passes null; through ref the caller gets this list back
            // and can pass it to the next item's call.
            if (movedPhotos == null)
            {
                movedPhotos = new List<Bean>();
            }
            Sp_itemContent itemContent = _picMoveDao.GetItemContent(itemIdToName.Key);
            if (itemContent == null)
            {
                return null;
            }
            // Null content is matched as an empty string, so no tags are found and totalCount is
            // 0.
            MatchCollection mcs = Regex.Matches(itemContent.Content ?? string.Empty, DownloadContentPic._imgPatern, RegexOptions.IgnoreCase);
            int noUrlCount = 0;
            int faildCount = 0;
            // Starts as the number of matched tags and is lowered by one for each skipped URL.
            // Example: 4 tags, one of them a web picture, gives a total of 3.
            int totalCount = mcs.Count;
            bool hasNotSpace = false;
            string errInfo = string.Empty;
            foreach (Match s in mcs)
            {
                // Groups[0] is the whole matched tag text, which is later replaced inside the
                // description.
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
                    // 官网图片空间只搬家本地图片
                    if (wordUrl == DownloadContentPic._baohuSrcUrl || sourceUrl.IndexOf("file:", StringComparison.OrdinalIgnoreCase) < 0)
                    {
                        // Protected and web pictures leave the total, so they count neither as
                        // moved nor as failed.
                        totalCount--;
                        continue;
                    }
                    // A picture uploaded earlier, for this item or a previous one, is reused
                    // without reading the file again.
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
                            AddPictureResponse response = null;
                            string fileName = GetFileName(sourceUrl);
                            // The upload runs only when the file could be read; otherwise response
                            // stays null and the failure branch below is taken.
                            if (GetDataByUrl(sourceUrl, out data, out errorMsg))
                            {
                                // The category id is converted to int, and the extension is taken
                                // from the file name.
                                response = ToolServer.RenrafenData.AddUserLocalPicture(DataConvert.ToInt(picMoveEntity.PicCategoryId), data, fileName, Path.GetExtension(fileName));
                            }
                            // Success needs IsSuc and a non-empty new address. Only then is the
                            // pair stored, so a failed picture is tried again on later items.
                            if (response != null && response.IsSuc && !string.IsNullOrEmpty(response.NewPicUrl))
                            {
                                destUrl = response.NewPicUrl;
                                movedPhotos.Add(new Bean(sourceUrl, destUrl));
                            }
                            else
                            {
                                faildCount++;
                                // With AutoClearFailPic the tag points to the blank image.
                                // Otherwise destUrl equals sourceUrl, and no replacement is made
                                // below.
                                destUrl = picMoveEntity.AutoClearFailPic ? ToolBox.Com.ImageServer.BlankImgUrl : sourceUrl;
                                if (response != null && !string.IsNullOrEmpty(response.Error))
                                {
                                    Log.WriteLog("图片搬家到官网图片空间失败：" + sourceUrl + " " + response.Error);
                                    // 空间不足时不再继续搬家
                                    if (response.Error.Contains("空间不足"))
                                    {
                                        hasNotSpace = true;
                                        // hasNotSpace and errInfo are passed into the result row,
                                        // so the caller sees the space error.
                                        errInfo = response.Error;
                                        break;
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            faildCount++;
                            destUrl = picMoveEntity.AutoClearFailPic ? ToolBox.Com.ImageServer.BlankImgUrl : sourceUrl;
                            Log.WriteLog(ex);
                        }
                    }
                    if (sourceUrl != destUrl && !string.IsNullOrEmpty(itemContent.Content))
                    {
                        string tem = subString.Replace(wordUrl, destUrl);
                        itemContent.Content = itemContent.Content.Replace(subString, tem);
                        subString = tem;
                    }
                }
            }
            if (picMoveEntity.AutoClearFailPic)
            {
                // Run after all replacements, so blanked failed pictures are cleaned up together.
                itemContent.Content = DownloadContentPic.RemoveUselessPictures(itemContent.Content);
            }
            // The content is saved even when nothing was replaced.
            _picMoveDao.UpdateItemContent(itemContent);
            return GetPicMoveItemViewEntity(totalCount, faildCount, noUrlCount, itemIdToName, hasNotSpace, errInfo);
        }
        #endregion
    }
}
