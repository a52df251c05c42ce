/*
 * View that shows a dialog over a BeanWithImg list and returns an int.
 */
namespace App.UseDialogs
{
    using System.Collections.Generic;
    using Renrafen.CommonUtil;
    using Renrafen.ToolBox.Common;

    internal interface IDialogForm : IViewBase
    {
        int ShowViewUseDialog(IList<BeanWithImg> p0);
    }
}
