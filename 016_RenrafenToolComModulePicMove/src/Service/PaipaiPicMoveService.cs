/*
 * Moves the pictures in an item's description HTML into the shop's Paipai picture album and
 * rewrites the description to point at the uploaded copies. PicMove walks every image tag in the
 * content. It leaves alone URLs that already carry the shop's sign and reuses uploads recorded in
 * the shared movedPhotos list. Any other picture is downloaded, shrunk with the GDI+ helpers and
 * uploaded through MovePic. When a folder reports the full-folder code and AutoNext is set,
 * PicMove switches to another folder under a static lock, either one from the per-shop can-use
 * cache or a newly created one. Folder paths come from GetPath, which caches categories in
 * _dicCate, and the edited content is saved before the counts are returned.
 */
using Open.Paipai.Request;
using Open.Paipai.Response;
using Renrafen.Tool.ComModule.Commom;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.PicMove.IDao;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using Renrafen.CommonUtil;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using Renrafen.Tool.ComModule.PicMove.ViewEntity;

namespace Renrafen.Tool.ComModule.PicMove.Service
{
    internal class PaipaiPicMoveService : BasePicMoveService, IService.IPicMoveBaseService
    {
        /// <summary>
        /// Per-instance cache from category id to its category record, filled by GetPath. It is
        /// keyed by the id alone, so one instance reuses an entry across shops.
        /// </summary>
        private Dictionary<string, Sys_pictureCategory> _dicCate;
        private Renrafen.Tool.ComModule.PicMove.IDao.IPicMoveDao _picMoveDao;

        //缓存拍拍图片信息, 每个店铺的可用信息
        IDictionary<int, IList<Sys_pictureCategory>> _canUseCate;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="picMoveDao">Dao处理</param>
        public PaipaiPicMoveService(IPicMoveDao picMoveDao)
        {
            _picMoveDao = picMoveDao;
            RegisterDao(_picMoveDao);
            _dicCate = new Dictionary<string, Sys_pictureCategory>();
        }

        /// <summary>
        /// Static, so every service instance shares it. It serialises the folder switch in PicMove
        /// and the lazy creation of the per-shop can-use cache.
        /// </summary>
        private static object _lockObj = new object();

        /// <summary>
        /// Placeholder picture URL that a failed picture becomes when AutoClearFailPic is set. A
        /// source URL equal to it is treated as already moved and skipped.
        /// </summary>
        private readonly string DEFAULTPIC = StringUtil.GetEmptyPicture();

        /// <summary>
        /// 抽出的公用方法
        /// </summary>
        /// <param name="itemIdToName">宝贝Id和名称对应集合</param>
        /// <param name="picMoveEntity">图片搬家配置信息</param>
        /// <returns>宝贝图片搬家处理信息</returns>
        public PicMoveItemViewEntity PicMove(KeyValuePair<int, string> itemIdToName, PicMoveViewEntity picMoveEntity, ref List<CommonUtil.Bean> movedPhotos)
        {
            // An empty AutoCategoryName becomes the default name before it is written to config;
            // CreatePaipaiAlbum later builds new folder names from the same property.
            if(picMoveEntity != null)
            {
                if(string.IsNullOrEmpty(picMoveEntity.AutoCategoryName))
                {
                    picMoveEntity.AutoCategoryName = "自动相册";
                }

                //将配置取出的前后缀和分类保存为当前设定,以便判断是否为自动创建
                ToolServer.ConfigData.SetUserConfig("AppConfig", "SpaceCategary", "QianZui", picMoveEntity.AutoCategoryName);
            }

            // movedPhotos is passed by ref, so a list created here reaches the caller. It maps
            // each source URL to its uploaded URL and is meant to be passed on to later items, so
            // that a picture is uploaded only once.
            if (movedPhotos == null)
            {
                movedPhotos = new List<CommonUtil.Bean>();
            }

            // A missing description record, a shop id of zero or less, or an unknown shop ends the
            // call with null, and nothing is written back.
            Sp_itemContent itemContent = _picMoveDao.GetItemContent(itemIdToName.Key);

            if (itemContent == null)
            {
                return null;
            }

            int catId;
            int shopId = _picMoveDao.GetItemShopId(itemIdToName.Key, out catId);
            
            if (shopId <= 0)
            {
                return null;
            }

            Sys_shop shop = ToolServer.ShopData.GetShopById(shopId);
            if (shop == null)
            {
                return null;
            }
            // This tag is stamped into each uploaded URL's sign parameter and later used to spot
            // pictures already moved. For Sysid 7 and username "ab" it is "7_YWI=", the Base64 of
            // the UTF-8 bytes of the name.
            string shopSign = shop.Sysid + "_" + Convert.ToBase64String(Encoding.UTF8.GetBytes(shop.Username));


            //记录成功和失败的个数
            string content = itemContent.Content;

            string pattern = Renrafen.Tool.ComModule.Commom.DownloadContentPic._imgPatern;
            string urlPattern = Renrafen.Tool.ComModule.Commom.DownloadContentPic._patternUrl;
            // Each case-insensitive match of the shared image-tag pattern is one unit of work, and
            // the URLs inside a tag come from GetSourceUrlDic.
            MatchCollection sourceMatches = Regex.Matches(content, pattern, RegexOptions.IgnoreCase);

            int failCount = 0;
            
            int succCount = 0;
            
            // allCount starts at the number of tags and drops by one for each URL skipped as
            // already moved, placeholder or "#". For example, 3 tags of which one holds a URL
            // already moved give 2.
            int allCount = 0;
            if (sourceMatches != null)
            {
                allCount = sourceMatches.Count;
            }

            //之前记录的错误信息，不记录默认图片错误
            bool isError = false;
            // With isError, this carries the message of the stop code met last into the returned
            // view entity.
            string errorMsg = string.Empty;
            
            //图片地址对应字典
            Dictionary<string, string> files = null;
            
            foreach (Match src in sourceMatches)
            {
                //详情里图片的实际链接
                string newUrl = string.Empty;
                //数据库存储的原始图片链接
                string sourceUrl = HttpUtility.HtmlDecode(DEFAULTPIC);
                //原始图片源
                string newSource = string.Empty;
                
                string match = src.Groups[0].Value;
                // An empty tag, or one that yields no URLs, counts as a success and leaves the
                // content untouched.
                if (string.IsNullOrEmpty(match))
                {
                    succCount++;
                    continue;
                }

                files = new Dictionary<string, string>();
                // Keys are the picture URLs used for download, the skip checks and the movedPhotos
                // lookup. Values are the source text as it appears in the tag, and that text is
                // what gets replaced inside the tag.
                files = DownloadContentPic.GetSourceUrlDic(match);
                if (files.Count == 0)
                {
                    succCount++;
                    continue;
                }

                // Holds the distinct new URLs already settled for this tag. Its first entry stands
                // in for pictures too small to upload.
                List<string> succUrlList = new List<string>();
                
                foreach (KeyValuePair<string, string> item in files)
                {
                    //数据库存储的原始图片链接
                    sourceUrl = item.Key;
                    //原始图片源
                    newSource = item.Value;

                    //先判断是不是已经搬家过了
                    if (sourceUrl.Contains(shopSign) || 
                        (sourceUrl == DEFAULTPIC) ||
                        (sourceUrl == "#"))
                    {
                        // URLs carrying the shop sign, the placeholder or "#" stay as they are and
                        // leave allCount, so they count neither as success nor as failure.
                        newUrl = sourceUrl;

                        if (!succUrlList.Contains(newUrl) )
                        {
                            succUrlList.Add(newUrl);
                        }
                        allCount--;
                        continue;
                    }

                    //判断是不是已经存在了
                    CommonUtil.Bean item2 = movedPhotos.Find(sharewareTaobaoUrlToImgUrlBean => sharewareTaobaoUrlToImgUrlBean.Name == sourceUrl);
                    // A source already uploaded earlier in this item or in an earlier item reuses
                    // the recorded URL instead of being uploaded again.
                    if (item2 != null)
                    {
                        newUrl = item2.Value;
                        if (!succUrlList.Contains(newUrl))
                        {
                            succUrlList.Add(newUrl);
                        }

                        if (!string.IsNullOrEmpty(itemContent.Content))
                        {
                            // 替换新url
                            string newMatch = match.Replace(newSource, newUrl);
                            // The content is edited through the full tag text, and match then
                            // becomes the edited tag, so the next URL of the same tag is replaced
                            // against the current text.
                            itemContent.Content = itemContent.Content.Replace(match, newMatch);
                            match = newMatch;
                        }
                    }
                    else
                    {
                        //开始搬家
                        try
                        {
                            byte[] data;
                            // The file name comes from the source URL and is reused for every
                            // upload attempt of this picture, including the ones after a folder
                            // switch.
                            string fileName = GetFileName(sourceUrl);

                            string newHttpUrl = string.Empty;
                            // The download is tried at most twice; if both attempts fail, the
                            // picture counts as a failure in the else branch below.
                            bool hasData = GetDataByUrl(sourceUrl, out data, out newHttpUrl);
                            if(!hasData)
                            {
                                hasData = GetDataByUrl(sourceUrl, out data, out newHttpUrl);
                            }

                            if (hasData)
                            {
                                // Under 1024 bytes the data is not uploaded. The tag gets the
                                // first URL already settled in this tag, or "#" if there is none,
                                // and no failure is counted.
                                if(data.Length < 1024)
                                {
                                    if (succUrlList.Count > 0)
                                    {
                                        newUrl = succUrlList[0];
                                    }
                                    else
                                    {
                                        newUrl = "#";
                                    }
                                }
                                else
                                {
                                    // A configured folder that does not exist for the shop falls
                                    // back to "根目录", which GetPath maps to "/"; the fallback is
                                    // kept in picMoveEntity for later pictures.
                                    if (!GetImgSortExist(shopId, picMoveEntity.PicCategoryId))
                                    {
                                        picMoveEntity.PicCategoryId = "根目录";
                                    }
                                    string path = GetPath(shopId, picMoveEntity.PicCategoryId);

                                    if (!path.EndsWith("/"))
                                    {
                                        path += "/";
                                    }

                                    // Remembers the folder this upload used, so the locked section
                                    // can tell whether another call has meanwhile changed
                                    // PicCategoryId.
                                    string tmpPicCategoryId = picMoveEntity.PicCategoryId;

                                    string errCode = string.Empty;

                                    bool moveSucc = MovePic(path, fileName, data, shopId, movedPhotos,
                                            sourceUrl, shopSign, picMoveEntity, out newUrl, out errCode);

                                    //如果没有搬家成功，继续多一次处理(图片太大自动不需要多搬一次)
                                    if (!moveSucc && errCode != "4293977293" && errCode != "4294960291" && errCode != "4293977287")
                                    {
                                        // A failed upload is repeated once, except for the three
                                        // codes handled as stops below; the second attempt
                                        // overwrites newUrl and errCode.
                                        moveSucc = MovePic(path, fileName, data, shopId, movedPhotos,
                                            sourceUrl, shopSign, picMoveEntity, out newUrl, out errCode);
                                    }

                                    if (!moveSucc)
                                    {
                                        if (errCode == "4293977293")
                                        {
                                            // Folders are switched only for code 4293977293 when
                                            // AutoNext is set. The whole switch runs under the
                                            // static lock, so concurrent moves pick or create
                                            // folders one at a time.
                                            if (picMoveEntity.AutoNext)
                                            {
                                                lock (_lockObj)
                                                {
                                                    //当前用的新建文件夹，做缓存。。。
                                                    bool needNew = false;
                                                    // If PicCategoryId still equals the folder this
                                                    // upload used, that folder is the full one and a new
                                                    // folder is needed. Otherwise another call has
                                                    // already switched, and the newer folder is replaced
                                                    // only if it also holds 1024 or more pictures.
                                                    if (tmpPicCategoryId == picMoveEntity.PicCategoryId)
                                                    {
                                                        needNew = true;
                                                    }
                                                    else
                                                    {
                                                        needNew = NeedCreateNewAlbumDir(shopId, picMoveEntity);
                                                    }
                                                    
                                                    if (needNew)
                                                    {
                                                        // The first choice is an existing child or sibling
                                                        // folder that still has room; an empty result means
                                                        // none qualifies.
                                                        string next = GetAlbumIdCanUse(shopId, picMoveEntity.PicCategoryId);
                                                        if (!string.IsNullOrEmpty(next)) //取到用户可用的
                                                        {
                                                            picMoveEntity.PicCategoryId = next;
                                                            // The chosen folder is persisted per shop under the
                                                            // key shop_<shopId>, then the path is rebuilt and
                                                            // the upload is retried once in the new folder.
                                                            ToolServer.ConfigData.SetUserConfig("AppConfig", "SpaceCategary", "shop_" + shopId, picMoveEntity.PicCategoryId);
                                                            
                                                            path = GetPath(shopId, picMoveEntity.PicCategoryId);
                                                            if (!path.EndsWith("/"))
                                                            {
                                                                path += "/";
                                                            }
                                                            moveSucc = MovePic(path, fileName, data, shopId, movedPhotos,
                                                                sourceUrl, shopSign, picMoveEntity, out newUrl, out errCode);
                                                        }
                                                        else//用户无可用的，生成新的
                                                        {
                                                            int index = 0;
                                                            // With no usable folder left, a new one is created
                                                            // next to the current folder.
                                                            CreatePaiPaiAlbumDirResponse response = CreatePaipaiAlbum(shopId, index, picMoveEntity);
                                                            if (response != null && !response.IsError && !string.IsNullOrEmpty(response.PathId))
                                                            {
                                                                // The shop data is refreshed and shopCateDic is
                                                                // reloaded so that AddAlbumIdCanUse can find the new
                                                                // folder; the new folder then becomes the current
                                                                // one and the upload is retried there.
                                                                ToolServer.ShopData.RefreshShopBaseData(shopId);
                                                                shopCateDic[shopId] = ToolServer.ShopData.GetPictureCategoryList(shopId);

                                                                AddAlbumIdCanUse(shopId, response.PathId);

                                                                picMoveEntity.PicCategoryId = response.PathId;
                                                                ToolServer.ConfigData.SetUserConfig("AppConfig", "SpaceCategary", "shop_" + shopId, picMoveEntity.PicCategoryId);
                                                            
                                                                path = GetPath(shopId, picMoveEntity.PicCategoryId);
                                                                if (!path.EndsWith("/"))
                                                                {
                                                                    path += "/";
                                                                }
                                                                moveSucc = MovePic(path, fileName, data, shopId, movedPhotos,
                                                                    sourceUrl, shopSign, picMoveEntity, out newUrl, out errCode);
                                                            }
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // Another call has already moved to a folder with
                                                        // room, so the upload is simply retried there.
                                                        path = GetPath(shopId, picMoveEntity.PicCategoryId);
                                                        if (!path.EndsWith("/"))
                                                        {
                                                            path += "/";
                                                        }
                                                        moveSucc = MovePic(path, fileName, data, shopId, movedPhotos,
                                                            sourceUrl, shopSign, picMoveEntity, out newUrl, out errCode);
                                                    }
                                                }
                                            }
                                        }

                                        // If one of the three stop codes is still set after the
                                        // retries above, the message is set and break leaves only
                                        // this tag's URL loop; the outer loop goes on with the
                                        // next tag.
                                        if (errCode == "4293977293")//4293977293不再继续搬运
                                        {
                                            isError = true;
                                            errorMsg = "当前拍拍相册文件夹的图片数目已达到最大值， 请更换拍拍相册的文件夹后再继续图片搬家。" +
                                                Environment.NewLine + "(您也可以到拍拍相册上去创建新的文件夹，然后单击图片搬家界面上的“刷新”按钮并选中新创建的文件夹)";
                                            break;
                                        }
                                        else if (errCode == "4294960291")//4294960291不再继续搬运
                                        {
                                            isError = true;
                                            errorMsg = "请选择将图片搬家到拍拍相册的文件夹，而不是根目录中。" +
                                                Environment.NewLine + "(您可以到拍拍相册上去创建新的文件夹，然后单击图片搬家界面上的“刷新”按钮并选中新创建的文件夹)";
                                            break;
                                        }
                                        else if (errCode == "4293977287")//4293977287不需要重试，图片已满
                                        {
                                            isError = true;
                                            errorMsg = "您的拍拍相册已满。" +
                                                Environment.NewLine + "(您可以到拍拍相册上去删除未被引用的图片，或者扩容拍拍相册)";
                                            break;
                                        }
                                        
                                        // Any other failure counts once per picture. The tag then
                                        // gets the placeholder when AutoClearFailPic is set, or
                                        // otherwise keeps its source URL, which leaves the content
                                        // as it is.
                                        if (!moveSucc)
                                        {
                                            failCount++;
                                            if (picMoveEntity.AutoClearFailPic)
                                            {
                                                newUrl = DEFAULTPIC;
                                            }
                                            else
                                            {
                                                newUrl = sourceUrl;
                                            }
                                        }

                                    }
                                }
                            }
                            else
                            {
                                // A picture that could not be downloaded in either attempt is
                                // logged and then handled like a failed upload.
                                CommonUtil.Log.WriteLog("获取图片失败，无法获取网址为：" + sourceUrl + "的网络数据");
                                failCount++;
                                if (picMoveEntity.AutoClearFailPic)
                                {
                                    newUrl = DEFAULTPIC;
                                }
                                else
                                {
                                    newUrl = sourceUrl;
                                }
                            }
                        }
                            //获取异常统计到失败中
                        catch (Exception ex)
                        {
                            // Any exception during download, compression or upload counts as one
                            // failure and is logged; the URL is chosen the same way as on the
                            // other failure paths.
                            failCount += 1;
                            if (picMoveEntity.AutoClearFailPic)
                            {
                                newUrl = DEFAULTPIC;
                            }
                            else
                            {
                                newUrl = sourceUrl;
                            }
                            CommonUtil.Log.WriteLog(ex);
                        }
                        // Only a changed URL is written into the content and into succUrlList, so
                        // a failure that keeps the source URL leaves the tag untouched.
                        if (sourceUrl != newUrl)
                        {
                            if (!succUrlList.Contains(newUrl))
                            {
                                succUrlList.Add(newUrl);
                            }
                            
                            if (!string.IsNullOrEmpty(itemContent.Content))
                            {
                                string newMatch = string.Empty;
                                    // 替换成功的
                                    newMatch = match.Replace(newSource, newUrl);
                                    // 替换新url
                                    itemContent.Content = itemContent.Content.Replace(match, newMatch);
                                    match = newMatch;
                            }
                        }

                    }
                }
            }

            // With AutoClearFailPic set, the content goes through RemoveUselessPictures after all
            // replacements; it is then saved even when nothing changed.
            if (picMoveEntity.AutoClearFailPic)
            {
                itemContent.Content = DownloadContentPic.RemoveUselessPictures(itemContent.Content);
            }
            _picMoveDao.UpdateItemContent(itemContent);

            // The view entity gets the tag total adjusted for skipped URLs, the success and
            // failure counts, and the last stop message.
            return GetPicMoveItemViewEntity(allCount, failCount, succCount, itemIdToName, isError, errorMsg);
        }

        /// <summary>
        /// 添加搬家相册ID
        /// </summary>
        /// <param name="shopId"></param>
        /// <param name="curCatId"></param>
        private void AddAlbumIdCanUse(int shopId, string curCatId)
        {
            // Relies on GetAlbumIdCanUse having created _canUseCate; in PicMove that call always
            // comes first in the same branch. Shops not yet cached and empty ids are ignored.
            if (!_canUseCate.ContainsKey(shopId))
            {
                return;
            }
            if (string.IsNullOrEmpty(curCatId))
            {
                return;
            }

            // An id already in the list is not added twice. A new folder is added only if
            // shopCateDic already holds it, which is why PicMove reloads that list first.
            IList<Sys_pictureCategory> catList = _canUseCate[shopId];
            for (int i = 0; i < catList.Count; i++)
            {
                if (catList[i].Categoryid == curCatId)
                {
                    return;
                }
            }
            Sys_pictureCategory newDir = GetPictureCategoryById(shopId, curCatId);
            if (newDir != null)
            {
                catList.Add(newDir);
            }
        }

        /// <summary>
        /// Linear search of the shop's list in shopCateDic; it returns null when the shop or the id
        /// is absent.
        /// </summary>
        private Sys_pictureCategory GetPictureCategoryById(int shopId, string curCatId)
        {
            if (!shopCateDic.ContainsKey(shopId))
            {
                return null;
            }
            IList<Sys_pictureCategory> catList = shopCateDic[shopId];
            for (int i = 0; i < catList.Count; i++)
            {
                if (catList[i].Categoryid == curCatId)
                {
                    return catList[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Removes only the first category with the given id; a null or empty list, or an empty id,
        /// does nothing.
        /// </summary>
        private void RemovePictureCategory(IList<Sys_pictureCategory> catList, string pictureCategoryId)
        {
            if (catList == null || catList.Count <= 0)
            {
                return;
            }
            if (string.IsNullOrEmpty(pictureCategoryId))
            {
                return;
            }

            for (int i = 0; i < catList.Count; i++)
            {
                if (catList[i].Categoryid == pictureCategoryId)
                {
                    catList.RemoveAt(i);
                    return;
                }
            }
        }

        /// <summary>
        /// Picks another folder to move into. It builds the shop's can-use list once, drops the
        /// current folder from it, then tries the children of the current folder followed by its
        /// siblings, and returns the first one with fewer than 1024 pictures, or an empty string.
        /// </summary>
        private string GetAlbumIdCanUse(int shopId, string curCatId)
        {
            //缓存可用类目
            if (_canUseCate == null)
            {
                // Double-checked locking makes sure the cache dictionary is created only once,
                // even when several calls arrive at the same time.
                lock (_lockObj)
                {
                    if (_canUseCate == null)
                    {
                        _canUseCate = new Dictionary<int, IList<Sys_pictureCategory>>();
                    }
                }
            }

            if (shopCateDic.ContainsKey(shopId) && !_canUseCate.ContainsKey(shopId))
            {
                lock (_lockObj)
                {
                    if (shopCateDic.ContainsKey(shopId) && !_canUseCate.ContainsKey(shopId))
                    {
                        // The cached list is a copy, so removing used folders from it leaves
                        // shopCateDic intact; a null source list gives an empty entry.
                        IList<Sys_pictureCategory> pictureCategoryList = shopCateDic[shopId];

                        List<Sys_pictureCategory> canUseCate = new List<Sys_pictureCategory>();
                        //新增正在创建的
                        if (pictureCategoryList != null)
                        {
                            for (int i = 0; i < pictureCategoryList.Count; i++)
                            {
                                canUseCate.Add(pictureCategoryList[i]);
                            }
                        }

                        _canUseCate[shopId] = canUseCate;
                    }
                }
            }

            if (!_canUseCate.ContainsKey(shopId))
            {
                return string.Empty;
            }

            // Dropping the current folder keeps it from being offered again for this shop for as
            // long as the instance lives.
            IList<Sys_pictureCategory> catList = _canUseCate[shopId];
            //移除当前用的
            RemovePictureCategory(catList, curCatId);

            //获取同级的其他分类
            List<string> canUseCates = new List<string>();
            for (int i = 0; i < catList.Count; i++)
            {
                if (catList[i].Categoryparentid == curCatId)
                {
                    canUseCates.Add(catList[i].Categoryid);
                }
            }
            // Siblings are the folders that share the current folder's parent; if the current
            // folder is not found, only its children are considered.
            Sys_pictureCategory category = GetPictureCategory(shopId, curCatId);
            if (category != null)
            {
                for (int i = 0; i < catList.Count; i++)
                {
                    if (catList[i].Categoryparentid == category.Categoryparentid)
                    {
                        canUseCates.Add(catList[i].Categoryid);
                    }
                }
            }

            for (int i = 0; i < canUseCates.Count; i++)
            {
                // Each candidate costs one album-count request. Errors other than 4100 also return
                // false, so such a folder is accepted.
                if (!NeedCreateNewAlbumDir(shopId, canUseCates[i]))
                {
                    return canUseCates[i];
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// 是否要创建新相册文件夹
        /// </summary>
        /// <param name="shopId">店铺Id</param>
        /// <param name="picCategoryId">相册文件夹Id</param>
        /// <returns>是否要创建新相册文件夹</returns>
        private bool NeedCreateNewAlbumDir(int shopId, string picCategoryId, int tryNum)
        {
            // Asks Paipai for the picture count under the folder's path. Under 1024 means no new
            // folder is needed, and 1024 or more means one is.
            GetAlbumNumByPathRequest request = new GetAlbumNumByPathRequest();
            string current = GetPath(shopId, picCategoryId);
            if (!current.EndsWith("/"))
            {
                current += "/";
            }
            request.Path = current;
            GetAlbumNumByPathResponse response = ToolServer.Paipai.Picture.GetAlbumNumByPath(request, shopId);
            // The path gets a trailing slash before the request, the same form used for uploads.
            if (!response.IsError && response.TotalNum < 1024)
            {
                return false;
            }
            else if (!response.IsError && response.TotalNum >= 1024)
            {
                return true;
            }
            else if (response.IsError && response.ErrCode == "4100")
            {
                //重试下
                if (tryNum <= 3)
                {
                    // Error 4100 is retried while tryNum is at most 3; starting from 1, that makes
                    // four requests before giving up with true.
                    tryNum++;
                    return NeedCreateNewAlbumDir(shopId, picCategoryId, tryNum);
                }
                return true;
            }
            else
            {
                // Any other error reports the folder as usable.
                return false;
            }

        }

        private bool NeedCreateNewAlbumDir(int shopId, string picCategoryId)
        {
            // Entry point that starts the retry count at 1.
            return NeedCreateNewAlbumDir(shopId, picCategoryId, 1);
        }

        private bool NeedCreateNewAlbumDir(int shopId, PicMoveViewEntity picMoveEntity)
        {
            return NeedCreateNewAlbumDir(shopId, picMoveEntity.PicCategoryId);
        }

        /// <summary>
        /// 创建拍拍相册
        /// </summary>
        /// <param name="shopId"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        private CreatePaiPaiAlbumDirResponse CreatePaipaiAlbum(int shopId, int index, PicMoveViewEntity picMoveEntity)
        {
            // The new folder's parent path is derived from the current folder's path.
            CreatePaiPaiAlbumDirRequest request = new CreatePaiPaiAlbumDirRequest();
            string current = GetPath(shopId, picMoveEntity.PicCategoryId);
            if (!current.EndsWith("/"))
            {
                current += "/";
            }

            // A path of exactly two segments, such as "/a/b/", is cut to "/a/", so the new folder
            // is created beside the current one; other depths are used as they are.
            if(current.Split(new char[] {'/'}, StringSplitOptions.RemoveEmptyEntries).Length == 2)//根目录下才进行搬运
            {
                current = "/" + current.Split(new char[] {'/'}, StringSplitOptions.RemoveEmptyEntries)[0] + "/";
            }

            request.Path = current;

            string newDirName = picMoveEntity.AutoCategoryName;
            if (string.IsNullOrEmpty(newDirName))
            {
                newDirName = "自动相册";
            }
            // The folder name is the automatic name plus a yyyyMMddHHmmss timestamp, so calls a
            // second or more apart ask for different names.
            newDirName += DateTime.Now.ToString("yyyyMMddHHmmss");

            request.NewDirName = newDirName;

            CreatePaiPaiAlbumDirResponse response = ToolServer.Paipai.Picture.CreatePaiPaiAlbumDir(request, shopId);

            // On error the call recurses with index one higher, each attempt with a fresh
            // timestamp, until an attempt succeeds, returns null, or index reaches 3.
            while (response != null && response.IsError && index < 3)
            {
                index++;
                response = CreatePaipaiAlbum(shopId, index, picMoveEntity);
            }

            return response;
        }

        private bool MovePic(string path, string pictureFullName, byte[] data, int shopId, List<CommonUtil.Bean> movedPhotos,
            string sourceUrl, string shopSign, PicMoveViewEntity picMoveEntity, out string newUrl, out string errCode)
        {
            //拍拍限制图片大小为0.7M
            double maxLength = 1024 * 1024 * 0.7;
            // The upload limit is 0.7 MB, which is 734003.2 bytes. With AutoConfinePicSize set,
            // the width is first cut to SetPicSize.
            if(picMoveEntity.AutoConfinePicSize)
            {
                data = CompressImageSize(data, sourceUrl,picMoveEntity.SetPicSize);
            }
            if (data.Length >= maxLength)
            {
                // Data that is still at or over the limit goes through CompressImage until it is
                // under it.
                data = CompressImage(data, sourceUrl, maxLength);//压缩图片
            }

            bool flag = false;
            newUrl = string.Empty;
            errCode = string.Empty;
            UploadPaiPaiAlbumImageRequest request = new UploadPaiPaiAlbumImageRequest(path,pictureFullName, data);

            UploadPaiPaiAlbumImageResponse response = ToolServer.Paipai.Picture.UploadPicture(request, shopId);

            if (response != null)
            {
                if (!response.IsError)
                {
                    if (response.Pictures != null && response.Pictures.Count > 0)
                    {
                        // Only the first returned picture is used. Its sign parameter is replaced
                        // by shopSign, which is how later runs recognise it as already moved.
                        Open.Paipai.Response.Picture item = response.Pictures[0];
                        newUrl = item.URL;
                        newUrl = UrlUtil.RemoveParmFromUrl(newUrl, "sign");
                        newUrl = UrlUtil.AddParmToUrl(newUrl, "sign", shopSign);

                        // Recording the pair lets later tags and items reuse this upload instead
                        // of uploading the picture again.
                        movedPhotos.Add(new CommonUtil.Bean() { Name = sourceUrl, Value = newUrl });

                        flag = true;
                    }
                }
                else
                {
                    // errCode stays empty on a null response or on a success without pictures, so
                    // the caller's retry treats those as ordinary failures.
                    errCode = response.ErrCode;
                    CommonUtil.Log.WriteLog(response.ErrMsg + "(" + response.ErrCode + ")");
                }
            }
            else
            {
                CommonUtil.Log.WriteLog("上传拍拍图片时，response返回为空，链接为" + sourceUrl);
            }

            return flag;
        }

        /// <summary>
        /// Scales the image down to picSize pixels wide and keeps the aspect ratio; narrower
        /// images, and data that cannot be read, come back unchanged.
        /// </summary>
        private byte[] CompressImageSize(byte[] data, string url, int picSize)
        {
            Image originalImage = null;

            string qz = string.Empty;
            // The extension is taken from the last "." in the URL, and a URL without one gets
            // ".jpeg". GetFormatByExtension then rewrites unknown extensions to ".jpeg", so the
            // saved file name matches its format.
            if (!string.IsNullOrEmpty(url))
            {
                if (url.LastIndexOf(".") > 0)
                {
                    qz = url.Substring(url.LastIndexOf("."));
                }
            }

            if (string.IsNullOrEmpty(qz))
            {
                qz = ".jpeg";
            }

            ImageFormat imageFormat = GetFormatByExtension(ref qz);

            //存储大图
            string filePath = Path.Combine(AppConfig.CurrentDomainDirectory, "pic", ToolCode) + Path.DirectorySeparatorChar;
            // Resized images are written to a per-tool folder under the application directory and
            // then read back as bytes.
            if (!System.IO.Directory.Exists(filePath))
            {
                System.IO.Directory.CreateDirectory(filePath);
            }

            string newFilePath = filePath + "movePic" + DateTime.Now.Ticks + qz;
            // Ticks are taken again until the name is unused, so no existing file is overwritten.
            while (File.Exists(newFilePath))
            {
                newFilePath = filePath + "movePic" + DateTime.Now.Ticks + qz;
            }
            try
            {
                using (MemoryStream ms = new MemoryStream(data))
                {
                    originalImage = Image.FromStream(ms);
                    if (originalImage == null)
                    {
                        return data;
                    }


                    // Images no wider than picSize are returned as they are, without writing a
                    // file.
                    if (originalImage.Width > picSize)
                    {
                        double tTowidth = picSize;
                        // The height uses integer arithmetic, so 1000x333 with picSize 750 gives
                        // 333*750/1000 = 249, truncated from 249.75.
                        double tToheight = originalImage.Height * picSize / originalImage.Width;
                        data = ViaSetPicSizeMakeThumbnail(originalImage, newFilePath, tTowidth, tToheight, imageFormat);//得到新图片
                    }
                    else
                    {
                        return data;
                    }
                }
            }
            catch (Exception e)
            {
                CommonUtil.Log.WriteLog(e);
                if (originalImage != null)
                {
                    originalImage.Dispose();
                }
            }
            finally
            {
                if (originalImage != null)
                {
                    originalImage.Dispose();
                }
            }

            return data;
        }

        /// <summary>
        /// Shrinks the image until its bytes fall under maxLength. The first pass re-saves it at
        /// its original size, and each later pass cuts the width to 800 or, once it is 800 or less,
        /// scales both sides to 90 percent. For 2000x1500 the passes give 2000x1500, then 800x600,
        /// then 720x540, and so on.
        /// </summary>
        private byte[] CompressImage(byte[] data, string url, double maxLength)
        {
            Image originalImage = null;

            string qz = string.Empty;
            if (!string.IsNullOrEmpty(url))
            {
                if (url.LastIndexOf(".") > 0)
                {
                    qz = url.Substring(url.LastIndexOf("."));
                }
            }

            if (string.IsNullOrEmpty(qz))
            {
                qz = ".jpeg";
            }

            ImageFormat imageFormat = GetFormatByExtension(ref qz);

            //存储大图
            string filePath = Path.Combine(AppConfig.CurrentDomainDirectory, "pic", ToolCode) + Path.DirectorySeparatorChar;
            if (!System.IO.Directory.Exists(filePath))
            {
                System.IO.Directory.CreateDirectory(filePath);
            }

            string newFilePath = filePath + "movePic" + DateTime.Now.Ticks + qz;
            while (File.Exists(newFilePath))
            {
                newFilePath = filePath + "movePic" + DateTime.Now.Ticks + qz;
            }

            // change marks that the full-size re-save is done; each pass reads the bytes written
            // by the previous one, from the same file path.
            bool change = false;
            do
            {
                try
                {
                    using (MemoryStream ms = new MemoryStream(data))
                    {
                        originalImage = Image.FromStream(ms);
                        if (originalImage == null)
                        {
                            break;
                        }
                        double tTowidth, tToheight;
                        if (!change)
                        {
                            tTowidth = originalImage.Width;
                            tToheight = originalImage.Height;
                        }
                        else
                        {
                            // The ratio is kept: 1600x1200 becomes 800x600.
                            if (originalImage.Width > 800)
                            {
                                tTowidth = 800;
                                tToheight = originalImage.Height * 800.0 / originalImage.Width;
                            }
                            else
                            {
                                tTowidth = originalImage.Width * 0.9;
                                tToheight = originalImage.Height * 0.9;
                            }

                        }
                        data = MakeThumbnail(originalImage, newFilePath, tTowidth, tToheight, imageFormat);//得到新图片
                        change = true;
                    }
                }
                catch (Exception e)
                {
                    CommonUtil.Log.WriteLog(e);
                    if (originalImage != null)
                    {
                        originalImage.Dispose();
                    }
                    // Any exception ends the loop and returns the last bytes produced.
                    break;
                }
                finally
                {
                    if (originalImage != null)
                    {
                        originalImage.Dispose();
                    }
                }
            } while (data.Length >= maxLength);

            return data;
        }

        /// <summary>
        /// Builds the album path from category ids. The root values "根目录", "0" and empty give "/",
        /// an unknown category or one whose parent is "0" also gives "/", and each deeper level
        /// appends its own id to its parent's path. For C under B under "0", B gives "/", so C
        /// gives "/C".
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
                Sys_pictureCategory category = null;
                // Categories are cached in _dicCate after the first lookup; a category that is not
                // found is not cached.
                if (_dicCate.ContainsKey(categoryId))
                {
                    category = _dicCate[categoryId];
                }
                else
                {
                    category = this.GetPictureCategory(shopId, categoryId);
                    if (category != null)
                    {
                        _dicCate[categoryId] = category;
                    }
                }

                if (category != null)
                {
                    // The parent's trailing slash is trimmed before joining, so "/" plus C gives
                    // "/C" rather than "//C".
                    if (category.Categoryparentid != "0")
                    {
                        string parentPath = GetPath(shopId, category.Categoryparentid);

                        if (parentPath != null)
                        {
                            parentPath = parentPath.TrimEnd(new char[] { '/' });
                        }

                        path = parentPath + "/" + categoryId;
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

        /// <summary>
        /// Fits the image into towidth by toheight and keeps its aspect ratio. It does not enlarge
        /// an image when both target sides exceed the original, saves the result to newPath and
        /// returns that file's bytes, or null if no file exists. The original image is disposed
        /// here.
        /// </summary>
        public byte[] MakeThumbnail(System.Drawing.Image originalImage, string newPath, double towidth, double toheight, ImageFormat format)
        {
            byte[] data = null;
            System.Drawing.Image tImg = null;
            System.Drawing.Graphics g = null;
            try
            {
                double x;
                double y;
                int hSrc = 0;
                int wSrc = 0;
                int ow = originalImage.Width;
                int oh = originalImage.Height;

                y = toheight / Convert.ToDouble(oh);
                x = towidth / Convert.ToDouble(ow);
                // The size is kept only when both target sides exceed the original; otherwise the
                // smaller of the two ratios is applied to both sides. For 1000x500 into 800x800, x
                // is 0.8 and y is 1.6, which gives 800x400.
                if (toheight > oh && towidth > ow)
                {
                    //图小不放大
                    //此为要求优先保证图片的原始质量.
                    toheight = oh;
                    towidth = ow;
                }
                else
                {
                    if (y > x)
                    {
                        toheight = x * originalImage.Height;
                    }
                    else
                    {
                        towidth = y * originalImage.Width;
                    }
                }
                // The fractional sizes are rounded by Convert.ToInt32 and the whole source is
                // drawn into the new bitmap.
                tImg = new System.Drawing.Bitmap(Convert.ToInt32(towidth), Convert.ToInt32(toheight));
                g = System.Drawing.Graphics.FromImage(tImg);
                g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.High; //高质量
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;   //高品质
                g.Clear(Color.Transparent);
                g.DrawImage(originalImage, new Rectangle(0, 0, Convert.ToInt32(towidth), Convert.ToInt32(toheight)), new Rectangle(wSrc, hSrc, ow, oh), GraphicsUnit.Pixel);
                tImg.Save(newPath, format);
            }
            catch (Exception ex)
            {
                CommonUtil.Log.WriteLog(ex);
            }
            finally
            {
                try
                {
                    g.Dispose();
                    tImg.Dispose();
                    originalImage.Dispose();
                }
                catch (Exception ex)
                {
                    CommonUtil.Log.WriteLog(ex);
                }
            }

            // Errors while drawing or saving are only logged; the result then depends only on
            // whether a file exists at newPath.
            if (File.Exists(newPath))
            {
                data = GetImageToByteArray(newPath);
            }

            return data;
        }


        /// <summary>
        /// Stretches the image to exactly towidth by toheight, each truncated to an integer, with
        /// no ratio check; saving, disposal and the return value work as in MakeThumbnail.
        /// </summary>
        public byte[] ViaSetPicSizeMakeThumbnail(System.Drawing.Image originalImage, string newPath, double towidth, double toheight, ImageFormat format)
        {
            byte[] data = null;
            System.Drawing.Image tImg = null;
            System.Drawing.Graphics g = null;
            try
            {
                tImg = new System.Drawing.Bitmap((int)towidth, (int)toheight);
                g = System.Drawing.Graphics.FromImage(tImg);
                g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic; //高质量
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;   //高品质
                g.Clear(Color.Transparent);
                g.DrawImage(originalImage, new Rectangle(0, 0, tImg.Width, tImg.Height), new Rectangle(0, 0, originalImage.Width, originalImage.Height), GraphicsUnit.Pixel);
                tImg.Save(newPath, format);
            }
            catch (Exception ex)
            {
                CommonUtil.Log.WriteLog(ex);
            }
            finally
            {
                try
                {
                    g.Dispose();
                    tImg.Dispose();
                    originalImage.Dispose();
                }
                catch (Exception ex)
                {
                    CommonUtil.Log.WriteLog(ex);
                }
            }

            if (File.Exists(newPath))
            {
                data = GetImageToByteArray(newPath);
            }

            return data;
        }

        /// <summary>
        /// Reads the file at the given path into a byte array of its length; any exception is
        /// logged and gives null.
        /// </summary>
        private byte[] GetImageToByteArray(string url)
        {
            FileStream fs = null;
            byte[] buf = null;
            try
            {
                fs = new FileStream(url, FileMode.Open);
                int len = (int)fs.Length;
                buf = new byte[len];
                fs.Read(buf, 0, len);
            }
            catch(Exception ex)
            {
                CommonUtil.Log.WriteLog(ex);
                return null;
            }
            finally
            {
                if (fs != null)
                {
                    fs.Close();
                    fs.Dispose();
                }
            }
            

            return buf;
        }

        /// <summary>
        /// 获取图片格式。
        /// </summary>
        /// <param name="extension">指定扩展名。如为null或空返回.jpg类型。</param>
        /// <returns>图片扩展名。</returns>
        private ImageFormat GetFormatByExtension(ref string extension)
        {
            if (string.IsNullOrEmpty(extension)) return ImageFormat.Jpeg;
            ImageFormat rtn = null;
            // The extension is lowercased and trimmed in place through ref. Anything outside the
            // five listed becomes ".jpeg" with JPEG format, so the caller's file name and format
            // agree.
            extension = extension.ToLower().Trim();
            switch (extension)
            {
                case ".jpg": rtn = ImageFormat.Jpeg; break;
                case ".jpeg": rtn = ImageFormat.Jpeg; break;
                case ".gif": rtn = ImageFormat.Gif; break;
                case ".png": rtn = ImageFormat.Png; break;
                case ".bmp": rtn = ImageFormat.Bmp; break;
                default:
                    extension = ".jpeg";
                    rtn = ImageFormat.Jpeg;
                    break;
            }
            return rtn;
        }
    }
}
