/*
 * Shows the shop settings view as a tool. Opening fetches the shop presenter and has it initialise
 * its view before that view is displayed. Closing only reports false.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Tool;
using ShopSetTool;
using App.Shop.Presentation;

namespace ShopSetTool
{
    class ShopSetToolPresenter : Presenters.ToolClose.IToolClosePresenter, Renrafen.ToolBox.Common.IPresenterBase
    {

        public void OnInitialTool(out IList<ToolBaseDataTypeEnum> o)
        {
            // A null list means this tool asks for no base data types when it starts.
            o = null;
        }

        public void OnOpenTool(ToolViewBase o)
        {
            IShopPresenter presenter = Renrafen.ToolBox.Common.ObjectGetter.GetPresenter<IShopPresenter>();
            presenter.InitialView();
            o.DisplayView(presenter.ShopSetView);
        }

        public void OnCloseTool(out bool o)
        {
            o = false;
        }
    }
}
