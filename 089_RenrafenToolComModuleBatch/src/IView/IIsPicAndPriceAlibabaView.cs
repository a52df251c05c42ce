/*
 * Declares the Alibaba picture-and-price view. IntialView receives the source item entities,
 * UpdateView the target entities, and ShowChangeResult an error info string.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.Tool.ComModule.Batch.ViewEntity;

namespace Renrafen.Tool.ComModule.Batch.IView
{
    /// <summary>
    /// 阿里巴巴：批量修改图文混排的视图层
    /// </summary>
    internal interface IIsPicAndPriceAlibabaView : IViewBase
    {
        IIsPicAndPriceAlibabaPresenter IsPicAndPriceAlibabaPresenter { get; set; }

        void IntialView(IList<BatchItemViewEntity> sourceViewEntityList);

        void ShowView();

        void UpdateView(IList<BatchItemViewEntity> targetViewEntityList);

        void ShowChangeResult(string errorInfo);

        void CloseView();
    }
}
