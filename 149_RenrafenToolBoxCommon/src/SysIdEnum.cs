namespace Renrafen.ToolBox.Common
{
    /// <summary>
    /// 网店平台的系统编号，即店铺的Sysid
    /// </summary>
    public enum SysIdEnum
    {
        /// <summary>
        /// 淘宝
        /// </summary>
        Taobao = 1,

        /// <summary>
        /// 拍拍
        /// </summary>
        Paipai = 2,

        /// <summary>
        /// 阿里巴巴
        /// </summary>
        Alibaba = 7,

        /// <summary>
        /// 京东
        /// </summary>
        Jingdong = 9
    }
}
