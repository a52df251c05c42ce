using System.Collections.Generic;
using Top.Api.Response;

namespace Renrafen.ToolBox.Tool.CloudSnatch
{
    /// <summary>
    /// A tool's snatcher for one platform. The toolbox finds the direct subclasses in a tool's
    /// assembly (each needs a public parameterless constructor), registers them in
    /// SnatcherFactory by SysId and runs the cloud snatch tasks of that platform through them.
    /// </summary>
    public abstract class BaseSnatcher
    {
        /// <summary>
        /// The platform (Sys_sysInfo id) this snatcher reads.
        /// </summary>
        public abstract int SysId
        {
            get;
        }

        /// <summary>
        /// Runs one request of a task and gives its result text; url and encode are what the
        /// task holds (shop nick and item key).
        /// </summary>
        public abstract string InvokeWebRequestNew(string url, string encode);

        /// <summary>
        /// Number of list pages of a shop (or of one shop category) and, through shopId, the shop's
        /// id, which the page items then carry.
        /// </summary>
        public abstract int GetTotalPage(string shopNick, bool isTmall, long categoryId, out string shopId);

        /// <summary>
        /// The items of one list page of a shop.
        /// </summary>
        public abstract IList<ProductInfo> SnatchItemsNew(string shopNick, bool isTmall, long categoryId, int pageNum, string shopId);

        /// <summary>
        /// One item in full, in the form of the TOP item.get answer.
        /// </summary>
        public abstract ItemGetResponse SnatchItem(string itemOnlineKey, bool snatchPromotionPrice);
    }
}
