/*
 * Names four item-list download cases, one each for Taobao, Paipai, Alibaba and Jingdong.
 */
namespace Renrafen.Tool.DeleteShopItem.Register
{
    public enum DownloadItemListEnum
    {
        DownloadItemList_Taobao,
        DownloadItemList_Paipai,
        DownloadItemList_Alibaba,
        DownloadItemList_Jingdong
    }
}
