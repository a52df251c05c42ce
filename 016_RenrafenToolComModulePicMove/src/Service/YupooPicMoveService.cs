/*
 * Moves the pictures embedded in one item's stored HTML content into the Yupoo picture space and
 * rewrites that content to point at the uploaded copies. PicMove loads the content through the
 * injected DAO and finds image tags with the shared DownloadContentPic patterns. For each source
 * URL it downloads the data, compresses it if oversized and uploads it with MovePic into an album
 * that is picked or created on demand. It then writes the new URL into the content and saves it
 * back. The movedPhotos list carries source-to-new URL pairs across calls, so an image already
 * uploaded is reused instead of uploaded again.
 */
using Open.Yp;
using Open.Yp.Request;
using Open.Yp.Response;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.Commom;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.PicMove.IDao;
using Renrafen.Tool.ComModule.PicMove.IService;
using Renrafen.Tool.ComModule.PicMove.ViewEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.DbEntity.Enum;
using Renrafen.ToolBox.Tool;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using Renrafen.Dal;
using System.Text.RegularExpressions;

namespace Renrafen.Tool.ComModule.PicMove.Service
{
    /// <summary>
    /// The constructor hands the DAO to RegisterDao on the base class and starts an empty category
    /// cache for each instance.
    /// </summary>
    class YupooPicMoveService : BasePicMoveService, IPicMoveBaseService
    {
        #region 字段
        /// <summary>
        /// Caches picture categories by id for GetPath, so recursive parent lookups call
        /// GetPictureCategory once per id; only non-null results are stored, so a missing id is
        /// looked up again each time.
        /// </summary>
        private Dictionary<string, Sys_pictureCategory> _dicCate;
        private IPicMoveDao _picMoveDao;
        /// <summary>
        /// Byte limit for uploaded data, 2097152 = 2 * 1024 * 1024; larger downloads go through
        /// ImageCompress before upload.
        /// </summary>
        private long _maxPicLength = 2097152;
        #endregion

        public YupooPicMoveService(IPicMoveDao picMoveDao)
        {
            _picMoveDao = picMoveDao;
            RegisterDao(_picMoveDao);
            _dicCate = new Dictionary<string, Sys_pictureCategory>();
        }

        #region Public 公共方法
        /// <summary>
        /// Returns null without saving anything when the item has no content row. movedPhotos is
        /// passed by ref so that a null list can be replaced with a new one the caller keeps for
        /// later items; each successful upload appends a pair to it.
        /// </summary>
        public PicMoveItemViewEntity PicMove(KeyValuePair<int, string> itemIdToName, PicMoveViewEntity picMoveEntity, ref List<Bean> movedPhotos)
        {
            string configMovePic = ToolServer.ConfigData.GetUserConfig("AppConfig", "PicMove", "IsMoveWeiboPic", "false");
            bool isMoveWeiboPic = DataConvert.ToBoolean(configMovePic);
            if (movedPhotos == null)
            {
                movedPhotos = new List<Bean>();
            }

            //获取图片 商品内图片
            Sp_itemContent itemContent = _picMoveDao.GetItemContent(itemIdToName.Key);
            if (itemContent == null)
            {
                return null;
            }
            // URLs that already contain this host are left in place and not counted.
            string targetHost = "pic.yupoo.com";
            string strContent = itemContent.Content;
            string pattern = DownloadContentPic._imgPatern;
            string pattern2 = DownloadContentPic._patternUrl;
            MatchCollection mcs = Regex.Matches(strContent, pattern, RegexOptions.IgnoreCase);
            int noUrlCount = 0;
            int faildCount = 0;
            int totalCount = 0;
            // totalCount starts as the number of matched tags and drops by one for each protected,
            // short-link or already hosted URL; one tag can yield several URLs, so this is tags
            // minus skipped URLs.
            if (mcs != null)
            {
                totalCount = mcs.Count;
            }
            bool hasNotSpace = false;
            string errInfo = string.Empty;
            Dictionary<string, string> dicSourceUrl = null;

            foreach (Match s in mcs)
            {
                string destUrl = string.Empty;
                string sourceUrl = HttpUtility.HtmlDecode("");
                string wordUrl = string.Empty;
                string subString = s.Groups[0].Value;
                if (string.IsNullOrEmpty(subString))
                {
                    noUrlCount++;
                    destUrl = sourceUrl;
                    continue;
                }
                dicSourceUrl = new Dictionary<string, string>();
                // The key is the full source URL used for download and lookup; the value is the
                // text as written in the tag, which is what gets replaced.
                dicSourceUrl = DownloadContentPic.GetSourceUrlDic(subString);
                if (dicSourceUrl.Count == 0)
                {
                    noUrlCount++;
                    continue;
                }
                foreach (KeyValuePair<string, string> keyValue in dicSourceUrl)
                {
                    sourceUrl = keyValue.Key;
                    wordUrl = keyValue.Value;
                    if (wordUrl == DownloadContentPic._baohuSrcUrl)
                    {
                        totalCount--;
                        continue;
                        //由于地址保护的图片本身就不是真正的图片，所以不用去移动。
                    }
                    else if (!isMoveWeiboPic && sourceUrl.StartsWith("http://t.cn/", StringComparison.OrdinalIgnoreCase))
                    {
                        totalCount--;
                        continue;
                        //不移动微博图片
                    }
                    if (sourceUrl.Contains(targetHost))
                    {
                        destUrl = sourceUrl;
                        totalCount--;
                        continue; //不用移动图片
                    }

                    // Reuses an earlier upload of the same source URL, from this item or a
                    // previous one, so a duplicate image costs one upload.
                    Bean b = movedPhotos.Find(item => { return item.Name == sourceUrl; });
                    if(b != null)
                    {
                        destUrl = b.Value;
                    }
                    else
                    {
                        try
                        {
                            byte[] data = null;
                            string fileName = GetFileName(sourceUrl);
                            string sourceFileName = string.Empty;
                            // A failed download is tried once more; if that also fails, the image
                            // is counted as failed below.
                            bool successful = GetDataByUrl(sourceUrl, out data, out sourceFileName);
                            if (!successful)
                            {
                                //异常重试
                                successful = GetDataByUrl(sourceUrl, out data, out sourceFileName);

                            }
                            // Only data over the limit is compressed, e.g. a 3,000,000-byte
                            // download exceeds 2,097,152 and is passed to CompressImageByData with
                            // that limit.
                            if (data != null && data.Length > _maxPicLength)
                            {
                                data = ImageCompress.CompressImageByData(data, _maxPicLength, sourceUrl);
                            }
                            if (successful)
                            {
                                // With no album set, the first album in the account is used; if
                                // there is none, one is created and the list is fetched again. The
                                // id is written into picMoveEntity, so later images and items
                                // reuse it. If creation fails, the id stays empty and the upload
                                // still runs with it.
                                if (string.IsNullOrEmpty(picMoveEntity.PicCategoryId))
                                {
                                    var albums = ToolServer.Youp.YpAlbumsGetList();
                                    if (albums != null && albums.Count > 0)
                                    {
                                        picMoveEntity.PicCategoryId = albums[0].Id;
                                    }
                                    else
                                    {
                                        YpAlbumsCreateRequest req = new YpAlbumsCreateRequest();
                                        req.Title = "示例商店图片搬家相册";
                                        YpAlbumsCreateResponse rsp = ToolServer.Youp.YpAlbumsCreate(req);
                                        if (!rsp.IsError)
                                        {
                                            albums = ToolServer.Youp.YpAlbumsGetList();
                                            if (albums != null && albums.Count > 0)
                                            {
                                                picMoveEntity.PicCategoryId = albums[0].Id;
                                            }
                                        }
                                        else
                                        {
                                            Log.WriteLog("又拍相册为空，且创建相册失败！");
                                        }
                                    }
                                }
                                string errCode = string.Empty;
                                bool result = MovePic(picMoveEntity.PicCategoryId, fileName, data, movedPhotos, sourceUrl, out destUrl, out errCode);
                                // Every error except "6" gets one more upload attempt; "6" is not
                                // retried because it is handled as out of space.
                                if (!result && errCode != "6")
                                {
                                    //尝试移动一次 防止中断
                                    result = MovePic(picMoveEntity.PicCategoryId, fileName, data, movedPhotos, sourceUrl, out destUrl, out errCode);
                                }
                                if (!result)
                                {
                                    // Error "6" sets the out-of-space flag and message for the
                                    // summary; break leaves only the loop over this tag's URLs,
                                    // and the outer loop goes on with the next tag.
                                    if (errCode == "6")
                                    {
                                        hasNotSpace = true;
                                        errInfo = "当前又拍图片空间已满，请清理又拍图片空间的图片后再继续图片搬家。" + Environment.NewLine + "(您也可以到又拍图片官网上去订购VIP服务，升级图片空间容量。)";
                                        break;
                                    }
                                    else if (errCode == "8")
                                    {
                                        // No failure is counted here; the tag's URL is replaced
                                        // with an empty string.
                                        destUrl = "";   //远程资源下载错误  不是图片
                                    }
                                    else
                                    {
                                        //移动失败
                                        faildCount++;
                                        // AutoClearFailPic decides whether a failed image's URL is
                                        // blanked, which RemoveUselessPictures later receives, or
                                        // left pointing at the source.
                                        if (picMoveEntity.AutoClearFailPic)
                                        {
                                            destUrl = "";
                                        }
                                        else
                                        {
                                            destUrl = sourceUrl;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                //移动失败
                                faildCount++;
                                if (picMoveEntity.AutoClearFailPic)
                                {
                                    destUrl = "";
                                }
                                else
                                {
                                    destUrl = sourceUrl;
                                }
                            }
                        }

                        catch (Exception ex)
                        {
                            faildCount++;
                            if (picMoveEntity.AutoClearFailPic)
                            {
                                destUrl = "";
                            }
                            else
                            {
                                destUrl = sourceUrl;
                            }

                            Log.WriteLog(ex);
                        }
                    }

                    // The URL is first replaced inside the matched tag, then that tag is replaced
                    // in the whole content. subString is updated so the next URL of the same tag
                    // is found in the already rewritten tag. String.Replace swaps every
                    // occurrence, so identical tags elsewhere change too.
                    if (sourceUrl != destUrl && !string.IsNullOrEmpty(itemContent.Content))
                    {
                        string tem = string.Empty;
                        tem = subString.Replace(wordUrl, destUrl);
                        itemContent.Content = itemContent.Content.Replace(subString, tem);
                        subString = tem;
                    }
                }
            }

            // Runs once after all tags, so the content with every blanked URL goes to
            // RemoveUselessPictures together.
            if (picMoveEntity.AutoClearFailPic)
            {
                itemContent.Content = DownloadContentPic.RemoveUselessPictures(itemContent.Content);
            }

            // The content is saved on every path that reaches here, including when no URL changed.
            _picMoveDao.UpdateItemContent(itemContent);
            
            PicMoveItemViewEntity picMoveItemEntity = GetPicMoveItemViewEntity(totalCount, faildCount, noUrlCount, itemIdToName,
                hasNotSpace,errInfo);

            return picMoveItemEntity;

        }

        #endregion

        #region 私有方法

        private bool MovePic(string albumId, string pictureFullName, byte[] data, List<Bean> movedPhotos, 
            string sourceUrl, out string newUrl, out string errCode)
        {
            bool result = false;
            newUrl = string.Empty;
            errCode = string.Empty;
            YpUploadRequest req = new YpUploadRequest();
            req.FileName = pictureFullName;
            req.Photo = data;
            req.Album_id = albumId;
            YpUploadResponse rsp = ToolServer.Youp.YpUploadPhoto(req);
            if (rsp != null)
            {
                if (!rsp.IsError)
                {
                    if (rsp.PhotoList != null && rsp.PhotoList.Count > 0)
                    {
                        var p = rsp.PhotoList[0];
                        newUrl = "http://pic.yupoo.com/" + p.Bucket + "/" + p.Key + "/" + p.Secret + ".jpg";
                        movedPhotos.Add(new Bean()
                        {
                            Name = sourceUrl,
                            Value = newUrl
                        });
                        result = true;
                    }
                }
                else
                {
                    errCode = rsp.Err.Code;
                    Log.WriteLog(rsp.Err.Msg + "(" + rsp.Err.Code + ")");
                }
            }

            return result;
        }
        
        /// <summary>
        /// Builds a slash path of category ids by walking parent links up to a category whose
        /// parent is "0". The root name, "0", empty input and unknown categories map to "/". Each
        /// level appends its id to the parent's path with the trailing slash trimmed, e.g. category
        /// 12 whose parent 5 has parent "0": GetPath(5) gives "/", trimmed to "", so the result is
        /// "/12".
        /// </summary>
        private string GetPath(int shopId, string categoryId)
        {
            string path = "";
            if (categoryId == "根目录" || categoryId == "0" || string.IsNullOrEmpty(categoryId))
            {
                path = "/";
            }
            else
            {
                Sys_pictureCategory sysPictureCate = null;
                if (_dicCate.ContainsKey(categoryId))
                {
                    sysPictureCate = _dicCate[categoryId];
                }
                else
                {
                    sysPictureCate = GetPictureCategory(shopId, categoryId);
                    if (sysPictureCate != null)
                    {
                        _dicCate[categoryId] = sysPictureCate;
                    }
                }
                if (sysPictureCate != null)
                {
                    if (sysPictureCate.Categoryparentid != "0")
                    {
                        string patent = GetPath(shopId, sysPictureCate.Categoryparentid);
                        if (patent != null)
                        {
                            patent = patent.TrimEnd('/');
                        }
                        path = patent + "/" + categoryId;
                    }
                    else
                    {
                        path = "/";
                    }
                }
                else
                {
                    path = "/";
                }
            }

            return path;
        }
        #endregion

    }
}
