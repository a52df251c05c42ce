/*
 * Shows mobile descriptions for selected items. ShowView fetches view entities for the item ids
 * from the service, fills the view's list box, then opens the view. Selecting an entry refreshes
 * the view, and the close button closes it.
 */
using Renrafen.Tool.ComModule.TransDetail.IPresenter;
using Renrafen.Tool.ComModule.TransDetail.IView;
using Renrafen.Tool.ComModule.TransDetail.ViewEntity;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;

namespace Renrafen.Tool.ComModule.TransDetail.Presenter
{
    class ShowMobileDescPresenter : CommonBasePresenter, IShowMobileDescPresenter
    {
        private IShowMobileDescView _showMobileDescView;
        private IService.IShowMobileDescService _showMobileDescService;

        public ShowMobileDescPresenter(IShowMobileDescView showMobileDescView, IService.IShowMobileDescService showMobileDescService)
        {
            _showMobileDescView = showMobileDescView;
            _showMobileDescView.ShowMobileDescPresenter = this;

            _showMobileDescService = showMobileDescService;
            RegisterService(_showMobileDescService);
        }

        /// <summary>
        /// 显示View
        /// </summary>
        /// <param name="itemIdList">选择项的ItemId集合</param>
        public void ShowView(List<int> itemIdList, List<int> rowIndexList, IList<int> batchEditTypeList, TransDetailResultPresenter transDetailResultPresenter)
        {
            var viewEntityList = _showMobileDescService.GetMobileDescViewEntityList(itemIdList);
            // The list box is filled before ShowView so the view opens with its entries already
            // present.
            _showMobileDescView.InitListBox(viewEntityList);
            _showMobileDescView.ShowView();
        }

        public void OnItemSelectedChanged(MobileDescViewEntity selectedViewEntity)
        {
            // A null selection is ignored, so the view keeps its current content.
            if (selectedViewEntity == null)
            {
                return;
            }
            _showMobileDescView.RefreshView(selectedViewEntity);
        }

        public void OnBtnCloseClickForPreviewView()
        {
            _showMobileDescView.CloseView();
        }
    }
}
