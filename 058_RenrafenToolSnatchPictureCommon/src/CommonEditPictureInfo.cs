/*
 * Decides whether a downloaded picture should be dropped because its pixel size falls outside
 * bounds the user has set. On every call, PicIfNeedFilter reads from the SizeFiter user config an
 * on/off switch plus a height range and a width range for each of five picture types. It then
 * finds the file either at the given path or under the application start folder, and loads it only
 * to measure it. The type number picks which switch and which ranges apply.
 */
using System.Drawing;
using System.IO;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using System.Windows.Forms;

namespace Renrafen.Tool.SnatchPicture.Common
{
    /// <summary>
    /// 过滤规则类
    /// </summary>
    public class CommonEditPictureInfo
    {

        /// <summary>
        /// 图片是否需要过滤
        /// 1：主图；2：描述图；3：手机端描述图；4：颜色图；5：角标图
        /// </summary>
        public static bool PicIfNeedFilter(string LocPicUrl, int picType)
        {
            // Returns true only when the file exists, its type is 1 to 5, that type's switch is on
            // and the size breaks that type's ranges; a missing file, any other type number or a
            // switched-off type returns false.
            bool ifNeedFilter = false;
            // All switches and bounds are read on every call and not kept between calls.
            bool isFiterMainUrl = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "SizeFiter", "isFiterMainPic", ""));
            bool isFiterDescUrl = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "SizeFiter", "isFiterDescPic", ""));
            bool isFiterPhoneUrl = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "SizeFiter", "isFiterPhonePic", ""));
            bool isFiterColorUrl = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "SizeFiter", "isFiterColorPic", ""));
            bool isFiterTagUrl = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "SizeFiter", "isFiterTagPic", ""));
            // Keys come in pairs for each type: type k uses Height(2k-1) and Height(2k) as minimum
            // and maximum height, and Width(2k-1) and Width(2k) as minimum and maximum width, so
            // type 3 reads Height5, Height6, Width5 and Width6.
            string HeightMin1 = ToolServer.ConfigData.GetUserConfig("AppConfig", "SizeFiter", "Height1", "");
            string HeightMax1 = ToolServer.ConfigData.GetUserConfig("AppConfig", "SizeFiter", "Height2", "");
            string WidthMin1 = ToolServer.ConfigData.GetUserConfig("AppConfig", "SizeFiter", "Width1", "");
            string WidthMax1 = ToolServer.ConfigData.GetUserConfig("AppConfig", "SizeFiter", "Width2", "");
            string HeightMin2 = ToolServer.ConfigData.GetUserConfig("AppConfig", "SizeFiter", "Height3", "");
            string HeightMax2 = ToolServer.ConfigData.GetUserConfig("AppConfig", "SizeFiter", "Height4", "");
            string WidthMin2 = ToolServer.ConfigData.GetUserConfig("AppConfig", "SizeFiter", "Width3", "");
            string WidthMax2 = ToolServer.ConfigData.GetUserConfig("AppConfig", "SizeFiter", "Width4", "");
            string HeightMin3 = ToolServer.ConfigData.GetUserConfig("AppConfig", "SizeFiter", "Height5", "");
            string HeightMax3 = ToolServer.ConfigData.GetUserConfig("AppConfig", "SizeFiter", "Height6", "");
            string WidthMin3 = ToolServer.ConfigData.GetUserConfig("AppConfig", "SizeFiter", "Width5", "");
            string WidthMax3 = ToolServer.ConfigData.GetUserConfig("AppConfig", "SizeFiter", "Width6", "");
            string HeightMin4 = ToolServer.ConfigData.GetUserConfig("AppConfig", "SizeFiter", "Height7", "");
            string HeightMax4 = ToolServer.ConfigData.GetUserConfig("AppConfig", "SizeFiter", "Height8", "");
            string WidthMin4 = ToolServer.ConfigData.GetUserConfig("AppConfig", "SizeFiter", "Width7", "");
            string WidthMax4 = ToolServer.ConfigData.GetUserConfig("AppConfig", "SizeFiter", "Width8", "");
            string HeightMin5 = ToolServer.ConfigData.GetUserConfig("AppConfig", "SizeFiter", "Height9", "");
            string HeightMax5 = ToolServer.ConfigData.GetUserConfig("AppConfig", "SizeFiter", "Height10", "");
            string WidthMin5 = ToolServer.ConfigData.GetUserConfig("AppConfig", "SizeFiter", "Width9", "");
            string WidthMax5 = ToolServer.ConfigData.GetUserConfig("AppConfig", "SizeFiter", "Width10", "");
            // An unset minimum becomes 0 and an unset maximum becomes 9999999, so a blank bound
            // filters nothing; non-empty values are converted with DataConvert.ToInt.
            int minheight1 = HeightMin1 == "" ? 0 : DataConvert.ToInt(HeightMin1);
            int maxheight1 = HeightMax1 == "" ? 9999999 : DataConvert.ToInt(HeightMax1);
            int minwidth1 = WidthMin1 == "" ? 0 : DataConvert.ToInt(WidthMin1);
            int maxwidth1 = WidthMax1 == "" ? 9999999 : DataConvert.ToInt(WidthMax1);
            int minheight2 = HeightMin2 == "" ? 0 : DataConvert.ToInt(HeightMin2);
            int maxheight2 = HeightMax2 == "" ? 9999999 : DataConvert.ToInt(HeightMax2);
            int minwidth2 = WidthMin2 == "" ? 0 : DataConvert.ToInt(WidthMin2);
            int maxwidth2 = WidthMax2 == "" ? 9999999 : DataConvert.ToInt(WidthMax2);
            int minheight3 = HeightMin3 == "" ? 0 : DataConvert.ToInt(HeightMin3);
            int maxheight3 = HeightMax3 == "" ? 9999999 : DataConvert.ToInt(HeightMax3);
            int minwidth3 = WidthMin3 == "" ? 0 : DataConvert.ToInt(WidthMin3);
            int maxwidth3 = WidthMax3 == "" ? 9999999 : DataConvert.ToInt(WidthMax3);
            int minheight4 = HeightMin4 == "" ? 0 : DataConvert.ToInt(HeightMin4);
            int maxheight4 = HeightMax4 == "" ? 9999999 : DataConvert.ToInt(HeightMax4);
            int minwidth4 = WidthMin4 == "" ? 0 : DataConvert.ToInt(WidthMin4);
            int maxwidth4 = WidthMax4 == "" ? 9999999 : DataConvert.ToInt(WidthMax4);
            int minheight5 = HeightMin5 == "" ? 0 : DataConvert.ToInt(HeightMin5);
            int maxheight5 = HeightMax5 == "" ? 9999999 : DataConvert.ToInt(HeightMax5);
            int minwidth5 = WidthMin5 == "" ? 0 : DataConvert.ToInt(WidthMin5);
            int maxwidth5 = WidthMax5 == "" ? 9999999 : DataConvert.ToInt(WidthMax5);

            string localPath = string.Empty;
            // A path that does not exist as given is tried again relative to
            // Application.StartupPath; if neither path exists, the picture is kept.
            if (File.Exists(LocPicUrl))
            {
                localPath = LocPicUrl;
            }
            else if(File.Exists(Path.Combine(Application.StartupPath, LocPicUrl)))
            {
               localPath = Path.Combine(Application.StartupPath, LocPicUrl);
            }
            if (localPath == string.Empty)
            {
                return ifNeedFilter;
            }
            int width;
            int heigth;
            // The image is opened only to read its size and is disposed right away, which releases
            // the file. Image.FromFile throws on a file that is not a readable image, and that
            // exception is not caught here.
            using (Image img = Image.FromFile(localPath))
            {
                width = img.Width;
                heigth = img.Height;
            }

            if (picType == 1)
            {
                if (isFiterMainUrl)
                {
                    // Falling below or above either bound in either dimension filters the picture,
                    // and a 1x1 picture is always filtered when this type's switch is on. Example:
                    // with Width1 = 300 and the other bounds blank, a 250x400 main image gives 250
                    // < 300, so the result is true.
                    if (width < minwidth1 || width > maxwidth1 || heigth < minheight1 || heigth > maxheight1 || (width == 1 && heigth == 1))
                    {
                        ifNeedFilter = true;
                    }
                }
            }
            // Types 2 to 5 repeat the same test with their own switch and bounds; these are
            // separate if blocks, but a given picType can match only one of them.
            if (picType == 2)
            {
                if (isFiterDescUrl)
                {
                    if (width < minwidth2 || width > maxwidth2 || heigth < minheight2 || heigth > maxheight2 || (width == 1 && heigth == 1))
                    {
                        ifNeedFilter = true;
                    }
                }
            }
            if (picType == 3)
            {
                if (isFiterPhoneUrl)
                {
                    if (width < minwidth3 || width > maxwidth3 || heigth < minheight3 || heigth > maxheight3 || (width == 1 && heigth == 1))
                    {
                        ifNeedFilter = true;
                    }
                }
            }
            if (picType == 4)
            {
                if (isFiterColorUrl)
                {
                    if (width < minwidth4 || width > maxwidth4 || heigth < minheight4 || heigth > maxheight4 || (width == 1 && heigth == 1))
                    {
                        ifNeedFilter = true;
                    }
                }
            }
            if (picType == 5)
            {
                if (isFiterTagUrl)
                {
                    if (width < minwidth5 || width > maxwidth5 || heigth < minheight5 || heigth > maxheight5 || (width == 1 && heigth == 1))
                    {
                        ifNeedFilter = true;
                    }
                }
            }
            return ifNeedFilter;
        }
    }
}
