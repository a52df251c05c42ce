/*
 * Contract for a view opened with item ids, row indexes and edit types, which embeds a progress
 * control built elsewhere and can be closed.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.Tool.ComModule.TransDetail.IPresenter;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.TransDetail.IView
{
    internal interface ICreateMobileDescView : IViewBase
    {
        ICreateMobileDescPresenter CreateMobileDescPresenter { get; set; }
        void ShowView(List<int> itemIdList, List<int> rowIndexList, IList<int> batchEditTypeList);

        /// <summary>
        /// Accepts any UserControl, so the progress control is only hosted here.
        /// </summary>
        void InitialProgress(UserControl progressBarWithCancelView);

        void CloseView();
    }
}
