/*
 * Declares a Paipai view that shows a sort name with a list of item names.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Batch.IView
{
    internal interface IProperty_ViewItemListPaipaiView : IViewBase
    {
        void ShowView(string sortName, IList<string> itemNameList);
    }
}
