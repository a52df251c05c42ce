/*
 * Hands named pictures to the toolbox UI. Every property and Get method ends in Blank, so each
 * read gives a new 16x16 bitmap, and nothing is cached or shared between callers. Because each
 * read allocates a new GDI+ bitmap, the caller owns the object it gets and should dispose it.
 * Disposing one never affects a later read. The properties are typed Bitmap and the Get methods
 * Image, but both hand out the same kind of object.
 */
using System.Drawing;

namespace Renrafen.ToolBox.Business.Properties
{
    /// <summary>
    /// The pictures of the toolbox's own resources. The art is not in the code: each one is a blank
    /// picture, made anew on every call like a resource read.
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// Read a picture once and keep the result if it is needed in several places, since each
        /// get allocates another bitmap.
        /// </summary>
        internal static Bitmap Browser
        {
            get { return Blank(); }
        }

        internal static Bitmap Caramel_back
        {
            get { return Blank(); }
        }

        internal static Bitmap DefaultTool
        {
            get { return Blank(); }
        }

        internal static Bitmap DownOrUpgrade
        {
            get { return Blank(); }
        }

        internal static Bitmap FindTool
        {
            get { return Blank(); }
        }

        internal static Bitmap FindToolIcon
        {
            get { return Blank(); }
        }

        internal static Bitmap Icon_Login
        {
            get { return Blank(); }
        }

        internal static Bitmap MessageIcon
        {
            get { return Blank(); }
        }

        internal static Bitmap ShopSet
        {
            get { return Blank(); }
        }

        internal static Bitmap StartPage
        {
            get { return Blank(); }
        }

        internal static Bitmap StartPageIcon
        {
            get { return Blank(); }
        }

        /// <summary>
        /// StatusBarBackground and TopBannerBackground are also 16 by 16 and fully transparent, so
        /// tiling or stretching them draws only transparent pixels.
        /// </summary>
        internal static Bitmap StatusBarBackground
        {
            get { return Blank(); }
        }

        internal static Bitmap TopBannerBackground
        {
            get { return Blank(); }
        }

        internal static Bitmap ViewTool
        {
            get { return Blank(); }
        }

        internal static Bitmap add
        {
            get { return Blank(); }
        }

        internal static Bitmap alarm
        {
            get { return Blank(); }
        }

        internal static Bitmap baobei_11
        {
            get { return Blank(); }
        }

        internal static Bitmap huodongjiapham
        {
            get { return Blank(); }
        }

        internal static Bitmap jiahaoman
        {
            get { return Blank(); }
        }

        internal static Bitmap letter16_16
        {
            get { return Blank(); }
        }

        /// <summary>
        /// lv1 to lv5 give five separate but identical pictures. Nothing in the code ties them to
        /// GetLevel1Image through GetLevel5Image, which also return blanks.
        /// </summary>
        internal static Bitmap lv1
        {
            get { return Blank(); }
        }

        internal static Bitmap lv2
        {
            get { return Blank(); }
        }

        internal static Bitmap lv3
        {
            get { return Blank(); }
        }

        internal static Bitmap lv4
        {
            get { return Blank(); }
        }

        internal static Bitmap lv5
        {
            get { return Blank(); }
        }

        internal static Bitmap search32_32_1
        {
            get { return Blank(); }
        }

        internal static Bitmap str1116212
        {
            get { return Blank(); }
        }

        internal static Bitmap str1116213
        {
            get { return Blank(); }
        }

        internal static Bitmap str112353
        {
            get { return Blank(); }
        }

        internal static Bitmap tab_customer
        {
            get { return Blank(); }
        }

        internal static Bitmap tab_financial
        {
            get { return Blank(); }
        }

        internal static Bitmap tab_sale
        {
            get { return Blank(); }
        }

        internal static Bitmap tab_software
        {
            get { return Blank(); }
        }

        internal static Bitmap tab_website
        {
            get { return Blank(); }
        }

        internal static Bitmap taojinbi
        {
            get { return Blank(); }
        }

        /// <summary>
        /// Members with Chinese names behave exactly like the English-named ones, giving one new
        /// blank per read.
        /// </summary>
        internal static Bitmap 亮灯提示
        {
            get { return Blank(); }
        }

        internal static Bitmap 查找
        {
            get { return Blank(); }
        }

        internal static Bitmap 消息16x16
        {
            get { return Blank(); }
        }

        internal static Bitmap 视频教程
        {
            get { return Blank(); }
        }

        internal static Bitmap 配置
        {
            get { return Blank(); }
        }

        internal static Bitmap 首页
        {
            get { return Blank(); }
        }

        /// <summary>
        /// The Get methods are declared as Image but return the Bitmap from Blank, so casting the
        /// result back to Bitmap succeeds.
        /// </summary>
        internal static Image GetInstalledCenterImage()
        {
            return Blank();
        }

        internal static Image GetDefaultToolImage()
        {
            return Blank();
        }

        internal static Image GetNewImage()
        {
            return Blank();
        }

        internal static Image GetRecommendImage()
        {
            return Blank();
        }

        internal static Image GetUpdateImage()
        {
            return Blank();
        }

        /// <summary>
        /// The level methods are declared in the order 1, 5, 3, 2, 4. This has no effect, because
        /// each method is independent and keeps no state.
        /// </summary>
        internal static Image GetLevel1Image()
        {
            return Blank();
        }

        internal static Image GetLevel5Image()
        {
            return Blank();
        }

        internal static Image GetOnlineInstallImage()
        {
            return Blank();
        }

        internal static Image GetLevel3Image()
        {
            return Blank();
        }

        internal static Image GetLevel2Image()
        {
            return Blank();
        }

        internal static Image GetLevel4Image()
        {
            return Blank();
        }

        /// <summary>
        /// A transparent 16x16 picture standing for missing art.
        /// </summary>
        private static Bitmap Blank()
        {
            // new Bitmap(16, 16) uses 32-bit ARGB, so each call holds 16 × 16 × 4 = 1024 bytes of
            // all-zero pixel data until it is disposed.
            return new Bitmap(16, 16);
        }
    }
}
