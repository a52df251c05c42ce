/*
 * Carries the watermark settings that DownloadContentPic.ChangePicture reads. When aexeType is
 * "pic", awaterImg is used; any other value uses awaterText, atextFont and atextColor.
 * atransparence, amarkLocation and compressSize apply to both kinds.
 */
using System.Drawing;

namespace Renrafen.Tool.ComModule.Commom
{
    /// <summary>
    /// 下载描述图片时添加水印的设置
    /// </summary>
    public class AddWaterMarkEntity
    {
        /// <summary>
        /// 已经添加水印的图片不再添加
        /// </summary>
        public bool isNotAddWaterToo { get; set; }

        /// <summary>
        /// 水印类型："txt"文字水印，"pic"图片水印
        /// </summary>
        public string aexeType { get; set; }

        public string awaterText { get; set; }

        public Font atextFont { get; set; }

        public Color atextColor { get; set; }

        /// <summary>
        /// 不透明度 0~1
        /// </summary>
        public float atransparence { get; set; }

        public Image awaterImg { get; set; }

        public MarkLocation amarkLocation { get; set; }

        public CompressSize compressSize { get; set; }
    }
}
