namespace Renrafen.Tool.CreateVideo.Service
{
	using Renrafen.CommonUtil;

    /// <summary>
    /// Each value is the first two bytes of a file written as decimal numbers and joined, compared
    /// against the start of an image. VALIDFILE is not such a value.
    /// </summary>
    public enum FileExtension
    {
        /// <summary>
        /// JPG图片
        /// </summary>
        JPG = 255216,
        /// <summary>
        /// GIF图片
        /// </summary>
        GIF = 7173,
        /// <summary>
        /// PNG图片
        /// </summary>
        PNG = 13780,
        /// <summary>
        /// BMP图片
        /// </summary>
        BMP = 6677,
        /// <summary>
        /// 合法图片格式
        /// </summary>
        VALIDFILE = 9999999
    }    
}
