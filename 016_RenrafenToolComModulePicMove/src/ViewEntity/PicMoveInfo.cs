using System.Collections.Generic;

namespace Renrafen.Tool.ComModule.PicMove.ViewEntity
{
    class PicMoveInfo
    {
        /// <summary>
        /// Maps each item id to the item's title, one entry per item to move.
        /// </summary>
        public IDictionary<int, string> itemIdToNames { get; set; }//key for item id ，value for item title

        public PicMoveViewEntity picMoveEntity { get; set; }
    }
}
