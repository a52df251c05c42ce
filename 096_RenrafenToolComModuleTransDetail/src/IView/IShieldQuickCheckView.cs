/*
 * Contract for a view that displays a list of blocked-word check entities and is paired with its
 * presenter through a settable property.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.TransDetail.IPresenter;
using Renrafen.Tool.ComModule.TransDetail.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.TransDetail.IView
{
    internal interface IShieldQuickCheckView:IViewBase
    {
        IShieldQuickCheckPresenter ShieldQuickCheckPresenter { get; set; }

        void ShowView(IList<ShieldCheckEntity> shieldChkEtyList);
    }
}
