namespace Renrafen.Tool.ComModule.Commom
{
    /// <summary>
    /// 加水印后主图重新压缩到的最大字节数(ImageCompress.ChangeImage的maxSize)
    /// </summary>
    public enum MaxLight : long
    {
        /// <summary>
        /// 默认：2MB
        /// </summary>
        MaxLightOwner = 2097152,

        /// <summary>
        /// 阿里巴巴(1688)：512KB
        /// </summary>
        MaxLight1688 = 524288,

        /// <summary>
        /// 天猫：约1.7MB
        /// </summary>
        MaxLight1688_2 = 1782579
    }
}
