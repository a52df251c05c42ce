/*
 * Contract for the page listing main-picture and detail conversion results; ShowView displays the
 * first list and RefreshTransDetailResult replaces it after changes.
 */
using System.Collections.Generic;
using Renrafen.Tool.UploadMoGuJie.IPresenter;
using Renrafen.Tool.UploadMoGuJie.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.UploadMoGuJie.IView
{
    /// <summary>
    /// 处理主图详情（转换结果）页面
    /// </summary>
    public interface IMogujieTransDetailResultView : IViewBase
    {
        IMogujieTransDetailResultPresenter MogujieTransDetailResultPresenter { get; set; }

        void ShowView(IList<MogujieTransDetailItemViewEntity> viewEntityList);

        void RefreshTransDetailResult(IList<MogujieTransDetailItemViewEntity> viewEntityList);
    }
}
