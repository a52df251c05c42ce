/*
 * Shared base for the upload services. It keeps the DAOs that subclasses register and forwards
 * ToolCode to each of them whenever it is set. It also turns exceptions into failed UploadMessage
 * results and converts local file URLs in HTML image tags into Windows paths. The subclasses shown
 * register their DAOs in the constructor, so every DAO is in place before a ToolCode is assigned.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Upload.IDao;
using Renrafen.Tool.ComModule.Upload.ViewEntity;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.ComModule.Upload.Service
{
    class CommonBaseService
    {
        protected IUploadPictureDao _uploadPictureDao = null;

        private IList<ICommonDaoBase> _daoList = new List<ICommonDaoBase>();

        /// <summary>
        /// Null DAOs are skipped. A DAO added after ToolCode was set does not get the current value
        /// and only receives later assignments.
        /// </summary>
        protected void RegisterDao(ICommonDaoBase dao)
        { 
            if(dao!=null)
            {
                _daoList.Add(dao);
            }
        }

        private string _toolCode;
        public string ToolCode
        {
            get => _toolCode;
            // Forwards the same value to every registered DAO, keeping them in step with the
            // service.
            set
            {
                _toolCode = value;
                foreach (ICommonDaoBase dao in _daoList)
                {
                    dao.ToolCode = value;
                }
            }
        }
       
        /// <summary>
        /// Used in catch blocks. It logs the exception and returns a failed result whose message is
        /// a fixed system-error text, then a comma and ex.Message. With a null exception only the
        /// fixed text remains.
        /// </summary>
        protected UploadMessage GetUploadMessage(Exception ex)
        {
            UploadMessage uploadMessage = new UploadMessage();

            Log.WriteLog(ex);

            uploadMessage.IsOk = false;
            uploadMessage.ErrorMessage = "系统错误";
            if (ex != null)
            {
                uploadMessage.ErrorMessage = uploadMessage.ErrorMessage + "，" + ex.Message;
            }
            return uploadMessage;
        }

        protected string ChangeUrl(string oldUrl)
        {
            string newUrl = oldUrl;
            if (!String.IsNullOrEmpty(oldUrl) && oldUrl.IndexOf("http") < 0)
            {
                newUrl = newUrl.Replace("file:///", "").Replace("/", "\\").Replace("|", ":");
            }
            return newUrl;
        }

        /// <summary>
        /// Collects the src values of img tags that point to local image files. Each tag needs a
        /// src match. The first quoted src is then taken (unquoted ones are skipped) and converted
        /// with ChangeUrl. It is kept only if the result contains a drive-letter path ending in a
        /// listed extension. The original src is stored, not the converted path, and duplicates are
        /// dropped.
        /// </summary>
        private IList<string> GetContentLocalPictureList(string content)
        {
            string allImgPattern = "(\\<img[^\\>]+\\>)|(<img(.|\\s)>)|(<img>)|(<img/>)";
            string allImgSrcPattern = "<img\\b[^<>]*?\\bsrc[\\s\\t\\r\\n]*=[\\s\\t\\r\\n]*[\"']?[\\s\\t\\r\\n]*(?<imgUrl>[^\\s\\t\\r\\n\"'<>]*)[^<>]*?/?[\\s\\t\\r\\n]*>";
            string imgSrcPattern = "<img(.|\\s)*src=\\s*((\"(?<url>[^\"]*)\")|('(?<url>[^']*)'))";
            string picFileNamePattern = @"[A-Za-z]\:\\[^\:\?\""\>\<\*]*\.([Gg][Ii][Ff]|[Jj][Pp][Gg]|[Bb][Mm][Pp]|[pP][cC][xX]|[tT][iI][fF][fF]|[jJ][pP][eE][gG]|[tT][gG][aA]|[eE][xX][iI][fF]|[fF][pP][xX]|[sS][vV][gG]|[pP][sS][dD]|[cC][dD][rR]|[pP][cC][dD]|[dD][xX][fF]|[uU][fF][oO]|[eE][pP][sS]|[rR][aA][wW]|[hH][dD][rR][iI]|[aA][iI])";
            IList<string> picList = new List<string>();
            MatchCollection allImgMc = Regex.Matches(content, allImgPattern, RegexOptions.IgnoreCase);
            for (int i = 0; i < allImgMc.Count; i++)
            {
                string allImgResult = allImgMc[i].Groups[0].Value;
                MatchCollection allImgsrcMc = Regex.Matches(allImgResult, allImgSrcPattern, RegexOptions.IgnoreCase);
                if (allImgsrcMc.Count > 0)
                {
                    MatchCollection imgSrceMc = Regex.Matches(allImgResult, imgSrcPattern, RegexOptions.IgnoreCase);
                    if (imgSrceMc.Count > 0)
                    {
                        string localPictureUrl = ChangeUrl(imgSrceMc[0].Groups["url"].Value);

                        MatchCollection picFileMc = Regex.Matches(localPictureUrl, picFileNamePattern, RegexOptions.IgnoreCase);
                        if (picFileMc.Count > 0 && !picList.Contains(imgSrceMc[0].Groups["url"].Value))
                        {
                            picList.Add(imgSrceMc[0].Groups["url"].Value);
                        }
                    }
                }
            }
            return picList;
        }

        protected string GetContent(string content, int shopId)
        {
            string newContent = content;

            return newContent;
        }
    }
}
