/*
 * Backs a product category picker. SelectPrdSort and SelectPrdSortByParentIdList open the view
 * through ShowUseDialog for a system id, the latter also passing a parent id list, and return the
 * int the view returns. While the dialog is in use, the view can reach GetSortList, SearchSortList
 * and GetSortById through its Presenter reference. Each of those is a direct pass-through to the
 * service.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.IService;
using Renrafen.ToolBox.IView;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.ToolBox.Presenter
{
    /// <summary>
    /// 选择产品分类的Presenter
    /// </summary>
    class SelectPrdSortPresenter:ISelectPrdSortPresenter
    {
        private ISelectPrdSortService _selectPrdSortService = null;
        private ISelectPrdSortView _selectPrdSortView = null;

        public SelectPrdSortPresenter(ISelectPrdSortService selectPrdSortService, ISelectPrdSortView selectPrdSortView)
        {
            this._selectPrdSortService = selectPrdSortService;
            this._selectPrdSortView = selectPrdSortView;
            // The view calls back into the lookup methods through this reference.
            this._selectPrdSortView.Presenter = this;
        }

        /// <summary>
        /// 选择产品
        /// </summary>
        /// <returns>产品编号，取消选择返回0</returns>
        public int SelectPrdSort(int sysId)
        {
            return this._selectPrdSortView.ShowUseDialog(sysId);
        }

        /// <summary>
        /// 选择产品
        /// </summary>
        /// <param name="parentIdList">指定父分类编号列表</param>
        /// <returns>产品编号，取消选择返回0</returns>
        public int SelectPrdSortByParentIdList(int sysId, IList<int> parentIdList)
        {
            // The list is handed to the view unchanged; this presenter does no filtering of its
            // own.
            return this._selectPrdSortView.ShowUseDialog(sysId, parentIdList);
        }

        //
        // 内部方法
        //
        /// <summary>
        /// 获取某系统指定父编号的产品分类列表
        /// </summary>
        public IList<Sys_sysSort> GetSortList(int sysId, int parentId)
        {
            // Each call goes to the service again; nothing is cached here.
            return this._selectPrdSortService.GetSortList(sysId, parentId);
        }

        /// <summary>
        /// 搜索分类，返回搜索结果
        /// </summary>
        public IList<Sys_sysSort> SearchSortList(int sysId, string sortNameKey)
        {
            // The search key is forwarded as given; this presenter does not check for null or
            // empty keys.
            return this._selectPrdSortService.SearchSortList(sysId, sortNameKey);
        }

        /// <summary>
        /// 根据分类编号获取实体对象
        /// </summary>
        public Sys_sysSort GetSortById(int sortId)
        {
            // This is a plain lookup through the service; what comes back for an unknown id is
            // decided there.
            return this._selectPrdSortService.GetSortById(sortId);
        }
        //
        // 内部方法
        //
    }
}
