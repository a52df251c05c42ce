/*
 * Loads Paipai item descriptions into DescriptionViewEntity rows and computes an edited
 * description for each row with one of four batch operations. It also validates description text
 * and writes the edited rows back through the DAO. Find-replace, cut head/foot and match counting
 * share one search: Match tries the fragment as typed, then its HTML-formatted form, first against
 * CurrentContent and then against CurrentContentFormat, and the first text with any hit decides
 * the row. The Exe methods change the passed entities in place and return the same list, and Save
 * then persists EditedContent.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Renrafen.Tool.ComModule.Batch.IDao;
using Renrafen.Tool.ComModule.Batch.IService;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.Tool.ComModule.Commom;
using Renrafen.Tool.ComModule.DbEntity;
using System.Text.RegularExpressions;

namespace Renrafen.Tool.ComModule.Batch.Service
{
    /// <summary>
    /// 类名称：DescriptionPaipaiService
    /// 描述： 拍拍批量修改描述的Service
    /// </summary>
    class DescriptionPaipaiService : CommonBaseService, IDescriptionPaipaiService
    {

        /// <summary>
        /// 拍拍批量修改描述的Dao
        /// </summary>
        private IDescriptionPaipaiDao _descriptionPaipaiDao;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="descriptionPaipaiDao"></param>
        public DescriptionPaipaiService(IDescriptionPaipaiDao descriptionPaipaiDao)
        {
            _descriptionPaipaiDao = descriptionPaipaiDao;
            RegisterDao(_descriptionPaipaiDao);
        }

        /// <summary>
        /// 根据商品Id获取描述批量修改视图实体列表
        /// </summary>
        /// <param name="itemIds">商品Id列表</param>
        /// <returns>描述批量修改视图实体列表</returns>
        public IList<DescriptionViewEntity> GetViewEntityList(IList<int> itemIds)
        {
            // An empty list, not null, is returned for null or empty input, so callers can iterate
            // the result directly.
            IList<DescriptionViewEntity> list = new List<DescriptionViewEntity>();

            if (itemIds == null || itemIds.Count <= 0)
                return list;
            Sp_item item = null;
            Sp_itemContent content = null;
            DescriptionViewEntity viewEntity = null;

            // Each id costs two DAO lookups. An id whose item or content row is missing is left
            // out, so the result can be shorter than itemIds while keeping their order.
            foreach (int itemId in itemIds)
            {
                item = _descriptionPaipaiDao.GetItem(itemId);
                content = _descriptionPaipaiDao.GetItemContent(itemId);
                viewEntity = new DescriptionViewEntity();
                if (item != null && content != null)
                {
                    viewEntity.ContentId = content.Id;
                    viewEntity.CurrentContent = content.Content;
                    // ItemId comes from the content row; both rows were fetched with the same
                    // itemId.
                    viewEntity.ItemId = content.Itemid;
                    viewEntity.ItemName = item.Name;
                    list.Add(viewEntity);
                }
            }
            return list;
        }

        /// <summary>
        /// 查找替换
        /// </summary>
        /// <param name="list">描述批量修改视图实体列表</param>
        /// <param name="ignoreCase">忽略大小写</param>
        /// <param name="ignoreBSD">忽略全半角</param>
        /// <param name="ignoreBlank">忽略空格</param>
        /// <param name="ignoreBreakLine">忽略回车换行</param>
        /// <param name="fragment">查找内容</param>
        /// <param name="replace">替换内容</param>
        /// <returns>有效的描述批量修改视图实体列表</returns>
        public IList<DescriptionViewEntity> ExeFindReplace(IList<DescriptionViewEntity> list,
            bool ignoreCase, bool ignoreBSD, bool ignoreBlank, bool ignoreBreakLine, string fragment, string replace)
        {
            // A null list is returned as null, and the other list methods below follow the same
            // rule.
            if (list == null) return list;
            // For each row, CurrentContent is searched first and CurrentContentFormat only when
            // that finds nothing. A row with no hit in either gets CurrentContentFormat copied
            // unchanged into EditedContent.
            for (int i = 0; i < list.Count; i++)
            {
                // source元素
                List<string> sourceElement = Match(ignoreCase, ignoreBSD, ignoreBlank, ignoreBreakLine, list[i].CurrentContent, fragment);
                // Matched elements are copied from the source text itself, so replacing them as
                // plain text finds them even when case, width or blanks were ignored while
                // matching. All are replaced in one pass, so a replacement is not matched again.
                if (sourceElement.Count > 0)
                {
                    // The evaluator lambda inserts replace literally, so sequences such as $1 or
                    // $$ in the user's replacement text are not read as substitution syntax, as
                    // they would be with the string overload. Escaping the elements keeps
                    // characters such as '(' or '.' in descriptions from acting as regex syntax.
                    // For example, the elements "a.b" and "A.B" become the pattern a\.b|A\.B.
                    list[i].EditedContent = Regex.Replace(list[i].CurrentContent, string.Join("|", sourceElement.ConvertAll(Regex.Escape)), m => replace);
                    continue;
                }

                // sourceFormat 元素
                sourceElement = Match(ignoreCase, ignoreBSD, ignoreBlank, ignoreBreakLine, list[i].CurrentContentFormat, fragment);
                if (sourceElement.Count > 0)
                {
                    // Same replacement, but built from CurrentContentFormat, so EditedContent for
                    // such a row is based on that text rather than on CurrentContent.
                    list[i].EditedContent = Regex.Replace(list[i].CurrentContentFormat, string.Join("|", sourceElement.ConvertAll(Regex.Escape)), m => replace);
                    continue;
                }

                // No match result
                list[i].EditedContent = list[i].CurrentContentFormat;
            }
            return list;
        }

        /// <summary>
        /// 去头去尾
        /// </summary>
        /// <param name="list">描述批量修改视图实体列表</param>
        /// <param name="ignoreCase">忽略大小写</param>
        /// <param name="ignoreBSD">忽略全半角</param>
        /// <param name="ignoreBlank">忽略空格</param>
        /// <param name="ignoreBreakLine">忽略回车换行</param>
        /// <param name="fragment">关键词</param>
        /// <param name="cutHead">True:去头(有效值)  Fasel:去尾</param>
        /// <returns>有效的描述批量修改视图实体列表</returns>
        public IList<DescriptionViewEntity> ExeCutHeadFood(IList<DescriptionViewEntity> list, 
            bool ignoreCase, bool ignoreBSD, bool ignoreBlank, bool ignoreBreakLine, string fragment, bool cutHead)
        {
            if (list == null) return list;
            for (int i = 0; i < list.Count; i++)
            {
                // source元素
                List<string> sourceElement = Match(ignoreCase, ignoreBSD, ignoreBlank, ignoreBreakLine, list[i].CurrentContent, fragment);
                if (sourceElement.Count > 0)
                {
                    // Only the first matched element is used as the cut point. Cutting the head
                    // keeps the text from its first occurrence onward, keyword included. Cutting
                    // the foot keeps everything before its last occurrence, keyword excluded.
                    // Example: content "aaKEYbbKEYcc" and fragment "key" with ignoreCase give
                    // "KEYbbKEYcc" for head and "aaKEYbb" for foot.
                    if (cutHead)
                    {
                        // The element was taken from the trimmed copy, but IndexOf runs on the
                        // untrimmed content. If the lookup still returns -1, the else branch keeps
                        // the content unchanged.
                        if (list[i].CurrentContent.IndexOf(sourceElement[0]) >= 0)
                        {
                            list[i].EditedContent = list[i].CurrentContent.Substring(list[i].CurrentContent.IndexOf(sourceElement[0]));
                        }
                        else
                        {
                            list[i].EditedContent = list[i].CurrentContent;
                        }
                    }
                    else
                    {
                        if (list[i].CurrentContent.LastIndexOf(sourceElement[0]) >= 0)
                        {
                            list[i].EditedContent = list[i].CurrentContent.Substring(0, list[i].CurrentContent.LastIndexOf(sourceElement[0]));
                        }
                        else
                        {
                            list[i].EditedContent = list[i].CurrentContent;
                        }
                    }
                    continue;
                }

                // sourceFormat 元素
                sourceElement = Match(ignoreCase, ignoreBSD, ignoreBlank, ignoreBreakLine, list[i].CurrentContentFormat, fragment);
                if (sourceElement.Count > 0)
                {
                    // Same cut rules, applied to CurrentContentFormat because CurrentContent had
                    // no hit.
                    if (cutHead)
                    {
                        if (list[i].CurrentContentFormat.IndexOf(sourceElement[0]) >= 0)
                        {
                            list[i].EditedContent = list[i].CurrentContentFormat.Substring(list[i].CurrentContentFormat.IndexOf(sourceElement[0]));
                        }
                        else
                        {
                            list[i].EditedContent = list[i].CurrentContentFormat;
                        }
                    }
                    else
                    {
                        if (list[i].CurrentContentFormat.LastIndexOf(sourceElement[0]) >= 0)
                        {
                            list[i].EditedContent = list[i].CurrentContentFormat.Substring(0, list[i].CurrentContentFormat.LastIndexOf(sourceElement[0]));
                        }
                        else
                        {
                            list[i].EditedContent = list[i].CurrentContentFormat;
                        }
                    }
                    continue;
                }

                // No match result
                list[i].EditedContent = list[i].CurrentContentFormat;
            }
            return list;
        }

        /// <summary>
        /// 加前加后
        /// </summary>
        /// <param name="list">描述批量修改视图实体列表</param>
        /// <param name="head">前</param>
        /// <param name="foot">后</param>
        /// <returns>有效的描述批量修改视图实体列表</returns>
        public IList<DescriptionViewEntity> ExeAddHeadFood(IList<DescriptionViewEntity> list, string head, string foot)
        {
            if (list == null) return list;
            for (int i = 0; i < list.Count; i++)
            {
                // 修改后的内容
                string editContent = list[i].CurrentContent;
                if (!string.IsNullOrEmpty(head))
                {
                    editContent = head + editContent;
                }
                if (!string.IsNullOrEmpty(foot))
                {
                    editContent = editContent + foot;
                }
                list[i].EditedContent = editContent;
            }
            return list;
        }


        /// <summary>
        /// 新建
        /// </summary>
        /// <param name="list">描述批量修改视图实体列表</param>
        /// <param name="description">新建的内容</param>
        /// <returns>有效的描述批量修改视图实体列表</returns>
        public IList<DescriptionViewEntity> ExeNewDescription(IList<DescriptionViewEntity> list, string description)
        {
            if (list == null) return list;
            for (int i = 0; i < list.Count; i++)
            {
                // Every row gets the same text, null included. No validation happens here;
                // CheckSpContent is called separately.
                list[i].EditedContent = description;
            }
            return list;
        }

        /// <summary>
        /// 获取查找替换匹配结果
        /// </summary>
        /// <param name="list">描述批量修改视图实体列表</param>
        /// <param name="ignoreCase">忽略大小写</param>
        /// <param name="ignoreBSD">忽略全半角</param>
        /// <param name="ignoreBlank">忽略空格</param>
        /// <param name="ignoreBreakLine">忽略回车换行</param>
        /// <param name="fragment">查找内容</param>
        /// <param name="replace">替换文本</param>
        /// <returns>视图实体列表</returns>
        public IList<DescriptionViewEntity> GetMatchResultForFindReplace(IList<DescriptionViewEntity> list,
            bool ignoreCase, bool ignoreBSD, bool ignoreBlank, bool ignoreBreakLine, string fragment, string replace)
        {
            if (list == null) return list;
            for (int i = 0; i < list.Count; i++)
            {
                // EditState is reset to None on every row, whether or not the row matches.
                list[i].EditState = EditStateEnum.None;
                // source元素
                List<string> sourceElement = Match(ignoreCase, ignoreBSD, ignoreBlank, ignoreBreakLine, list[i].CurrentContent, fragment);
                if (sourceElement.Count > 0)
                {
                    // The number is how many non-overlapping matches MatchOne found in the first
                    // of the two texts that has any. CurrentContentFormat is counted only when
                    // CurrentContent has none.
                    list[i].MatchInfo = "查找到" + sourceElement.Count + "个";
                    continue;
                }
                // sourceFormat 元素
                sourceElement = Match(ignoreCase, ignoreBSD, ignoreBlank, ignoreBreakLine, list[i].CurrentContentFormat, fragment);
                if (sourceElement.Count > 0)
                {
                    list[i].MatchInfo = "查找到" + sourceElement.Count + "个";
                    continue;
                }

                // No match result
                list[i].MatchInfo = "查找到0个";
            }
            return list;
        }

        /// <summary>
        /// 商品描述验证
        /// </summary>
        /// <param name="spContent"></param>
        /// <returns></returns>
        public string CheckSpContent(string spContent)
        {
            // Returns string.Empty when the description is acceptable and an error message
            // otherwise.
            string msg = string.Empty;
            if (!string.IsNullOrEmpty(spContent))
            {

                // 转换掉<img>以外的html标记,html不允许倒换
                msg = ConvertToText(spContent);

                // A description with no text left after stripping markup is still accepted if it
                // contains at least one img tag, so image-only descriptions pass.
                if (string.IsNullOrEmpty(msg.Trim()))
                {
                    // 获得找到的匹配项
                    MatchCollection mc = Regex.Matches(spContent, "(\\<img[^\\>]+\\>)|(\\<IMG[^\\>]+\\>)|(<img(.|\\s)*>)", RegexOptions.IgnoreCase);

                    // 获得匹配项数量
                    int count = mc.Count;
                    if (count <= 0)
                    {
                        return "商品描述不能为空";
                    }
                    else
                    {
                        return string.Empty;
                    }
                }
                else
                {
                    // Size is measured in Encoding.Default bytes of the trimmed plain text, not of
                    // the HTML. Tags and images therefore do not count toward the 50000 limit, and
                    // the byte count depends on that encoding rather than on the character count.
                    if (System.Text.Encoding.Default.GetByteCount(msg.Trim()) > 50000)
                    {
                        return "商品描述最多50000个字节";
                    }
                    else if (System.Text.Encoding.Default.GetByteCount(msg.Trim()) < 1)
                    {
                        return "商品描述不能少于1个字节";
                    }
                    else
                    {
                        return string.Empty;
                    }
                }
            }
            else
            {
                return "商品描述不能为空";
            }
        }

        /// <summary>
        /// 保存批量修改后的描述
        /// </summary>
        /// <param name="list">保存批量修改后的描述视图实体列表</param>
        public void Save(IList<DescriptionViewEntity> list)
        {
            if (list == null || list.Count <= 0)
                return;
            // Each row becomes a new Sp_itemContent carrying its ids, EditedContent and the
            // current local time. All of them are then updated in one DAO call, with no validation
            // here.
            IList<Sp_itemContent> containList = new List<Sp_itemContent>();
            Sp_itemContent itemContent = null;
            foreach (DescriptionViewEntity viewEntity in list)
            {
                itemContent = new Sp_itemContent();
                itemContent.Itemid = viewEntity.ItemId;
                itemContent.Id = viewEntity.ContentId;
                itemContent.Content = viewEntity.EditedContent;
                itemContent.Modifydate = DateTime.Now;
                containList.Add(itemContent);
            }
            _descriptionPaipaiDao.UpdateItemContentList(containList);
        }

        #region 私有方法
        /// <summary>
        /// 查找匹配
        /// </summary>
        /// <param name="ignoreCase">忽略大小写</param>
        /// <param name="ignoreBSD">忽略全半角</param>
        /// <param name="ignoreBlank">忽略空格</param>
        /// <param name="ignoreBreakLine">回车换行</param>
        /// <param name="source">原字符串</param>
        /// <param name="fragment">需匹配的字符串</param>
        /// <returns>匹配的元素</returns>
        private List<string> Match(bool ignoreCase, bool ignoreBSD, bool ignoreBlank, bool ignoreBreakLine, string source, string fragment)
        {
            List<string> list = new List<string>();
            // 匹配
            list = MatchOne(ignoreCase, ignoreBSD, ignoreBlank, ignoreBreakLine, source, fragment);
            // The HTML-formatted fragment is tried only when the raw fragment finds nothing in
            // this source.
            if (list.Count <= 0)
            {
                // 匹配Html格式化
                fragment = FormatHtmlClass.GetFormatHtml(fragment);
                list = MatchOne(ignoreCase, ignoreBSD, ignoreBlank, ignoreBreakLine, source, fragment);
            }
            return list;
        } 

        /// <summary>
        /// 查找匹配一次
        /// </summary>
        /// <param name="ignoreCase">忽略大小写</param>
        /// <param name="ignoreBSD">忽略全半角</param>
        /// <param name="ignoreBlank">忽略空格</param>
        /// <param name="ignoreBreakLine">回车换行</param>
        /// <param name="source">原字符串</param>
        /// <param name="fragment">需匹配的字符串</param>
        /// <returns>匹配的元素</returns>
        private List<string> MatchOne(bool ignoreCase, bool ignoreBSD, bool ignoreBlank, bool ignoreBreakLine, string source, string fragment)
        {
            // Both strings are trimmed, so leading and trailing whitespace is never part of a
            // match and returned elements are substrings of the trimmed source.
            var listSource = source.Trim().ToCharArray();
            var listTarget = fragment.Trim().ToCharArray();

            var list = new List<string>();
            // indexTarget is the position reached in the fragment, and matchStart/matchEnd mark
            // the source span of the match in progress. After a full match, indexTarget returns to
            // 0 and the scan continues after the match, so matches never overlap and all of them
            // are collected.
            var indexSource = 0;
            var indexTarget = 0;
            var matchStart = 0;

            var matchEnd = 0;

            for (; indexSource < listSource.Length && indexTarget < fragment.Length; indexSource++)
            {
                // With ignoreBlank, spaces in the source are skipped without advancing the
                // fragment, and spaces in the fragment are stepped over, so "a b" and "ab" match.
                // With ignoreBSD also set, ideographic spaces (12288) and no-break spaces (160)
                // are skipped the same way.
                if (ignoreBlank)
                {
                    if (listSource[indexSource] == ' ') { continue; }
                    var targetEnd = false;
                    while (indexTarget < listTarget.Length && listTarget[indexTarget] == ' ')
                    {
                        indexTarget++;
                        if (indexTarget >= fragment.Length)
                        {
                            targetEnd = true;
                            break;
                        }
                    }
                    if (targetEnd) { continue; }
                    if (ignoreBSD)
                    {
                        if (listSource[indexSource] == Convert.ToChar(12288)) { continue; }
                        while (indexTarget < listTarget.Length && listTarget[indexTarget] == Convert.ToChar(12288))
                        {
                            indexTarget++;
                        }
                        if (listSource[indexSource] == Convert.ToChar(160)) { continue; }
                        while (indexTarget < listTarget.Length && listTarget[indexTarget] == Convert.ToChar(160))
                        {
                            indexTarget++;
                        }
                    }
                }

                // Carriage returns and line feeds are skipped on both sides, so a fragment can
                // match across line breaks.
                if (ignoreBreakLine)
                {
                    if (listSource[indexSource] == '\r') { continue; }
                    while (indexTarget < listTarget.Length && listTarget[indexTarget] == '\r')
                    {
                        indexTarget++;
                    }
                    if (listSource[indexSource] == '\n') { continue; }
                    while (indexTarget < listTarget.Length && listTarget[indexTarget] == '\n')
                    {
                        indexTarget++;
                    }
                }

                // On a matching character, its position becomes the match end, and also the start
                // when it is the first fragment character.
                if (indexTarget < listTarget.Length && Compare(ignoreCase, ignoreBSD, listSource[indexSource], listTarget[indexTarget]))
                {
                    matchEnd = indexSource;
                    if (indexTarget == 0)
                    {
                        matchStart = indexSource;
                    }
                    // Once the last fragment character matches, the whole source span is taken,
                    // skipped blanks and breaks included. Example: source "Ab c" and fragment
                    // "abc" with ignoreCase and ignoreBlank: 'A' and 'b' match, the space is
                    // skipped, 'c' completes, and the element is "Ab c".
                    if (indexTarget == listTarget.Length - 1 && matchEnd - matchStart + 1 >= 0)
                    {
                        string element = new string(listSource, matchStart, matchEnd - matchStart + 1);
                        list.Add(element);
                        indexTarget = 0;
                    }
                    else
                    {
                        indexTarget++;
                    }
                }
                else if (indexTarget > 0)
                {
                    // A mismatch after a partial match restarts the scan one character after
                    // matchStart with the fragment reset. Example: for source "aab" and fragment
                    // "ab", the 'a' at 0 starts a match, the 'a' at 1 fails, the scan resumes at
                    // 1, and "ab" is returned from 1 to 2.
                    indexSource = matchStart;
                    indexTarget = 0;
                }
            }

            return list;
        }

        /// <summary>
        /// 查找匹配比对
        /// </summary>
        /// <param name="ignoreCase">忽略大小写</param>
        /// <param name="ignoreBSD">忽略全半角</param>
        /// <param name="souce">原字符</param>
        /// <param name="target">需匹配的字符</param>
        /// <returns>匹配结果</returns>
        private bool Compare(bool ignoreCase, bool ignoreBSD, char souce, char target)
        {
            // Case is folded before width, so a full-width capital 'Ａ' becomes full-width 'ａ' and
            // then 'a', matching both 'A' and 'a'.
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

            return (souce.Equals(target));
        }

        /// <summary>
        /// 转小写
        /// </summary>
        /// <param name="input">需转换的字符</param>
        /// <returns>结果</returns>
        private char TranslateToLower(char input)
        {
            // char.ToLower uses the current culture's casing rules.
            if (!char.IsLower(input))
            {
                return char.ToLower(input);
            }
            else
            {
                return input;
            }
        }

        /// <summary>
        /// 全半角切换
        /// </summary>
        /// <param name="input">需转换的字符</param>
        /// <returns>结果</returns>
        private char TranslateToDBC(char input)
        {
            // Maps the ideographic space (12288) to an ASCII space, and the full-width forms
            // 65281..65374 to ASCII 33..126 by subtracting 65248; for example, 'Ａ' (65313) becomes
            // 'A' (65). All other characters pass through.
            if (input == 12288)
            {
                return ' ';
            }
            else if (input > 65280 && input < 65375)
            {
                return (char)(input - 65248);
            }
            else
            {
                return input;
            }
        }

        /// <summary>
        /// 转换成text
        /// </summary>
        /// <param name="source">原始内容</param>
        /// <returns>转换结果</returns>
        private string ConvertToText(string source)
        {
            if (String.IsNullOrEmpty(source))
            {
                return String.Empty;
            }

            //先去除拷贝产生的换行
            string strOutput = source.Replace("\r", " ");
            strOutput = strOutput.Replace("\n", " ");
            strOutput = strOutput.Replace("\t", " ");

            // The greedy '.*' removes everything from the first opening tag to the last closing
            // tag of that kind.
            strOutput = Regex.Replace(strOutput, @"(<head>).*(</head>)", String.Empty, RegexOptions.IgnoreCase);

            // Open tags with attributes are normalized to a bare "<script>" or "<style>" so the
            // removal pattern after them can match.
            strOutput = Regex.Replace(strOutput, @"<( )*script([^>])*>", "<script>", RegexOptions.IgnoreCase);
            strOutput = Regex.Replace(strOutput, @"(<script>).*(</script>)", String.Empty, RegexOptions.IgnoreCase);

            strOutput = Regex.Replace(strOutput, @"<( )*style([^>])*>", "<style>", RegexOptions.IgnoreCase);
            strOutput = Regex.Replace(strOutput, @"(<style>).*(</style>)", String.Empty, RegexOptions.IgnoreCase);

            // Table, list, break and paragraph tags become spaces or '\r' before the catch-all tag
            // removal runs; otherwise they would vanish without leaving a separator.
            strOutput = Regex.Replace(strOutput, @"<( )*td([^>])*>", " ", RegexOptions.IgnoreCase);
            strOutput = Regex.Replace(strOutput, @"<( )*br( )*>", "\r", RegexOptions.IgnoreCase);
            strOutput = Regex.Replace(strOutput, @"<( )*li( )*>", "\r", RegexOptions.IgnoreCase);

            strOutput = Regex.Replace(strOutput, @"<( )*tr([^>])*>", "\r\r", RegexOptions.IgnoreCase);

            strOutput = Regex.Replace(strOutput, @"<( )*p([^>])*>", "\r\r", RegexOptions.IgnoreCase);

            // Every remaining tag, img included, is dropped, which is why CheckSpContent looks for
            // img tags separately when the text ends up empty.
            strOutput = Regex.Replace(strOutput, @"<[^>]*>", String.Empty, RegexOptions.IgnoreCase);

            strOutput = Regex.Replace(strOutput, @"&amp;", "&", RegexOptions.IgnoreCase);
            strOutput = Regex.Replace(strOutput, @"&nbsp;", " ", RegexOptions.IgnoreCase);
            strOutput = Regex.Replace(strOutput, @"&lt;", "<", RegexOptions.IgnoreCase);
            strOutput = Regex.Replace(strOutput, @"&gt;", ">", RegexOptions.IgnoreCase);
            // Any other entity with two to six characters between '&' and ';' is removed rather
            // than decoded.
            strOutput = Regex.Replace(strOutput, @"&(.{2,6});", String.Empty, RegexOptions.IgnoreCase);

            // Runs of spaces collapse to one, blank-only gaps between breaks are closed, and each
            // pair of '\r' becomes "\r\n". Example: "a\r \r\rb" becomes "a\r\r\rb" and then
            // "a\r\n\rb".
            strOutput = Regex.Replace(strOutput, @" ( )+", " ");

            strOutput = Regex.Replace(strOutput, @"(\r)( )+(\r)", "\r\r");
            strOutput = Regex.Replace(strOutput, @"(\r\r)+", "\r\n");
            return strOutput;
        }

        #endregion
    }
}
