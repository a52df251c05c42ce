/*
 * View contract for the last-operation prompt, holding its ILastOpePresenter and showing a step
 * title string, as the presenter's Start receives.
 */
using System;
using System.Collections.Generic;
using Renrafen.Tool.BookGather.DbEntity;
using Renrafen.Tool.BookGather.IPresenter;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.BookGather.IView
{
    /// <summary>
    /// 上次操作
    /// </summary>
    public interface ILastOpeView : IViewBase
    {
        ILastOpePresenter LastOpePresenter { get; set; }

        void ShowView(string stepTitle);
    }
}
