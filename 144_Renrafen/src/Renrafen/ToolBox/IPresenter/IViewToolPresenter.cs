/*
 * Declares the tool detail view: a UserControl, Start by tool code, and open and suggest handlers
 * that take a code and a name.
 */
#region

using System.Windows.Forms;
using Renrafen.ToolBox.Common;

#endregion

namespace Renrafen.ToolBox.IPresenter
{
    internal interface IViewToolPresenter : IPresenterBase
    {
        UserControl View { get; }

        void Start(string toolCode);
        void OnOpenTool(string toolCode, string toolName);
        void OnSuggest(string toolCode, string toolName);
    }
}
