/*
 * Declares the start page that lists waybills. Its presenter property is named ChooseItemPresenter
 * but is typed IStartPagePresenter, so callers must use that name.
 */
using System.Collections.Generic;
using Renrafen.Tool.Print.DbEntity;
using Renrafen.Tool.Print.IPresenter;

namespace Renrafen.Tool.Print.IView
{
    /// <summary>
    /// 首页（运单列表）
    /// </summary>
    public interface IStartPageView
    {
        IStartPagePresenter ChooseItemPresenter { get; set; }

        /// <summary>
        /// 设置运单列表
        /// </summary>
        void ShowPrintDetail(IList<Dy_order> dyOrderList);

        /// <summary>
        /// 在工具中显示首页
        /// </summary>
        void ShowView();
    }
}
