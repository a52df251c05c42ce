/*
 * Batch-edits item descriptions. GetViewEntityList loads each item's name and content into view
 * entities. One of the Exe methods then fills EditedContent on every entity: find and replace,
 * cutting before or after a fragment, adding a head and foot, or one new text for all. Save writes
 * EditedContent back through the DAO in one call. Searching goes through Match, which tries
 * CurrentContent before CurrentContentFormat and tries the fragment as typed before its
 * FormatHtmlClass form. MatchOne scans char by char, optionally skipping spaces and line breaks,
 * while Compare folds case and full-width characters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Renrafen.Tool.ComModule.Batch.IDao;
using Renrafen.Tool.ComModule.Batch.IService;
using Renrafen.Tool.ComModule.Commom;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.Batch.ViewEntity;

namespace Renrafen.Tool.ComModule.Batch.Service
{
    class DescriptionTaobaoService : CommonBaseService, IDescriptionTaobaoService
    {
        /// <summary>
        /// Data source for both loading items and saving content; it is set once in the constructor
        /// and also handed to the base class through RegisterDao.
        /// </summary>
        private IDescriptionTaobaoDao _descriptionTaobaoDao;

        public DescriptionTaobaoService(IDescriptionTaobaoDao descriptionTaobaoDao)
        {
            _descriptionTaobaoDao = descriptionTaobaoDao;

            RegisterDao(_descriptionTaobaoDao);
        }

        /// <summary>
        /// Makes two DAO calls per id. An id whose item or content is missing is silently left out,
        /// so the result can be shorter than itemIds. Order follows itemIds, and a repeated id
        /// yields a repeated entry.
        /// </summary>
        public IList<DescriptionViewEntity> GetViewEntityList(IList<int> itemIds)
        {
            IList<DescriptionViewEntity> result = new List<DescriptionViewEntity>();
            if (itemIds == null || itemIds.Count <= 0)
            {
                return result;
            }
            Sp_item item;
            Sp_itemContent itemContent;
            DescriptionViewEntity viewEntity;
            foreach (int itemId in itemIds)
            {
                item = _descriptionTaobaoDao.GetItem(itemId);
                itemContent = _descriptionTaobaoDao.GetItemContent(itemId);
                viewEntity = new DescriptionViewEntity();
                if (item != null && itemContent != null)
                {
                    // ContentId and ItemId are copied here so that Save can later address the same
                    // content row.
                    viewEntity.ContentId = itemContent.Id;
                    viewEntity.CurrentContent = itemContent.Content;
                    viewEntity.ItemId = itemContent.Itemid;
                    viewEntity.ItemName = item.Name;

                    result.Add(viewEntity);
                }
            }
            return result;
        }

        /// <summary>
        /// Each entity is matched against CurrentContent first. Only if nothing is found there is
        /// CurrentContentFormat tried, and in that case the edit is built from
        /// CurrentContentFormat. With no match anywhere, EditedContent is reset to the unchanged
        /// CurrentContent, so earlier edits on the entity are overwritten.
        /// </summary>
        public IList<DescriptionViewEntity> ExeFindReplace(IList<DescriptionViewEntity> list, bool ignoreCase, bool ignoreBSD, bool ignoreBlank, bool ignoreBreakLine, string fragment, string replace)
        {
            if (list == null)
            {
                return list;
            }
            for (int i = 0; i < list.Count; i++)
            {
                // 自动将html转化为text进行查找
                var results = Match(ignoreCase, ignoreBSD, ignoreBlank, ignoreBreakLine, list[i].CurrentContent, fragment);
                if (results.Count > 0)
                {
                    // Every match's text is replaced, each occurrence of it, in one pass over
                    // CurrentContent, so a replacement is not matched again.
                    list[i].EditedContent = Regex.Replace(list[i].CurrentContent, string.Join("|", results.ConvertAll(Regex.Escape)), m => replace);
                }
                else
                {
                    // Fallback source: a match found here means EditedContent is derived from
                    // CurrentContentFormat rather than CurrentContent.
                    results = Match(ignoreCase, ignoreBSD, ignoreBlank, ignoreBreakLine, list[i].CurrentContentFormat, fragment);
                    if (results.Count > 0)
                    {
                        list[i].EditedContent = Regex.Replace(list[i].CurrentContentFormat, string.Join("|", results.ConvertAll(Regex.Escape)), m => replace);
                    }
                    else
                    {
                        list[i].EditedContent = list[i].CurrentContent;
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Uses only the first matched text, results[0]. With cutHead, everything before the first
        /// occurrence is dropped and the match is kept. For "HEAD-body-FOOT" and fragment "body",
        /// IndexOf gives 5, so the result is "body-FOOT". Without cutHead, the text from the last
        /// occurrence onward is dropped, match included. For fragment "-FOOT", LastIndexOf gives 9,
        /// so the result is "HEAD-body".
        /// </summary>
        public IList<DescriptionViewEntity> ExeCutHeadFood(IList<DescriptionViewEntity> list, bool ignoreCase, bool ignoreBSD, bool ignoreBlank, bool ignoreBreakLine, string fragment, bool cutHead)
        {
            if (list == null)
            {
                return list;
            }
            for (int i = 0; i < list.Count; i++)
            {
                // 自动将html转化为text进行查找
                var results = Match(ignoreCase, ignoreBSD, ignoreBlank, ignoreBreakLine, list[i].CurrentContent, fragment);
                if (results.Count > 0)
                {
                    if (cutHead)
                    {
                        // The match comes from a trimmed copy of the source, so this IndexOf check
                        // guards the Substring call; when it fails, the text is kept whole.
                        if (list[i].CurrentContent.IndexOf(results[0]) >= 0)
                        {
                            list[i].EditedContent = list[i].CurrentContent.Substring(list[i].CurrentContent.IndexOf(results[0]));
                        }
                        else
                        {
                            list[i].EditedContent = list[i].CurrentContent;
                        }
                    }
                    else
                    {
                        if (list[i].CurrentContent.LastIndexOf(results[0]) >= 0)
                        {
                            list[i].EditedContent = list[i].CurrentContent.Substring(0, list[i].CurrentContent.LastIndexOf(results[0]));
                        }
                        else
                        {
                            list[i].EditedContent = list[i].CurrentContent;
                        }
                    }
                }
                else
                {
                    results = Match(ignoreCase, ignoreBSD, ignoreBlank, ignoreBreakLine, list[i].CurrentContentFormat, fragment);
                    if (results.Count > 0)
                    {
                        if (cutHead)
                        {
                            if (list[i].CurrentContentFormat.IndexOf(results[0]) >= 0)
                            {
                                list[i].EditedContent = list[i].CurrentContentFormat.Substring(list[i].CurrentContentFormat.IndexOf(results[0]));
                            }
                            else
                            {
                                list[i].EditedContent = list[i].CurrentContentFormat;
                            }
                        }
                        else
                        {
                            if (list[i].CurrentContentFormat.LastIndexOf(results[0]) >= 0)
                            {
                                list[i].EditedContent = list[i].CurrentContentFormat.Substring(0, list[i].CurrentContentFormat.LastIndexOf(results[0]));
                            }
                            else
                            {
                                list[i].EditedContent = list[i].CurrentContentFormat;
                            }
                        }
                    }
                    else
                    {
                        // When neither source matches, EditedContent becomes CurrentContentFormat,
                        // not CurrentContent as in ExeFindReplace.
                        list[i].EditedContent = list[i].CurrentContentFormat;
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// A null or empty head or foot is simply not added, so passing both empty copies
        /// CurrentContent into EditedContent.
        /// </summary>
        public IList<DescriptionViewEntity> ExeAddHeadFood(IList<DescriptionViewEntity> list, string head, string foot)
        {
            if (list == null)
            {
                return list;
            }
            for (int i = 0; i < list.Count; i++)
            {
                string text = list[i].CurrentContent;
                if (!string.IsNullOrEmpty(head))
                {
                    text = head + text;
                }
                if (!string.IsNullOrEmpty(foot))
                {
                    text = text + foot;
                }
                list[i].EditedContent = text;
            }
            return list;
        }

        /// <summary>
        /// Every entity gets the same description string, including null if that is passed.
        /// </summary>
        public IList<DescriptionViewEntity> ExeNewDescription(IList<DescriptionViewEntity> list, string description)
        {
            if (list == null)
            {
                return list;
            }
            for (int i = 0; i < list.Count; i++)
            {
                list[i].EditedContent = description;
            }
            return list;
        }

        /// <summary>
        /// Preview only: it sets MatchInfo to the number of matched pieces and resets EditState to
        /// None, but leaves EditedContent untouched. The count comes from whichever source matched
        /// first, so CurrentContentFormat is counted only when CurrentContent has no match.
        /// </summary>
        public IList<DescriptionViewEntity> GetMatchResultForFindReplace(IList<DescriptionViewEntity> list, bool ignoreCase, bool ignoreBSD, bool ignoreBlank, bool ignoreBreakLine, string fragment, string replace)
        {
            if (list == null)
            {
                return list;
            }

            for (int i = 0; i < list.Count; i++)
            {
                list[i].EditState = EditStateEnum.None;

                var results = Match(ignoreCase, ignoreBSD, ignoreBlank, ignoreBreakLine, list[i].CurrentContent, fragment);
                if (results.Count > 0)
                {
                    list[i].MatchInfo = "查找到" + results.Count + "个";
                }
                else
                {
                    results = Match(ignoreCase, ignoreBSD, ignoreBlank, ignoreBreakLine, list[i].CurrentContentFormat, fragment);
                    if (results.Count > 0)
                    {
                        list[i].MatchInfo = "查找到" + results.Count + "个";
                    }
                    else
                    {
                        list[i].MatchInfo = "查找到0个";
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// Returns string.Empty when the description is acceptable, otherwise a message. The text
        /// is measured after ConvertToText strips the HTML.
        /// </summary>
        public string CheckSpContent(string spContent)
        {
            if (!string.IsNullOrEmpty(spContent))
            {
                string text = ConvertToText(spContent);

                // A description whose text is all whitespace still passes if it contains an img
                // tag, so an image-only description is allowed.
                if(string.IsNullOrEmpty(text.Trim()))
                {
                    //文字描述为空，检测图片
                    MatchCollection matchResults = System.Text.RegularExpressions.Regex.Matches(spContent, @"(\<img[^\>]+\>)|(\<IMG[^\>]+\>)|(<img(.|\s)*>)", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                    if (matchResults.Count > 0)
                    {
                        return string.Empty;
                    }
                    else
                    {
                        //文字描述为空，没有检测到图片
                        return "商品描述不能为空";
                    }
                }
                // The byte count uses Encoding.Default, the platform's default code page, so the
                // number of bytes per Chinese character depends on the machine's settings.
                if (Encoding.Default.GetByteCount(text.Trim()) > 50000)
                {
                    return "商品描述最多50000个字节";
                }
                if (Encoding.Default.GetByteCount(text.Trim()) < 1)
                {
                    return "商品描述不能少于1个字节";
                }
                return string.Empty;
            }
            else
            {
                return "商品描述不能为空";
            }
        }

        /// <summary>
        /// Builds one Sp_itemContent per entity from ItemId, ContentId and EditedContent, stamped
        /// with the local time, and sends them all in a single UpdateItemContentList call. Entities
        /// should come from GetViewEntityList so that the ids are set. An empty or null list makes
        /// no DAO call.
        /// </summary>
        public void Save(IList<DescriptionViewEntity> list)
        {
            if (list == null || list.Count <= 0)
            {
                return;
            }
            IList<Sp_itemContent> itemContentList = new List<Sp_itemContent>();
            Sp_itemContent itemContent = null;
            foreach (var viewEntity in list)
            {
                itemContent = new Sp_itemContent();
                itemContent.Itemid = viewEntity.ItemId;
                itemContent.Id = viewEntity.ContentId;
                itemContent.Content = viewEntity.EditedContent;
                itemContent.Modifydate = DateTime.Now;

                itemContentList.Add(itemContent);
            }
            _descriptionTaobaoDao.UpdateItemContentList(itemContentList);
        }

        #region 内部方法

        /// <summary>
        /// Tries the fragment as typed first. Only when that finds nothing is it transformed by
        /// FormatHtmlClass.GetFormatHtml and searched again, so a text hit always takes priority
        /// over an HTML-form hit.
        /// </summary>
        private List<string> Match(bool ignoreCase, bool ignoreBSD, bool ignoreBlank, bool ignoreBreakLine, string source, string fragment)
        {
            //优先在文本查找，如果在文本没找到，那么再在HTML语法查找
            List<string> results = new List<string>();
            results = MatchOne(ignoreCase, ignoreBSD, ignoreBlank, ignoreBreakLine, source, fragment);

            if (results.Count <= 0)
            {
                fragment = FormatHtmlClass.GetFormatHtml(fragment);
                results = MatchOne(ignoreCase, ignoreBSD, ignoreBlank, ignoreBreakLine, source, fragment);
            }

            return results;
        }

        // 匹配查找 [最长匹配可以，分号， 最短匹配可以，空格，半角全角是否兼容]
        // limitation 重复段落查找错误， 空(全角/半角)格符号
        private List<string> MatchOne(bool ignoreCase, bool ignoreBSD, bool ignoreBlank, bool ignoreBreakLine, string source, string fragment)
        {
            // Returns each matched substring of the trimmed source, in order. The same text
            // appears once per occurrence, and the list is empty when nothing matches.
            List<string> results = new List<string>();
            char[] source_chars = source.Trim().ToCharArray();
            char[] fragment_chars = fragment.Trim().ToCharArray();

            int sourceIndex = 0;
            int fragmentIndex = 0;
            int sourceStartIndex = 0;
            int fragmentBreakIndex = 0;
            // The loop stops when the source runs out or fragmentIndex reaches fragment.Length.
            // After a full match fragmentIndex goes back to 0, so scanning continues for further
            // occurrences.
            for (; sourceIndex < source_chars.Length && fragmentIndex < fragment.Length; sourceIndex++)
            {
                // 兼容空格
                if (ignoreBlank)
                {
                    // When ignoreBlank is set, spaces in the source are skipped without advancing
                    // the fragment, and spaces in the fragment are skipped without consuming
                    // source. So "a b" matches "ab".
                    if (source_chars[sourceIndex] == ' ')
                    {
                        continue;
                    }
                    // 查找的字节过短,遇到空格
                    bool breakFlag = false;
                    while (fragmentIndex < fragment_chars.Length && fragment_chars[fragmentIndex] == ' ')
                    {
                        fragmentIndex++;
                        if (fragmentIndex >= fragment.Length)
                        {
                            breakFlag = true;
                            break;
                        }
                    }
                    if (breakFlag)
                    {
                        continue;
                    }
                    // 兼容全半角空格
                    if (ignoreBSD)
                    {
                        // 12288 is the ideographic (full-width) space and 160 the non-breaking
                        // space. They are skipped on both sides only when ignoreBSD and
                        // ignoreBlank are both set.
                        if (source_chars[sourceIndex] == 12288)
                        {
                            continue;
                        }
                        while (fragmentIndex < fragment_chars.Length && fragment_chars[fragmentIndex] == 12288)
                        {
                            fragmentIndex++;
                        }
                        if (source_chars[sourceIndex] == 160)
                        {
                            continue;
                        }
                        while (fragmentIndex < fragment_chars.Length && fragment_chars[fragmentIndex] == 160)
                        {
                            fragmentIndex++;
                        }
                    }
                }

                // 兼容回车换行
                if (ignoreBreakLine)
                {
                    // CR and LF are skipped independently, so "\r\n", "\n" or no break at all in
                    // the source can line up with a fragment that has none.
                    if (source_chars[sourceIndex] == '\r')
                    {
                        continue;
                    }
                    while (fragmentIndex < fragment_chars.Length && fragment_chars[fragmentIndex] == '\r')
                    {
                        fragmentIndex++;
                    }
                    if (source_chars[sourceIndex] == '\n')
                    {
                        continue;
                    }
                    while (fragmentIndex < fragment_chars.Length && fragment_chars[fragmentIndex] == '\n')
                    {
                        fragmentIndex++;
                    }
                }

                // 一般比较
                if (fragmentIndex < fragment_chars.Length && Compare(ignoreCase, ignoreBSD, source_chars[sourceIndex], fragment_chars[fragmentIndex]))
                {
                    // sourceStartIndex is recorded on the first fragment char. Because skipped
                    // chars fall inside the span, the stored substring includes any ignored spaces
                    // or line breaks that lie between the matched characters.
                    fragmentBreakIndex = sourceIndex;
                    if (fragmentIndex == 0)
                    {
                        sourceStartIndex = sourceIndex;
                    }
                    // On the last fragment char the span from sourceStartIndex to sourceIndex is
                    // stored. For source "abXabc" and fragment "abc", the match starts at 3 and
                    // ends at 5, so "abc" is added.
                    if (fragmentIndex == fragment_chars.Length - 1 && sourceIndex - sourceStartIndex + 1 >= 0)
                    {
                        string str = new string(source_chars, sourceStartIndex, sourceIndex - sourceStartIndex + 1);
                        results.Add(str);
                        // 直接进行下一轮查找，还是按列表- 不压栈
                        fragmentIndex = 0;
                        continue;
                    }
                    fragmentIndex++;

                    continue;
                }
                // 串联记号误判
                else if (fragmentIndex > 0)
                {
                    // A partial match failed. Scanning restarts one char after where the partial
                    // match began, since the loop increments sourceIndex. In "abXabc", the failure
                    // at 'X' rewinds to index 1, which lets overlapping starts be found.
                    fragmentIndex = 0;
                    sourceIndex = sourceStartIndex;
                }
            }

            return results;
        }

        /// <summary>
        /// Case is folded first and full-width chars second. The result only says whether the two
        /// chars are equal after both optional mappings.
        /// </summary>
        private bool Compare(bool ignoreCase, bool ignoreBSD, char souce, char target)
        {
            if (ignoreCase)
            {
                souce = TranslateToLower(souce);
                target = TranslateToLower(target);
            }
            if (ignoreBSD)
            {
                souce = TranslateToDBC(souce);
                target = TranslateToDBC(target);
            }

            return souce == target;
        }

        /// <summary>
        /// 转换为小写
        /// </summary>
        private char TranslateToLower(char input)
        {
            // Lowercase chars are returned as they are. All others go through Char.ToLower, which
            // leaves non-letters unchanged.
            if (!Char.IsLower(input))
            {
                return Char.ToLower(input);
            }
            else
            {
                return input;
            }
        }

        /// <summary>
        /// 全角转半角
        /// </summary>
        private char TranslateToDBC(char input)
        {
            // Maps the ideographic space 12288 to an ASCII space. Chars 65281 to 65374 (full-width
            // forms) shift down by 65248 to ASCII 33 to 126, so full-width 'Ａ' (65313) becomes 'A'
            // (65).
            if (input == 12288)
            {
                return (char)32;
            }
            if (input > 65280 && input < 65375)
            {
                return (char)(input - 65248);
            }
            return input;
        }

        private string ConvertToText(string source)
        {
            // CR, LF and tab become spaces first, so that the ".*" patterns below, where '.' does
            // not match '\n', can remove head, script and style blocks that span several lines.
            string str = source.Replace("\r", " ");
            str = str.Replace("\n", " ");
            str = str.Replace("\t", " ");

            // 去除所有尖括号内的HTML代码，并换成换行符
            str = Regex.Replace(str, "(<head>).*(</head>)", string.Empty, RegexOptions.IgnoreCase);       //删除head标记
            // Opening script and style tags with attributes are normalized to a bare tag so that
            // the pair pattern on the next line can match them. The greedy ".*" removes everything
            // from the first opening tag to the last closing tag.
            str = Regex.Replace(str, @"<( )*script([^>])*>", "<script>", RegexOptions.IgnoreCase);         //匹配script,并替换
            str = Regex.Replace(str, "(<script>).*(</script>)", string.Empty, RegexOptions.IgnoreCase);    //匹配script标记对并删除标记对中内容
            str = Regex.Replace(str, @"<( )*style([^>])*>", "<style>", RegexOptions.IgnoreCase);           //匹配style并替换
            str = Regex.Replace(str, "(<style>).*(</style>)", string.Empty, RegexOptions.IgnoreCase);      //匹配style标记并删除标记中间内容
            str = Regex.Replace(str, @"<( )*td([^>])*>", " ", RegexOptions.IgnoreCase);                    //匹配td,换成空格
            str = Regex.Replace(str, @"<( )*br( )*>", "\r", RegexOptions.IgnoreCase);                      //匹配br，换成换行符                   
            str = Regex.Replace(str, @"<( )*li( )*>", "\r", RegexOptions.IgnoreCase);
            str = Regex.Replace(str, @"<( )*tr([^>])*>", "\r\r", RegexOptions.IgnoreCase);            //匹配tr，p段落，换成换行符             
            str = Regex.Replace(str, @"<( )*p([^>])*>", "\r\r", RegexOptions.IgnoreCase);
            str = Regex.Replace(str, @"<[^>]*>", string.Empty, RegexOptions.IgnoreCase);            //去掉余下的标签

            //对特殊字符进行处理
            str = Regex.Replace(str, @"&amp;", "&", RegexOptions.IgnoreCase);
            str = Regex.Replace(str, @"&nbsp;", " ", RegexOptions.IgnoreCase);
            str = Regex.Replace(str, @"&lt;", "<", RegexOptions.IgnoreCase);
            str = Regex.Replace(str, @"&gt;", ">", RegexOptions.IgnoreCase);
            str = Regex.Replace(str, @"&(.{2,6});", string.Empty, RegexOptions.IgnoreCase);

            // Runs of spaces collapse to one, whitespace between two CRs is dropped, and each run
            // of paired CRs left by tr and p tags becomes a single CRLF.
            str = Regex.Replace(str, @" ( )+", " ");
            str = Regex.Replace(str, @"(\r)( )+(\r)", "\r\r");
            str = Regex.Replace(str, @"(\r\r)+", "\r\n");

            return str;
        }

        #endregion
    }
}
