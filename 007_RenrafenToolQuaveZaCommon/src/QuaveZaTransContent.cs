/*
 * Strips link targets from HTML content and rebuilds the content's pictures as a string of bare
 * img tags. TransContentFunction turns each opening a, area and link tag that has a double-quoted
 * href into a bare tag. GetContentImgs runs it first, then wraps every picture URL that
 * DownloadContentPic returns for the rewritten content.
 */
using System;
using System.Collections.Generic;
using Renrafen.Tool.ComModule.Commom;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.QuaveZa.Common
{
    public static class QuaveZaTransContent
    {
        /// <summary>
        /// 转义站内内容
        /// </summary>
        /// <param name="content"></param>
        /// <returns></returns>
        public static string TransContentFunction(string content)
        {
            if (!string.IsNullOrEmpty(content))
            {
                string newcontent = string.Empty;
                // Non-breaking space characters become the &nbsp; entity before the link tags are
                // rewritten.
                content = content.Replace("\u00A0", "&nbsp;");
                // The lazy [^>]*? parts keep a match inside one tag and drop all its attributes,
                // so <a class="x" href="/p"> becomes <a>; single-quoted or unquoted href values do
                // not match, and closing tags stay.
                string pattern = "<a\\b[^>]*?href=\"([^\"]*?)\"[^>]*?>";
                string rep = "<a>";
                System.Text.RegularExpressions.Regex r = new System.Text.RegularExpressions.Regex(pattern, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                newcontent = r.Replace(content, rep);

                pattern = "<area\\b[^>]*?href=\"([^\"]*?)\"[^>]*?>";
                rep = "<area>";
                r = new System.Text.RegularExpressions.Regex(pattern, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                newcontent = r.Replace(newcontent, rep);

                pattern = "<link\\b[^>]*?href=\"([^\"]*?)\"[^>]*?>";
                rep = "<link>";
                r = new System.Text.RegularExpressions.Regex(pattern, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                newcontent = r.Replace(newcontent, rep);
                return newcontent;
            }
            return content;
        }


        /// <summary>
        /// Returns an empty string for null or empty content, when no URLs come back, or after a
        /// logged exception; otherwise it returns one img tag per URL, in list order, with the URL
        /// inserted unescaped.
        /// </summary>
        public static string GetContentImgs(string content)
        {
            string html = string.Empty;
            try
            {
                IList<string> imgList = null;
                if (!string.IsNullOrEmpty(content))
                {
                    content = TransContentFunction(content);
                    imgList = DownloadContentPic.GetAllPicUrlByItemContent(content);
                }
                if (imgList != null && imgList.Count > 0)
                {
                    foreach (string s in imgList)
                    {
                        //插入图片
                        html += "<img src=\"" + s +"\" />";
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex.ToString());
            }
            return html;
        }  

    }
}
