/*
 * Presenter contract for the sort-mapping screen: show it, pick or clear the target sort on a row,
 * and save the source-to-target map.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.TransSort.ViewEntity;
using System.Windows.Forms;

namespace Renrafen.Tool.ComModule.TransSort.IPresenter
{
    public interface ISetSortPresenter : ICommonPresenterBase
    {
        ITransSortResultPresenter TransSortResultPresenter { get; set; }
        /// <summary>
        /// 显示类目对照界面
        /// </summary>
        void ShowView();

        /// <summary>
        /// 选择类目
        /// </summary>
        void OnSelSort(int sortId,int rowIndex);

        /// <summary>
        /// Keys are source sort ids and values are the chosen target sort ids.
        /// </summary>
        void OnSave(Dictionary<int, int> dicSortId1AndSortId2);

        int GetShopId();

        int GetSortId(int shopId);

        void OnClear(int rowIndex);
    }
}
