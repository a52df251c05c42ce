/*
 * View contract for choosing books: its presenter is set through a property, BindGridView fills
 * the grid with Sp_CacheitemList rows with a check flag, and ShowView displays it.
 */
using System;
using System.Collections.Generic;
using Renrafen.Tool.BookGather.DbEntity;
using Renrafen.Tool.BookGather.IPresenter;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.BookGather.IView
{
    /// <summary>
    /// 选择待下载的图书
    /// </summary>
    public interface IChooseItemView : IViewBase
    {
        IChooseItemPresenter ChooseItemPresenter { get; set; }

        void BindGridView(IList<Sp_CacheitemList> listSpCacheItem, bool isChecked);

        void ShowView();
    }
}
