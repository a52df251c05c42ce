/*
 * Declares a cancellable progress presenter contract that is started with item lists and a
 * mobile-description presenter, and halted by Stop.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.TransDetail.IPresenter
{
    internal interface IProgressBarWithCancelPresenter : ICommonPresenterBase, IPresenterBase
    {
        UserControl ProgressBarWithCancelView { get; }
        void Start(List<int> itemIdList, List<int> rowIndexList, IList<int> batchEditTypeList, ICreateMobileDescPresenter showMobileDescPresenter);

        void Stop();
    }
}
