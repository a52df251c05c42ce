/*
 * Six main-image slots, numbered 0 to 5, where a video picture can be shown.
 */
namespace Renrafen.Tool.CreateVideo.DbEntity
{
    /// <summary>
    /// 视频图片显示位置：设置的视频图片（图片序号10～15）依次显示在第1～6张主图的位置（主图序号0～5）
    /// </summary>
    public enum PicShowTypeEnum
    {
        ShopMain1 = 0,
        ShopMain2 = 1,
        ShopMain3 = 2,
        ShopMain4 = 3,
        ShopMain5 = 4,
        ShopMain6 = 5
    }
}
