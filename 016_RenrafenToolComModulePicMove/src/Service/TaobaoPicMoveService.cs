/*
 * Moves the pictures in one item's description into the shop's Taobao picture space and rewrites
 * the description to point at the uploaded copies. PicMove reads the description and the shop,
 * then finds image tags with DownloadContentPic's pattern. For each source URL it skips the URL,
 * reuses an earlier result from movedPhotos, or downloads, compresses and uploads the picture.
 * movedPhotos is passed by reference so one list can be shared across calls, and a source URL
 * already in it is not uploaded again. The rewritten content is saved through the DAO, and the
 * counts go to GetPicMoveItemViewEntity.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Renrafen.CommonUtil;
using System.Web;
using System.Text.RegularExpressions;
using Renrafen.Tool.ComModule.DbEntity;
using Top.Api.Request;
using Top.Api.Response;
using Top.Api.Util;
using Top.Api.Domain;
using Renrafen.Tool.ComModule.Commom;
using Renrafen.Tool.ComModule.PicMove.ViewEntity;
using Renrafen.Tool.ComModule.PicMove.IDao;


namespace Renrafen.Tool.ComModule.PicMove.Service
{
    class TaobaoPicMoveService : BasePicMoveService, IService.IPicMoveBaseService
    {
        private IPicMoveDao _picMoveDao;
        public TaobaoPicMoveService(IPicMoveDao picMoveDao)
        {
            _picMoveDao = picMoveDao;
            RegisterDao(_picMoveDao);
        }
        /// <summary>
        /// 将描述的宝贝图片搬家到淘宝图片空间
        /// </summary>
        /// <param name="itemIdToName">宝贝名称</param>
        public PicMoveItemViewEntity PicMove(KeyValuePair<int,string> itemIdToName,PicMoveViewEntity picMoveEntity,ref List<Bean> movedPhotos)
        {
            // URLs starting with the fixed prefix tested below are skipped unless the PicMove
            // IsMoveWeiboPic setting converts to true; its default is "false".
            string isMoveWeiboPic = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "PicMove", "IsMoveWeiboPic", "false");
            bool moveWeiboPic = DataConvert.ToBoolean(isMoveWeiboPic);
            // 1024 * 1024 is 1,048,576 bytes; larger downloads are compressed to this limit before
            // upload.
            long _maxFileSize = 1024 * 1024;//1M
            if (movedPhotos == null)
            {
                movedPhotos = new List<Bean>();
            }
            // Three cases return null before anything is downloaded or saved: a missing
            // description, a shop id of 0 or less, or an unknown shop.
            Sp_itemContent itemContent = _picMoveDao.GetItemContent(itemIdToName.Key);
            if (itemContent == null)
            {
                return null;
            }

            int itemSourceType = 1;
            int shopId = _picMoveDao.GetItemShopId(itemIdToName.Key, out itemSourceType);
            if (shopId <= 0)
            {
                return null;
            }
            Renrafen.ToolBox.DbEntity.Sys_shop shop = Renrafen.ToolBox.Tool.ToolServer.ShopData.GetShopById(shopId);
            if (shop == null)
            {
                return null;
            }
            
            // The shop mark is Sysid, an underscore and the Base64 of the UTF-8 user name; for
            // example, Sysid 1 and "ab" give "1_YWI=". Every uploaded URL gets it as the sign
            // parameter, and URLs that contain it are left alone.
            string limitStr = shop.Sysid + "_" + Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(shop.Username));
            
            string content = itemContent.Content;
            string pattern = DownloadContentPic._imgPatern;
            bool occorInsufficientSpaceInfo = false;//是否发生图片空间不足错误
            string insufficientSpaceInfo = string.Empty;//发生图片空间不足错误时的提示信息
            MatchCollection ms = Regex.Matches(content, pattern, RegexOptions.IgnoreCase);
            int failCount = 0;
            int successsCount = 0;
            int totalCount = 0;
            if (ms != null)
            {
                // totalCount starts as the number of matched tags and drops by one for each
                // skipped source URL, so 3 tags where one URL is already marked give 2.
                // successsCount only rises for tags that yield no text or no source URL.
                totalCount = ms.Count;
            }
            Dictionary<string, string> dicSourceUrl = null;
            foreach (Match m in ms)
            {
                string src = string.Empty;
                string sourceUrl = HttpUtility.HtmlDecode("");
                string srctype = "";
                string matchUrl = m.Groups[0].Value;
                if (string.IsNullOrEmpty(matchUrl))
                {
                    successsCount++;
                    continue;
                }
                dicSourceUrl = new Dictionary<string, string>();
                // A tag can hold several source URLs. Each key is a URL to move, and each value is
                // the text inside the tag that gets replaced.
                dicSourceUrl = DownloadContentPic.GetSourceUrlDic(matchUrl);
                if (dicSourceUrl.Count == 0)
                {
                    successsCount++;
                    continue;
                }
                foreach (var dic in dicSourceUrl)
                {
                    sourceUrl = dic.Key;
                    srctype = dic.Value;
                    if (srctype == DownloadContentPic._baohuSrcUrl)
                    {
                        totalCount--;
                        continue;
                    }
                    if (!moveWeiboPic)
                    {
                        if (sourceUrl.StartsWith("http://t.cn/", StringComparison.OrdinalIgnoreCase))
                        {
                            totalCount--;
                            continue;
                        }
                    }
                    // URLs carrying this shop's mark were uploaded before, so the tag keeps them
                    // as they are.
                    if (sourceUrl.Contains(limitStr))
                    {
                        //此网址已经是此店铺所属的图片网址，无须处理
                        src = sourceUrl;
                        totalCount--;
                        continue;
                    }
                    if (sourceUrl.StartsWith("http", StringComparison.OrdinalIgnoreCase))
                    {
                        Match match = Regex.Match(sourceUrl, @"http[s]?://[^<>\s&\u0022]+\.(?:jpg|gif|bmp|png|jpeg)", RegexOptions.IgnoreCase);
                        if (match.Success)
                        {
                            sourceUrl = match.Value;
                            srctype = sourceUrl;
                        }
                    }
                    // A source URL moved earlier, in this call or a previous one, reuses its new
                    // address without another download or upload.
                    Bean existBean = movedPhotos.Find((Bean item) => { return item.Name == sourceUrl; });

                    if (existBean != null)
                    {
                        src = existBean.Value;
                    }
                    else
                    {
                        try
                        {
                            byte[] data = null;
                            string title = GetFileName(sourceUrl);
                            string errinfo = string.Empty;
                            // A failed download is tried once more before it counts as a failure.
                            bool suc = GetDataByUrl(sourceUrl, out data, out errinfo);
                            if (!suc)
                            {
                                suc = GetDataByUrl(sourceUrl, out data, out errinfo);
                            }
                            if (suc)
                            {
                                //验证图片空间是否不存在
                                if (!GetImgSortExist(shopId, picMoveEntity.PicCategoryId))
                                {
                                    picMoveEntity.PicCategoryId = "0";
                                }
                                PictureUploadRequest reqPictureUpload = new PictureUploadRequest();
                                ///默认图片类目(0=图片空间，如果提示权限不够--6=宝贝主图【按此参数发布】获取可用的图片类目，可使用taobao.picturecategories.get获取【http://api.taobao.com/apidoc/api.htm?path=cid%3A27-apiId%3A10476】)
                                reqPictureUpload.PictureCategoryId = DataConvert.ToLong(picMoveEntity.PicCategoryId);
                                //图片标题
                                reqPictureUpload.ImageInputTitle = title;
                                //最大大小1M
                                if (data.Length > _maxFileSize)
                                {
                                    data = ImageCompress.CompressImageByData(data, _maxFileSize, sourceUrl);
                                }
                                FileItem objFileItem = new FileItem(title,data);
                                ///读取图片数据，格式支持：GIF	JPG	JPEG	BMP	PNG。限制：“支持的file大小”：1M
                                reqPictureUpload.Img = objFileItem;
                                //图片名称，默认为空
                                if (!string.IsNullOrEmpty(title))
                                {
                                    reqPictureUpload.Title = title;
                                }
                                PictureUploadResponse respPictureUpload = ToolBox.Tool.ToolServer.Taobao.Picture.UploadPicture(reqPictureUpload,shopId);
                                bool hasSucUpload = false;
                                if (respPictureUpload != null)
                                {
                                    if (!respPictureUpload.IsError)
                                    {
                                        Picture picCategory = respPictureUpload.Picture;
                                        if (picCategory != null)
                                        {
                                            hasSucUpload = true;
                                            src = picCategory.PicturePath;
                                            //添加标识
                                            src = UrlUtil.RemoveParmFromUrl(src, "sign");
                                            src = UrlUtil.AddParmToUrl(src, "sign", limitStr);

                                            movedPhotos.Add(new Bean() { Name = sourceUrl, Value = src });
                                        }
                                    }
                                    else if (respPictureUpload.ErrMsg != null && respPictureUpload.ErrMsg.Contains("容量不足") ||
                                        (respPictureUpload.SubErrMsg != null && respPictureUpload.SubErrMsg.Contains("容量不足")) ||
                                        (respPictureUpload.SubErrCode != null && respPictureUpload.SubErrCode.IndexOf("PICTURE_OVER_AVAILSPACE", StringComparison.OrdinalIgnoreCase)>=0))
                                    {
                                        occorInsufficientSpaceInfo = true;
                                        if(!string.IsNullOrEmpty(respPictureUpload.SubErrMsg))
                                        {
                                            insufficientSpaceInfo =  respPictureUpload.SubErrMsg  + "，请扩容淘宝图片空间";
                                        }
                                        else
                                        {
                                            insufficientSpaceInfo = "淘宝图片空间容量不足，请扩容淘宝图片空间";
                                        }
                                        
                                        // break leaves only the loop over this tag's source URLs,
                                        // and later tags are still processed. This URL is not
                                        // counted as failed, and its tag is not rewritten.
                                        break;
                                    }
                                }
                                // Any other outcome counts as a failure: no response, another
                                // error, or a response without a Picture.
                                if (!hasSucUpload)
                                {
                                    Log.WriteLog("获取图片失败，无法获取网址为：" + sourceUrl + "的网络数据");
                                    failCount++;
                                    // With AutoClearFailPic the tag points at the blank image URL.
                                    // Otherwise src equals the source URL, so the tag is left
                                    // unchanged.
                                    if (picMoveEntity.AutoClearFailPic)
                                    {
                                        src = ToolBox.Com.ImageServer.BlankImgUrl;
                                    }
                                    else
                                    {
                                        src = sourceUrl;
                                    }
                                }
                            }
                            else
                            {
                                failCount++;
                                if (picMoveEntity.AutoClearFailPic)
                                {
                                    src = ToolBox.Com.ImageServer.BlankImgUrl;
                                }
                                else
                                {
                                    src = sourceUrl;
                                }
                            }
                        }
                        catch (Exception exp)
                        {
                            // An exception is treated like a failed download and logged, so one
                            // bad picture does not stop the rest of the item.
                            failCount++;
                            if (picMoveEntity.AutoClearFailPic)
                            {
                                src = ToolBox.Com.ImageServer.BlankImgUrl;
                            }
                            else
                            {
                                src = sourceUrl;
                            }
                            Log.WriteLog(exp);
                        }
                    }

                    // The tag is rewritten by replacing srctype with src, and that tag is then
                    // replaced in the whole content. matchUrl is updated so that a second source
                    // URL in the same tag is matched against the already rewritten text; without
                    // this the second Replace would find nothing.
                    if (sourceUrl != src)
                    {
                        string newSrr = string.Empty;
                        newSrr = matchUrl.Replace(srctype, src);
                        if (!string.IsNullOrEmpty(itemContent.Content))
                        {
                            itemContent.Content = itemContent.Content.Replace(matchUrl, newSrr);
                        }
                        matchUrl = newSrr;
                    }
                }
            }
            // With AutoClearFailPic the finished content also passes through RemoveUselessPictures
            // before it is saved.
            if (picMoveEntity.AutoClearFailPic)
            {
                itemContent.Content = DownloadContentPic.RemoveUselessPictures(itemContent.Content);
            }
           
            // The content is saved even when no URL changed.
            _picMoveDao.UpdateItemContent(itemContent);
            return GetPicMoveItemViewEntity(totalCount, failCount, successsCount, itemIdToName,occorInsufficientSpaceInfo, insufficientSpaceInfo);

        }
        

    }
}
