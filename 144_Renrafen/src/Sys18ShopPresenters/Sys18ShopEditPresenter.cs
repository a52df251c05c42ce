/*
 * Edit presenter for system 18. It registers itself with its edit view, fills the view from a
 * stored shop record, and saves the config the view sends back after an account check. OnSave
 * forces the system id, title and logo of system 18 before checking, so the shop is stored under
 * 18 whatever id the view supplied. Both the check and the save go through the access service cast
 * to IAccountCheck.
 */
using App.ShopChecking;
using App.ShopManagement;
using ShopServiceAccessing;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Views.ShopEdit;
using ShopEdit.VDian;

namespace Sys18ShopPresenters
{
    /// <summary>
    /// 京东编辑presenter
    /// </summary>
    internal class Sys18ShopEditPresenter : IShopEditPresenter, IShopEditor, IPresenterBase
    {
        
        #region 成员

        /// <summary>
        /// View for adding and editing; it holds this presenter and reports the save outcome.
        /// </summary>
        IShopEditView EditViewInterface;
        /// <summary>
        /// Access service; OnSave uses it as IAccountCheck for both checking and storing.
        /// </summary>
        IShopServiceAccess ShopServiceInterface;

        #endregion

        #region 构造

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="serv"></param>
        /// <param name="view"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public Sys18ShopEditPresenter(IShopServiceAccess serv, IShopEditView view)
        {
			EditViewInterface = null;
			ShopServiceInterface = null;

			EditViewInterface = view;
            // Back-reference that lets the view call OnSave.
            EditViewInterface.Presenter = this;
            ShopServiceInterface = serv;
        }

        #endregion
        
        #region 编辑

        /// <summary>
        /// 显示编辑view
        /// </summary>
        /// <param name="shopEntity"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public bool EditShop(Sys_shop shopEntity)
        {
            // Copies the record into the model the view edits; AwsSecret is not copied here.
            // AppSecret and AuthCode are decrypted only when non-empty.
            ShopConfiguration.ShopConfig model = new ShopConfiguration.ShopConfig();
            model.Acount = shopEntity.Username;
            model.AppKey = shopEntity.Appkey;
            model.AppSecret = shopEntity.Appsecret;
            if (!string.IsNullOrEmpty(model.AppSecret))
            {
                model.AppSecret = RijndaelCrypt.DecryptTo(model.AppSecret);
            }
            model.SetRemark(shopEntity.Remark);
            model.SetTimeout(shopEntity.Id);
            model.ShopName = shopEntity.Name;
            model.SetDescription("");
            model.SystemId = shopEntity.Sysid;
            model.SetLogo(ToolServer.GetSysImg(shopEntity.Sysid));
            model.SetTitle("京东 探密 后台  http://opencps.jd.com");
            model.AuthCode = shopEntity.Authcode;
            if (!string.IsNullOrEmpty(model.AuthCode))
            {
                model.AuthCode = RijndaelCrypt.DecryptTo(model.AuthCode);
            }
            return EditViewInterface.ShowViewForEditShop(model);
            
        }
        #endregion

        #region 添加

        /// <summary>
        /// 添加店铺
        /// </summary>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public bool AddShop()
        {
            // Returns the add view's result; the list presenter reloads only on true.
            return EditViewInterface.ShowViewForAddShop();
        }

        #endregion

        #region 保存

        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="shop"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void OnSave(ShopConfiguration.ShopConfig shop)
        {
            // A null config ends with no callback to the view.
            if (shop == null)
            {
                return;
            }
            //其他参数
            shop.SystemId = 18;
            shop.SetTitle("京东 探密 后台  http://opencps.jd.com");
            shop.SetLogo(ToolServer.GetSysImg(18));
            #region 验证操作过

            //店铺信息验证
            IAccountCheck conreteShopser = ((IAccountCheck)ShopServiceInterface);

            string checkStr = conreteShopser.CheckShop(shop);

            // Non-empty check text means failure: the view gets the shop back and nothing is
            // stored.
            if (!string.IsNullOrEmpty(checkStr))
            {
                EditViewInterface.OnSaveFail(shop);
                return;
            }

            #endregion

            // Stored only after a clean check, followed by the success callback.
            conreteShopser.InserOrUpdateShop(shop);
            EditViewInterface.OnSaveSuc();
        }
        #endregion

    }
}
