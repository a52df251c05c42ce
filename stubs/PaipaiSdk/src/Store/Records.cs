// Stand-in for the Paipai open-platform SDK (Open.Paipai): what the local store keeps in its JSON files.
using System;
using System.Collections.Generic;
using Open.Paipai.Request.DTO;
using Open.Paipai.Response;

namespace Open.Paipai
{
    /// <summary>
    /// users/&lt;uin&gt;.json: a Paipai user, the AccessToken the store accepts for that user, and
    /// the user's receiver addresses.
    /// </summary>
    internal class UserRecord
    {
        public long Uin { get; set; }

        public string Nick { get; set; }

        public string Token { get; set; }

        public List<ReceiverAddress> ReceiverAddressList { get; set; }
    }

    /// <summary>
    /// shops/&lt;sellerUin&gt;.json: a seller's shop with its own categories and freight templates.
    /// </summary>
    internal class ShopRecord
    {
        public long SellerUin { get; set; }

        public string ShopName { get; set; }

        public List<ShopCategory> ShopCategoryList { get; set; }

        public List<Freight> FreightList { get; set; }
    }

    /// <summary>
    /// items/&lt;itemCode&gt;.json: an item as it was added and changed since; its pictures are
    /// files in the folder items/&lt;itemCode&gt;/.
    /// </summary>
    internal class ItemRecord
    {
        public string ItemCode { get; set; }

        public long SellerUin { get; set; }

        public AddItemInfoDTO Info { get; set; }

        /// <summary>
        /// The file names of main pictures 0 to 4 (null where there is none).
        /// </summary>
        public string[] PicFiles { get; set; }

        public List<StockImageRecord> StockImages { get; set; }

        public DateTime CreateTime { get; set; }
    }

    /// <summary>
    /// The picture of one sale option ("name:value") of an item.
    /// </summary>
    internal class StockImageRecord
    {
        public string StockStr { get; set; }

        public string File { get; set; }
    }

    /// <summary>
    /// album/&lt;sellerUin&gt;/album.json: a seller's album folders and pictures; the picture files
    /// lie in album/&lt;sellerUin&gt;/&lt;folder id&gt;/. A folder's path is made of the ids from
    /// the root down, e.g. "/3/7/"; the root is "/".
    /// </summary>
    internal class AlbumRecord
    {
        public long NextId { get; set; }

        public List<DirRecord> Dirs { get; set; }

        public List<PictureRecord> Pictures { get; set; }
    }

    internal class DirRecord
    {
        public string ID { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// The parent folder's id, "0" for a folder in the root.
        /// </summary>
        public string ParentId { get; set; }
    }

    internal class PictureRecord
    {
        /// <summary>
        /// The folder's id, "0" for the root.
        /// </summary>
        public string DirId { get; set; }

        public string Name { get; set; }

        public string File { get; set; }
    }
}
