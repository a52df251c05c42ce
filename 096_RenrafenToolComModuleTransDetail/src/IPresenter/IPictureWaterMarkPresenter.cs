/*
 * Declares the public watermark presenter contract. Start takes the selected item ids, row
 * indexes, edit types and the result presenter interface, and the watermark, revert and refresh
 * members then act on id lists.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Renrafen.Tool.ComModule.TransDetail.ViewEntity;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.Commom;
using Renrafen.Tool.ComModule.TransDetail.Presenter;

namespace Renrafen.Tool.ComModule.TransDetail.IPresenter
{
    public interface IPictureWaterMarkPresenter : ICommonPresenterBase, IPresenterBase
    {

        UserControl PictureWaterMarkView { get; }
        void Start(List<int> itemIdList, List<int> rowIndexList, IList<int> batchEditTypeList, ITransDetailResultPresenter transDetailResultPresenter);
        /// <summary>
        /// Text and image watermarks share the trailing transparence, markLocation, isAddWaterToo
        /// and compressSize parameters and differ only in the mark itself.
        /// </summary>
        void AddTextWaterMark(List<int> list, string waterText, Font textFont, Color textColor, float transparence, MarkLocation markLocation, bool isAddWaterToo, CompressSize compressSize);
        void AddPicWaterMark(List<int> list, Image waterImg, float transparence, MarkLocation markLocation, bool isAddWaterToo, CompressSize compressSize);
        void RevertPic(List<int> list);

        /// <summary>
        /// Takes a List&lt;int&gt;, like the watermark and revert calls.
        /// </summary>
        void RefreshViewByWaterMarkByRowIndex(List<int> list);
    }
}
