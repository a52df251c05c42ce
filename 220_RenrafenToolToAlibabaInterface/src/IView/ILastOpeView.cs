/*
 * View contract for offering to resume the previous run from the given step.
 */
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.Tool.ToAlibaba.IPresenter;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ToAlibaba.IView
{
    /// <summary>
    /// 继续上次操作页面
    /// </summary>
    public interface ILastOpeView : IViewBase
    {
        ILastOpePresenter Presenter { get; set; }

        void ShowView(StepEnum stepEnum);
    }
}
