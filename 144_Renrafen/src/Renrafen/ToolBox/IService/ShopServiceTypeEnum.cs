/*
 * Shop service kinds numbered like ShopPresenterTypeEnum, so casting through int maps each
 * presenter kind to its service; unlisted numbers also cast without error.
 */
namespace Renrafen.ToolBox.IService
{
    public enum ShopServiceTypeEnum
    {
        None,
        ShopService_Taobao,
        ShopService_Paipai,
        ShopService_Amazon = 5,
        ShopService_QQ = 8,
        ShopService_Jingdong,
        ShopService_Alibaba = 7,
        ShopService_VDian = 18,
        ShopService_QuaveZa = 22,
        ShopService_HuiM = 30,
        ShopService_JinGua = 43,
        ShopService_MGJ = 20,
        ShopService_NewTaobao = 99,
        ShopService_MGJXD = 44,
        ShopService_FCC = 31,
        ShopService_PDD = 26
    }
}
