/*
 * View for the usage-notice page; its presenter is attached through Presenter, and ShowView
 * displays the page.
 */
using Renrafen.Tool.ToAlibaba.IPresenter;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ToAlibaba.IView
{
    /// <summary>
    /// 使用须知页面
    /// </summary>
    public interface IWarningInfoView : IViewBase
    {
        IWarningInfoPresenter Presenter { get; set; }

        void ShowView();
    }
}
