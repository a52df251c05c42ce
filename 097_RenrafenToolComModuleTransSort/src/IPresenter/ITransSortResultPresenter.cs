/*
 * Presenter contract for the conversion-result grid: it assigns sorts to one or many items, shows
 * or refreshes results, deletes items and checks the result.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.TransSort.ViewEntity;
using System.Windows.Forms;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.Tool.ComModule.TransSort.IPresenter
{
    public interface ITransSortResultPresenter : ICommonPresenterBase
    {
        UserControl TransSortResultVeiw { get; }

        /// <summary>
        /// 批量指定分类
        /// </summary>
        /// <returns>返回已分配的分类</returns>
        Sys_sysSort OnBatchAssignSort(IList<int> itemIds);

        /// <summary>
        /// 单个指定分类
        /// </summary>
        Sys_sysSort OnAssignSort(int itemId, int sortId);

        /// <summary>
        /// 显示转化结果
        /// </summary>
        void ShowTransSortResult(IList<AssignSortItemViewEntity> itemSorts);

        /// <summary>
        /// This overload loads the result itself instead of taking a list.
        /// </summary>
        void ShowTransSortResult();


        void ShowTransSortResultByIsNoTransEnd();

        void RefreshTransSortReulst(IList<AssignSortItemViewEntity> itemSorts);

        /// <summary>
        /// Removes an item by id through the service and then removes its row.
        /// </summary>
        void OnDeleteItem(int itemId);

        int GetCount();

        void CheckTransSortResult();
    }
}
