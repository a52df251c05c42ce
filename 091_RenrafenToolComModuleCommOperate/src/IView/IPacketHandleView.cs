/*
 * Package-handling view with InitialView and AddNewShopAndBind like the shop pickers; its
 * presenter property is named Present.
 */
using System.Collections.Generic;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.CommOperate.IPresenter;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.CommOperate.IView
{
    public interface IPacketHandleView : IViewBase
    {
        IPacketHandlePresenter Present { get; set; }

        void InitialView();

        void AddNewShopAndBind(IList<BeanWithImg> shopList);
    }
}
