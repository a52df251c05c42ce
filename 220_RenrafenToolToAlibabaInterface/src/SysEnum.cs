namespace Renrafen.Tool.ToAlibaba
{
    /// <summary>
    /// 抓取商品的来源平台（值为系统编号）；本工具的展示器按它区分淘宝（天猫）、拍拍、阿里巴巴的店铺
    /// </summary>
    public enum SysEnum
    {
        /// <summary>
        /// 淘宝（天猫）
        /// </summary>
        淘宝 = 1,

        /// <summary>
        /// 拍拍
        /// </summary>
        拍拍 = 2,

        /// <summary>
        /// 阿里巴巴
        /// </summary>
        阿里巴巴 = 7
    }
}
