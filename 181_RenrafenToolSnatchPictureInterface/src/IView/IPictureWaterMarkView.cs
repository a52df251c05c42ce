/*
 * Watermark settings page. ShowView takes the item ids, their row indexes from the handling page
 * list, and the batch edit types.
 */
using System.Collections.Generic;
using Renrafen.Tool.SnatchPicture.IPresenter;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.SnatchPicture.IView
{
    /// <summary>
    /// 水印设置
    /// </summary>
    public interface IPictureWaterMarkView : IViewBase
    {
        IPictureWaterMarkPresenter Presenter { get; set; }

        /// <summary>
        /// 为这些商品设置水印
        /// </summary>
        void ShowView(List<int> itemIdList, List<int> rowIndexList, IList<int> batchEditTypeList);
    }
}
