/*
 * Presenter for a product category selection dialog. The constructor sets itself as the view's
 * presenter. The two Select methods show the dialog and return its integer result, and the lookup
 * methods pass their arguments unchanged to the category service.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Common;

namespace App.SortSelection
{
    /// <summary>
    /// 选择商品类目选择处理器
    /// </summary>
    internal class SortSelectionPresenter : Presenters.SortSelect.ISortSelectPresenter, IPresenterBase
    {
        private App.Sort.Service.ISortService iBase; 
        private Views.UseDialog.IUseDialogView iView;

        /// <summary>
        /// 初始化一个新的实例
        /// </summary>
        /// <param name="aBase">类目服务接口</param>
        /// <param name="aView">选择商品类目选择窗体</param>
        public SortSelectionPresenter(App.Sort.Service.ISortService aBase, Views.UseDialog.IUseDialogView aView)
        {
            iBase = null;
            iView = null;

            iBase = aBase;
            iView = aView;

            // The view's Presenter is set in the constructor, so the view already has this
            // presenter before any ShowUseDialog call.
            iView.Presenter = this;
        }


        /// <summary>
        /// 弹窗进行选择
        /// </summary>
        public int SelectPrdSort(int aUid)
        {
            // Returns whatever integer the dialog returns.
            return iView.ShowUseDialog(aUid);
        }

         /// <summary>
        /// 弹窗进行选择
        /// </summary>
        public int SelectPrdSortByParentIdList(int aUid,IList<int> parentIdList)
        {
            // Same as SelectPrdSort, but the parent id list is also passed to the view.
            return iView.ShowUseDialog(aUid,parentIdList);
        }

        /// <summary>
        /// 获得商品类目
        /// </summary>
        public IList<Sys_sysSort> GetSortList(int aUid, int aParentId)
        {
            return iBase.GetSortList(aUid, aParentId);
        }

        /// <summary>
        /// 商品类目搜索
        /// </summary>
        public IList<Sys_sysSort> SearchSortList(int aUid, string aFlag)
        {
            return iBase.SearchSortList(aUid, aFlag);
        }

        /// <summary>
        /// 获得当前类目的详细信息
        /// </summary>
        public Sys_sysSort GetSortById(int aSortId)
        {
            return iBase.GetSortById(aSortId);
        }
    }
}
