/*
 * Contract for a watermark view opened with item ids, row indexes and the batch edit types to
 * offer.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.Tool.ComModule.TransDetail.IPresenter;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.TransDetail.IView
{
    public interface IPictureWaterMarkView : IViewBase
    {
        IPictureWaterMarkPresenter Presenter { get; set; }
        void ShowView(List<int> itemIdList, List<int> rowIndexList,IList<int> batchEditTypeList);
    }
}
