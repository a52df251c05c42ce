/*
 * Shop presenter kinds with explicit, out-of-order numbers. The member declared right after the
 * one set to 8 has no initializer and takes 9. Every value equals that of its ShopServiceTypeEnum
 * counterpart.
 */
namespace Renrafen.ToolBox.IPresenter
{
    public enum ShopPresenterTypeEnum
    {
        None,
        ShopPresenter_Taobao,
        ShopPresenter_Paipai,
        ShopPresenter_Amazon = 5,
        ShopPresenter_QQ = 8,
        ShopPresenter_Jingdong,
        ShopPresenter_Alibaba = 7,
        ShopPresenter_VDian = 18,
        ShopPresenter_QuaveZa = 22,
        ShopPresenter_HuiM = 30,
        ShopPresenter_JinGua = 43,
        ShopPresenter_MGJ = 20,
        ShopPresenter_NewTaobao = 99,
        ShopPresenter_MGJXD = 44,
        ShopPresenter_FCC = 31,
        ShopPresenter_PDD = 26
    }
}
