/*
 * Edit presenter for system 22, with the same flow as the system 18 presenter. It links itself to
 * its view, maps a stored record into a ShopConfig with decrypted secrets for editing, and on save
 * checks the account before storing. Unlike that presenter, it copies AwsSecret when editing. Its
 * OnSave sets the title and logo for 22 but leaves SystemId as the view sent it.
 */
using App.ShopChecking;
using App.ShopManagement;
using ShopSaving;
using Presenters.ShopEditQuaveZa;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Views.ShopEditQuaveZa;

namespace Sys22ShopPresenters
{
    /// <summary>
    /// 楚楚街编辑presenter
    /// </summary>
    internal class Sys22ShopEditPresenter : IShopEditQuaveZaPresenter, IShopEditor, IPresenterBase
    {
        
        #region 成员

        /// <summary>
        /// View for adding and editing; it holds this presenter and reports the save outcome.
        /// </summary>
        IShopEditQuaveZaView ShopEditViewInterface;
        /// <summary>
        /// Save service; OnSave casts it to IAccountCheck to check and store shops.
        /// </summary>
        IShopSaveService ShopService;

        #endregion

        #region 构造

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="view"></param>
        /// <param name="serv"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public Sys22ShopEditPresenter(IShopEditQuaveZaView view, IShopSaveService serv)
        {
			ShopEditViewInterface = null;
			ShopService = null;

			ShopEditViewInterface = view;
            // Back-reference that lets the view call OnSave.
            ShopEditViewInterface.Presenter = this;
            ShopService = serv;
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
            return ShopEditViewInterface.ShowViewForAddShop();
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
            // Copies the record, including AwsSecret, into the model the view edits; the bool is
            // what the edit view reports.
            ShopConfiguration.ShopConfig model = new ShopConfiguration.ShopConfig();
            model.Acount = shopEntity.Username;
            model.AppKey = shopEntity.Appkey;
            model.AppSecret = shopEntity.Appsecret;
            // Decrypted only when non-empty, so a null or empty secret passes through; AuthCode
            // follows the same rule.
            if (!string.IsNullOrEmpty(model.AppSecret))
            {
                model.AppSecret = RijndaelCrypt.DecryptTo(model.AppSecret);
            }
            model.AwsSecret = shopEntity.Awssecret;
            model.SetRemark(shopEntity.Remark);
            model.SetTimeout(shopEntity.Id);
            model.ShopName = shopEntity.Name;
            model.SetDescription("");
            model.SystemId = shopEntity.Sysid;
            model.SetLogo(ToolServer.GetSysImg(shopEntity.Sysid));
            model.SetTitle("楚楚街 探密 后台  http://koudai.chuchujie.com/");
            model.AuthCode = shopEntity.Authcode;
            if (!string.IsNullOrEmpty(model.AuthCode))
            {
                model.AuthCode = RijndaelCrypt.DecryptTo(model.AuthCode);
            }

            return ShopEditViewInterface.ShowViewForEditShop(model);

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
            shop.SetTitle("楚楚街 探密 后台  http://koudai.chuchujie.com/");
            // The logo is fixed to system 22's image, while SystemId is kept as given.
            shop.SetLogo(ToolServer.GetSysImg(22));
            #region 验证操作过
            //店铺信息验证
            IAccountCheck conreteShopser = ((IAccountCheck)ShopService);
            // The explicit cast above throws InvalidCastException if the service lacks
            // IAccountCheck; any non-empty check text below means failure.
            string checkStr = conreteShopser.CheckShop(shop);

            if (!string.IsNullOrEmpty(checkStr))
            {
                // On failure the view gets the shop back without the message, and nothing is
                // stored.
                ShopEditViewInterface.OnSaveFail(shop);
                return;
            }
            #endregion

            // Stored only after a clean check, followed by the success callback.
            conreteShopser.InserOrUpdateShop(shop);
            ShopEditViewInterface.OnSaveSuc();
        }
        #endregion

    }
}
