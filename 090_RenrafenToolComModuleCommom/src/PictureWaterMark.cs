/*
 * Draws either an image watermark or a text watermark onto a copy of a picture, and saves images
 * with an encoder chosen by file extension. Each constructor fills the fields for one kind of
 * mark. MarkByLocation then sizes the mark with FitSize, places it with GetLocation and paints it
 * at the stored opacity. The enums hold the stored codes for the corner or center position and for
 * the 1/n area reduction. SaveBmpWithImageCodecInfo accepts any image.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;

namespace Renrafen.Tool.ComModule.Commom
{
    /// <summary>
    /// 水印位置(数值即用户设置WaterMark/TextMarkLocation、PicMarkLocation中保存的代码)
    /// </summary>
    public enum MarkLocation
    {
        左上角 = 1,
        左下角 = 2,
        右上角 = 3,
        右下角 = 4,
        中间 = 5
    }

    /// <summary>
    /// 水印缩小方式：不缩小(仅水印大于原图时缩到原图以内)，或始终缩为原图面积的1/n
    /// </summary>
    public enum CompressSize
    {
        不缩小 = 0,
        原图的1_4 = 4,
        原图的1_9 = 9,
        原图的1_16 = 16,
        原图的1_25 = 25,
        原图的1_36 = 36
    }

    /// <summary>
    /// 给图片加文字水印或图片水印
    /// </summary>
    public class PictureWaterMark
    {
        /// <summary>
        /// 水印离图片边缘的距离(像素)
        /// </summary>
        private const int Margin = 5;

        private Image _image;
        /// <summary>
        /// Checked first in MarkByLocation, so an image mark takes precedence over text.
        /// </summary>
        private Image _waterImage;
        private string _waterText;
        private Font _textFont;
        private Color _textColor;
        /// <summary>
        /// Clamped to 0..1 when drawing; it scales the alpha of an image mark and becomes the brush
        /// alpha of a text mark.
        /// </summary>
        private float _transparence;
        private MarkLocation _markLocation;
        private CompressSize _compressSize;

        /// <summary>
        /// 图片水印
        /// </summary>
        /// <param name="image">原图</param>
        /// <param name="waterImage">水印图片</param>
        /// <param name="transparence">不透明度 0~1，1为不透明</param>
        /// <param name="markLocation">水印位置</param>
        /// <param name="compressSize">水印缩小方式</param>
        public PictureWaterMark(Image image, Image waterImage, float transparence, MarkLocation markLocation, CompressSize compressSize)
        {
            _image = image;
            _waterImage = waterImage;
            _transparence = transparence;
            _markLocation = markLocation;
            _compressSize = compressSize;
        }

        /// <summary>
        /// 文字水印
        /// </summary>
        /// <param name="image">原图</param>
        /// <param name="waterText">水印文字</param>
        /// <param name="textFont">字体</param>
        /// <param name="textColor">文字颜色</param>
        /// <param name="transparence">不透明度 0~1，1为不透明</param>
        /// <param name="markLocation">水印位置</param>
        /// <param name="compressSize">水印缩小方式</param>
        public PictureWaterMark(Image image, string waterText, Font textFont, Color textColor, float transparence, MarkLocation markLocation, CompressSize compressSize)
        {
            _image = image;
            _waterText = waterText;
            _textFont = textFont;
            _textColor = textColor;
            _transparence = transparence;
            _markLocation = markLocation;
            _compressSize = compressSize;
        }

        /// <summary>
        /// 在原图的副本上按位置画上水印(原图不变)
        /// </summary>
        /// <returns>加了水印的新图</returns>
        public Image MarkByLocation()
        {
            // The caller owns the returned bitmap; drawing into a new 32-bit ARGB surface leaves
            // _image unchanged and keeps any transparency of the source.
            Bitmap bitmap = new Bitmap(_image.Width, _image.Height, PixelFormat.Format32bppArgb);
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                g.SmoothingMode = SmoothingMode.AntiAlias;
                g.DrawImage(_image, new Rectangle(0, 0, _image.Width, _image.Height));
                // Out-of-range settings are clamped: 1.5 draws fully opaque, and -0.2 draws
                // nothing visible.
                float opacity = Math.Max(0f, Math.Min(1f, _transparence));
                if (_waterImage != null)
                {
                    SizeF size = FitSize(new SizeF(_waterImage.Width, _waterImage.Height));
                    PointF point = GetLocation(size);
                    ColorMatrix matrix = new ColorMatrix();
                    // Matrix33 multiplies each pixel's alpha, so 0.5 paints the mark at half its
                    // own opacity.
                    matrix.Matrix33 = opacity;
                    using (ImageAttributes attributes = new ImageAttributes())
                    {
                        attributes.SetColorMatrix(matrix, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);
                        // The source rectangle is the whole mark and the destination is the fitted
                        // size, so scaling happens in this call; fractional coordinates and sizes
                        // are truncated.
                        g.DrawImage(_waterImage, new Rectangle((int)point.X, (int)point.Y, (int)size.Width, (int)size.Height),
                            0, 0, _waterImage.Width, _waterImage.Height, GraphicsUnit.Pixel, attributes);
                    }
                }
                else if (!string.IsNullOrEmpty(_waterText))
                {
                    // A 12-point generic sans-serif face is used when no font was given.
                    Font font = _textFont ?? new Font(FontFamily.GenericSansSerif, 12f);
                    SizeF textSize = g.MeasureString(_waterText, font);
                    SizeF size = FitSize(textSize);
                    // FitSize keeps the text's aspect ratio, so the font is shrunk by the width
                    // ratio: a 12pt string measuring 400 wide that is fitted to 100 becomes 3pt.
                    // It is then re-measured so placement uses the real size, and the font size
                    // never drops below 1.
                    if (size.Width < textSize.Width)
                    {
                        font = new Font(font.FontFamily, Math.Max(1f, font.Size * size.Width / textSize.Width), font.Style, font.Unit);
                        size = g.MeasureString(_waterText, font);
                    }
                    PointF point = GetLocation(size);
                    // Opacity becomes the brush alpha: 0.5 gives (int)127.5 = 127 out of 255, and
                    // _textColor's RGB is kept.
                    using (SolidBrush brush = new SolidBrush(Color.FromArgb((int)(opacity * 255), _textColor)))
                    {
                        g.DrawString(_waterText, font, brush, point);
                    }
                }
            }
            return bitmap;
        }

        /// <summary>
        /// 按文件扩展名选编码器保存图片(JPEG质量100)，目录不存在时创建
        /// </summary>
        /// <param name="bitmap">要保存的图片</param>
        /// <param name="path">文件路径</param>
        public void SaveBmpWithImageCodecInfo(Image bitmap, string path)
        {
            // Directories are created only when the path has a folder part; a bare file name is
            // saved relative to the current directory.
            string folder = Path.GetDirectoryName(path);
            if (!string.IsNullOrEmpty(folder) && !Directory.Exists(folder))
            {
                Directory.CreateDirectory(folder);
            }
            string mimeType;
            // Matched case-insensitively; .jpg, .jpeg and any other or missing extension all fall
            // through to JPEG.
            switch (Path.GetExtension(path).ToLower())
            {
                case ".png":
                    mimeType = "image/png";
                    break;
                case ".gif":
                    mimeType = "image/gif";
                    break;
                case ".bmp":
                    mimeType = "image/bmp";
                    break;
                default:
                    mimeType = "image/jpeg";
                    break;
            }
            ImageCodecInfo codecInfo = null;
            // If several encoders share the MIME type, the last one is kept.
            foreach (ImageCodecInfo codec in ImageCodecInfo.GetImageEncoders())
            {
                if (codec.MimeType == mimeType)
                {
                    codecInfo = codec;
                }
            }
            if (mimeType == "image/jpeg")
            {
                //JPEG不支持透明，先铺白底
                using (Bitmap rgb = new Bitmap(bitmap.Width, bitmap.Height, PixelFormat.Format24bppRgb))
                {
                    using (Graphics g = Graphics.FromImage(rgb))
                    {
                        g.Clear(Color.White);
                        g.DrawImage(bitmap, new Rectangle(0, 0, bitmap.Width, bitmap.Height));
                    }
                    // Quality 100 is the highest JPEG quality setting; the 24-bit white-backed
                    // copy is what gets encoded, and the passed image is left untouched.
                    EncoderParameters parameters = new EncoderParameters(1);
                    parameters.Param[0] = new EncoderParameter(Encoder.Quality, 100L);
                    rgb.Save(path, codecInfo, parameters);
                }
                return;
            }
            // PNG, GIF and BMP are saved from the image as given, with default encoder parameters.
            bitmap.Save(path, codecInfo, null);
        }

        /// <summary>
        /// 水印大小：不缩小时只把大于原图的水印按比例缩到原图以内；1/n时按比例缩放到原图宽高的1/√n以内
        /// </summary>
        private SizeF FitSize(SizeF markSize)
        {
            // Without compression the mark must fit inside the picture less a 5-pixel margin on
            // each side.
            float maxWidth = _image.Width - 2 * Margin;
            float maxHeight = _image.Height - 2 * Margin;
            if (_compressSize != CompressSize.不缩小)
            {
                // The enum value n is an area fraction, so each side is divided by √n: 1/16 on an
                // 800×600 picture gives a 200×150 box.
                float side = (float)Math.Sqrt((int)_compressSize);
                maxWidth = _image.Width / side;
                maxHeight = _image.Height / side;
            }
            else if (markSize.Width <= maxWidth && markSize.Height <= maxHeight)
            {
                // Marks that already fit are returned unchanged; in compression mode this branch
                // is skipped, so small marks are enlarged to fill the box.
                return markSize;
            }
            // A uniform scale keeps the aspect ratio: a 100×50 mark fitted into 200×150 takes
            // min(2, 3) = 2 and becomes 200×100. Each side is kept at least 1 pixel.
            float scale = Math.Min(maxWidth / markSize.Width, maxHeight / markSize.Height);
            return new SizeF(Math.Max(1f, markSize.Width * scale), Math.Max(1f, markSize.Height * scale));
        }

        /// <summary>
        /// 水印左上角的位置
        /// </summary>
        private PointF GetLocation(SizeF markSize)
        {
            // The right and bottom positions sit Margin pixels in from the edge and are clamped at
            // 0 when the mark is as large as the picture; an 800-wide picture with a 200-wide mark
            // gives x = 595.
            float right = Math.Max(0f, _image.Width - markSize.Width - Margin);
            float bottom = Math.Max(0f, _image.Height - markSize.Height - Margin);
            switch (_markLocation)
            {
                case MarkLocation.左上角:
                    return new PointF(Margin, Margin);
                case MarkLocation.右上角:
                    return new PointF(right, Margin);
                case MarkLocation.左下角:
                    return new PointF(Margin, bottom);
                case MarkLocation.右下角:
                    return new PointF(right, bottom);
                default:
                    // 中间 and any unlisted code center the mark, again clamped at 0.
                    return new PointF(Math.Max(0f, (_image.Width - markSize.Width) / 2), Math.Max(0f, (_image.Height - markSize.Height) / 2));
            }
        }
    }
}
