/*
 * View contract for forbidden-term settings; Show is its only member, and no presenter property is
 * declared here.
 */
using System;
using System.Collections.Generic;
using Renrafen.Tool.BookGather.DbEntity;
using Renrafen.Tool.BookGather.IPresenter;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.BookGather.IView
{
    /// <summary>
    /// 违禁词设置
    /// </summary>
    public interface IForbiddenTermView : IViewBase
    {
        void Show();
    }
}
