// Per-tool copy of 142 DescService (QuaveZa), with the Mogujie names.
using System;
using HtmlAgilityPack;
using Renrafen.CommonUtil;
using Renrafen.Tool.UploadMoGuJie.IService;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.UploadMoGuJie.Service
{
    /// <summary>
    /// 商品描述处理
    /// </summary>
    public class DescService : IDescService, IServiceBase
    {
        /// <summary>
        /// 移除描述中的外链及外链图片：链接（连同其中的图片和文字）、图片热区（map、area）；
        /// 描述解析失败时记日志，描述不变
        /// </summary>
        public void ClearATag(ref string desc)
        {
            // A null or empty description is returned unchanged without parsing.
            if (string.IsNullOrEmpty(desc))
            {
                return;
            }
            try
            {
                HtmlDocument doc = new HtmlDocument();
                doc.LoadHtml(desc);
                // One XPath union gathers links, image maps and areas. SelectNodes returns null
                // rather than an empty collection when nothing matches, and the description is
                // then left as it was.
                HtmlNodeCollection nodes = doc.DocumentNode.SelectNodes("//a|//map|//area");
                if (nodes == null)
                {
                    return;
                }
                foreach (HtmlNode node in nodes)
                {
                    // Nodes without a parent are skipped because Remove detaches a node from its
                    // parent.
                    if (node.ParentNode != null)
                    {
                        node.Remove();
                    }
                }
                // The description is reassigned only after a successful parse and removal, so when
                // an exception occurs the caller's string stays as it was.
                desc = doc.DocumentNode.OuterHtml;
            }
            catch (Exception ex)
            {
                Log.WriteLog("移除外链出错！" + ex);
            }
        }
    }
}
