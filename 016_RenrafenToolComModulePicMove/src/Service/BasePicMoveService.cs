/*
 * Supplies shared helpers for picture-move services: per-shop picture category lookups cached in a
 * dictionary, pulling an image address out of markup or a file URL, downloading an image into
 * bytes, deriving a usable file name, and building the per-item result entity shown in the view.
 * The two category lookups share the shopCateDic cache, so whichever runs first for a shop loads
 * the list and the other reuses it. Download outcomes and failure counts end up in
 * GetPicMoveItemViewEntity, which turns them into a state, a message and button texts.
 */
namespace Renrafen.Tool.ComModule.PicMove.Service
{
    using Renrafen.CommonUtil;
    using Renrafen.Tool.ComModule.Commom;
    using Renrafen.Tool.ComModule.PicMove;
    using Renrafen.Tool.ComModule.PicMove.ViewEntity;
    using Renrafen.ToolBox.DbEntity;
    using Renrafen.ToolBox.Tool;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Runtime.CompilerServices;
    using System.Text.RegularExpressions;
    using System.Web;

    internal class BasePicMoveService : CommonBaseService
    {
        /// <summary>
        /// Category lists keyed by shop id, filled on the first lookup for each shop. A null or
        /// empty list is stored too, so that shop is not queried again, and nothing in this class
        /// clears entries.
        /// </summary>
        public Dictionary<int, IList<Sys_pictureCategory>> shopCateDic = new Dictionary<int, IList<Sys_pictureCategory>>();

        public BasePicMoveService()
        {
        }

        /// <summary>
        /// Returns the first category whose Categoryid equals categoryId under case-sensitive
        /// ordinal comparison, or null when the shop has no categories or none match.
        /// </summary>
        protected Sys_pictureCategory GetPictureCategory(int shopId, string categoryId)
        {
            IList<Sys_pictureCategory> pictureCategoryList = null;
            if (this.shopCateDic.ContainsKey(shopId))
            {
                pictureCategoryList = this.shopCateDic[shopId];
            }
            else
            {
                pictureCategoryList = ToolServer.ShopData.GetPictureCategoryList(shopId);
                this.shopCateDic[shopId] = pictureCategoryList;
            }
            if (pictureCategoryList == null || (pictureCategoryList.Count <= 0))
            {
                return null;
            }
            foreach (Sys_pictureCategory category2 in pictureCategoryList)
            {
                if (category2.Categoryid == categoryId)
                {
                    return category2;
                }
            }
            return null;
        }

        private string GetSourceUrl(string mValue)
        {
            if (string.IsNullOrEmpty(mValue))
            {
                return string.Empty;
            }
            // Conditional pattern: if a double quote follows src=, it matches the quoted value;
            // otherwise it matches optional whitespace and then a run of non-whitespace
            // characters.
            string pattern = "src=(?(\")\"([^\"]*?)\"|\\s*[^\\s]*)";
            string str2 = string.Empty;
            if (mValue.StartsWith("http", StringComparison.OrdinalIgnoreCase))
            {
                return mValue;
            }
            string str3 = string.Empty;
            string str4 = @"(?<url>file:///[^\u0022]+\.(?:jpg|gif|bmp|png|jpeg))[\s\u0022]?";
            Match match = Regex.Match(mValue, str4);
            if (match.Success)
            {
                str3 = match.Groups["url"].Value;
                if (string.IsNullOrEmpty(str3))
                {
                    return string.Empty;
                }
            }
            else
            {
                match = Regex.Match(mValue, pattern);
                if (match.Success)
                {
                    str3 = match.Groups[0].Value;
                }
                if (string.IsNullOrEmpty(str3) || !Regex.IsMatch(str3, pattern))
                {
                    return string.Empty;
                }
            }
            // Quoted form: takes the text between the first and last quote. For src="a&amp;b.jpg"
            // the first quote is at index 4, so the cut starts at 5 and yields a&b.jpg after
            // decoding.
            if (str3.IndexOf('"') > 0)
            {
                int startIndex = str3.IndexOf('"') + 1;
                int length = (str3.LastIndexOf('"') - str3.IndexOf('"')) - 1;
                if ((startIndex <= 0) || (length <= 0))
                {
                    return string.Empty;
                }
                str2 = HttpUtility.HtmlDecode(str3.Substring(startIndex, length));
            }
            else
            {
                // Unquoted value ending in a slash, as in a self-closing tag, drops the slash. For
                // src=a.jpg/ the equals sign is at 3, so the cut starts at 4 with length 10-3-2=5,
                // giving a.jpg.
                if (str3.Substring(str3.Length - 1, 1) == "/")
                {
                    int num3 = str3.IndexOf('=') + 1;
                    int num4 = (str3.Length - str3.IndexOf('=')) - 2;
                    if ((num3 <= 0) || (num4 <= 0))
                    {
                        return string.Empty;
                    }
                    return HttpUtility.HtmlDecode(str3.Substring(num3, num4));
                }
                int num5 = str3.IndexOf('=') + 1;
                if (num5 <= 0)
                {
                    return string.Empty;
                }
                str2 = HttpUtility.HtmlDecode(str3.Substring(num5));
            }
            return str2;
        }

        /// <summary>
        /// Downloads url into data and returns whether it counts as a success. A payload whose
        /// length is one of the two listed values is a failure only when the address contains
        /// qpic.cn. Any exception is logged, its message goes to errorMsg, and false is returned.
        /// </summary>
        protected bool GetDataByUrl(string url, out byte[] data, out string errorMsg)
        {
            bool flag = false;
            errorMsg = "";
            data = null;
            try
            {
                data = DownloadAndChangePic.DownloadPicToBytes(url);
                if ((data != null) && ((data.Length == 0xe73) || (data.Length == 0x849)))
                {
                    if (url.IndexOf("qpic.cn", StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        flag = false;
                    }
                    else
                    {
                        flag = true;
                    }
                }
                else
                {
                    flag = true;
                }
            }
            catch (Exception exception)
            {
                flag = false;
                errorMsg = exception.Message;
                Log.WriteLog(exception);
            }
            return flag;
        }

        /// <summary>
        /// Same cached lookup as GetPictureCategory, filling shopCateDic the same way on a miss,
        /// but it only reports whether the shop has a category with this id.
        /// </summary>
        protected bool GetImgSortExist(int shopId, string categoryId)
        {
            IList<Sys_pictureCategory> pictureCategoryList = null;
            if (this.shopCateDic.ContainsKey(shopId))
            {
                pictureCategoryList = this.shopCateDic[shopId];
            }
            else
            {
                pictureCategoryList = ToolServer.ShopData.GetPictureCategoryList(shopId);
                this.shopCateDic[shopId] = pictureCategoryList;
            }
            if (pictureCategoryList == null || (pictureCategoryList.Count <= 0))
            {
                return false;
            }
            foreach (Sys_pictureCategory category2 in pictureCategoryList)
            {
                if (category2.Categoryid == categoryId)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Takes the last segment of sourceUrl as the name. A name with a jpg, gif, png, jpeg or
        /// bmp extension is kept. Any other name with a dot after its first character keeps the
        /// text before that dot plus .jpg, so photo.webp becomes photo.jpg. An empty result, a Path
        /// error or a name without such a dot becomes a new GUID plus .jpg.
        /// </summary>
        protected string GetFileName(string sourceUrl)
        {
            string path = string.Empty;
            try
            {
                path = Path.GetFileName(sourceUrl);
            }
            catch
            {
            }
            if (string.IsNullOrEmpty(path))
            {
                Guid guid = Guid.NewGuid();
                path = guid.ToString() + ".jpg";
            }
            else if (((!path.EndsWith(".jpg", StringComparison.OrdinalIgnoreCase) && !path.EndsWith(".gif", StringComparison.OrdinalIgnoreCase)) && (!path.EndsWith(".png", StringComparison.OrdinalIgnoreCase) && !path.EndsWith(".jpeg", StringComparison.OrdinalIgnoreCase))) && !path.EndsWith(".bmp", StringComparison.OrdinalIgnoreCase))
            {
                if (path.IndexOf(".") > 0)
                {
                    path = path.Substring(0, path.IndexOf(".")) + ".jpg";
                }
                else
                {
                    path = Guid.NewGuid().ToString() + ".jpg";
                }
            }
            // Windows file names cannot contain a question mark.
            path = path.Replace('?', ' ');
            return path;
        }

        private bool IsLoalPic(string url, out string file)
        {
            file = string.Empty;
            if (string.IsNullOrEmpty(url))
            {
                return false;
            }
            bool flag = false;
            if ((url.IndexOf("file:///", StringComparison.OrdinalIgnoreCase) >= 0) || (url.IndexOf(@"file:\\", StringComparison.OrdinalIgnoreCase) >= 0))
            {
                try
                {
                    Uri uri = new Uri(url);
                    file = uri.LocalPath;
                    flag = true;
                }
                catch
                {
                }
            }
            return flag;
        }

        /// <summary>
        /// Builds the result row for one item. With no urgent error and zero timeOut and notFind,
        /// the row is AllSuccess with no retry text, and count is reported as the number moved, or
        /// as a nothing-to-move message when it is zero.
        /// </summary>
        protected PicMoveItemViewEntity GetPicMoveItemViewEntity(int count, int timeOut, int notFind, KeyValuePair<int, string> itemIdToName, bool urgentErrOccor, string urgentErrInfo)
        {
            PicMoveItemViewEntity entity = new PicMoveItemViewEntity {
                UrgentErrInfo = urgentErrInfo,
                UrgentErrOccor = urgentErrOccor
            };
            if (!(entity.UrgentErrOccor || ((timeOut != 0) || (notFind != 0))))
            {
                if (count <= 0)
                {
                    entity.MovedMsg = string.Format("没有图片需要搬家", count);
                }
                else
                {
                    entity.MovedMsg = string.Format("搬家成功{0}张", count);
                }
                entity.ItemId = itemIdToName.Key;
                entity.ItemName = itemIdToName.Value;
                entity.ModifyText = "编辑";
                entity.MoveState = PicMoveItemViewEntity.MoveStateEnum.AllSuccess;
                entity.RegainMoveText = "";
                entity.RemoveText = "移除";
                return entity;
            }
            // Any failure makes the row PartialFailed with the retry action. An urgent error takes
            // precedence over the counts when the message is chosen.
            entity.ItemId = itemIdToName.Key;
            entity.ItemName = itemIdToName.Value;
            entity.ModifyText = "编辑";
            entity.MoveState = PicMoveItemViewEntity.MoveStateEnum.PartialFailed;
            entity.RegainMoveText = "重新搬家";
            entity.RemoveText = "移除";
            if (entity.UrgentErrOccor)
            {
                entity.MovedMsg = "搬家过程中出现错误，请按提示修正错误后重新搬家";
            }
            else if ((timeOut > 0) && (notFind > 0))
            {
                entity.MovedMsg = string.Format("搬家成功{0}张，失败{1}张，其中图片{2}张不存在或无法搬家，{3}张搬家超时，建议尝试重新搬家", new object[] { (count - notFind) - timeOut, notFind + timeOut, notFind, timeOut });
            }
            else if (timeOut > 0)
            {
                entity.MovedMsg = string.Format("搬家成功{0}张，失败{1}张，{2}张搬家超时，建议尝试重新搬家", count - timeOut, timeOut, timeOut);
            }
            else
            {
                entity.MovedMsg = string.Format("搬家成功{0}张，{1}张图片不存在或无法搬家", count - notFind, notFind);
            }
            return entity;
        }
    }
}
