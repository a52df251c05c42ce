/*
 * The presenter for the quick check of shield pictures. The constructor links the view back to
 * this presenter and registers the service with the base class. StartPicShieldByItemId asks the
 * service for check entries and opens the view only when there is at least one; otherwise it just
 * shows a message. The other methods hand saves, clearing and deletion straight to the service for
 * the view to call.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.Tool.ComModule.TransDetail.IPresenter;
using Renrafen.Tool.ComModule.TransDetail.IService;
using Renrafen.Tool.ComModule.TransDetail.IView;
using Renrafen.Tool.ComModule.TransDetail.ViewEntity;

namespace Renrafen.Tool.ComModule.TransDetail.Presenter
{
    /// <summary>
    /// 图盾快速审核Presenter
    /// </summary>
    class ShieldQuickCheckPresenter : CommonBasePresenter, IShieldQuickCheckPresenter
    {
        private IShieldQuickCheckView _shieldQuickCheckView;
        private IShieldQuickCheckService _shieldQuickCheckService;

        public ShieldQuickCheckPresenter(IShieldQuickCheckView shieldQuickCheckView, IShieldQuickCheckService shieldQuickCheckService)
        {
            _shieldQuickCheckView = shieldQuickCheckView;
            // The view calls back through this reference when saving or deleting, so it is set
            // before anything is shown.
            _shieldQuickCheckView.ShieldQuickCheckPresenter = this;
            _shieldQuickCheckService = shieldQuickCheckService;
            // Registered with the base presenter class, as the other presenters do with their
            // services.
            RegisterService(_shieldQuickCheckService);
        }

        #region IShieldQuickCheckPresenter 成员

        /// <summary>
        /// 打开审核窗体(只列出含图盾图片的商品)；没有这样的商品时只提示
        /// </summary>
        public void StartPicShieldByItemId(IList<int> itemIdList)
        {
            // The count is read without a null check, so the service must return a list, even an
            // empty one.
            IList<ShieldCheckEntity> shieldChkEtyList = _shieldQuickCheckService.GetShieldChkEntityByItemIdLst(itemIdList);
            if (shieldChkEtyList.Count <= 0)
            {
                XtraMessageBox.Show("所选商品中没有含图盾的图片", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            _shieldQuickCheckView.ShowView(shieldChkEtyList);
        }

        public bool SaveShieldResBySCE(ShieldCheckEntity shieldCheckEty, Dictionary<string, string> dicContModifyRes, Dictionary<string, string> dicWirelessContModifyRes)
        {
            // Returns the service's own result unchanged.
            return _shieldQuickCheckService.SaveShieldCheckRes(shieldCheckEty, dicContModifyRes, dicWirelessContModifyRes);
        }

        public void BatchDelItemShieldPicById(IList<int> itemIdLst)
        {
            _shieldQuickCheckService.BatchClearItemShieldById(itemIdLst);
        }

        public void BatchDelItemById(IList<int> itemIdLst)
        {
            _shieldQuickCheckService.BatchDelShieldItemById(itemIdLst);
        }

        /// <summary>
        /// Same query as StartPicShieldByItemId but without opening the view, so the view can
        /// reload its entries.
        /// </summary>
        public IList<ShieldCheckEntity> GetPicShieldByItemId(IList<int> itemIdList)
        {
            return _shieldQuickCheckService.GetShieldChkEntityByItemIdLst(itemIdList);
        }

        #endregion
    }
}
