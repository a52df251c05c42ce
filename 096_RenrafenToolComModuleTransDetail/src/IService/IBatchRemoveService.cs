using Renrafen.ToolBox.Common;
namespace Renrafen.Tool.ComModule.TransDetail.IService
{
    /// <summary>
    /// Removes links from item descriptions; the three methods differ only in how much they strip,
    /// from pictures alone up to pictures, text and listing links.
    /// </summary>
    public interface IBatchRemoveService : ICommonServiceBase
    {
        /// <summary>
        /// Writes the cleaned description back for one item; the ClearATag methods only return the
        /// new text and store nothing.
        /// </summary>
        void Update(int itemId, string content);
        /// <summary>
        /// 方案1，去除a带href为taobao的图片
        /// </summary>
        /// <param name="itemcontentDesc"></param>
        /// <returns></returns>
        string ClearATagMethods1(string itemcontentDesc);
        /// <summary>
        /// 方案2，去除a带href为taobao的图片和文字
        /// </summary>
        /// <param name="itemcontentDesc"></param>
        /// <returns></returns>
        string ClearATagMethods2(string itemcontentDesc);
        /// <summary>
        /// 方案3，去除a带href为taobao的图片和文字,还有上下架商品链接
        /// </summary>
        /// <param name="itemcontentDesc"></param>
        /// <returns></returns>
        string ClearATagMethods3(string itemcontentDesc);
    }
}
