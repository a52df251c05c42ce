/*
 * Contract for a view that receives the picture replacement results as one list and shows them in
 * a single call.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.TransDetail.IPresenter;
using Renrafen.Tool.ComModule.TransDetail.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.TransDetail.IView
{
    internal interface IReplacePicView :IViewBase
    {
        IReplacePicPresenter ReplacePicPresenter { get; set; }
        void OnShowView(List<ItemPicViewEntity> resultList);
    }
}
