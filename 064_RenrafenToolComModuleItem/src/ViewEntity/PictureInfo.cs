/*
 * Describes one item picture: its record id, a numeric picture key, its position index and its
 * full file path.
 */
namespace Renrafen.Tool.ComModule.Item.ViewEntity
{
    public class PictureInfo
    {
        public int Id
        {
            get;
            set;
        }

        public long PicKey
        {
            get;
            set;
        }

        public int PicIndex
        {
            get;
            set;
        }

        public string FullPath
        {
            get;
            set;
        }
    }
}
