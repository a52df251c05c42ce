/*
 * Declares the internal presenter contract for creating mobile descriptions. Start takes the item
 * ids, row indexes, edit types and the concrete TransDetailResultPresenter. OnNext takes the same
 * three lists again without the presenter.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.TransDetail.Presenter;

namespace Renrafen.Tool.ComModule.TransDetail.IPresenter
{
    internal interface ICreateMobileDescPresenter : ICommonPresenterBase, IPresenterBase
    {
        void Start(List<int> itemIdList, List<int> rowIndexList, IList<int> batchEditTypeList, TransDetailResultPresenter transDetailResultPresenter);
        void OnNext(List<int> _itemIdList, List<int> _rowIndexList, IList<int> _batchEditTypeList);
        /// <summary>
        /// Receives the progress control as a plain UserControl.
        /// </summary>
        void LoadProgress(UserControl ProgressBarWithCancelView);
        void CloseView();
        bool NeedOrderHighVer();
    }
}
