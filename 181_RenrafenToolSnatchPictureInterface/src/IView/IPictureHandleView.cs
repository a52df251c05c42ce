/*
 * Picture handling page. ShowTransDetailResult lists the items along with the batch edit types,
 * and RefreshViewByWaterMarkByRowIndex redraws only the rows whose indexes it is given after
 * watermarking.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.SnatchPicture.IPresenter;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.SnatchPicture.IView
{
    /// <summary>
    /// 图片处理页面
    /// </summary>
    public interface IPictureHandleView : IViewBase
    {
        IPictureHandlePresenter PictureHandlePresenter { get; set; }

        /// <summary>
        /// 显示商品列表
        /// </summary>
        void ShowTransDetailResult(IList<Sp_item> viewEntityList, IList<int> batchEditTypeList);

        /// <summary>
        /// 刷新加了水印的行
        /// </summary>
        void RefreshViewByWaterMarkByRowIndex(List<int> rowIndexList);

        /// <summary>
        /// 显示页面
        /// </summary>
        void ShowView();
    }
}
