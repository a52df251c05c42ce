namespace Renrafen.Tool.ComModule.PicMove.ViewEntity
{
    /// <summary>
    /// 平台常量
    /// </summary>
    public static class SrmConstEnum
    {
        /// <summary>
        /// 平台编号（商品表的sysId：1 淘宝，2 拍拍）
        /// </summary>
        public enum SrmPlatformProgramSystemId
        {
            /// <summary>
            /// 淘宝
            /// </summary>
            TaobaoTop = 1,

            /// <summary>
            /// 拍拍
            /// </summary>
            Paipai = 2
        }
    }
}
