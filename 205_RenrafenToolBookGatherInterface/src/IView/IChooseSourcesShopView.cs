/*
 * View contract for the source step: it holds its IChooseSourcesShopPresenter, shows itself, and
 * redisplays a source order passed as a plain string.
 */
using System;
using System.Collections.Generic;
using Renrafen.Tool.BookGather.DbEntity;
using Renrafen.Tool.BookGather.IPresenter;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.BookGather.IView
{
    /// <summary>
    /// 资料来源
    /// </summary>
    public interface IChooseSourcesShopView : IViewBase
    {
        IChooseSourcesShopPresenter ChooseSourcesShopPresenter { get; set; }

        void RefreshSourceOrder(string sourceOrder);

        void ShowView();
    }
}
