/*
 * Declares the Alibaba price editing view, which is initialised with AlibabaViewEntity items and
 * reports change results as an error info string.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.Tool.ComModule.Batch.IPresenter;

namespace Renrafen.Tool.ComModule.Batch.IView
{
    /// <summary>
    /// 阿里巴巴：修改商品价格的视图
    /// </summary>
    internal interface IPriceAlibabaView : IViewBase
    {
        IPriceAlibabaPresenter PriceAlibabaPresenter { get; set; }

        void ShowView();

        void CloseView();
        
        void ShowChangeResult(string errorInfo);

        void IntialView(IList<AlibabaViewEntity> sourceViewEntityList);
    }
}
