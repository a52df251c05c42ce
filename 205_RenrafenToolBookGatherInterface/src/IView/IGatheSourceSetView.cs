/*
 * View contract for gather-source settings, holding its IGatheSourceSetPresenter; the ShowView
 * callback is typed as Delegate, like the presenter's Start parameter.
 */
using System;
using System.Collections.Generic;
using Renrafen.Tool.BookGather.DbEntity;
using Renrafen.Tool.BookGather.IPresenter;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.BookGather.IView
{
    /// <summary>
    /// 采集来源网站设置
    /// </summary>
    public interface IGatheSourceSetView : IViewBase
    {
        IGatheSourceSetPresenter GatheSourceSetPresenter { get; set; }

        /// <summary>
        /// 显示设置，保存后调用 dele
        /// </summary>
        void ShowView(Delegate dele);
    }
}
