/*
 * Names five detail-download cases: one per platform, plus a separate AlibabaAll case.
 */
namespace Renrafen.Tool.DeleteShopItem.Register
{
    public enum DownloadDetailEnum
    {
        DownloadDetail_Taobao,
        DownloadDetail_Paipai,
        DownloadDetail_Alibaba,
        DownloadDetail_AlibabaAll,
        DownloadDetail_Jingdong
    }
}
