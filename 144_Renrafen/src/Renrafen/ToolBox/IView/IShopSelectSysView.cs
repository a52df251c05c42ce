/*
 * View contract for a dialog that picks a platform for a shop.
 */
using System.Collections.Generic;

using System.Windows.Forms;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Engine;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.ViewEntity;

namespace Renrafen.ToolBox.IView
{
    /// <summary>
    /// ShowViewUseDialog lists the BeanWithImg options, each with an image, and returns the chosen
    /// one as an int.
    /// </summary>
    interface IShopSelectSysView:Renrafen.ToolBox.Common.IViewBase
    {
        /// <summary>
        /// 展示对话框并返回选择的平台
        /// </summary>
        int ShowViewUseDialog(IList<BeanWithImg>sysList);
       
    }
}
