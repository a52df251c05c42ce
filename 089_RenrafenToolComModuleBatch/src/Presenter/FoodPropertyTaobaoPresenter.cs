/*
 * Drives a two-step edit of food-security parameters. First BatchItem loads view rows for the
 * given IDs, refreshes the view's list and calls InitView. After that the view calls back into
 * OnBtnResetClick, OnBtnSaveClick and GetSpFoodSecurity. Saving needs the user to answer OK to a
 * confirmation box. SaveEnd with BatchEdit_FoodProperty_Taobao is raised only after Save and
 * CloseView.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.Tool.ComModule.Batch.IService;
using Renrafen.Tool.ComModule.Batch.IView;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.Batch.Presenter
{
    /// <summary>
    /// 淘宝批量修改食品专有参数（食品安全）
    /// </summary>
    internal class FoodPropertyTaobaoPresenter : CommonBasePresenter, IFoodPropertyTaobaoPresenter
    {
        private IFoodPropertyTaobaoService _foodPropertyTaobaoService;
        private IFoodPropertyTaobaoView _foodPropertyTaobaoView;

        public FoodPropertyTaobaoPresenter(IFoodPropertyTaobaoService foodPropertyTaobaoService, IFoodPropertyTaobaoView foodPropertyTaobaoView)
        {
            _foodPropertyTaobaoService = foodPropertyTaobaoService;
            RegisterService(_foodPropertyTaobaoService);
            _foodPropertyTaobaoView = foodPropertyTaobaoView;
            // Gives the view a reference to this presenter, which is how its reset, save and
            // lookup calls reach this class.
            _foodPropertyTaobaoView.FoodPropertyTaobaoPresenter = this;
        }

        #region IFoodPropertyTaobaoPresenter 成员

        public void BatchItem(IList<int> itemIds, string editValue)
        {
            if (itemIds == null || itemIds.Count <= 0)
            {
                return;
            }
            IList<BatchItemViewEntity> viewList = _foodPropertyTaobaoService.GetViewEntityList(itemIds);
            // The service may return no rows even for non-empty IDs; in that case the view is left
            // untouched.
            if (viewList == null || viewList.Count <= 0)
            {
                return;
            }
            _foodPropertyTaobaoView.RrefreshList(viewList);
            // The message carries the row count; for 5 rows it reads 您当前批量修改5个商品. The flag is
            // always passed as true here.
            _foodPropertyTaobaoView.InitView("您当前批量修改" + viewList.Count + "个商品", true);
        }

        public void OnBtnResetClick(IList<BatchItemViewEntity> list)
        {
            if (list == null || list.Count <= 0)
            {
                return;
            }
            foreach (var item in list)
            {
                // Rows are cleared in place to an empty EditedValue and EditStateEnum.None, so the
                // same list objects are shown again after the refresh.
                item.EditedValue = string.Empty;
                item.EditState = EditStateEnum.None;
            }
            _foodPropertyTaobaoView.RrefreshList(list);
            _foodPropertyTaobaoView.SetTextValue();
        }

        /// <summary>
        /// 保存每个商品的食品安全信息
        /// </summary>
        public void OnBtnSaveClick(IList<Sp_foodSecurity> foodList)
        {
            if (foodList == null || foodList.Count <= 0)
            {
                return;
            }
            DialogResult result = _foodPropertyTaobaoView.ShowBesureMsgBox("您确定要批量修改食品专有参数？");
            // Any result other than OK, such as Cancel, returns without saving, closing or raising
            // SaveEnd.
            if (!result.Equals(DialogResult.OK))
            {
                return;
            }
            // Save is not in a try/catch here, so an exception skips CloseView and SaveEnd and
            // goes back to the caller.
            _foodPropertyTaobaoService.Save(foodList);
            _foodPropertyTaobaoView.CloseView();
            if (SaveEnd != null)
            {
                SaveEnd(BatchEditTypeEnum.BatchEdit_FoodProperty_Taobao);
            }
        }

        public Sp_foodSecurity GetSpFoodSecurity(int itemId)
        {
            // Passes the single item ID straight to the service and returns its record unchanged.
            return _foodPropertyTaobaoService.GetSpFoodSecurity(itemId);
        }

        public event SaveEndEventHandle SaveEnd;

        #endregion
    }
}
