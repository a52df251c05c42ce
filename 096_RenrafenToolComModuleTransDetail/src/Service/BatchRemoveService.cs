/*
 * Strips links from an item description's HTML in three stepped strengths, each built on regular
 * expressions. The strengths are: unlink while keeping text, remove the link whole, and also
 * remove item-page links and bare item URLs. Update then persists the chosen result through
 * IBatchRemoveDao. Method 3 builds on method 2, so a change to TaobaoLinkPattern affects both.
 */
using System.Text.RegularExpressions;
using Renrafen.Tool.ComModule.TransDetail.IDao;
using Renrafen.Tool.ComModule.TransDetail.IService;

namespace Renrafen.Tool.ComModule.TransDetail.Service
{
    /// <summary>
    /// 批量移除描述中的外链(淘宝、天猫链接)
    /// </summary>
    class BatchRemoveService : CommonBaseService, IBatchRemoveService
    {
        /// <summary>
        /// href指向淘宝或天猫的a标签，inner组为标签内容
        /// </summary>
        private const string TaobaoLinkPattern = @"<a\b[^<>]*?\bhref\s*=\s*[""']?[^""'<>\s]*(taobao|tmall)[^""'<>\s]*[""']?[^<>]*>(?<inner>.*?)</a\s*>";

        /// <summary>
        /// href指向商品页(上下架商品链接)的a标签
        /// </summary>
        private const string ItemLinkPattern = @"<a\b[^<>]*?\bhref\s*=\s*[""']?[^""'<>\s]*(item\.htm|detail\.tmall|item\.taobao)[^""'<>\s]*[""']?[^<>]*>.*?</a\s*>";

        /// <summary>
        /// 写在文字中的商品页地址
        /// </summary>
        private const string ItemUrlPattern = @"https?://[^\s""'<>]*(item\.htm|detail\.tmall|item\.taobao)[^\s""'<>]*";

        private IBatchRemoveDao _batchRemoveDao;

        public BatchRemoveService(IBatchRemoveDao batchRemoveDao)
        {
            _batchRemoveDao = batchRemoveDao;
            // Registering the DAO with the base class lets a later ToolCode assignment reach it.
            RegisterDao(_batchRemoveDao);
        }

        public void Update(int itemId, string content)
        {
            _batchRemoveDao.Update(itemId, content);
        }

        /// <summary>
        /// 方案1：去掉链接到淘宝的a标签中的图片，标签中的文字留下(不再是链接)
        /// </summary>
        public string ClearATagMethods1(string itemcontentDesc)
        {
            // Null or empty input comes back unchanged, and the regex is never run on it.
            if (string.IsNullOrEmpty(itemcontentDesc))
            {
                return itemcontentDesc;
            }
            return Regex.Replace(itemcontentDesc, TaobaoLinkPattern, delegate(Match m)
            {
                // Only the img tags inside the link are removed, and the anchor tags themselves
                // are dropped. For example, <a href="x.tmall.com/p"><img src=a.jpg>Buy</a> becomes
                // "Buy".
                return Regex.Replace(m.Groups["inner"].Value, @"<img\b[^<>]*>", string.Empty, RegexOptions.IgnoreCase);
            }, RegexOptions.IgnoreCase | RegexOptions.Singleline);
        }

        /// <summary>
        /// 方案2：链接到淘宝的a标签连同其中的图片和文字一起去掉
        /// </summary>
        public string ClearATagMethods2(string itemcontentDesc)
        {
            if (string.IsNullOrEmpty(itemcontentDesc))
            {
                return itemcontentDesc;
            }
            return Regex.Replace(itemcontentDesc, TaobaoLinkPattern, string.Empty, RegexOptions.IgnoreCase | RegexOptions.Singleline);
        }

        /// <summary>
        /// 方案3：方案2之外，再去掉所有商品页链接和文字中的商品页地址
        /// </summary>
        public string ClearATagMethods3(string itemcontentDesc)
        {
            // Method 2 runs first, so the empty check below also covers a description that method
            // 2 emptied.
            string desc = ClearATagMethods2(itemcontentDesc);
            if (string.IsNullOrEmpty(desc))
            {
                return desc;
            }
            desc = Regex.Replace(desc, ItemLinkPattern, string.Empty, RegexOptions.IgnoreCase | RegexOptions.Singleline);
            // Bare URLs are removed only after the tag passes, so addresses that sat inside
            // removed tags are already gone.
            return Regex.Replace(desc, ItemUrlPattern, string.Empty, RegexOptions.IgnoreCase);
        }
    }
}
