using System.Collections.Generic;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.PicMove.ViewEntity;

namespace Renrafen.Tool.ComModule.PicMove.IService
{
    /// <summary>
    /// One picture space: moves the pictures of one item's description into it. Each space's
    /// service is registered under the name of its PicSpaceTypeEnum member.
    /// </summary>
    public interface IPicMoveBaseService : ICommonServiceBase
    {
        /// <summary>
        /// Moves the description pictures of one item and saves the rewritten description;
        /// movedPhotos (source url to new url) is shared by the items of one batch. Null when the
        /// item has no description or no shop.
        /// </summary>
        PicMoveItemViewEntity PicMove(KeyValuePair<int, string> itemIdToName, PicMoveViewEntity picMoveEntity, ref List<Bean> movedPhotos);
    }
}
