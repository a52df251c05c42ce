/*
 * Contract for a mobile description viewer whose list box is filled from entities separately from
 * ShowView, which takes no data; RefreshView redraws one selected entity.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.TransDetail.IPresenter;
using Renrafen.Tool.ComModule.TransDetail.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.TransDetail.IView
{
    internal interface IShowMobileDescView : IViewBase
    {
        IShowMobileDescPresenter ShowMobileDescPresenter { get; set; }
        void ShowView();
        void RefreshView(MobileDescViewEntity selectedViewEntity);
        void CloseView();

        void InitListBox(List<MobileDescViewEntity> entList);
    }
}
