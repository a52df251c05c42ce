/*
 * Backs a quick picture check: it loads items that have both a description and pictures, and
 * numbers the image URLs in a description. It then turns an edited set of numbers back into a
 * description and saves the pictures and description. GetAllPicUrlByItemContent swaps each image
 * URL in the content for a 1-based number and returns number → URL. GetUpdateItemDescription takes
 * content in that form, removes the img tags of deleted numbers and puts URLs back for the rest.
 * GetSourceUrlDic pulls candidate URLs out of one regex match and keeps those that pass a check.
 * UpdateItemPicAndDesc rewrites an item's picture rows and description inside one transaction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Autofac;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.Batch.Service;
using Renrafen.Tool.ComModule.Commom;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.TransDetail.Data;
using Renrafen.Tool.ComModule.TransDetail.IBatch;
using Renrafen.Tool.ComModule.TransDetail.IDao;
using Renrafen.Tool.ComModule.TransDetail.IService;
using Renrafen.Tool.ComModule.TransDetail.ViewEntity;
using Renrafen.ToolBox.Controls.DataIO;
using static Renrafen.ToolBox.Tool.ToolServer;
using System.Text.RegularExpressions;
using Renrafen.Tool.ComModule.Commom;
using Renrafen.Tool.ComModule.DbEntity;
using System.Web;
using Renrafen.DataUtil;

namespace Renrafen.Tool.ComModule.TransDetail.Service
{
    /// <summary>
    /// 图片检测快捷操作业务逻辑服务
    /// </summary>
    internal class QuickCheckPictureService : CommonBaseService, IQuickCheckPictureService
    {
        /// <summary>
        /// 通用的dao
        /// </summary>
        private ICommonTransDetailDao _commonTransDetailDao;

        /// <summary>
        /// Used only to delete transfer records and the transferred items.
        /// </summary>
        private ITransDetailResultDao _transDetailResultDao;


        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public QuickCheckPictureService(ICommonTransDetailDao commonTransDetailDao, ITransDetailResultDao transDetailResultDao)
        {
            _commonTransDetailDao = commonTransDetailDao;
            _transDetailResultDao = transDetailResultDao;

            RegisterDao(_commonTransDetailDao);
            RegisterDao(_transDetailResultDao);
        } 
        #endregion

        /// <summary>
        /// 通过Itemid获取对应的详情和主图
        /// </summary>
        /// <param name="itemIdList">商品Id集合</param>
        /// <returns>对应的详情和主图集合</returns>
        public List<ItemPicCheckViewEntity> GetItemPicInfoList(List<int> itemIdList)
        {
            List<ItemPicCheckViewEntity> listItemPic = new List<ItemPicCheckViewEntity>();
            // A null or empty id list gives an empty result.
            if (itemIdList!=null && itemIdList.Count>0)
            {
                ItemPicCheckViewEntity entity = null;
                Sp_item sp_item;
                Sp_itemContent sp_itemContent;
                List<Sp_pictures> sp_pictures;
                foreach (int itemid in itemIdList)
                {
                    entity=new ItemPicCheckViewEntity ();
                    sp_item=_commonTransDetailDao.GetItem(itemid);
                    sp_itemContent = _commonTransDetailDao.GetItemContent(itemid);
                    sp_pictures =_commonTransDetailDao.GetItemPictures(itemid) as List<Sp_pictures>;
                    // Items with an empty description or no pictures are left out of the result.
                    if (!string.IsNullOrEmpty(sp_itemContent.Content) && sp_pictures.Count > 0)
                    {
                        entity.ItemId = itemid;
                        entity.ItemName = sp_item.Name;
                        entity.ItemContent = sp_itemContent.Content;
                        entity.PicturesList = sp_pictures;
                        listItemPic.Add(entity);
                    }
                }
            }            
            return listItemPic;
        }

        /// <summary>
        /// 获取商品的所有图片的URL地址
        /// </summary>
        /// <param name="content">商品详情内容</param>
        /// <param name="modifContent">修改替换过来的详情</param>
        /// <returns>获取商品的所有图片的URL地址</returns>
        public Dictionary<int, string> GetAllPicUrlByItemContent(string content,out string modifContent)
        {
            modifContent = string.Empty;
            Dictionary<int, string> mDic = new Dictionary<int, string>();
            // Alternatives, tried at each position: an img tag up to its src, a bare http(s) image
            // URL, a background= web address, a background= file image, and a background:url( file
            // image.
            Regex imgRe = new Regex(@"<\s*img\s+[^>]*(src)+[^>]*|" + @"http[s]?://[^<>\s&\u0022]+\.(?:jpg|gif|bmp|png|jpeg)[^<>""\s\(\)]*|" + @"(?<=background=[""]?)(http[s]?://)+[^>\s""]*|" + @"(?<=background=[""]?)file://[^>""]*\.(?:jpg|gif|bmp|png|jpeg)|" + @"(?<=background:url[(]?)file://[^>""]*\.(?:jpg|gif|bmp|png|jpeg)", RegexOptions.IgnoreCase); //源图片路径正则表达式
            MatchCollection imgmatchs = imgRe.Matches(content);
            Dictionary<string, string> mdic = new Dictionary<string, string>();
            if (imgmatchs.Count > 0)
            {
                for (int j = 0; j < imgmatchs.Count; j++)
                {
                    string matchValue = imgmatchs[j].Groups[0].Value;
                    // Keys are HTML-decoded URLs; values are the raw text as it appears in the
                    // content, which is what gets replaced.
                    mdic=GetSourceUrlDic(matchValue);
                    if (mdic != null && mdic.Count>0)
                    {
                        foreach (KeyValuePair<string, string> item in mdic)
                        {
                            // Takes the first candidate that has "//" and is not a spacer image,
                            // so each match yields at most one URL.
                            if (!item.Key.Contains("spaceball.gif") && item.Key.Contains("//"))
                            {
                                imgRe = new Regex(Regex.Escape(item.Value), RegexOptions.IgnoreCase);
                                content = imgRe.Replace(content, (j + 1).ToString(), 1);//存储sp_contentpic替换的时候Id改变
                                // Numbers come from the match index, so they are unique but can
                                // skip: if match 2 yields no URL, the keys are 1 and 3.
                                mDic.Add(j + 1,item.Key);
                                break;

                            }
                        }
                    }
                }
                // Set only when some image match was found; otherwise modifContent stays empty
                // rather than holding the original content.
                modifContent = content;//替换后的Content值  
            }
            return mDic;
        }

        /// <summary>
        /// 获取用户自定义的取代原有描述的新描述
        /// </summary>
        /// <param name="rawItemDescription">原有的商品描述</param>
        /// <param name="needDelPicIdList">需要删除的图片编号列表</param>
        /// <param name="spContentPicList">需要替换的图片编号和图片URL列表</param>
        /// <returns>返回替换原来医生滴新描述</returns>
        public string GetUpdateItemDescription(string rawItemDescription, List<int> needDelPicIdList, Dictionary<int, string> spContentPicList)
        {
            string description = string.Empty;
            string regularExpression = string.Empty;
            string newPictureTag = string.Empty;
            Regex reg = new Regex(regularExpression, RegexOptions.IgnoreCase);
            try
            {
                //生成更新描述
                foreach (int picId in needDelPicIdList)
                {
                    // Removes whole img tags whose src is exactly the quoted number; for id 3,
                    // src="30" is not matched because the closing quote is part of the pattern.
                    regularExpression = string.Format(@"(?is)<img[^>]*?src={0}[^>]*?>",'"'+ picId.ToString()+ '"');
                    reg = new Regex(regularExpression, RegexOptions.IgnoreCase);
                    newPictureTag = string.Empty;
                    rawItemDescription = reg.Replace(rawItemDescription, newPictureTag);
                }
                // Runs after the deletions, so deleted numbers no longer exist to receive a URL.
                foreach (KeyValuePair<int, string> newPicaUrl in spContentPicList)
                {
                    regularExpression = string.Format(@"(?is)src={0}",'"'+ newPicaUrl.Key.ToString()+'"');
                    reg = new Regex(regularExpression, RegexOptions.IgnoreCase);
                    // Puts the chosen URL back in place of src="N", keeping the double quotes.
                    newPictureTag = string.Format(@"src={0}",'"'+ newPicaUrl.Value+'"');
                    rawItemDescription = reg.Replace(rawItemDescription, newPictureTag);
                }
                description = rawItemDescription;

            }
            catch (Exception ex)
            {
                // On an error the method returns an empty string, not a partly edited description.
                Log.WriteLog("修改原有描述出错!" + ex);
            }
            return description;
        }

        /// <summary>
        /// 更新详情和主图信息操作（更新到数据库）
        /// </summary>
        /// <param name="spItemId">商品编号</param>
        /// <param name="spItemDesc">商品描述</param>
        /// <param name="piclist">需要更新的图片集合</param>
        /// <returns>更新字符串的结果</returns>
        public bool UpdateItemPicAndDesc(int spItemId, string spItemDesc, IList<Sp_pictures> piclist)
        {
            bool isUpdateSuccess = false;
            Session session = new Session(DbTypeEnum.Sqlite, GetDbConnString(ToolCode));
            try
            {
                // The steps below run in one transaction (the dao's sessions on this thread join
                // it), so a failure leaves the item's pictures and description as they were.
                session.BeginTransaction();
                ImageOperator imgOperate = new ImageOperator();
                // All picture rows of the item are deleted first, then the kept ones are inserted
                // again below.
                _commonTransDetailDao.DeleteSpPicture(spItemId);
                int pickIndex = 0;
                foreach (Sp_pictures pic in piclist)
                {
                    // Pictures marked -1 are dropped; the rest are renumbered from 0 in list
                    // order, so indexes [2, -1, 5] become 0 and 1.
                    if (pic.Picindex != -1)
                    {
                        pic.Picindex = pickIndex;
                        // A path without pic\ is treated as not yet stored locally and is
                        // converted, using the online key of the picture's own item.
                        if (!pic.Localpath.Contains(@"pic\"))
                        {
                            string onlinekey = _commonTransDetailDao.GetItem(pic.Itemid).Onlinekey;
                            pic.Localpath = imgOperate.TransPicture(pic.Localpath, ToolCode, onlinekey, TransPictureType.ContentPic, true);
                        }
                        // The first kept picture becomes the item's main photo; the item is
                        // updated only when the photo changes.
                        if (pic.Picindex == 0)
                        {
                            Sp_item spItem = _commonTransDetailDao.GetItem(spItemId);
                            if (spItem.Photo != pic.Localpath)
                            {
                                spItem.Photo = pic.Localpath;
                                _commonTransDetailDao.UpdateSpItem(spItem);
                            }
                        }
                        _commonTransDetailDao.InsertSpPictures(pic);
                        ++pickIndex;
                    }
                }
                Sp_itemContent spItemContent = _commonTransDetailDao.GetItemContent(spItemId);
                // The description is replaced whole with the text given by the caller.
                spItemContent.Content = spItemDesc;
                _commonTransDetailDao.UpdateSpItemContent(spItemContent);
                session.Commit();
                isUpdateSuccess = true;
            }
            catch (Exception ex)
            {
                // Undoes the deletes and inserts; the method then reports false.
                session.Rollback();
                Log.WriteLog("更新主图和描述信息出错!" + ex);
            }
            return isUpdateSuccess;
        }

        /// <summary>
        /// 删除搬家信息和被搬家的数据
        /// </summary>
        /// <param name="itemIdList">商品Id</param>
        public void DeleteTransferRecordAndItems(IList<int> itemIdList)
        {
            _transDetailResultDao.DeleteFilterTransferRecordAndItems(itemIdList);
        }

        /// <summary>
        /// 获取原图URL地址
        /// </summary>
        /// <param name="mValue">图片URL正则表达式</param>
        /// <returns>返回图片的地址</returns>
        private Dictionary<string,string> GetSourceUrlDic(string mValue)
        {
            Dictionary<string, string> mdic = new Dictionary<string, string>();
            List<string> mlist = new List<string>();
            if (string.IsNullOrEmpty(mValue))
            {
                return mdic;
            }
            string keystr = string.Empty;
            string valuestr = string.Empty;
            // A bare URL match is used as both key and value, with no validation.
            if (mValue.StartsWith("http", StringComparison.OrdinalIgnoreCase) || mValue.StartsWith("https",StringComparison.OrdinalIgnoreCase))
            {
                keystr = mValue;
                valuestr = mValue;
                mdic[keystr] = valuestr;
            }
            else
            {
                string mtempvalue = string.Empty;//转载地址
                // Collects each alt=, src= and url( text in the match, once each, in the order
                // found.
                MatchCollection aRx = Regex.Matches(mValue, @"alt=(?([""'])[""']([^""']+?)[""']|\s*[^\s?]*)|" + @"src=(?([""'])[""']([^""']+?)[""']|\s*[^\s>]*)|" + @"url\((?([""'])[""']([^""']+?)[""']|\s*[^\s?]*)\)");
                if (aRx != null && aRx.Count > 0)
                {
                    foreach (Match aRxMatch in aRx)
                    {
                        mtempvalue = aRxMatch.Groups[0].Value;
                        if (!mlist.Contains(mtempvalue))
                        {
                            mlist.Add(mtempvalue);
                        }
                    }
                    if (string.IsNullOrEmpty(mtempvalue) || !Regex.IsMatch(mtempvalue,
                                  @"alt=(?([""'])[""']([^""']+?)[""']|\s*[^\s?]*)|" + @"src=(?([""'])[""']([^""']+?)[""']|\s*[^\s>]*)|" + @"url\((?([""'])[""']([^""']+?)[""']|\s*[^\s?]*)\)"))
                    {
                        return mdic;
                    }
                }
                else
                {
                    MatchCollection aRx1 = Regex.Matches(mValue, @"(?<url>(file:///)?[^\u0022]+\.(?:jpg|gif|bmp|png|jpeg))[\s\u0022]?");
                    if (aRx1 != null && aRx1.Count > 0)
                    {
                        foreach (Match aRxMatch in aRx1)
                        {
                            mtempvalue = aRxMatch.Groups["url"].Value;
                            if (!string.IsNullOrEmpty(mtempvalue.Trim()))
                            {
                                mlist.Add(mtempvalue);
                            }
                        }
                    }
                }
                // Sorted, so alt= entries come before src= and url( entries.
                mlist.Sort();
                foreach (string item in mlist)
                {
                    // Takes the text between the first and last double quote. For example,
                    // src="a.jpg&amp;b" gives the value a.jpg&amp;b and, after HTML decoding, the
                    // key a.jpg&b.
                    if (item.IndexOf('"') > 0)
                    {
                        int startIndex = item.IndexOf('"') + 1;
                        int Length = item.LastIndexOf('"') - item.IndexOf('"') - 1;
                        if (startIndex >= 0 && Length > 0)
                        {
                            valuestr = item.Substring(startIndex, Length).Trim('\'');
                            keystr = HttpUtility.HtmlDecode(valuestr);
                        }
                    }
                    else if (item.IndexOf('\'') > 0)
                    {
                        int startIndex = item.IndexOf('\'') + 1;
                        int Length = item.LastIndexOf('\'') - item.IndexOf('\'') - 1;
                        if (startIndex >= 0 && Length > 0)
                        {
                            valuestr = item.Substring(startIndex, Length).Trim('\'');
                            keystr = HttpUtility.HtmlDecode(valuestr);
                        }
                    }
                    else if (item.Substring(item.Length-1,1)=="/")
                    {
                        // An unquoted value ending in "/": src=a.jpg/ has length 10 with '=' at 3,
                        // giving start 4 and length 5, so "a.jpg".
                        int startIndex = item.IndexOf('=') + 1;
                        int Length = item.Length - item.IndexOf('=') - 2;
                        if (startIndex >= 0 && Length > 0)
                        {
                            valuestr = item.Substring(startIndex, Length).Trim('\'');
                            keystr = HttpUtility.HtmlDecode(valuestr);
                        }
                    }          
                    else
                    {
                        // Everything after '='; a path from the fallback regex has no '=', so
                        // IndexOf gives -1, the start becomes 0 and the whole path is used.
                        int startIndex = item.IndexOf('=') + 1;
                        if (startIndex >= 0)
                        {
                            valuestr = item.Substring(startIndex).Trim('\'');
                            keystr = HttpUtility.HtmlDecode(valuestr);
                        }
                    }

                    bool isValidate = true;

                    // File URLs are kept only if System.Uri can parse them.
                    if (keystr.IndexOf(@"file:///", StringComparison.OrdinalIgnoreCase) >= 0 || keystr.IndexOf(@"file:\\", StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        try
                        {
                            new Uri(keystr);
                        }
                        catch (Exception)
                        {
                            isValidate = false;
                        }
                    }
                    else if (UrlUtil.IsValidUrl(keystr))
                    {
                        try
                        {
                            UrlUtil.GetHttpWebRequest(keystr);
                        }
                        catch (Exception)
                        {
                            // On a failed request the URL is retried with about: turned into
                            // http:, or with http: put in front; the rewritten form becomes the
                            // key while the value stays raw.
                            try
                            {
                                if (keystr.StartsWith("about:"))
                                {
                                    keystr = keystr.Replace("about:", "http:");
                                }
                                if (!keystr.StartsWith("http:"))
                                {
                                    keystr = "http:" + keystr;
                                }
                                UrlUtil.GetHttpWebRequest(keystr);
                            }
                            catch (Exception)
                            {
                                isValidate = false;
                            }
                        }
                    }
                    else
                    {
                        Match m = Regex.Match(keystr, @"http://[\S]+?\.jpg|\.gif|\.png|\.jpeg|\.bmp", RegexOptions.IgnoreCase);

                        if (m.Success)
                        {
                            isValidate = true;
                        }
                        else
                        {
                            isValidate = false;
                        }
                    }
                    if (isValidate && !string.IsNullOrEmpty(keystr.Trim()))
                    {
                        // Keys and values are trimmed; a later candidate with the same key
                        // overwrites the earlier one.
                        mdic[keystr.Trim()] = valuestr.Trim();
                    }
                }
            }
            return mdic;
        }

    }
}
