using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace Renrafen.CommonUtil
{
    /// <summary>
    /// 图片与字节的转换
    /// </summary>
    public static class ImageUtil
    {
        /// <summary>
        /// 字节转为图片；null或空的字节得到null
        /// </summary>
        public static Image ConvertBytesToImg(byte[] bytes)
        {
            if (bytes == null || bytes.Length == 0)
            {
                return null;
            }
            using (MemoryStream ms = new MemoryStream(bytes))
            {
                // A copy, so the image does not depend on the stream after it is closed.
                using (Image img = Image.FromStream(ms))
                {
                    return new Bitmap(img);
                }
            }
        }

        /// <summary>
        /// 图片转为PNG字节；null得到null
        /// </summary>
        public static byte[] ConvertImgToBytes(Image img)
        {
            if (img == null)
            {
                return null;
            }
            using (MemoryStream ms = new MemoryStream())
            {
                img.Save(ms, ImageFormat.Png);
                return ms.ToArray();
            }
        }
    }
}
