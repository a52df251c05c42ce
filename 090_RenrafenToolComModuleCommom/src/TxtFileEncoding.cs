/*
 * Guesses the text encoding of a file after reading all of its bytes. A byte order mark decides
 * first; otherwise a full UTF-8 validity scan chooses between UTF-8 and code page 936.
 */
using System.IO;
using System.Text;

namespace Renrafen.Tool.ComModule.Commom
{
    /// <summary>
    /// 判断文本文件的编码
    /// </summary>
    public class TxtFileEncoding
    {
        /// <summary>
        /// 按BOM判断(UTF-8、UTF-16 LE/BE)；没有BOM时，内容是合法UTF-8的为UTF-8，否则为GB2312(代码页936)
        /// </summary>
        /// <param name="fileName">文件路径</param>
        public Encoding GetEncoding(string fileName)
        {
            // The whole file is loaded into memory, so a large file costs its full size.
            byte[] data = File.ReadAllBytes(fileName);
            if (data.Length >= 3 && data[0] == 0xEF && data[1] == 0xBB && data[2] == 0xBF)
            {
                return Encoding.UTF8;
            }
            // FF FE is the little-endian UTF-16 mark, checked only after the three-byte UTF-8
            // mark.
            if (data.Length >= 2 && data[0] == 0xFF && data[1] == 0xFE)
            {
                return Encoding.Unicode;
            }
            if (data.Length >= 2 && data[0] == 0xFE && data[1] == 0xFF)
            {
                return Encoding.BigEndianUnicode;
            }
            // An empty file or pure ASCII passes this check and is reported as UTF-8.
            if (IsUtf8(data))
            {
                return Encoding.UTF8;
            }
            return Encoding.GetEncoding(936);
        }

        /// <summary>
        /// 数据是否为合法的UTF-8序列
        /// </summary>
        private static bool IsUtf8(byte[] data)
        {
            int i = 0;
            while (i < data.Length)
            {
                byte b = data[i];
                int follow;
                // The lead byte sets how many continuation bytes follow. For E4 B8 AD, E4 & F0 =
                // E0 means two follow, each with top bits 10, and i advances by 3.
                if (b < 0x80)
                {
                    follow = 0;
                }
                else if ((b & 0xE0) == 0xC0)
                {
                    follow = 1;
                }
                else if ((b & 0xF0) == 0xE0)
                {
                    follow = 2;
                }
                else if ((b & 0xF8) == 0xF0)
                {
                    follow = 3;
                }
                else
                {
                    // A stray continuation byte (80 to BF) or any byte of F8 or above cannot start
                    // a sequence.
                    return false;
                }
                // A multi-byte sequence cut off by the end of the data makes the whole file
                // non-UTF-8.
                if (i + follow >= data.Length && follow > 0)
                {
                    return false;
                }
                for (int j = 1; j <= follow; j++)
                {
                    if ((data[i + j] & 0xC0) != 0x80)
                    {
                        return false;
                    }
                }
                i += follow + 1;
            }
            return true;
        }
    }
}
