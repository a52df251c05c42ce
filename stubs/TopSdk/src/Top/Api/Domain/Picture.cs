// Stand-in for the Taobao TOP SDK: pictures and albums of the picture space (图片空间).
using System;

namespace Top.Api.Domain
{
    [Serializable]
    public class Picture
    {
        public long PictureId { get; set; }

        public long PictureCategoryId { get; set; }

        public string Title { get; set; }

        /// <summary>
        /// True when an item of the seller uses the picture.
        /// </summary>
        public bool Referenced { get; set; }

        /// <summary>
        /// Where the picture can be read (here a file:// URL into the store).
        /// </summary>
        public string PicturePath { get; set; }
    }

    [Serializable]
    public class PictureCategory
    {
        public long PictureCategoryId { get; set; }

        public string PictureCategoryName { get; set; }

        public long ParentId { get; set; }
    }
}
