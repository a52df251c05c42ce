/*
 * Fixed, non-consecutive sysId numbers for shop platforms; casting a member to int gives exactly
 * these values.
 */
namespace Renrafen.Tool.ComModule.CommOperate.ViewEntity
{
    /// <summary>
    /// 店铺平台（平台编号 sysId），用于下载的商品信息
    /// </summary>
    public enum SysCategory
    {
        Taobao = 1,
        Paipai = 2,
        Alibaba = 7,
        Weidian = 18,
        YouZan = 22
    }
}
