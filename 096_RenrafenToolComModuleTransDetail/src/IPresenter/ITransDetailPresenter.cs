/*
 * Declares the public transfer-detail presenter contract. It exposes the view and starts a run,
 * with or without source and target system ids. It can stop the run, check item validity, refresh
 * results and return the selected item ids, and it raises AutoTransEnd.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.TransDetail.IPresenter
{
    public interface ITransDetailPresenter : ICommonPresenterBase, IPresenterBase
    {
        UserControl TransDetailView { get; }
        void HidePicMoveButton();
        void Start(int sourceSysId, int targetSysId, IList<int> batchEditTypeList);
        /// <summary>
        /// Overload without source and target system ids.
        /// </summary>
        void Start(IList<int> batchEditTypeList);
        bool AllItemsValid();
        /// <summary>
        /// Raised to signal the end of an automatic transfer.
        /// </summary>
        event System.EventHandler AutoTransEnd;
        void StopTrans();
        void SignNameRepItem(IList<int> itemIds);
        void RefreshTransDetailResult(IList<int> modifyItemIdList);
        /// <summary>
        /// 转搬进度畅提示框
        /// </summary>
        void ShowControls();
        List<int> GetSelectedItemIdList();
    }
}
