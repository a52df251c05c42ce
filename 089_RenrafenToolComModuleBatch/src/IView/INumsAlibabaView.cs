/*
 * Declares the Alibaba quantity type view, which is initialised with AlibabaViewEntity items
 * rather than BatchItemViewEntity items.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.Tool.ComModule.Batch.ViewEntity;

namespace Renrafen.Tool.ComModule.Batch.IView
{
    /// <summary>
    /// 阿里巴巴：商品数量类型的视图
    /// </summary>
    internal interface INumsAlibabaView : IViewBase
    {
        INumsAlibabaPresenter NumsAlibabaPresenter { get; set; }

        void IntialView(IList<AlibabaViewEntity> sourceViewEntityList);
        
        void ShowView();

        void CloseView();

        /// <summary>
        /// Receives error info as a string.
        /// </summary>
        void ShowChangeResult(string errorInfo);
    }
}
